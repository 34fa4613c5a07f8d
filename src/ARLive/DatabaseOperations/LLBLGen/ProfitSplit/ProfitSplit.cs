/*
 * Two positional command records, each holding an AccountId and one bool, compared by value like
 * any record.
 */
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.ProfitSplit
{
    public record AccountUpdateAccountPostingDatabaseOperation(int AccountId, bool PostingDisabled) : IDatabaseCommandOperation;
    public record AccountUpdateAccountVisibleDatabaseOperation(int AccountId, bool IsVisible) : IDatabaseCommandOperation;
}
