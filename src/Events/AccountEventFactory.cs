/*
 * Builds an account change event by copying the account's fields into an AccountEvent payload and
 * wrapping it in an EventDetails envelope keyed by the company file id.
 */
using System;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.Utilities.EventEmitter;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    public class AccountEventFactory
    {
        /// <summary>
        /// Throws ArgumentNullException for a null account. Every call gets a new EventId, and all
        /// events for one company file carry the same PartitionKey string.
        /// </summary>
        public static EventDetails<AccountEvent> CreateEventDetails(string eventType, Guid companyFileId, IAccount account, AccountEventAction action) 
        {
            if (account == null)
            {
                throw new ArgumentNullException(nameof(account));
            }

            // ChangedAt here and SentAt below each read the clock separately, so they can differ
            // slightly.
            var eventPayload = new AccountEvent
            {
                CdfId = companyFileId,
                Action = action.ToString(),
                AccountId = account.Id,
                AccountName = account.AccountName,
                AccountIdentifier = account.Identifier,
                AccountType = account.AccountType.ToString(),
                AccountSubType = account.SubType.ToString(),
                IsVisible = account.IsVisible,
                LastReconcileDate = account.LastReconcileDate,
                ChangedAt = DateTime.UtcNow
            };

            return new EventDetails<AccountEvent>
            {
                Type = eventType,
                TriggeredBy = EventTypeConstants.TriggeredByArl,
                PartitionKey = companyFileId.ToString(),
                Payload = eventPayload,
                EventId = Guid.NewGuid().ToString(),
                SentAt = DateTime.UtcNow
            };
        }
    }
}
