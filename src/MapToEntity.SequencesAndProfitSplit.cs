/*
 * Converts API-side sequence, profit-split and portal-event objects into LLBLGen entity objects.
 * Each overload copies ids, IsNew flags and field values, then hands the change counter to
 * RowVersionExtensions.Map or writes it into the ChangeCtr field directly. A sequence number can
 * carry a child identifier sequence: a plain one is tagged Type 1 with no account, an account one
 * Type 2 with its AccountId. Profit splits map each allocation through the private allocation
 * overload.
 */
using System.Linq;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
        /// <summary>
        /// AccountId is forced to null and Type to 1, which separates this plain sequence from the
        /// account variant built in AccountIdentifierSequenceMap with Type 2.
        /// </summary>
        protected static IdentifierSequenceEntity Map(ISAPIIdentifierSequence source)
        {
            var entity = new IdentifierSequenceEntity
            {
                RecordId = source.Id,
                IsNew = source.IsNew,
                MaxValue = source.MaxValue,
                Prefix = source.Prefix,
                AccountId = null,
                EventType = (int)source.SequenceType,
                FormatSpecifier = source.FormatSpecifier,
                Type = 1
            };

            RowVersionExtensions.Map(entity, source.ChangeCtr);

            return entity;
        }

        public static SequenceNumberEntity Map(ISAPISequenceNumber sequenceNumber, ISAPIIdentifierSequence identifierSequence, bool IsIdentifierSequenceType = true)
        {
            // With the flag false, identifierSequence must really be an
            // ISAPIAccountIdentifierSequence (or null), or the cast throws InvalidCastException.
            if (!IsIdentifierSequenceType)
                return AccountIdentifierSequenceMap(sequenceNumber, (ISAPIAccountIdentifierSequence)identifierSequence);

            var entity = new SequenceNumberEntity
            {
                RecordId = sequenceNumber.Id,
                IsNew = sequenceNumber.IsNew,
                LastNumber = sequenceNumber.LastNumber,
            };

            RowVersionExtensions.Map(entity, sequenceNumber.ChangeCtr);

            // Only a new identifier sequence is attached as a child, and identifierSequence must
            // not be null here, since IsNew is read without a check.
            if (identifierSequence.IsNew)
                entity.IdentifierSequences.Add(Map(identifierSequence));

            return entity;
        }

        public static SequenceNumberEntity AccountIdentifierSequenceMap(ISAPISequenceNumber sequenceNumber, ISAPIAccountIdentifierSequence identifierSequence)
        {
            var entity = new SequenceNumberEntity
            {
                RecordId = sequenceNumber.Id,
                IsNew = sequenceNumber.IsNew,
                LastNumber = sequenceNumber.LastNumber,
            };

            RowVersionExtensions.Map(entity, sequenceNumber.ChangeCtr);

            // On this path a null identifierSequence is allowed and gives a sequence number with
            // no child, and the child is attached whether it is new or not.
            if (identifierSequence != null)
            {
                var identifierSequenceEntity = new IdentifierSequenceEntity
                {
                    RecordId = identifierSequence.Id,
                    IsNew = identifierSequence.IsNew,
                    MaxValue = identifierSequence.MaxValue,
                    Prefix = identifierSequence.Prefix,
                    AccountId = identifierSequence.AccountId,
                    EventType = (int)identifierSequence.SequenceType,
                    FormatSpecifier = identifierSequence.FormatSpecifier,
                    Type = 2
                };

                RowVersionExtensions.Map(identifierSequenceEntity, identifierSequence.ChangeCtr);

                entity.IdentifierSequences.Add(identifierSequenceEntity);
            }

            return entity;
        }

        /// <summary>
        /// Maps the sequence number alone, with no identifier sequence child.
        /// </summary>
        public static SequenceNumberEntity Map(ISAPISequenceNumber sequenceNumber)
        {
            var entity = new SequenceNumberEntity()
            {
                RecordId = sequenceNumber.Id,
                IsNew = sequenceNumber.IsNew,
                LastNumber = sequenceNumber.LastNumber
            };

            RowVersionExtensions.Map(entity, sequenceNumber.ChangeCtr);

            return entity;
        }
        public static ProfitSplitEntity Map(IProfitSplit source)
        {
            var target = new ProfitSplitEntity();

            // A null counter is skipped. Otherwise ToArray runs twice, so the field's current
            // value and database value get two separate arrays.
            if (source.ChangeCtr != null)
                target.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            target.CompanyType = (int)source.CompanyType;
            target.FiscalYear = source.FiscalYear;
            target.LastFiscalMonth = source.LastFiscalMonth;
            target.RecordId = source.Id;
            target.IsNew = source.IsNew;

            foreach (var profitSplitAllocation in source.ProfitSplitAllocations)
                target.ProfitSplitAllocations.Add(Map((dynamic)profitSplitAllocation));

            return target;
        }
        private static ProfitSplitAllocationEntity Map(IProfitSplitAllocation source)
        {
            var target = new ProfitSplitAllocationEntity();

            if (source.ChangeCtr != null)
                target.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            target.LineNumber = source.LineNumber;
            target.CurrentEarningsAccountRecordId = source.CurrentEarningsAccountRecordId;
            target.RetainedEarningsAccountRecordId = source.RetainedEarningsAccountRecordId;
            // The enum is stored as its underlying integer.
            target.AllocationType = (int)source.AllocationType;
            target.AllocationValue = source.AllocationValue;
            target.IsNew = source.IsNew;
            target.RecordId = source.Id;

            return target;
        }

        /// <summary>
        /// Only the three given values are set. RecordId and IsNew keep the entity's defaults.
        /// </summary>
        public static SuperPortalEventInfoEntity Map(string superBatchId,string status, int statusCode)
        {
            return new SuperPortalEventInfoEntity()
            {
                SuperBatchId = superBatchId,
                Status = status,
                StatusCode = statusCode
            };
        }
    }
}
