namespace VALNEVIK.ARLive.API.Entities
{
    public interface IHaveProfitSplit { }
    public interface IJournalLine { }
    public interface IJournalTransaction { }
    public enum IdentifierSequenceType { }
    public interface IBankFeedJournalLine { }
    public interface IBankFeedMatchSource { }
    public interface IBankFeedMatchTarget { }
}
