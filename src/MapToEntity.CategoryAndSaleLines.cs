/*
 * Turns API-side category, hourly-wage payroll line and sale event line objects into new
 * persistence entities. Each Map overload copies fields across and stamps a numeric Type code on
 * line entities. Sale line mappers pass tax transactions on to another Map overload chosen at run
 * time. Lines that also implement ITransferEventLine, or IOrderedLine for header lines, go through
 * further Map overloads, and the entity those return replaces the one built so far. ChangeCtr is
 * written only when present.
 */
using BrightSword.SwissKnife;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.BusinessLayer.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
        #region CATEGORY

        private static CategoryEntity Map(ISAPICategory source)
        {
            CategoryEntity categoryEntity = new CategoryEntity();
            if (source.ChangeCtr != null)
            {
                // The same byte array contents are written as both the current value and the
                // database value, so the entity starts out holding the ChangeCtr it was read with.
                categoryEntity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }
            categoryEntity.CategoryDescription = source.Description;
            categoryEntity.RecordId = source.Id;
            categoryEntity.CategoryNumber = source.Identifier;
            // The entity stores the opposite flag, so an active source (IsActive true) becomes
            // IsInactive false.
            categoryEntity.IsInactive = !source.IsActive;
            categoryEntity.IsNew = source.IsNew;
            categoryEntity.CategoryName = source.Name;
            return categoryEntity;
        }

        #endregion

        #region EmployeePaymentEventLine

        private static EmployeePaymentEventLineEntity Map(IEmployeePaymentEventHourlyWagesLine source)
        {
            var entity = new EmployeePaymentEventLineEntity()
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount)
            };

            // Each job allocation goes through its own Map overload. JobAllocationList must not be
            // null, because Select is called on it directly.
            entity.EmployeePaymentEventFinancialLineJobAllocations.AddRange(
                source.JobAllocationList
                .Select(Map));

            entity.EndDate = source.EndDate;
            entity.EntitlementPayrollCategoryId = source.EntitlementPayrollCategoryId;
            entity.Hours = source.Hours;
            entity.IsNew = source.IsNew;
            // ChangeCtr is handed to the entity's own Map call here rather than written through
            // Fields, as the category and sale-line mappers do.
            entity.Map(source.ChangeCtr);
            entity.Notes = source.Notes;
            // The hourly-wages category fills PayrollCategoryId, while the entitlement category
            // keeps its own column.
            entity.PayrollCategoryId = source.HourlyWagesPayrollCategoryId;
            entity.RecordId = source.Id;
            entity.StartDate = source.StartDate;
            // The line type code fixes how the stored line is read back; each mapper sets
            // its own code, and these codes must stay distinct.
            entity.Type = 6;

            return entity;
        }

        #endregion

        #region SaleEvent

        private static BusinessEventLineEntity Map(ISAPISaleEventFreightLine source)
        {
            var result = new BusinessEventLineEntity();

            // Freight lines carry no Date, ItemId or unit fields. Only the amounts, account, job,
            // tax and line number are mapped.
            result.Type = 22;
            result.AccountId = source.AccountId;
            // The cast to decimal? lets a missing Amount map to null instead of zero. An amount
            // whose Value is 12.50 maps to 12.50.
            result.Amount = source.Amount.Maybe(a => (decimal?)a.Value);
            result.AmountForeign = source.AmountForeign;

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.JobId = source.JobId;
            if (source.TaxTransaction != null)
            {
                // The dynamic cast picks the Map overload at run time from the concrete type of
                // TaxTransaction. A type with no matching overload fails when this line runs, not
                // at compile time.
                result.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            result.LineNumber = source.LineNumber;

            // The transfer mapper's return value replaces result, so fields it sets or replaces
            // win over those set above.
            if (source is ITransferEventLine transferLine)
            {
                result = Map(result, transferLine);
            }

            return result;
        }


        private static BusinessEventLineEntity Map(ISAPISaleEventHeaderLine source)
        {
            var result = new BusinessEventLineEntity();

            // Header lines get a Date but no AccountId, JobId or tax transaction.
            result.Type = 20;

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            result.Date = source.Date;
            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            // A header's amount is always stored as zero, whatever the source holds.
            result.Amount = 0;

            // The ordered-line step runs before the transfer step, and each receives the entity
            // returned by the step before it.
            if (source is IOrderedLine orderedLine)
            {
                result = Map(result, orderedLine);
            }

            if (source is ITransferEventLine transferLine)
            {
                result = Map(result, transferLine);
            }

            return result;
        }


        private static BusinessEventLineEntity Map(ISAPISaleEventItemLine source)
        {
            var result = new BusinessEventLineEntity();

            result.Type = 19;
            result.AccountId = source.AccountId;
            // Amount and UnitAmount are unwrapped through Maybe the same way, while the foreign
            // and inclusive amounts are assigned as they are.
            result.Amount = source.Amount.Maybe(a => (decimal?)a.Value);
            result.AmountForeign = source.AmountForeign;

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            result.Date = source.Date;
            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.ItemId = source.ItemId;
            result.JobId = source.JobId;
            result.LocationId = source.LocationId;
            result.PercentDiscount = source.PercentDiscount;
            if (source.TaxTransaction != null)
            {
                result.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            result.UnitAmount = source.UnitAmount.Maybe(a => (decimal?)a.Value);
            result.UnitAmountForeign = source.UnitAmountForeign;
            result.UnitAmountInclusive = source.UnitAmountInclusive;
            result.UnitAmountInclusiveForeign = source.UnitAmountInclusiveForeign;
            result.UnitCount = source.UnitCount;
            result.LineNumber = source.LineNumber;
            result.UnitOfMeasure = source.UnitOfMeasure;

            if (source is ITransferEventLine transferLine)
            {
                result = Map(result, transferLine);
            }

            return result;
        }


        private static BusinessEventLineEntity Map(ISAPISaleEventLine source)
        {
            var result = new BusinessEventLineEntity();

            // Plain sale lines map unit fields like item lines, but carry no ItemId or LocationId.
            result.Type = 17;
            result.AccountId = source.AccountId;
            result.Amount = source.Amount.Maybe(a => (decimal?)a.Value);
            result.AmountForeign = source.AmountForeign;

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            result.Date = source.Date;
            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.JobId = source.JobId;
            if (source.TaxTransaction != null)
            {
                result.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            result.LineNumber = source.LineNumber;
            result.UnitCount = source.UnitCount;
            result.UnitOfMeasure = source.UnitOfMeasure;
            // Unlike the item-line mapper, UnitAmount is assigned directly here without Maybe.
            result.UnitAmount = source.UnitAmount;
            result.UnitAmountForeign = source.UnitAmountForeign;
            result.UnitAmountInclusive = source.UnitAmountInclusive;
            result.UnitAmountInclusiveForeign = source.UnitAmountInclusiveForeign;
            result.PercentDiscount = source.PercentDiscount;

            if (source is ITransferEventLine transferLine)
            {
                result = Map(result, transferLine);
            }

            return result;
        }


        /// <summary>
        /// The base-type mapper sets only the Type code, ChangeCtr, description, Id and IsNew. It
        /// applies when the static type is ISAPISaleEventLineBase and no more specific overload
        /// matches.
        /// </summary>
        private static BusinessEventLineEntity Map(ISAPISaleEventLineBase source)
        {
            var result = new BusinessEventLineEntity();

            result.Type = 9;

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;

            return result;
        }
        #endregion
    }
}
