namespace VALNEVIK.Huxley.API.Entities
{
    public interface IAccountRegister { }
    public interface IBankingDetails { }
    public interface IBusinessEventBase { }
    public interface ICompanyDefaultForm { }
    public interface ICompanySendEmailProfile { }
    public interface IContactLog { }
    public interface IEmployeePaymentSummary { }
    public interface IGeneralAccountingEvent { }
    public interface ILineCollection { }
    public interface ILinkedDocument { }
    public interface IMultiCurrencyEnabled { }
    public interface IOrderedItem { }
    public interface IPaymentDetails { }
    public interface IShipping { }
    public interface ITransferEvent { }
    public interface IInvoicePaymentSchedule { }
    public interface IBankPaymentDetails { }
    public interface ICardPaymentDetails { }
}
