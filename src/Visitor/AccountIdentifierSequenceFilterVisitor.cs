/*
 * Collects sequence-changed operations while a tree of business operations is visited, then
 * reduces them to one operation for each account, event type and sequence type. Apply only records
 * matching operations. Coalesce, called after the visit, groups them by
 * AccountIdentifierSequenceKey and keeps the one with the highest last number. The key class gives
 * value equality and a matching hash, so grouping treats keys with equal field values as one
 * group.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    internal class AccountIdentifierSequenceFilterVisitor : ApplyVisitor<IBusinessOperation>
    {
        private readonly List<AccountIdentifierSequenceChangedBusinessOperation> _operations = new List<AccountIdentifierSequenceChangedBusinessOperation>();

        public IEnumerable<AccountIdentifierSequenceChangedBusinessOperation> Coalesce()
        {
            // Example: three operations for account 5 with one event type and last numbers 10, 14
            // and 14 form one group whose maximum is 14, and First returns the earlier 14 in
            // insertion order. The query is deferred, and an empty list yields an empty sequence.
            return from operation in _operations
                select new
                {
                    candidateKey = new AccountIdentifierSequenceKey(operation),
                    operation
                }
                into a
                group a.operation by a.candidateKey
                into aggregate
                select new
                {
                    aggregate,
                    maxLastNumber = aggregate.Max(change => change.SequenceNumber.LastNumber)
                }
                into a
                select a.aggregate.First(change => change.SequenceNumber.LastNumber == a.maxLastNumber);
        }

        public override void Apply(IBusinessOperation current)
        {
            if (current is AccountIdentifierSequenceChangedBusinessOperation)
            {
                _operations.Add(current as AccountIdentifierSequenceChangedBusinessOperation);
            }
        }
    }

    internal class AccountIdentifierSequenceKey : IAccountIdentifierSequenceKey
    {
        public AccountIdentifierSequenceKey(AccountIdentifierSequenceBusinessOperation operation)
        {
            AccountId = operation.IdentifierSequence.AccountId;
            EventType = operation.IdentifierSequence.SequenceType;
            // SequenceType is fixed to Gapless whatever the operation holds, so it never splits a
            // group; EventType is taken from the sequence's SequenceType.
            SequenceType = IdentifierSequenceType.Gapless;
        }

        #region IEquatable<IAccountIdentifierSequenceKey>

        public int AccountId { get; private set; }
        public Huxley.API.Enums.IdentifierSequenceEventType EventType { get; private set; }
        public IdentifierSequenceType SequenceType { get; private set; }

        /// <summary>
        /// Only the three key fields are compared, so an equal instance of any
        /// IAccountIdentifierSequenceKey implementation matches.
        /// </summary>
        private bool Equals(IAccountIdentifierSequenceKey other)
        {
            if (other == null)
            {
                return false;
            }
            return AccountId == other.AccountId &&
                EventType == other.EventType &&
                SequenceType == other.SequenceType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return Equals(obj as IAccountIdentifierSequenceKey);
        }

        public override int GetHashCode()
        {
            // The hash must use the same three fields as Equals; multiplying by 397 spreads keys
            // that differ in a single field.
            return ((AccountId * 397) ^ (int)EventType) * 397 ^ (int)SequenceType;
        }

        public static bool operator ==(AccountIdentifierSequenceKey left, AccountIdentifierSequenceKey right)
        {
            // The static object.Equals returns true for two nulls and false when only one side is
            // null; otherwise it calls the override.
            return Equals(left, right);
        }
        public static bool operator !=(AccountIdentifierSequenceKey left, AccountIdentifierSequenceKey right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
