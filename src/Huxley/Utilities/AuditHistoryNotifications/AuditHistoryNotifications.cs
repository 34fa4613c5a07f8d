/*
 * Audit history shapes: a notifier that caches the details of each change and sends a
 * notification, the details of one operation on a resource with its list of old and new values,
 * and settable classes that implement both detail interfaces. SendAuditHistoryNotification takes
 * no argument, so anything it sends must come from state the notifier holds.
 */
using System;
using System.Collections.Generic;

namespace VALNEVIK.Huxley.Utilities.AuditHistoryNotifications
{
    /// <summary>
    /// None is the enum's default value, so an AuditHistoryDetails whose OperationType is never set
    /// reports None.
    /// </summary>
    public enum AuditHistoryOperationType { None, Create, Update, Delete }

    // Handed in by the library's caller, which keeps and sends the notifications.
    public interface IAuditHistoryNotifier
    {
        void CacheAuditHistoryChanges(IAuditHistoryDetails auditHistoryDetails);
        void SendAuditHistoryNotification();
    }

    public interface IAuditHistoryDetails
    {
        DateTime Created { get; }
        int ResourceId { get; }
        string ResourceName { get; }
        string EntityType { get; }
        AuditHistoryOperationType OperationType { get; }
        string Metadata { get; }
        IList<IAuditHistoryChange> AuditChanges { get; }
    }

    public interface IAuditHistoryChange
    {
        string ResourceType { get; }
        string OldValue { get; }
        string NewValue { get; }
    }

    public class AuditHistoryDetails : IAuditHistoryDetails
    {
        public DateTime Created { get; set; }
        public int ResourceId { get; set; }
        public string ResourceName { get; set; }
        public string EntityType { get; set; }
        public AuditHistoryOperationType OperationType { get; set; }
        public string Metadata { get; set; }
        /// <summary>
        /// No list is created by default, so AuditChanges stays null until a caller assigns one.
        /// </summary>
        public IList<IAuditHistoryChange> AuditChanges { get; set; }
    }

    public class AuditHistoryChange : IAuditHistoryChange
    {
        public string ResourceType { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
