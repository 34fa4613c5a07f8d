/*
 * Builds bank feed statistics events in which a single transaction that moves back to unapproved
 * is recorded as one delta entry for its month.
 */
using System;
using VALNEVIK.Huxley.Utilities.EventEmitter;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    public static class TransactionEventFactory
    {
        public static IEvent<BankfeedEventPayload> CreateTransactionUnapprovedEvent(string eventType, Guid cdfId, DateTime transactionDateTime, bool ruleApplied)
        {
            return Create(eventType, cdfId, new BankfeedEventPayload
            {
                CdfId = cdfId,
                TransactionStatistics = new[]
                {
                    new BankFeedActionResult
                    {
                        // Example: a transaction dated in March with ruleApplied true gives Month
                        // 3, UncodedDelta 1 and AutoCodedDelta -1; without a rule, AutoCodedDelta
                        // is 0. TotalReceivedDelta and LastDownloadedDate stay null.
                        Year = transactionDateTime.Year,
                        Month = transactionDateTime.Month,
                        AutoCodedDelta = ruleApplied ? -1 : 0,
                        UncodedDelta = 1
                    }
                },
                ChangedAt = DateTime.UtcNow,
            });
        }

        /// <summary>
        /// Shared envelope builder: the partition key is the cdfId string, and each call gets a
        /// fresh EventId and send time.
        /// </summary>
        private static IEvent<BankfeedEventPayload> Create(string eventType, Guid cdfId, BankfeedEventPayload payload)
        {
            return new EventDetails<BankfeedEventPayload>
            {
                Type = eventType,
                TriggeredBy = EventTypeConstants.TriggeredByArl,
                PartitionKey = cdfId.ToString(),
                Payload = payload,
                EventId = Guid.NewGuid().ToString(),
                SentAt = DateTime.UtcNow
            };
        }
    }
}
