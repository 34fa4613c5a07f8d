namespace VALNEVIK.Huxley.Services.API.Events
{
    public interface ISAPIBusinessEventHasEventProperties { }
    public interface ISAPICashPaymentEvent { }
    public interface ISAPICashPaymentEventAdjustmentLine { }
    public interface ISAPICashPaymentEventElectronicPaymentLine { }
    public interface ISAPICashPaymentEventFinanceChargeLine { }
    public interface ISAPICashPaymentEventLine { }
    public interface ISAPICashPaymentEventLineBase { }
    public interface ISAPICashReceiptEvent { }
    public interface ISAPICashReceiptEventAdjustmentLine { }
    public interface ISAPICashReceiptEventBankDepositLine { }
    public interface ISAPICashReceiptEventFinanceChargeLine { }
    public interface ISAPICashReceiptEventLine { }
    public interface ISAPICashReceiptEventLineBase { }
    public interface ISAPIGeneralAccountingEvent { }
    public interface ISAPIPostEventComponent { }
    public interface ISAPIPurchaseEvent { }
    public interface ISAPIPurchaseEventFreightLine { }
    public interface ISAPIPurchaseEventHeaderLine { }
    public interface ISAPIPurchaseEventItemLine { }
    public interface ISAPISaleEvent { }
}
