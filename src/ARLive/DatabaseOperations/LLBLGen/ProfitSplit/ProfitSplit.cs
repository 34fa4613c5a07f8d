using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.ProfitSplit
{
    public class AccountUpdateAccountPostingDatabaseOperation : IDatabaseCommandOperation { }
    public class AccountUpdateAccountVisibleDatabaseOperation : IDatabaseCommandOperation { }
}
