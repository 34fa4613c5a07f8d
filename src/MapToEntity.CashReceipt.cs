/*
 * Converts a cash receipt event into a BusinessEventEntity whose children are one
 * BusinessEventLineEntity per receipt line. The event mapper sends each line through a dynamic
 * cast, so the Map overload is chosen at runtime from the line's concrete type: adjustment, bank
 * deposit, finance charge or ordinary line. Each mapper stamps a fixed numeric Type, copies
 * amounts, identifiers and flags, and loads the change counter straight into the entity field when
 * one is supplied. Banking details and properties are merged by other Map overloads that return
 * the entity.
 */
namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    using BrightSword.SwissKnife;
    using System.Linq;
    using VALNEVIK.Huxley.Services.API.Events;
    using VALNEVIK.Huxley.BusinessLayer.API;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

    public partial class MapToEntity
    {
        private static BusinessEventEntity Map(ISAPICashReceiptEvent source)
        {
            // The allocated amount goes through Maybe, so a missing value becomes null.
            // Amount.Value is read directly, so a receipt without an Amount throws here.
            BusinessEventEntity target = new BusinessEventEntity
            {
                Type = 5,
                AccountId = source.AccountId,
                AllocatedAmount = source.AllocatedAmount.Maybe(a => (decimal?)a.Value),
                AllocatedAmountForeign = source.AllocatedAmountForeign,
                CachedAmount = source.Amount.Value,
                CachedAmountForeign = source.AmountForeign,
                BfcreationRuleId = source.BFCreationRuleId,
                CardId = source.CardId,
                CategoryId = source.CategoryId,
            };

            // The counter is written with ForcedCurrentValueWrite and given as both arguments,
            // each a separate array from ToArray, so the entity carries the source's counter. When
            // it is null the step is skipped and the field keeps its default.
            if (source.ChangeCtr != null)
                target.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            target.CurrencyExchangeRate = source.CurrencyExchangeRate;
            target.DateOccurred = source.DateOccurred;
            target.DateOccurredIs13Period = source.DateOccurredIs13Period;
            // Both tax totals only cover lines that implement ITaxableLine. Lines of other types
            // add nothing to them.
            target.CachedTaxAmount = ModelToEntityHelper.GetEffectiveTaxAmountTotal(source.Lines.OfType<ITaxableLine>());
            target.CachedTaxAmountForeign = ModelToEntityHelper.GetEffectiveTaxAmountForeignTotal(source.Lines.OfType<ITaxableLine>());
            // Description takes the event id, while the memo text goes to Memo below.
            target.Description = source.EventId;
            target.ForeignCurrencyId = source.ForeignCurrencyId;
            target.ForeignCurrencyCode = source.ForeignCurrencyCode;
            target.RecordId = source.Id;
            target.IsDeposited = source.IsDeposited;
            target.IsDeletable = source.IsFinanciallyDeletable;
            target.IsEditable = source.IsFinanciallyEditable;
            target.IsNew = source.IsNew;
            // The dynamic cast picks the overload from each line's runtime type. A line type with
            // no matching overload makes the binder throw at runtime, and the lines are added in
            // source order.
            foreach (var line in source.Lines)
                target.BusinessEventLinesUsingParent.Add(Map((dynamic)line));
            target.Memo = source.Memo;
            // These overloads return the entity, so their results are assigned back to target to
            // keep the chain on the object that is returned.
            target = Map(target, source.PaymentBankingDetails);
            target = Map(target, source.Properties);
            target.DeliveryIntention = source.DocumentActionIntended;
            target.DeliveryAction = source.DocumentActionPerformed;
            target.ReversalBusinessEventId = source.ReversedCashReceiptEventId;
            target.SourceTemplateId = source.SourceTemplateId;
            // ReceiptPrinted is set to null whatever the source holds.
            target.ReceiptPrinted = null;
            target.TransactionSource = source.CashReceiptEventSource;
            return target;
        }

        /// <summary>
        /// Maps an adjustment line as Type 36. Its copy steps are the same as those of the bank
        /// deposit and finance charge mappers below, and only the Type differs.
        /// </summary>
        private static BusinessEventLineEntity Map(ISAPICashReceiptEventAdjustmentLine source)
        {
            BusinessEventLineEntity target = new BusinessEventLineEntity
            {
                Type = 36,
                AccountId = source.AccountId,
                Amount = source.Amount.Maybe(a => (decimal?)a.Value),
                AmountForeign = source.AmountForeign,
            };

            if (source.ChangeCtr != null)
                target.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            target.Description = source.Description;
            target.RecordId = source.Id;
            target.IsNew = source.IsNew;
            target.JobId = source.JobId;
            // A tax transaction is mapped only when present, so the entity's TaxTransaction stays
            // unset otherwise.
            if(source.TaxTransaction != null)
                target.TaxTransaction = Map(source.TaxTransaction);
            return target;
        }

        private static BusinessEventLineEntity Map(ISAPICashReceiptEventBankDepositLine source)
        {
            // Maps a bank deposit line as Type 23.
            BusinessEventLineEntity target = new BusinessEventLineEntity
            {
                Type = 23,
                AccountId = source.AccountId,
                Amount = source.Amount.Maybe(a => (decimal?)a.Value),
                AmountForeign = source.AmountForeign,
            };

            if (source.ChangeCtr != null)
                target.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            target.Description = source.Description;
            target.RecordId = source.Id;
            target.IsNew = source.IsNew;
            target.JobId = source.JobId;
            if (source.TaxTransaction != null)
                target.TaxTransaction = Map(source.TaxTransaction);
            return target;
        }

        private static BusinessEventLineEntity Map(ISAPICashReceiptEventFinanceChargeLine source)
        {
            // Maps a finance charge line as Type 5. This is the same number the parent event uses,
            // but here it is set on a line entity.
            BusinessEventLineEntity target = new BusinessEventLineEntity
            {
                Type = 5,
                AccountId = source.AccountId,
                Amount = source.Amount.Maybe(a => (decimal?)a.Value),
                AmountForeign = source.AmountForeign,
            };

            if (source.ChangeCtr != null)
                target.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            target.Description = source.Description;
            target.RecordId = source.Id;
            target.IsNew = source.IsNew;
            target.JobId = source.JobId;
            if (source.TaxTransaction != null)
                target.TaxTransaction = Map(source.TaxTransaction);
            return target;
        }

        private static BusinessEventLineEntity Map(ISAPICashReceiptEventLine source)
        {
            // Maps an ordinary receipt line as Type 6.
            BusinessEventLineEntity target = new BusinessEventLineEntity
            {
                Type = 6,
                AccountId = source.AccountId,
                Amount = source.Amount.Maybe(a => (decimal?)a.Value),
                AmountForeign = source.AmountForeign,
            };

            if (source.ChangeCtr != null)
                target.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            target.Description = source.Description;
            target.RecordId = source.Id;
            target.IsNew = source.IsNew;
            target.JobId = source.JobId;
            if (source.TaxTransaction != null)
                target.TaxTransaction = Map(source.TaxTransaction);
            // Of the four line mappers, only this one copies LineNumber and UnitCount. The other
            // line types leave both at the entity's defaults.
            target.LineNumber = source.LineNumber;
            target.UnitCount = source.UnitCount;
            return target;
        }
    }
}
