namespace VALNEVIK.Huxley.Services.API.Entities
{
    public interface IAuditHistory { }
    public interface ISAPIAccount { }
    public interface ISAPIAccountBalance { }
    public interface ISAPIAccountBankDetail { }
    public interface ISAPIAccountIdentifierSequence { }
    public interface ISAPIBankFeedJournalLine { }
    public interface ISAPICategory { }
    public interface ISAPIClaimableComponent { }
    public interface ISAPIExpensedComponent { }
    public interface ISAPIIdentifierSequence { }
    public interface ISAPIInventoryPool { }
    public interface ISAPIInventoryTransaction { }
    public interface ISAPISaleEventMiscellaneousLine { }
    public interface ISAPISaleEventProfessionalLine { }
    public interface ISAPISaleEventSubTotalLine { }
    public interface ISAPISequenceNumber { }
    public interface ISAPITaxTransaction { }
    public interface ISAPITaxTransactionComponent { }
    public interface ISAPIWithheldComponent { }
    public interface ISAPIPurchaseEventLine { }
    public interface ISAPIPurchaseEventMiscellaneousLine { }
    public interface ISAPIPurchaseEventProfessionalLine { }
    public interface ISAPIPurchaseEventSubTotalLine { }
    public interface ISAPISaleEventFreightLine { }
    public interface ISAPISaleEventHeaderLine { }
    public interface ISAPISaleEventItemLine { }
    public interface ISAPISaleEventLine { }
    public interface ISAPISaleEventLineBase { }
    public interface ISAPIGeneralAccountingEventLine { }
    public class AccountBalance { }
    public class Category { }
    public class SaleEvent { }
}
