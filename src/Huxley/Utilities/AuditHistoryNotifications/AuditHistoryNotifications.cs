namespace VALNEVIK.Huxley.Utilities.AuditHistoryNotifications
{
    public enum AuditHistoryOperationType { }
    public interface IAuditHistoryDetails { }
    public interface IAuditHistoryNotifier { }
    public class AuditHistoryChange { }
    public class AuditHistoryDetails { }
    public interface IAuditHistoryChange { }
}
