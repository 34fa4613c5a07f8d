/*
 * Payload of an account change event, filled by AccountEventFactory. Action, AccountType and
 * AccountSubType hold the ToString text of the source values rather than the values themselves.
 */
using System;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    public class AccountEvent
    {
        public Guid CdfId { get; set; }
        public string Action { get; set; }
        public DateTime ChangedAt { get; set; }
        public int AccountId { get; set; }
        public string AccountIdentifier { get; set; }
        public string AccountName { get; set; }
        public string AccountType { get; set; }
        public string AccountSubType { get; set; }
        public DateTime? LastReconcileDate { get; set; }
        public bool IsVisible { get; set; }
    }
}
