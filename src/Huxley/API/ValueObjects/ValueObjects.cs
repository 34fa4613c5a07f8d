namespace VALNEVIK.Huxley.API.ValueObjects
{
    public interface IPayRunTimeAllocationData { }
    public class PropertyObject { }
    public interface IEmployeePaymentEventFinancialLineJobAllocation { }
    public interface ITerm { }
}
