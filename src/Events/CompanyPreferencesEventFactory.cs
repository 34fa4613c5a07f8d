/*
 * Turns company preferences into an event for a company file that carries only the lock date and
 * the change time.
 */
using System;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.Utilities.EventEmitter;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    public class CompanyPreferencesEventFactory
    {
        public static EventDetails<CompanyPreferencesEvent> CreateEventDetails(string eventType, Guid companyFileId,
            IIntCompanyPreferences preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException(nameof(preferences));
            }

            // The lock date is sent only while LockPeriods is set; with locking off the payload
            // carries null even if a LockDate is stored.
            var eventPayload = new CompanyPreferencesEvent
            {
                CdfId = companyFileId,
                ChangedAt = DateTime.UtcNow,
                 
                LockPeriodPriorTo = preferences.LockPeriods ? preferences.LockDate : null
            };

            // The arguments are positional, so their order has to match the EventDetails
            // constructor.
            return new EventDetails<CompanyPreferencesEvent>(
                eventPayload,
                eventType,
                Guid.NewGuid().ToString(),
                EventTypeConstants.TriggeredByArl,
                companyFileId.ToString()
            );
        }

    }
}
