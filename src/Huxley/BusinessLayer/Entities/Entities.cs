namespace VALNEVIK.Huxley.BusinessLayer.Entities
{
    public class AccountBankDetail { }
    public class CashPaymentEvent { }
    public class CashPaymentEventLine { }
    public class CashReceiptEvent { }
    public class CashReceiptEventLine { }
    public class BankingDetails { }
    public class Account { }
}
