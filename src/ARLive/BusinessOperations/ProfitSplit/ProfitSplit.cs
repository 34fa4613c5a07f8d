/*
 * Two immutable business operations, each naming an account by id and carrying one flag: one says
 * whether posting is disabled, the other whether the account is visible.
 */
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperations.ProfitSplit
{
    public class AccountUpdateAccountPostingBusinessOperation(int accountId, bool postingDisabled) : IBusinessOperation
    {
        public int AccountId { get; } = accountId;
        public bool PostingDisabled { get; } = postingDisabled;
    }

    public class AccountUpdateAccountVisibleBusinessOperation(int accountId, bool isVisible) : IBusinessOperation
    {
        public int AccountId { get; } = accountId;
        public bool IsVisible { get; } = isVisible;
    }
}
