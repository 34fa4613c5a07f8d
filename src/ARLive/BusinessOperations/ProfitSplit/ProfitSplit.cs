using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperations.ProfitSplit
{
    public class AccountUpdateAccountPostingBusinessOperation : IBusinessOperation { }
    public class AccountUpdateAccountVisibleBusinessOperation : IBusinessOperation { }
}
