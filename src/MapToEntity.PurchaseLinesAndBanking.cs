/*
 * Turns purchase event lines, a superannuation fund, a live card registration and banking and
 * account bank details into LLBLGen entity objects ready to be saved. Each purchase line mapper
 * builds a BusinessEventLineEntity with its line-type code and copies the fields that kind of line
 * has. Where a ChangeCtr exists, it is seeded into the entity's concurrency field. Tax
 * transactions are mapped by runtime dispatch. Lines that also implement ITransferEventLine get a
 * further pass. The public banking overload builds a banking detail and attaches one account bank
 * detail to it.
 */
using System;
using System.Linq;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.BusinessLayer.API;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using BrightSword.SwissKnife;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    /// <summary>
    /// Mapping the Huxley Entities to the LLBLGen Entities and the reverse mapping.
    /// </summary>
    public partial class MapToEntity
    {
        // MonadExtension from Swiss Knife

        private static BusinessEventLineEntity Map(ISAPIPurchaseEventLine source)
        {
            // Type marks the line kind in the shared line table: 11 for plain lines, 40
            // miscellaneous, 42 professional, 15 subtotal.
            var result = new BusinessEventLineEntity { Type = 11 };
            // This is the only line mapper here that also copies the foreign amount and the unit,
            // unit-price, inclusive-price and discount fields; the other line kinds leave those at
            // the entity defaults.
            result.AccountId = source.AccountId;
            // Maybe unwraps the optional amount: an absent source amount gives null and a present
            // one gives its Value, so a missing amount does not throw here.
            result.Amount = source.Amount.Maybe(a => a.Value, default(Decimal?));
            result.AmountForeign = source.AmountForeign;

            // The counter is seeded only when the source has one. ForcedCurrentValueWrite is given
            // the same bytes as both the current value and the database value, so the entity holds
            // it as the stored counter rather than as an edit. Each ToArray call builds its own
            // array.
            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(
                    source.ChangeCtr.ToArray(), 
                    source.ChangeCtr.ToArray()
                    );
            }

            result.Description = source.Description;
            // RecordId and IsNew are copied as given, so the caller's IsNew alone decides insert
            // versus update; unlike the registration and bank detail mappers, nothing is derived
            // from the id.
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.IsReimbursed = source.IsReimbursed;
            result.JobId = source.JobId;
            if (source.TaxTransaction != null)
            {
                // The cast to dynamic picks the Map overload at run time from the tax
                // transaction's actual type. If no overload fits that type, the call throws a
                // runtime binder exception instead of failing at compile time.
                result.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            result.LineNumber = source.LineNumber;
            result.UnitCount = source.UnitCount;
            result.UnitOfMeasure = source.UnitOfMeasure;
            result.UnitAmount = source.UnitAmount;
            result.UnitAmountForeign = source.UnitAmountForeign;
            result.UnitAmountInclusive = source.UnitAmountInclusive;
            result.UnitAmountInclusiveForeign = source.UnitAmountInclusiveForeign;
            result.PercentDiscount = source.PercentDiscount;

            // Transfer lines are handed, with the entity built so far, to the overload taking
            // ITransferEventLine, and its returned entity replaces result.
            if (source is ITransferEventLine) result = Map(result, (ITransferEventLine)source);

            return result;
        }

        private static BusinessEventLineEntity Map(ISAPIPurchaseEventMiscellaneousLine source)
        {
            // Miscellaneous lines (code 40) set no foreign amount and no unit or discount fields;
            // otherwise they follow the plain line mapping step for step.
            var result = new BusinessEventLineEntity { Type = 40 };
            result.AccountId = source.AccountId;

            result.Amount = source.Amount.Maybe(a => a.Value, default(Decimal?));

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(
                    source.ChangeCtr.ToArray(), 
                    source.ChangeCtr.ToArray()
                    );
            }

            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.IsReimbursed = source.IsReimbursed;
            result.JobId = source.JobId;
            if (source.TaxTransaction != null)
            {
                result.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            result.LineNumber = source.LineNumber;
            if (source is ITransferEventLine) result = Map(result, (ITransferEventLine)source);

            return result;
        }

        private static BusinessEventLineEntity Map(ISAPIPurchaseEventProfessionalLine source)
        {
            var result = new BusinessEventLineEntity { Type = 42 };
            result.AccountId = source.AccountId;

            result.Amount = source.Amount.Maybe(a => a.Value, default(Decimal?));

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(
                    source.ChangeCtr.ToArray(), 
                    source.ChangeCtr.ToArray()
                    );
            }

            // Date is copied only for professional lines; none of the other line mappers set it.
            result.Date = source.Date;
            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.IsReimbursed = source.IsReimbursed;
            result.JobId = source.JobId;
            if (source.TaxTransaction != null)
            {
                result.TaxTransaction = Map((dynamic)source.TaxTransaction);
            }
            result.LineNumber = source.LineNumber;
            if (source is ITransferEventLine) result = Map(result, (ITransferEventLine)source);

            return result;
        }

        private static BusinessEventLineEntity Map(ISAPIPurchaseEventSubTotalLine source)
        {
            // A subtotal line carries no account, job, tax or reimbursement data, and no date.
            var result = new BusinessEventLineEntity { Type = 15 };
            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(
                    source.ChangeCtr.ToArray(), 
                    source.ChangeCtr.ToArray()
                    );
            }

            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            // The amount is always stored as zero, whatever the subtotal would add up to.
            result.Amount = 0m;
            result.LineNumber = source.LineNumber;
            if (source is ITransferEventLine) result = Map(result, (ITransferEventLine)source);

            return result;
        }

        private static SuperannuationFundEntity Map(ISuperannuationFund source)
        {
            // Copies the fund fields one to one, seeds the concurrency counter as the line mappers
            // do, and forces change flags on three fields.
            var result = new SuperannuationFundEntity();
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.IsSystem = source.IsSystem;
            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(
                    source.ChangeCtr.ToArray(), 
                    source.ChangeCtr.ToArray()
                    );
            }

            result.Description = source.Description;
            result.SuperProductId = source.SuperProductId;

            // Assigning null may leave a field unflagged, so fields 16, 17 and 15 are explicitly
            // marked changed when the product id, name or ABN is null. That way the entity reports
            // those null values as changes.
            if (source.SuperProductId == null)
                result.Fields[16].IsChanged = true;
            result.SuperProductName = source.SuperProductName;

            if (source.SuperProductName == null)
                result.Fields[17].IsChanged = true;
            result.SuperProductAbn = source.SuperProductAbn;

            if (source.SuperProductAbn == null)
                result.Fields[15].IsChanged = true;

            result.ContactPhoneNumber = source.ContactPhoneNumber;
            result.EmployerMembershipNumber = source.EmployerMembershipNumber;
            result.Website = source.Website;
            result.BankNumber = source.BankNumber;
            result.AccountNumber = source.AccountNumber;
            result.ElectronicServiceAddress = source.ElectronicServiceAddress;
            result.IsPaySuperFund = source.IsPaySuperFund;
            result.SuperFundIdentifier = source.SuperFundIdentifier;
            result.FundAddress = source.FundAddress;
            result.FundType = source.FundType;
            return result;
        }

        public static LiveCardRegistrationEntity Map(ILiveCardRegistrationProjection source)
        {
            var entity = new LiveCardRegistrationEntity();
            // New-ness is derived from the id rather than copied. Id 0 gives IsNew true (an
            // insert), while Id 37 gives false and RecordId 37 (an update).
            entity.IsNew = source.Id == 0;
            entity.RecordId = source.Id;

            if (source.ChangeCtr != null)
            {
                // Here the counter is passed as is for both arguments rather than through ToArray.
                entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(
                    source.ChangeCtr,
                    source.ChangeCtr
                );
            }
            entity.CardId = source.CardId;
            entity.CardInfoHash = source.CardInfoHash;
            entity.RegistrationId = source.RegistrationId;
            return entity;
        }



        private static AccountBankDetailEntity Map(ISAPIAccountBankDetail source)
        {
            // Only the six bank file settings are copied. RecordId, IsNew, ChangeCtr and the
            // account and banking ids stay at the defaults of a freshly constructed entity.
            return new AccountBankDetailEntity
            {
                BankCode = source.BankCode,
                CompanyTradingName = source.CompanyTradingName,
                CreateBankFile = source.CreateBankFile,
                DirectEntryUserId = source.DirectEntryUserId,
                IncludeSelfBalancingTransaction = source.IncludeSelfBalancingTransaction,
                BankAccountType = source.BankAccountType
            };
        }

        private static AccountBankDetailEntity MapToAccountBankDetailEntity(AccountBankDetail source)
        {
            AccountBankDetailEntity result = new AccountBankDetailEntity();
            result.RecordId = source.RecordID;
            // Any non-positive id counts as new. RecordID 0 or -1 gives IsNew true, while 12 gives
            // false, so that entity will be saved as an update of record 12.
            if (source.RecordID<=0)
            {
                result.IsNew = true;
            }
            else
            {
                result.IsNew = false;
            }
            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(
                    source.ChangeCtr.ToArray(),
                    source.ChangeCtr.ToArray()
                    );
            }
            // The account and banking-detail ids are copied, so this entity keeps its links,
            // unlike the one built from ISAPIAccountBankDetail.
            result.AccountRecordId = source.AccountRecordId;
            result.BankingDetailsId = source.BankingDetailsId;
            result.BankCode = source.BankCode;
            result.CompanyTradingName = source.CompanyTradingName;
            result.CreateBankFile = source.CreateBankFile;
            result.DirectEntryUserId = source.DirectEntryUserId;
            result.IncludeSelfBalancingTransaction = source.IncludeSelfBalancingTransaction;
            result.BankAccountType = source.BankAccountType;
            return result;
        }

        private static BankingDetailEntity Map(IBankingDetails source)
        {
            // Only the account identity and descriptive fields are set, with no record id,
            // concurrency counter or account bank details. The entity is therefore built as a
            // fresh record.
            return new BankingDetailEntity
            {
                BankNumber = source.BankNumber,
                AccountNumber = source.AccountNumber,
                AbaaccountNumber = source.ABAAccountNumber,
                AccountName = source.AccountName,
                Detail1 = source.Detail1,
                Detail2 = source.Detail2,
                Detail3 = source.Detail3,
                FinancialInstitutionName = source.FinancialInstitutionName
            };
        }

        public static BankingDetailEntity Map(IBankingDetails source, ISAPIAccountBankDetail accountBankDetail)
        {
            // Same field copy as the single-argument overload, repeated here rather than
            // delegated.
            BankingDetailEntity bankingDetailEntity = new BankingDetailEntity()
            {
                BankNumber = source.BankNumber,
                AccountNumber = source.AccountNumber,
                AbaaccountNumber = source.ABAAccountNumber,
                AccountName = source.AccountName,
                Detail1 = source.Detail1,
                Detail2 = source.Detail2,
                Detail3 = source.Detail3,
                FinancialInstitutionName = source.FinancialInstitutionName
            };
            // The account bank detail goes through the six-field mapper, so it is added as a new
            // child without ids. A null accountBankDetail throws a NullReferenceException inside
            // that mapper.
            bankingDetailEntity.AccountBankDetails.Add(Map(accountBankDetail));
            return bankingDetailEntity;
        }
    }
}
