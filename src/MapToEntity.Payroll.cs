/*
 * Converts payroll API and business-layer objects into LLBLGen entity objects ready to be saved.
 * The main path maps an employee payment event to a BusinessEventEntity. It then adds its
 * allocations, properties and time allocation data, and adds one line entity per event line, with
 * the line overload chosen at runtime. Amount, job allocation and banking detail values pass
 * through further Map overloads. Most mappers copy the source id into RecordId, set IsNew, and
 * write a non-null change counter into the ChangeCtr field. Pay run documents are turned into two
 * compressed JSON strings, one for the pay run and one for its reference data.
 */
using System.Linq;
using BrightSword.SwissKnife;
using VALNEVIK.Huxley.API.Extensions;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
        /// <summary>
        /// Builds a BankingDetailEntity from the BankingDetails held by the given account bank
        /// detail, and puts the mapped account bank detail entity into its AccountBankDetails
        /// collection so both are linked. BankingDetails must be non-null, or reading RecordID
        /// throws.
        /// </summary>
        public static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BankingDetailEntity MapToBankingDetailEntity(VALNEVIK.Huxley.BusinessLayer.Entities.AccountBankDetail accountBankDetail)
        {
            VALNEVIK.Huxley.BusinessLayer.Entities.BankingDetails bankingDetails = accountBankDetail.BankingDetails;
            VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BankingDetailEntity entity = new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BankingDetailEntity();
            entity.RecordId = bankingDetails.RecordID;
            // Only a positive id counts as an existing row: an id of 0 or -1 gives IsNew = true.
            // The event mapper below differs, because there only an id of exactly 0 means new.
            if (bankingDetails.RecordID > 0)
            {
                entity.IsNew = false;
            }
            else
            {
                entity.IsNew = true;
            }

            // Without a change counter the field keeps its default value. When there is one,
            // ForcedCurrentValueWrite sets both the current and the database value, each from its
            // own ToArray copy.
            if (bankingDetails.ChangeCtr != null)
            {
                entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(bankingDetails.ChangeCtr.ToArray(), bankingDetails.ChangeCtr.ToArray());
            }

            entity.BankName = bankingDetails.BankName;
            entity.BankNumber = bankingDetails.BankNumber;
            entity.AccountNumber = bankingDetails.AccountNumber;
            entity.AbaaccountNumber = bankingDetails.ABAAccountNumber;
            entity.AccountName = bankingDetails.AccountName;
            entity.Detail1 = bankingDetails.Detail1;
            entity.Detail2 = bankingDetails.Detail2;
            entity.Detail3 = bankingDetails.Detail3;
            entity.FinancialInstitutionName = bankingDetails.FinancialInstitutionName;
            // The link entity is built from the same accountBankDetail this method received, so
            // both sides describe one bank account.
            entity.AccountBankDetails.Add(MapToAccountBankDetailEntity(accountBankDetail));
            return entity;
        }

        /// <summary>
        /// Maps a pay event. IsNew is derived only from RecordId being 0, and the change counter is
        /// written inside the With block, which returns the same entity.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePayEventEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePayEvent source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePayEventEntity
            {
                RecordId = source.RecordId,
                IsNew = source.RecordId == 0,
                EmployeePaymentEventId = source.EmployeePaymentEventId,
                CreationDate = source.CreationDate,
                PayrunId = source.PayrunId,
                EventType = source.EventType,
                ProcessDate = source.ProcessDate,
                ProcessUser = source.ProcessUser,
                IsAdjustment = source.IsAdjustment,
                FinalPayNormalGrossPay = source.FinalPayNormalGrossPay,
            }.With(x =>
            {
                if (source.ChangeCtr != null)
                {
                    x.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
                }
            });

        /// <summary>
        /// Maps a job allocation on a financial line. It sets no RecordId or IsNew, and the amount
        /// goes through the matching Map overload.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventFinancialLineJobAllocationEntity Map(VALNEVIK.Huxley.API.ValueObjects.IEmployeePaymentEventFinancialLineJobAllocation source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventFinancialLineJobAllocationEntity
            {
                Amount = Map(source.Amount),
                IsReimbursed = source.IsReimbursed,
                JobId = source.JobId
            };

        /// <summary>
        /// IsNew comes straight from the source instead of being derived from the id. EventType
        /// stores the numeric value of SequenceType, and Type is fixed at 2. The change counter is
        /// applied last through the entity's Map extension.
        /// </summary>
        protected static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.IdentifierSequenceEntity Map(VALNEVIK.Huxley.Services.API.Entities.ISAPIAccountIdentifierSequence source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.IdentifierSequenceEntity
            {
                RecordId = source.Id,
                IsNew = source.IsNew,
                MaxValue = source.MaxValue,
                Prefix = source.Prefix,
                AccountId = source.AccountId,
                EventType = (int)source.SequenceType,
                FormatSpecifier = source.FormatSpecifier,
                Type = 2
            }.Map(source.ChangeCtr);

        /// <summary>
        /// Fills a BusinessEventEntity of Type 17 from a payment event. System, 13-period and
        /// reportable-payment flags are all false, and the foreign allocated amount and cached tax
        /// are zero. A null AllocatedAmount stays null through Maybe, and otherwise its Value is
        /// stored. CachedAmount is computed from the source's net amount.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BusinessEventEntity Map(VALNEVIK.Huxley.Services.API.PayrollAU.Entities.ISAPIEmployeePaymentEvent source)
        {
            VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BusinessEventEntity entity = new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BusinessEventEntity
            {
                Type = 17,
                DateOccurredIs13Period = false,
                IsSystem = false,
                IsExcludedFromReportablePayments = false,
                Description = source.EventId,
                AccountId = source.AccountId,
                ActivitySlipTransactionId = source.ActivitySlipTransactionId,
                Address = source.Address,
                AllocatedAmount = source.AllocatedAmount.Maybe(a => (decimal?)a.Value),
                AllocatedAmountForeign = decimal.Zero,
                CachedAmount = source.CalculatedNetAmount(),
                CachedTaxAmount = decimal.Zero,
                BfcreationRuleId = source.BFCreationRuleId,
                CardCompanyName = source.CardCompanyName,
                CardFirstName = source.CardFirstName,
                CardId = source.CardId,
                CardLastName = source.CardLastName,
                CategoryId = source.CategoryId,
                ChequeAlreadyPrinted = source.ChequeAlreadyPrinted,
                CurrencyExchangeRate = source.CurrencyExchangeRate,
                DateOccurred = source.DateOccurred,
                DeliveryAction = source.DeliveryAction,
                DeliveryIntention = source.DeliveryIntention,
            };
            entity.Map(source.ChangeCtr);
            // The allocation, property and time allocation mappers each return the entity, and the
            // result is assigned back so later steps work on the returned object.
            entity = Map(entity, source.EmployeePaymentEventAllocations);
            entity.Description = source.EventId;
            entity.ForeignCurrencyId = source.ForeignCurrencyId;
            entity.ForeignCurrencyCode = source.ForeignCurrencyCode;
            entity.RecordId = source.Id;
            entity.IsElectronicallyProcessed = source.IsElectronicallyProcessed;
            entity.IsDeletable = source.IsFinanciallyDeletable;
            entity.IsEditable = source.IsFinanciallyEditable;
            entity.IsNew = source.IsNew;
            // Each line is cast to dynamic, so the Map overload is chosen by its runtime type.
            // Standard, entitlement, deduction and expense lines each have their own overload. A
            // line matching none of them makes the call fail at runtime.
            foreach (VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventLineBase paymentEventLine in source.Lines)
            {
                entity.EmployeePaymentEventLines.Add(Map((dynamic)paymentEventLine));
            }
            entity.Memo = source.Memo;
            entity.NumberOfPayPeriods = source.NumberOfPayPeriods;
            entity.EmployeePaymentMethod = source.PaymentMethod;
            entity.PayPeriodCount = source.PayPeriodCount;
            entity.PayPeriodEnd = source.PayPeriodEnd;
            entity.PayPeriodStart = source.PayPeriodStart;
            entity = Map(entity, source.Properties);
            entity.ReversalBusinessEventId = source.ReversedEmployeePaymentEventId;
            entity = Map(entity, source.TimeAllocationData);
            entity.Uid = source.UID;
            entity.EtpReason = source.EtpReason;
            return entity;
        }

        /// <summary>
        /// The caller supplies allocationIndex, which is stored as given, so order is kept only if
        /// the caller numbers the allocations. Banking details go through their own Map overload.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventAllocationEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventAllocation source, int allocationIndex)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventAllocationEntity
            {
                AllocationAmount = source.AllocationAmount,
                AllocationIndex = allocationIndex,
                AllocationType = source.AllocationType,
                BankingDetail = Map(source.BankingDetails),
                CalculatedAmount = source.CalculatedAmount,
                IsNew = source.IsNew,
                RecordId = source.Id
            }.Map(source.ChangeCtr);

        /// <summary>
        /// Maps a standard line as Type 1. Each entry in JobAllocationList becomes a job allocation
        /// entity through the method-group Select(Map), which binds to the job allocation overload.
        /// An empty list adds nothing.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventLine source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount),
            }.With(x => x.EmployeePaymentEventFinancialLineJobAllocations.AddRange(source.JobAllocationList.Select(Map))
            ).With(entity =>
            {
                entity.IsNew = source.IsNew;
                // In this overload the change counter is written after IsNew is set. The deduction
                // and expense overloads keep the same order.
                entity.Map(source.ChangeCtr);
                entity.PayrollCategoryId = source.PayrollCategoryId;
                entity.RecordId = source.Id;
                entity.Type = 1;
            });

        /// <summary>
        /// Maps an entitlement line as Type 4. It carries hours, a start date and an end date, and
        /// has no account, amount or job allocations. Its PayrollCategoryId comes from
        /// EntitlementPayrollCategoryId.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventEntitlementLine source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity
            {
                EndDate = source.EndDate,
                Hours = source.Hours,
                IsNew = source.IsNew,
                PayrollCategoryId = source.EntitlementPayrollCategoryId
            }.Map(source.ChangeCtr)
            .With(entity =>
            {
                entity.StartDate = source.StartDate;
                entity.RecordId = source.Id;
                entity.Type = 4;
            });

        /// <summary>
        /// Maps a deduction line as Type 3. It is built like a standard line, but it also stores
        /// IsLiabilityPaid and takes its category from DeductionPayrollCategoryId.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventDeductionLine source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount),
                IsLiabilityPaid = source.IsLiabilityPaid
            }.With(x => x.EmployeePaymentEventFinancialLineJobAllocations.AddRange(source.JobAllocationList.Select(Map))
            ).With(entity =>
            {
                entity.IsNew = source.IsNew;
                entity.Map(source.ChangeCtr);
                entity.PayrollCategoryId = source.DeductionPayrollCategoryId;
                entity.RecordId = source.Id;
                entity.Type = 3;
            });

        /// <summary>
        /// Maps an expense line as Type 5. It adds ExpenseAccountId and IsLiabilityPaid to the
        /// standard line fields, and takes its category from ExpensePayrollCategoryId.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity Map(VALNEVIK.Huxley.API.Entities.PayrollAU.IEmployeePaymentEventExpenseLine source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity
            {
                AccountId = source.AccountId,
                Amount = Map(source.Amount),
                ExpenseAccountId = source.ExpenseAccountId,
                IsLiabilityPaid = source.IsLiabilityPaid
            }.With(x => x.EmployeePaymentEventFinancialLineJobAllocations.AddRange(source.JobAllocationList.Select(Map))
            ).With(entity =>
            {
                entity.IsNew = source.IsNew;
                entity.Map(source.ChangeCtr);
                entity.PayrollCategoryId = source.ExpensePayrollCategoryId;
                entity.RecordId = source.Id;
                entity.Type = 5;
            });

        /// <summary>
        /// Builds a PayRunDocumentEntity that holds only the change counter and the two serialized
        /// strings. It sets no RecordId or IsNew.
        /// </summary>
        private static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.PayRunDocumentEntity Map(VALNEVIK.Huxley.API.Projections.IPayRunDocument source)
            => new VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.PayRunDocumentEntity().With(entity =>
            {
                if (source.ChangeCtr != null)
                {
                    entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
                }
            }).With(entity =>
            {
                // Serialize briefly changes the source document by detaching its reference data,
                // and puts it back before returning.
                VALNEVIK.Huxley.API.Projections.IPayRunDocumentProjection blobData = Serialize(source);
                entity.ActivePayRun = blobData.ActivePayRun;
                entity.ReferenceData = blobData.ReferenceData;
            });

        // Serialization
        private static VALNEVIK.Huxley.API.Projections.IPayRunDocumentProjection Serialize(VALNEVIK.Huxley.API.Projections.IPayRunDocument document)
        {
            // Produces a projection holding two separate compressed JSON strings: the pay run
            // without its reference data, and the reference data container alone.
            VALNEVIK.Huxley.ServiceModel.Serialization.JsonSerializer serializer = new VALNEVIK.Huxley.ServiceModel.Serialization.JsonSerializer();
            VALNEVIK.Huxley.API.Projections.IPayRunReferenceDataContainer referenceDataContainer = document.ReferenceDataContainer;

            // The reference data is detached so the pay run JSON leaves it out; it is serialized
            // on its own below, and put back on the caller's document.
            document.ReferenceDataContainer = null;
            string jsonData = VALNEVIK.Huxley.Utilities.Compression.StringCompressor.Compress(serializer.Serialize(document));
            // The container is restored before it is serialized on its own. If serializing or
            // compressing the document throws first, this line is skipped and the caller's
            // document keeps a null container.
            document.ReferenceDataContainer = referenceDataContainer;
            string referenceData = VALNEVIK.Huxley.Utilities.Compression.StringCompressor.Compress(serializer.Serialize(referenceDataContainer));
            // The projection interface has no concrete class here, so an instance is obtained from
            // ARLiveDynamicType and then filled with the two strings.
            VALNEVIK.Huxley.API.Projections.IPayRunDocumentProjection blobData = VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<VALNEVIK.Huxley.API.Projections.IPayRunDocumentProjection>.NewInstance();
            blobData.ActivePayRun = jsonData;
            blobData.ReferenceData = referenceData;
            return blobData;
        }
    }
}
