/*
 * Converts payroll payment summary fields, accounts, balances, registers, company settings, audit
 * history, payment schedules and linked documents from service and API objects into LLBLGen entity
 * objects, through private static Map overloads chosen by the declared type of the argument. Each
 * overload builds a new entity and copies values across one field at a time. When the source has a
 * change counter, it is written into the entity's ChangeCtr field as both the current and the
 * database value. The list overload calls the single-account overload for each item, and the
 * account overload passes any bank details through MapToBankingDetailEntity.
 */
namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
	using System.Linq;
	using VALNEVIK.Huxley.BusinessLayer.Entities;
	using EntityApi = VALNEVIK.Huxley.API.Entities;
	using Entities = VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
	using Sapi = VALNEVIK.Huxley.Services.API;
	using SapiAU = VALNEVIK.Huxley.Services.API.PayrollAU;

	public partial class MapToEntity
	{

		private static Entities.ReportableEmployeePaymentSummaryFieldEntity Map(SapiAU.Entities.ISAPINameableEmployeePaymentSummaryField source)
		{
			// The Type value set below tells the three field kinds apart in the shared entity: 2
			// here, 1 for standard fields and 3 for superannuation fields. Only this overload
			// copies Description.
			var destination = new Entities.ReportableEmployeePaymentSummaryFieldEntity();

			destination.Type = 2;
			destination.Amount = source.Amount;
			// ForcedCurrentValueWrite sets both the current value and the database value of
			// ChangeCtr without going through the property setter. The two ToArray calls make two
			// separate arrays, so the two values do not share one buffer. When ChangeCtr is null
			// the field keeps its default.
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.Description = source.Description;
			destination.GeneratedAmount = source.GeneratedAmount;
			destination.RecordId = source.Id;
			destination.IsNew = source.IsNew;
			// The explicit int cast accepts the source's wider or nullable id. A null id here
			// throws an InvalidOperationException.
			destination.ReportablePaymentSummaryFieldId = (int)source.ReportablePaymentSummaryFieldId;
			return destination;
		}

		private static Entities.ReportableEmployeePaymentSummaryFieldEntity Map(SapiAU.Entities.ISAPIReportableEmployeePaymentSummaryField source)
		{
			// Unlike the other three payment summary overloads, this one never sets Type or
			// Description, so both keep the entity's defaults.
			var destination = new Entities.ReportableEmployeePaymentSummaryFieldEntity();

			destination.Amount = source.Amount;
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.GeneratedAmount = source.GeneratedAmount;
			destination.RecordId = source.Id;
			destination.IsNew = source.IsNew;
			destination.ReportablePaymentSummaryFieldId = (int)source.ReportablePaymentSummaryFieldId;
			return destination;
		}

		private static Entities.ReportableEmployeePaymentSummaryFieldEntity Map(SapiAU.Entities.ISAPIStandardEmployeePaymentSummaryField source)
		{
			var destination = new Entities.ReportableEmployeePaymentSummaryFieldEntity();

			// Marks a standard field as Type 1, against 2 for nameable fields and 3 for
			// superannuation fields.
			destination.Type = 1;
			destination.Amount = source.Amount;
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.GeneratedAmount = source.GeneratedAmount;
			destination.RecordId = source.Id;
			destination.IsNew = source.IsNew;
			destination.ReportablePaymentSummaryFieldId = (int)source.ReportablePaymentSummaryFieldId;
			return destination;
		}

		private static Entities.ReportableEmployeePaymentSummaryFieldEntity Map(SapiAU.Entities.ISAPISuperannuationEmployeePaymentSummaryField source)
		{
			var destination = new Entities.ReportableEmployeePaymentSummaryFieldEntity();

			// Marks a superannuation field as Type 3. The remaining copies match the other payment
			// summary overloads.
			destination.Type = 3;
			destination.Amount = source.Amount;
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.GeneratedAmount = source.GeneratedAmount;
			destination.RecordId = source.Id;
			destination.IsNew = source.IsNew;
			destination.ReportablePaymentSummaryFieldId = (int)source.ReportablePaymentSummaryFieldId;
			return destination;
		}

		private static Entities.AccountEntity Map(Sapi.Entities.ISAPIAccount source)
		{
			var destination = new Entities.AccountEntity();

			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.ForeignCurrencyId = source.ForeignCurrencyId;
			destination.TaxCodeRecordId = source.TaxCodeId;
			destination.RecordId = source.Id;
			destination.AccountDescription = source.AccountDescription;
			destination.AccountName = source.AccountName;
			destination.AccountNumber = source.AccountNumber;
			destination.AccountantLinkCode = source.AccountantLinkCode;
			// Enum-typed or wider source values are narrowed to short for AcctType, ChartLevel,
			// ClassificationForStatementOfCashFlow and SubAcctType.
			destination.AcctType = (short)source.AccountType;
			destination.ChartLevel = (short)source.Level;
			destination.ClassificationForStatementOfCashFlow = (short)source.ClassificationForStatementOfCashFlow;
			destination.DisplayInLocalCurrency = source.DisplayInLocalCurrency;
			destination.Identifier = source.Identifier;
			destination.IsHeader = source.IsHeader;
			// The source's OpeningBalance and OpeningBalanceForeign become the Conversion opening
			// balance columns.
			destination.ConversionOpeningBalance = source.OpeningBalance;
			destination.ConversionOpeningBalanceForeign = source.OpeningBalanceForeign;
			destination.IsSystem = source.IsSystem;
			destination.IsVisible = source.IsVisible;
			destination.LastModified = source.LastModified;
			destination.ParentPtr = source.ParentAccountId;
			destination.LastReconcileDate = source.LastReconcileDate;
			destination.ReportSubtotal = source.ReportSubtotal;
			destination.SubAcctType = (short)source.SubType;
			destination.IsNew = source.IsNew;
			// IsImmutable, PostingDisabled, LastCheckNumber and bank details exist only on the
			// concrete Account type. Any other ISAPIAccount implementation leaves them at the
			// entity defaults and adds no bank details.
			if (source is Account account)
			{
				destination.IsImmutable = account.IsImmutable;
				destination.PostingDisabled = account.PostingDisabled;
				destination.LastCheckNumber = account.LastCheckNumber;

				// Each bank detail is mapped to a BankingDetailEntity, and only the first element
				// of that entity's AccountBankDetails is attached here. Each returned entity must
				// therefore hold at least one element.
				foreach (AccountBankDetail bankDetail in account.AccountBankDetail)
				{
					Entities.BankingDetailEntity bankEntity = MapToBankingDetailEntity(bankDetail);
					destination.AccountBankDetails.Add(bankEntity.AccountBankDetails[0]);
				}
			}

			return destination;
		}

		/// <summary>
		/// Unlike the ISAPIAccount overload, this one also copies Uid. It takes IsImmutable,
		/// PostingDisabled and LastCheckNumber straight from the projection, and it never touches
		/// bank details.
		/// </summary>
		private static Entities.AccountEntity Map(Huxley.API.Projections.IAccountProjection source)
		{
			var destination = new Entities.AccountEntity();

			destination.RecordId = source.Id;
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.Uid = source.UID;
			destination.ForeignCurrencyId = source.ForeignCurrencyId;
			destination.ParentPtr = source.ParentAccountId;
			destination.TaxCodeRecordId = source.TaxCodeId;
			destination.AccountDescription = source.AccountDescription;
			destination.AccountName = source.AccountName;
			destination.AccountNumber = source.AccountNumber;
			destination.AccountantLinkCode = source.AccountantLinkCode;
			destination.AcctType = (short)source.AccountType;
			destination.ChartLevel = source.Level;
			destination.ClassificationForStatementOfCashFlow = source.ClassificationForStatementOfCashFlow;
			destination.ConversionOpeningBalance = source.OpeningBalance;
			// A null OpeningBalanceForeign becomes the type's default value. For example, a
			// projection with no foreign balance gives a ConversionOpeningBalanceForeign of 0.
			destination.ConversionOpeningBalanceForeign = source.OpeningBalanceForeign.GetValueOrDefault();
			destination.DisplayInLocalCurrency = source.DisplayInLocalCurrency;
			destination.Identifier = source.Identifier;
			destination.IsHeader = source.IsHeader;
			destination.IsImmutable = source.IsImmutable;
			destination.IsSystem = source.IsSystem;
			destination.IsVisible = source.IsVisible;
			destination.LastCheckNumber = source.LastCheckNumber;
			// LastModified is stamped with the local clock at mapping time rather than copied from
			// the projection.
			destination.LastModified = System.DateTime.Now;
			destination.LastReconcileDate = source.LastReconcileDate;
			destination.PostingDisabled = source.PostingDisabled;
			destination.ReportSubtotal = source.ReportSubtotal;
			destination.SubAcctType = (short)source.SubType;
			// IsNew is always false here, whatever the projection holds.
			destination.IsNew = false;

			return destination;
		}

		/// <summary>
		/// A null list gives an empty list rather than null, so callers can loop over the result
		/// without a check.
		/// </summary>
		private static System.Collections.Generic.List<Entities.AccountEntity> Map(System.Collections.Generic.List<EntityApi.IAccount> source)
		{
			var destination = new System.Collections.Generic.List<Entities.AccountEntity>();

			if (source != null)
			{
				// The loop variable's type casts each IAccount to ISAPIAccount. An item that does
				// not implement it throws InvalidCastException, and a null item reaches the
				// single-account overload and fails when it is read.
				foreach (Sapi.Entities.ISAPIAccount item in source)
				{
					destination.Add(Map(item));
				}
			}

			return destination;
		}

		private static Entities.AccountBalanceEntity Map(Sapi.Entities.ISAPIAccountBalance source)
		{
			var destination = new Entities.AccountBalanceEntity();

			// Only the identity, the account and currency links and the two current balances are
			// copied.
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.RecordId = source.Id;
			destination.AccountId = source.AccountId;
			destination.ForeignCurrencyId = source.ForeignCurrencyId;
			destination.CurrentBalance = source.CurrentBalance;
			destination.CurrentBalanceForeign = source.CurrentBalanceForeign;
			destination.IsNew = source.IsNew;

			return destination;
		}

		private static Entities.AccountRegisterEntity Map(EntityApi.IAccountRegister source)
		{
			var destination = new Entities.AccountRegisterEntity();

			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.RecordId = source.Id;
			destination.AccountId = source.AccountId;
			// Register and Register13Period must both be non-null. Their Activity and Adjustment
			// values are cast to decimal for the standard and 13-period columns.
			destination.Activity = (decimal)source.Register.Activity;
			destination.Activity13Period = (decimal)source.Register13Period.Activity;
			destination.Adjustment = (decimal)source.Register.Adjustment;
			destination.Adjustment13Period = (decimal)source.Register13Period.Adjustment;
			destination.Month = source.Month;
			destination.UnitCount = source.UnitCount;
			destination.Year = source.Year;
			// LastModified is set to the local time of mapping, not a value from the source.
			destination.LastModified = System.DateTime.Now;
			destination.IsNew = source.IsNew;

			return destination;
		}
		private static Entities.CompanyDefaultFormEntity Map(EntityApi.ICompanyDefaultForm source)
		{
			Entities.CompanyDefaultFormEntity destination = new Entities.CompanyDefaultFormEntity();
			destination.RecordId = source.Id;
			// Only the id, change counter, IsNew and the form name and type are copied.
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.IsNew = source.IsNew;
			destination.FormName = source.FormName;
			destination.FormType = source.FormType;
			return destination;
		}
		private static Entities.CompanySendEmailProfileEntity Map(Huxley.API.Entities.ICompanySendEmailProfile source)
		{
			// RecordId is set in the initializer, before the change counter is written. Every
			// other field is then copied as it stands.
			Entities.CompanySendEmailProfileEntity destination = new Entities.CompanySendEmailProfileEntity()
			{
				RecordId = source.Id
			};
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.FromName = source.FromName;
			destination.ReplyToEmail = source.ReplyToEmail;
			destination.Ccme = source.Ccme;
			destination.CctoEmail = source.CctoEmail;
			destination.SendEmailOption = source.SendEmailOption;
			destination.IsNew = source.IsNew;

			return destination;
		}
		private static Entities.AuditHistoryEntity Map(Sapi.Entities.IAuditHistory source)
		{
			var destination = new Entities.AuditHistoryEntity();

			// Every audit field is copied straight across with no conversion, including the
			// DateCreated timestamp.
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			destination.RecordId = source.Id;
			destination.ResourceId = source.ResourceId;
			destination.ResourceName = source.ResourceName;
			destination.ResourceType = source.ResourceType;
			destination.DateCreated = source.DateCreated;
			destination.OldValue = source.OldValue;
			destination.NewValue = source.NewValue;
			destination.Operation = source.Operation;
			destination.ProductOrigin = source.ProductOrigin;
			destination.CorrelationId = source.CorrelationId;
			destination.SessionId = source.SessionId;
			destination.AuthenticationUserId = source.AuthenticationUserId;
			destination.FileLevelUserName = source.FileLevelUserName;
			destination.Metadata = source.Metadata;
			destination.EntityType = source.EntityType;
			destination.LoggedInUserEmail = source.LoggedInUserEmail;
			destination.IsNew = source.IsNew;

			return destination;
		}

		private static Entities.InvoicePaymentScheduleEntity Map(EntityApi.IInvoicePaymentSchedule source)
		{
			var destination = new Entities.InvoicePaymentScheduleEntity();

			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			// Several source names differ from the entity columns: SaleEventId goes to
			// BusinessEventId, Type to PaymentType and ScheduleStatus to Status.
			destination.BusinessEventId = source.SaleEventId;
			destination.InstallmentNumber = source.InstallmentNumber;
			destination.Description = source.Description;
			destination.PaymentType = source.Type;
			destination.ReceivableAmount = source.ReceivableAmount;
			destination.ReceivedAmount = source.ReceivedAmount;
			destination.DueDate = source.DueDate;
			destination.Status = source.ScheduleStatus;
			destination.RecordId = source.Id;
			destination.IsNew = source.IsNew;

			return destination;
		}
		private static Entities.LinkedDocumentEntity Map(EntityApi.ILinkedDocument source)
		{

			// IsNew and the other fields are set in the initializer, and ChangeCtr is written
			// after construction only when the source has one.
			Entities.LinkedDocumentEntity destination = new Entities.LinkedDocumentEntity
			{
				BusinessEventLifecycleUid = source.BusinessEventLifecycleUid,
				DocumentId = source.DocumentId,
				RecordId = source.Id,
				IsNew = source.IsNew
			};
			if (source.ChangeCtr != null) destination.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

			return destination;
		}
	}
}
