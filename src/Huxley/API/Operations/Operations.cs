/*
 * Declares an empty marker for database command operations and a business operation that wraps an
 * identifier sequence update together with a sequence-type flag.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.API.Operations
{
    // What the database operation mappers give for a business operation.
    public interface IDatabaseCommandOperation { }

    /// <summary>
    /// The properties copy the operation's values once, at construction. A null operation therefore
    /// throws at that point, and later reassignment of the operation's properties is not seen here.
    /// </summary>
    public class AccountIdentifierSequenceUpdateBusinessOperation(AccountIdentifierSequenceBusinessOperation operation, bool isIdentifierSequenceType) : IBusinessOperation
    {
        public ISAPISequenceNumber SequenceNumber { get; } = operation.SequenceNumber;
        public ISAPIAccountIdentifierSequence IdentifierSequence { get; } = operation.IdentifierSequence;
        public bool IsIdentifierSequenceType { get; } = isIdentifierSequenceType;
    }
}
