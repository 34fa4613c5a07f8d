using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountBalanceDeleteByAccountDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountBalanceUpdateCurrentBalanceDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountBankDetailDeleteByAccountDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountBankDetailDeleteDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountBudgetDeleteByAccountDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountIdetifierSequenceDeleteDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountRegisterDeleteByAccountDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountRegisterResetBalanceDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountRegisterUpdateAllDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountRegisterUpdateBalanceDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountUpdateConversionOpeningBalanceDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountUpdateLevelDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountUpdateParentIdDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountingPropertiesUpdateRollbackFinancialYearDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountingPropertiesUpdateStartOfFinancialYearDatabaseOperation : IDatabaseCommandOperation { }
    public class ActivitySlipUpdatePaidToEmployeeAmountDatabaseOperation : IDatabaseCommandOperation { }
    public class BankFeedCategorySuggestionDismissalDeleteByAccountDatabaseOperation : IDatabaseCommandOperation { }
    public class BankFeedTransactionStatusUpdateDatabaseOperation : IDatabaseCommandOperation { }
    public class BankingDetailsDeleteByAccountDatabaseOperation : IDatabaseCommandOperation { }
    public class BulkDeleteAggregateOperation<T> : IDatabaseCommandOperation { }
    public class BusinessEventDeleteByRecordIdDatabaseOperation : IDatabaseCommandOperation { }
    public class BusinessEventMarkedNonEditableEventDatabaseOperation : IDatabaseCommandOperation { }
    public class CardBalanceAndHistoryUpdateDatabaseOperation : IDatabaseCommandOperation { }
    public class CardBalanceForeignUpdateDatabaseOperation : IDatabaseCommandOperation { }
    public class CardRegisterUpdateActivityDatabaseOperation : IDatabaseCommandOperation { }
    public class ChangeCategoryTrackingStateDatabaseOperation : IDatabaseCommandOperation { }
    public class DeleteAggregateOperation<T> : IDatabaseCommandOperation { }
    public class DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdDatabaseOperation : IDatabaseCommandOperation { }
    public class DeleteBankFeedRecordSuggestionDismissalByBusinessEventIdsDatabaseOperation : IDatabaseCommandOperation { }
    public class DeleteBusinessEventLineByBusinessEventIdsDatabaseOperation : IDatabaseCommandOperation { }
    public class DeleteEventPropertyByBusinessEventIdsDatabaseOperation : IDatabaseCommandOperation { }
    public class DeleteEventPropertyByIdsDatabaseOperation : IDatabaseCommandOperation { }
    public class DeleteTaxTransactionByRecordIdsDatabaseOperation : IDatabaseCommandOperation { }
    public class DeleteTaxTransactionComponentByTaxTransactionIdsDatabaseOperation : IDatabaseCommandOperation { }
    public class EditAggregateDatabaseOperation : IDatabaseCommandOperation { }
    public class EmployeePaymentEventIsEditableUpdateDatabaseOperation : IDatabaseCommandOperation { }
    public class EmployeePaymentEventLiabilityUpdateDatabaseOperation : IDatabaseCommandOperation { }
    public class EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation : IDatabaseCommandOperation { }
    public class EmployeePayrollDetailLineUpdatePayrollCategoryDatabaseOperation : IDatabaseCommandOperation { }
    public class EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation : IDatabaseCommandOperation { }
    public interface IAccountRegisterKey { }
    public interface ICardBalanceAndHistoryKey { }
    public interface ICardRegisterKey { }
    public interface IEmployeePayrollCategoryRegisterKey { }
    public interface IEmployeePayrollDetailLineKey { }
    public interface IEmployeePayrollDetailsEntitlementAccrualKey { }
    public interface IInventoriedItemKey { }
    public interface IItemRegisterKey { }
    public interface IJobBalanceKey { }
    public interface IJobCacheKey { }
    public interface IJobRegisterKey { }
    public class InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation : IDatabaseCommandOperation { }
    public class ItemRegisterUpdatePurchaseDatabaseOperation : IDatabaseCommandOperation { }
    public class ItemRegisterUpdateSalesDatabaseOperation : IDatabaseCommandOperation { }
    public class JobBalanceUpdateCurrentBalanceDatabaseOperation : IDatabaseCommandOperation { }
    public class JobCacheUpdateCostDatabaseOperation : IDatabaseCommandOperation { }
    public class JobCacheUpdateExpenseDatabaseOperation : IDatabaseCommandOperation { }
    public class JobCacheUpdateIncomeDatabaseOperation : IDatabaseCommandOperation { }
    public class JobRegisterUpdateCostDatabaseOperation : IDatabaseCommandOperation { }
    public class JobRegisterUpdateExpenseDatabaseOperation : IDatabaseCommandOperation { }
    public class JobRegisterUpdateIncomeDatabaseOperation : IDatabaseCommandOperation { }
    public class MarkTransactionJournalAsSystemDeletedDatabaseOperation : IDatabaseCommandOperation { }
    public class NullDatabaseCommandOperation : IDatabaseCommandOperation { }
    public class PayRunDocumentDeleteEntityOperationByFilter : IDatabaseCommandOperation { }
    public class PurchaseItemUpdateLastPurchasedPriceDatabaseOperation : IDatabaseCommandOperation { }
    public class RemoveReversalReferenceForBusinessEventDatabaseOperation : IDatabaseCommandOperation { }
    public class SaveEntityOperation<T> : IDatabaseCommandOperation { }
    public class ScheduleUpdateDatabaseOperation : IDatabaseCommandOperation { }
    public class SequenceNumberDeleteDatabaseOperation : IDatabaseCommandOperation { }
    public class SequenceNumberUpdateLastNumberDatabaseOperation : IDatabaseCommandOperation { }
    public class SuperPortalEventInfoUpdateDatabaseOperation : IDatabaseCommandOperation { }
    public class TimesheetEntryUpdateHoursPaidDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateCompanyPropertyBoolDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateCompanyPropertyIntDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateCompanySettingsRegisteredForSuperDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateCompanySettingsSmartBillsLastRequestDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateCompanySettingsSuperServiceStatusDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateInventoryPoolDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateJournalLineClearedDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateSuperannuationFundIsPaySuperFundDatabaseOperation : IDatabaseCommandOperation { }
}
