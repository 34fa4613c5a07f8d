/*
 * Payload for a company preferences change; LockPeriodPriorTo is null when period locking is off.
 */
using System;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    public class CompanyPreferencesEvent
    {
        public Guid CdfId { get; set; }

        public DateTime ChangedAt { get; set; }

        public DateTime? LockPeriodPriorTo { get; set; }
    }

}
