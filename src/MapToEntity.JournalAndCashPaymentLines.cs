/*
 * Maps a journal transaction and its lines, plus three kinds of cash payment event line, from API
 * interfaces into LLBLGen entities for persistence. Each Map copies scalar fields into a new
 * entity, force-writes the ChangeCtr field when one is supplied, then maps child objects and
 * attaches them. Children are mapped by casting to dynamic, so the runtime type of each child
 * selects which Map overload of this class runs. If no overload accepts that runtime type, the
 * call fails when it runs.
 */
using BrightSword.SwissKnife;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Events;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
        /// <summary>
        /// Builds the transaction, then appends one mapped line entity per source journal line, in
        /// the source's enumeration order.
        /// </summary>
        private static JournalTransactionEntity Map(IJournalTransaction source)
        {
			var journalTransactionEntity = new JournalTransactionEntity
			{
				AuditDateOccurred = source.AuditDateOccurred,
				AuditOperationType = source.AuditOperationType,
				DateOccurred = source.DateOccurred,
				DatePosted = source.DatePosted,
				Description = string.IsNullOrEmpty(source.Description) ? null : source.Description,
				EventIdentifier = source.EventIdentifier,
				GroupId = source.GroupId,
				Is13Period = source.Is13Period,
				JournalType = source.JournalType,
				RowIntegrity = source.RowHash,
				SessionId = source.SessionId,
				Status = (int)source.EntryStatus,
				UserId = source.UserId,
				ForeignCurrencyId = source.ForeignCurrencyId,
				ForeignCurrencyCode = string.IsNullOrEmpty(source.ForeignCurrencyCode) ? null : source.ForeignCurrencyCode
			};

			// BusinessEventId is set only when AuditOperationType equals 5. For any other value it
			// keeps the entity's default.
			if (source.AuditOperationType == 5)
			{
				// The id of an attached BusinessEvent object takes precedence over the scalar
				// BusinessEventId.
				journalTransactionEntity.BusinessEventId = source.BusinessEvent != null ? source.BusinessEvent.Id : source.BusinessEventId;
			}

			if (source.ChangeCtr != null)
			{
				// ChangeCtr is written through ForcedCurrentValueWrite with the same contents as
				// both current and database value, so the entity carries the caller's counter
				// rather than treating it as an ordinary edit.
				journalTransactionEntity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			}

			foreach (var journalLine in source.JournalLines)
			{
				// The dynamic cast defers overload choice to run time. A line whose runtime type
				// has no matching Map overload throws here.
				journalTransactionEntity.JournalLines.Add(Map((dynamic)journalLine));
			}
			return journalTransactionEntity;
        }

        /// <summary>
        /// Maps one journal line, attaching its bank feed line when present, which is at most one
        /// per journal line.
        /// </summary>
        private static JournalLineEntity Map(IJournalLine source)
        {
            var journalLineEntity = new JournalLineEntity()
            {
                AccountRecordId = source.AccountId,
                Amount = source.Amount.Value,
                AmountForeign = source.AmountForeign,
                Cleared = source.Cleared,
                Description = string.IsNullOrEmpty(source.Description) ? null : source.Description,
                IsCredit = source.IsCredit,
                JobId = source.JobId,
                ReconciledDate = source.ReconciledDate,
                UnitCount = source.UnitCount
            };

            if (source.ChangeCtr != null)
            {
                journalLineEntity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            if (source.BankFeedJournalLine != null)
            {
                // The single bank feed line is added to the entity's BankFeedJournalLines
                // collection.
                journalLineEntity.BankFeedJournalLines.Add(Map((dynamic)source.BankFeedJournalLine));
            }

            return journalLineEntity;
        }

        /// <summary>
        /// The three event line overloads differ only in the Type code they assign (34 here, 24 and
        /// 7 below). Otherwise their field copying is identical.
        /// </summary>
        private static BusinessEventLineEntity Map(ISAPICashPaymentEventAdjustmentLine source)
        {
            var businessEventLine = new BusinessEventLineEntity()
            {
                Type = 34,
                AccountId = source.AccountId,
                Amount = source.Amount?.Maybe(a => a.Value),
                AmountForeign = source.AmountForeign,
				Description = source.Description,
                RecordId = source.Id,
                IsNew = source.IsNew,
                IsReimbursed = source.IsReimbursed,
                JobId = source.JobId
            };

            if (source.ChangeCtr != null)
            {
                businessEventLine.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            if (source.TaxTransaction != null)
            {
                // The tax transaction is set as a single reference, replacing rather than
                // appending.
                businessEventLine.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }

            return businessEventLine;
        }

        private static BusinessEventLineEntity Map(ISAPICashPaymentEventElectronicPaymentLine source)
        {
            var businessEventLine = new BusinessEventLineEntity()
            {
                Type = 24,
                AccountId = source.AccountId,
                Amount = source.Amount?.Maybe(a => a.Value),
                AmountForeign = source.AmountForeign,
				Description = source.Description,
                RecordId = source.Id,
                IsNew = source.IsNew,
                IsReimbursed = source.IsReimbursed,
                JobId = source.JobId
            };

            if (source.ChangeCtr != null)
            {
                businessEventLine.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            if (source.TaxTransaction != null)
            {
                businessEventLine.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }

            return businessEventLine;
        }

        private static BusinessEventLineEntity Map(ISAPICashPaymentEventFinanceChargeLine source)
        {
            var businessEventLine = new BusinessEventLineEntity()
            {
                Type = 7,
                AccountId = source.AccountId,
                Amount = source.Amount?.Maybe(a => a.Value),
                AmountForeign = source.AmountForeign,
				Description = source.Description,
                RecordId = source.Id,
                IsNew = source.IsNew,
                IsReimbursed = source.IsReimbursed,
                JobId = source.JobId
            };

            if (source.ChangeCtr != null)
            {
                businessEventLine.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            if (source.TaxTransaction != null)
            {
                // As in the other line mappings, the runtime type of TaxTransaction picks the
                // overload used.
                businessEventLine.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }

            return businessEventLine;
        }
    }
}
