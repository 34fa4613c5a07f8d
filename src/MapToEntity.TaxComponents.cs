/*
 * Converts SAPI event and tax-component interface objects into LLBLGen entities by copying each
 * property onto a new entity and setting a byte Type tag. The two business-event-line overloads
 * build a BusinessEventLineEntity and, when a tax transaction is attached, pass it back to Map
 * through a dynamic call, so the runtime type of that object chooses the overload. The four
 * component overloads share one shape and differ only in their Type tag and in whether AccountId
 * is copied. Each call returns a new entity and keeps no state between calls.
 */
namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    using BrightSword.SwissKnife;
    using System.Linq;
    using VALNEVIK.Huxley.Domain.LLBLGen;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Services.API.Entities;
    using VALNEVIK.Huxley.Services.API.Events;

    public partial class MapToEntity
    {
        #region Business Event Mappings

        /// <summary>
        /// Maps a cash payment line. Unlike the base overload, it is tagged CashPaymentLine rather
        /// than CashPayment and also copies LineNumber and UnitCount.
        /// </summary>
        static BusinessEventLineEntity Map(ISAPICashPaymentEventLine source)
        {
            var output = new BusinessEventLineEntity();

            output.Type = (byte)BusinessEventLineType.CashPaymentLine;
            output.AccountId = source.AccountId;
            // The cast inside the lambda makes the result a nullable decimal, and no decimal.Zero
            // fallback is passed, unlike in the component mappings below.
            output.Amount = source.Amount.Maybe(a => (decimal?)a.Value);
            output.AmountForeign = source.AmountForeign;

            // The change counter is written only when the source supplies one.
            // ForcedCurrentValueWrite sets both the current value and the database value, each
            // from its own ToArray copy of the same bytes. Here the field is looked up by the
            // literal name "ChangeCtr", not through TaxTransactionComponentFields.
            if (source.ChangeCtr != null)
                output.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            
            output.Description = source.Description;
            output.RecordId = source.Id;
            output.IsNew = source.IsNew;
            output.IsReimbursed = source.IsReimbursed;
            output.JobId = source.JobId;

            // Casting to dynamic moves overload resolution to run time, so the concrete type of
            // the tax transaction decides which Map overload of this class runs. If no overload
            // fits that type, the runtime binder throws instead of the compiler rejecting the
            // call.
            if (source.TaxTransaction != null)
                output.TaxTransaction = Map((dynamic)source.TaxTransaction);

            // Only the line overload copies the line number and unit count.
            output.LineNumber = source.LineNumber;
            output.UnitCount = source.UnitCount;

            return output;
        }


        /// <summary>
        /// Does the same mapping as the line overload, but with the CashPayment tag and without
        /// LineNumber or UnitCount.
        /// </summary>
        static BusinessEventLineEntity Map(ISAPICashPaymentEventLineBase source)
        {
            var output = new BusinessEventLineEntity();

            output.Type = (byte)BusinessEventLineType.CashPayment;

            output.AccountId = source.AccountId;
            output.Amount = source.Amount.Maybe(a => (decimal?)a.Value);
            output.AmountForeign = source.AmountForeign;

            if (source.ChangeCtr != null)
                output.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

            output.Description = source.Description;
            output.RecordId = source.Id;
            output.IsNew = source.IsNew;
            output.IsReimbursed = source.IsReimbursed;
            output.JobId = source.JobId;

            if (source.TaxTransaction != null)
                output.TaxTransaction = Map((dynamic)source.TaxTransaction);

            return output;
        }

        #endregion

        #region SAPI Tax Transaction Components

        /// <summary>
        /// Maps a claimable component, copying AccountId. Each home-currency amount read through
        /// Maybe is given decimal.Zero as its fallback. The foreign-currency amounts are copied as
        /// they stand.
        /// </summary>
        static TaxTransactionComponentEntity Map(ISAPIClaimableComponent source)
        {
            var output = new TaxTransactionComponentEntity();

            output.Type = (byte)SAPICoreComponentType.Claimable;
            output.AccountId = source.AccountId;
            output.Amount = source.Amount.Maybe(a => a.Value, decimal.Zero);
            output.CalculatedTaxAmount = source.CalculatedTaxAmount.Maybe(a => a.Value, decimal.Zero);
            output.AmountForeign = source.AmountForeign;
            output.CalculatedTaxAmountForeign = source.CalculatedTaxAmountForeign;
            output.TaxBasisAmountForeign = source.TaxBasisAmountForeign;
            output.ThresholdForeign = source.ThresholdForeign;

            // The component mappings find the counter field through the generated ChangeCtr name
            // constant. If the source has no counter, nothing is forced in and the new entity
            // keeps its own field value.
            if (source.ChangeCtr != null)
                output.Fields[TaxTransactionComponentFields.ChangeCtr.Name].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

            output.RecordId = source.Id;
            output.IsNew = source.IsNew;
            output.Rate = source.Rate;
            output.TaxBasisAmount = source.TaxBasisAmount.Maybe(a => a.Value, decimal.Zero);
            output.TaxCodeId = source.TaxCodeId;
            output.Threshold = source.Threshold.Maybe(a => a.Value, decimal.Zero);

            return output;
        }


        /// <summary>
        /// Maps an expensed component. It copies no AccountId, so that property stays as a new
        /// TaxTransactionComponentEntity leaves it.
        /// </summary>
        static TaxTransactionComponentEntity Map(ISAPIExpensedComponent source)
        {
            var output = new TaxTransactionComponentEntity();

            output.Type = (byte)SAPICoreComponentType.Expensed;
            output.Amount = source.Amount.Maybe(a => a.Value, decimal.Zero);
            output.CalculatedTaxAmount = source.CalculatedTaxAmount.Maybe(a => a.Value, decimal.Zero);
            output.AmountForeign = source.AmountForeign;
            output.CalculatedTaxAmountForeign = source.CalculatedTaxAmountForeign;
            output.TaxBasisAmountForeign = source.TaxBasisAmountForeign;
            output.ThresholdForeign = source.ThresholdForeign;

            if (source.ChangeCtr != null)
                output.Fields[TaxTransactionComponentFields.ChangeCtr.Name].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

            output.RecordId = source.Id;
            output.IsNew = source.IsNew;
            output.Rate = source.Rate;
            output.TaxBasisAmount = source.TaxBasisAmount.Maybe(a => a.Value, decimal.Zero);
            output.TaxCodeId = source.TaxCodeId;
            output.Threshold = source.Threshold.Maybe(a => a.Value, decimal.Zero);

            return output;
        }


        /// <summary>
        /// Maps a post-event component and stores it with the Cost tag. AccountId is copied, as in
        /// the claimable mapping.
        /// </summary>
        static TaxTransactionComponentEntity Map(ISAPIPostEventComponent source)
        {
            var output = new TaxTransactionComponentEntity();

            output.Type = (byte)SAPICoreComponentType.Cost;
            output.AccountId = source.AccountId;
            output.Amount = source.Amount.Maybe(a => a.Value, decimal.Zero);
            output.CalculatedTaxAmount = source.CalculatedTaxAmount.Maybe(a => a.Value, decimal.Zero);
            output.AmountForeign = source.AmountForeign;
            output.CalculatedTaxAmountForeign = source.CalculatedTaxAmountForeign;
            output.TaxBasisAmountForeign = source.TaxBasisAmountForeign;
            output.ThresholdForeign = source.ThresholdForeign;

            if (source.ChangeCtr != null)
                output.Fields[TaxTransactionComponentFields.ChangeCtr.Name].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

            output.RecordId = source.Id;
            output.IsNew = source.IsNew;
            output.Rate = source.Rate;
            output.TaxBasisAmount = source.TaxBasisAmount.Maybe(a => a.Value, decimal.Zero);
            output.TaxCodeId = source.TaxCodeId;
            output.Threshold = source.Threshold.Maybe(a => a.Value, decimal.Zero);

            return output;
        }


        /// <summary>
        /// Maps a tax-transaction component. Like the expensed mapping, it leaves AccountId unset,
        /// and it assigns IsNew after the other fields.
        /// </summary>
        static TaxTransactionComponentEntity Map(ISAPITaxTransactionComponent source)
        {
            var output = new TaxTransactionComponentEntity();

            output.Type = (byte)SAPICoreComponentType.TaxTransaction;
            output.Amount = source.Amount.Maybe(a => a.Value, decimal.Zero);
            output.CalculatedTaxAmount = source.CalculatedTaxAmount.Maybe(a => a.Value, decimal.Zero);
            output.AmountForeign = source.AmountForeign;
            output.CalculatedTaxAmountForeign = source.CalculatedTaxAmountForeign;
            output.TaxBasisAmountForeign = source.TaxBasisAmountForeign;
            output.ThresholdForeign = source.ThresholdForeign;

            if (source.ChangeCtr != null)
                output.Fields[TaxTransactionComponentFields.ChangeCtr.Name].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

            output.RecordId = source.Id;
            output.Rate = source.Rate;
            output.TaxBasisAmount = source.TaxBasisAmount.Maybe(a => a.Value, decimal.Zero);
            output.TaxCodeId = source.TaxCodeId;
            output.Threshold = source.Threshold.Maybe(a => a.Value, decimal.Zero);
            output.IsNew = source.IsNew;

            return output;
        }

        #endregion
    }
}
