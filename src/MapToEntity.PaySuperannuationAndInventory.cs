/*
 * Turns API-side cash receipt lines, superannuation payment events and their lines, inventory
 * pools and inventory transactions into LLBLGen entities. Each Map overload creates a new entity
 * and copies scalar fields across. When the source has a change counter, it is written into the
 * entity's ChangeCtr field. Nested objects such as event lines, tax transactions and transaction
 * pools go through Map on a dynamic-cast value, so the overload is picked at runtime from the
 * object's actual type.
 */
using BrightSword.SwissKnife;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.Domain.LLBLGen;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
        #region Business Event

        /// <summary>
        /// Maps a cash receipt line as a bank account line; its Type is fixed to BankAccount
        /// whatever the source holds.
        /// </summary>
        private static BusinessEventLineEntity Map(ISAPICashReceiptEventLineBase source)
        {
            var entity = new BusinessEventLineEntity();
            entity.Type = (int)BusinessEventLineType.BankAccount;
            entity.AccountId = source.AccountId;
            // Maybe applies the selector to the optional amount, leaving Amount as a nullable
            // decimal rather than reading Value directly.
            entity.Amount = source.Amount.Maybe(a => a.Value);
            entity.AmountForeign = source.AmountForeign;

            if (source.ChangeCtr != null)
            {
                // The same array copy is passed as both the current and the database value, so the
                // counter carries through without marking the field as changed.
                entity.Fields[(int)BusinessEventLineFieldIndex.ChangeCtr].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }
            entity.Description = source.Description;
            entity.RecordId = source.Id;
            entity.IsNew = source.IsNew;

            entity.JobId = source.JobId;

            // With no tax transaction the entity's TaxTransaction is left unset.
            if (source.TaxTransaction != null)
                entity.TaxTransaction = Map((dynamic)source.TaxTransaction);
            return entity;
        }

        #endregion

        /// <summary>
        /// Unwraps an optional amount into a nullable decimal.
        /// </summary>
        private static decimal? Map(IMutableAmount amount)
        {
            return amount.Maybe(a => a.Value);
        }

        #region pay superannuation event

        private static BusinessEventEntity Map(IPaySuperannuationEvent source)
        {
            var entity = new BusinessEventEntity();
            entity.Type = (int)BusinessEventType.SuperannuationPayment;
            entity.IsSystem = false;
            entity.IsExcludedFromReportablePayments = false;
            entity.AccountId = source.AccountId;
            // Sums Amount.Value from every line, so each line needs an Amount here; an empty Lines
            // collection gives 0.
            entity.CachedAmount = source.Lines.Sum(l => l.Amount.Value);
            entity.BfcreationRuleId = source.BFCreationRuleId;
            entity.CardId = source.CardId;
            // A reversal event points back at the event it reverses.
            entity.ReversalBusinessEventId = source.ReversedPaySuperannuationEventId;

            if (source.ChangeCtr != null)
            {
                entity.Fields[(int)BusinessEventFieldIndex.ChangeCtr].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }
            // Description is filled from EventId, not from a free-text field.
            entity.Description = source.EventId;
            entity.ForeignCurrencyId = source.ForeignCurrencyId;
            entity.ForeignCurrencyCode = source.ForeignCurrencyCode;
            entity.RecordId = source.Id;
            entity.IsDeletable = source.IsFinanciallyDeletable;
            entity.IsEditable = source.IsFinanciallyEditable;
            entity.IsNew = source.IsNew;

            // Lines are added in source order, each mapped through the line overload selected for
            // its runtime type.
            foreach (var line in source.Lines)
            {
                // Adding to BusinessEventLinesUsingParent ties each line entity to this event
                // entity as its parent.
                entity.BusinessEventLinesUsingParent.Add(Map((dynamic)line));
            }

            // Superannuation payments are never flagged as 13th-period entries.
            entity.DateOccurredIs13Period = false;
            entity.Memo = source.Memo;
            entity.DateOccurred = source.DateOccurred;

            return entity;
        }

        #endregion

        private static InventoryPoolEntity Map(ISAPIInventoryPool source)
        {
            var entity = new InventoryPoolEntity();
            entity.ActualCost = source.ActualCost;
            entity.AverageCost = source.AverageCost;

            if (source.ChangeCtr != null)
            {
                entity.Fields[(int)InventoryPoolFieldIndex.ChangeCtr].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            entity.RecordId = source.Id;
            entity.IsClosed = source.IsClosed;
            entity.IsNew = source.IsNew;
            entity.ItemId = source.ItemId;
            entity.LocationId = source.LocationId;
            // PoolType is stored in the entity's Type field.
            entity.Type = source.PoolType;
            entity.Quantity = source.Quantity;

            return entity;
        }

        private static InventoryTransactionEntity Map(ISAPIInventoryTransaction source)
        {
            var entity = new InventoryTransactionEntity();
            entity.AssetAccountId = source.AssetAccountId;
            entity.BusinessEventId = source.BusinessEventId;

            if (source.ChangeCtr != null)
            {
                entity.Fields[(int)InventoryTransactionFieldIndex.ChangeCtr].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            entity.CostOfSalesAccountId = source.CostOfSalesAccountId;
            // EntryType becomes AdjustmentType.
            entity.AdjustmentType = source.EntryType;
            entity.RecordId = source.Id;

            // An id of 0 means no pool id is known, so the field is left unset instead of being
            // written as 0.
            if (source.InventoryPoolId != 0)
            {
                entity.InventoryPoolId = source.InventoryPoolId;
            }

            entity.Type = source.InventoryTransactionType;
            entity.IsNew = source.IsNew;
            entity.ItemId = source.ItemId;
            entity.Memo = source.Memo;
            entity.NonFinancialInventoryEventId = source.NonFinancialEventId;
            entity.Quantity = source.Quantity;
            entity.ReversedTransactionId = source.ReversedTransactionId;

            entity.TransactionDate = source.TransactionDate;
            // TransactionIdentifier is always blank for mapped transactions.
            entity.TransactionIdentifier = string.Empty;
            // When a pool object comes with the transaction, it is mapped and attached through the
            // InventoryPool reference.
            if (source.TransactionInventoryPool != null)
                entity.InventoryPool = Map((dynamic)source.TransactionInventoryPool);
            entity.UnitAmount = source.UnitAmount;

            return entity;
        }

        /// <summary>
        /// Maps a superannuation line; unlike the cash receipt line it carries a line number and
        /// links to the employee payment event, its line and the fund.
        /// </summary>
        private static BusinessEventLineEntity Map(IPaySuperannuationEventLine source)
        {
            var entity = new BusinessEventLineEntity();
            entity.Type = (int)BusinessEventLineType.PaySuperannuation;
            entity.AccountId = source.AccountId;
            entity.Amount = source.Amount.Maybe(a => a.Value);
            if (source.ChangeCtr != null)
            {
                entity.Fields[(int)BusinessEventLineFieldIndex.ChangeCtr].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }
            entity.RecordId = source.Id;
            entity.IsNew = source.IsNew;
            entity.LineNumber = source.LineNumber;
            entity.EmployeePaymentEventId = source.EmployeePaymentEventId;
            entity.EmployeePaymentEventLineId = source.EmployeePaymentEventLineId;
            entity.SuperannuationFundId = source.SuperannuationFundId;

            return entity;
        }
    }
}
