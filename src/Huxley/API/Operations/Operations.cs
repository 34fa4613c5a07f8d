namespace VALNEVIK.Huxley.API.Operations
{
    public class AccountIdentifierSequenceUpdateBusinessOperation : IBusinessOperation { }
    public interface IDatabaseCommandOperation { }
}
