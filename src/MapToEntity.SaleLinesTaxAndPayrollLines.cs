/*
 * Converts sale-event lines, tax transactions, payment terms and PayrollAU employee payment lines
 * from service API interfaces into persistence entities, through private static Map overloads of a
 * partial class. Each overload creates a new entity, copies scalar fields and returns it, and each
 * line overload also sets a fixed Type code. Nested parts such as tax transactions, tax
 * components, amounts and job allocations go through further Map overloads, some chosen at run
 * time by dynamic dispatch. Sale lines that also implement transfer or ordering interfaces get an
 * extra pass that takes the entity and returns the one used from then on.
 */
using BrightSword.SwissKnife;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.BusinessLayer.API;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
        #region Sale Event Lines

        private static BusinessEventLineEntity Map(ISAPISaleEventMiscellaneousLine source)
        {
            // Maybe yields null when the source Amount is null and otherwise its Value as a
            // nullable decimal, so a missing amount stays null instead of throwing.
            var lineEntity = new BusinessEventLineEntity
            {
                Type = 39,
                AccountId = source.AccountId,
                Amount = source.Amount.Maybe(a => (decimal?)a.Value),
            };

            // ForcedCurrentValueWrite sets the same ChangeCtr array as both the field's current
            // and database value, so the entity carries the caller's counter as its loaded value;
            // a null counter leaves the field untouched.
            if (source.ChangeCtr != null)
            {
                lineEntity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            lineEntity.Date = source.Date;
            lineEntity.Description = source.Description;

            lineEntity.RecordId = source.Id;
            lineEntity.IsNew = source.IsNew;

            lineEntity.JobId = source.JobId;
            if (source.TaxTransaction != null)
            {
                // Casting to dynamic defers overload choice to run time, so the Map overload
                // matching the tax transaction's actual type runs; if no overload fits, the
                // runtime binder throws.
                lineEntity.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            lineEntity.LineNumber = source.LineNumber;

            // The transfer overload receives the built entity and its return value replaces
            // lineEntity, so whatever it returns is what the caller gets.
            if (source is ITransferEventLine)
            {
                lineEntity = Map(result: lineEntity, source: (ITransferEventLine)source);
            }

            return lineEntity;
        }

        /// <summary>
        /// Same steps as the miscellaneous line; only the type code, 41 instead of 39, differs.
        /// </summary>
        private static BusinessEventLineEntity Map(ISAPISaleEventProfessionalLine source)
        {
            var lineEntity = new BusinessEventLineEntity
            {
                Type = 41,
                AccountId = source.AccountId,
                Amount = source.Amount.Maybe(a => (decimal?)a.Value),
            };

            if (source.ChangeCtr != null)
            {
                lineEntity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            lineEntity.Date = source.Date;
            lineEntity.Description = source.Description;

            lineEntity.RecordId = source.Id;
            lineEntity.IsNew = source.IsNew;

            lineEntity.JobId = source.JobId;
            if (source.TaxTransaction != null)
            {
                lineEntity.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            lineEntity.LineNumber = source.LineNumber;

            if (source is ITransferEventLine)
            {
                lineEntity = Map(result: lineEntity, source: (ITransferEventLine)source);
            }

            return lineEntity;
        }

        /// <summary>
        /// Subtotal lines copy no account, date, job, tax or line number, and their Amount is
        /// always set to 0 whatever the source holds.
        /// </summary>
        private static BusinessEventLineEntity Map(ISAPISaleEventSubTotalLine source)
        {
            var lineEntity = new BusinessEventLineEntity
            {
                Type = 21,
            };

            if (source.ChangeCtr != null)
            {
                lineEntity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            lineEntity.Description = source.Description;
            lineEntity.RecordId = source.Id;
            lineEntity.IsNew = source.IsNew;
            lineEntity.Amount = 0;

            // The ordering pass runs before the transfer pass; each replaces lineEntity with its
            // result, so the transfer pass sees what the ordering pass returned.
            if (source is IOrderedLine)
            {
                lineEntity = Map(result: lineEntity, source: (IOrderedLine)source);
            }

            if (source is ITransferEventLine)
            {
                lineEntity = Map(result: lineEntity, source: (ITransferEventLine)source);
            }

            return lineEntity;
        }

        #endregion Sale Event Lines

        #region Common

        /// <summary>
        /// Builds a tax transaction and its components; reached from the sale-line overloads
        /// through dynamic dispatch.
        /// </summary>
        private static TaxTransactionEntity Map(ISAPITaxTransaction source)
        {
            var taxTransactionEntity = new TaxTransactionEntity();

            if (source.ChangeCtr != null)
            {
                taxTransactionEntity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            // foreach throws if Component is null, while an empty list just leaves the entity
            // without components; each component is mapped by the overload matching its run-time
            // type.
            foreach (var component in source.Component)
            {
                taxTransactionEntity.TaxTransactionComponents.Add(Map((dynamic)component));
            }

            taxTransactionEntity.Date = source.Date;
            taxTransactionEntity.RecordId = source.Id;
            taxTransactionEntity.IsCollected = source.IsCollected;
            taxTransactionEntity.TaxCodeId = source.TaxCodeId;
            taxTransactionEntity.IsNew = source.IsNew;

            return taxTransactionEntity;
        }

        /// <summary>
        /// The explicit cast to short truncates a PaymentType value outside the short range unless
        /// the code runs in a checked context.
        /// </summary>
        private static TermEntity Map(VALNEVIK.Huxley.API.ValueObjects.ITerm source)
        {
            return new TermEntity
            {
                PaymentType = (short)source.PaymentType,
                NumberOfDaysForDiscount = source.NumberOfDaysForDiscount,
                NumberOfDaysForBalanceDue = source.NumberOfDaysForBalanceDue,
                DiscountForEarlyPayment = source.DiscountForEarlyPayment,
                ChargeForLatePayment = source.ChargeForLatePayment,
            };
        }

        #endregion Common

        #region Payroll

        /// <summary>
        /// Every payroll overload follows this pattern and differs only in the payroll category
        /// property read, the type code and, for the expense line, an extra expense account.
        /// </summary>
        private static EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventSuperannuationDeductionAfterTaxLine source)
        {
            var result = new EmployeePaymentEventLineEntity
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount),
            };
            // Select(Map) converts each job allocation in list order through the matching Map
            // overload; a null JobAllocationList makes Select throw ArgumentNullException.
            result.EmployeePaymentEventFinancialLineJobAllocations.AddRange(source.JobAllocationList.Select(Map));
            result.IsLiabilityPaid = source.IsLiabilityPaid;
            result.IsNew = source.IsNew;
            result.PayrollCategoryId = source.SuperannuationDeductionAfterTaxPayrollCategoryId;
            // ChangeCtr goes through a Map method on the entity here, rather than the
            // ForcedCurrentValueWrite call the sale lines use.
            result.Map(source.ChangeCtr);
            result.RecordId = source.Id;
            result.Type = 8;
            return result;
        }

        /// <summary>
        /// Before-tax deduction line, stored with type code 7 and its own payroll category
        /// property.
        /// </summary>
        private static EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventSuperannuationDeductionBeforeTaxLine source)
        {
            var result = new EmployeePaymentEventLineEntity
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount),
            };
            result.EmployeePaymentEventFinancialLineJobAllocations.AddRange(source.JobAllocationList.Select(Map));
            result.IsLiabilityPaid = source.IsLiabilityPaid;
            result.IsNew = source.IsNew;
            result.PayrollCategoryId = source.SuperannuationDeductionBeforeTaxPayrollCategoryId;
            result.Map(source.ChangeCtr);
            result.RecordId = source.Id;
            result.Type = 7;
            return result;
        }

        private static EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventSuperannuationExpenseLine source)
        {
            var result = new EmployeePaymentEventLineEntity
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount),
            };
            result.EmployeePaymentEventFinancialLineJobAllocations.AddRange(source.JobAllocationList.Select(Map));
            // Only the expense line records a separate ExpenseAccountId next to AccountId.
            result.ExpenseAccountId = source.ExpenseAccountId;
            result.IsLiabilityPaid = source.IsLiabilityPaid;
            result.IsNew = source.IsNew;
            result.Map(source.ChangeCtr);
            result.PayrollCategoryId = source.SuperannuationExpensePayrollCategoryId;
            result.RecordId = source.Id;
            result.Type = 9;
            return result;
        }

        /// <summary>
        /// Tax line, stored with type code 2 and the tax payroll category.
        /// </summary>
        private static EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventTaxLine source)
        {
            var result = new EmployeePaymentEventLineEntity
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount),
            };
            result.EmployeePaymentEventFinancialLineJobAllocations.AddRange(source.JobAllocationList.Select(Map));
            result.IsLiabilityPaid = source.IsLiabilityPaid;
            result.IsNew = source.IsNew;
            result.Map(source.ChangeCtr);
            result.PayrollCategoryId = source.TaxPayrollCategoryId;
            result.RecordId = source.Id;
            result.Type = 2;
            return result;
        }

        #endregion Payroll
    }
}
