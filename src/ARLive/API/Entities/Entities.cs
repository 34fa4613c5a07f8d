/*
 * Interfaces for journal transactions, their lines and linked bank feed lines, plus
 * IHaveProfitSplit, whose CurrentBalance is the only settable member here.
 * StartNewFinancialYearService reads it back as each allocation's share after ProfitSplitter runs.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.ARLive.API.Entities
{
    /// <summary>
    /// Gapless is 0 and Public is 1 by declaration order, since no values are given.
    /// </summary>
    public enum IdentifierSequenceType { Gapless, Public }

    public interface IHaveProfitSplit
    {
        int AccountRecordId { get; }
        decimal CurrentBalance { get; set; }
    }
    public interface IJournalLine
    {
        byte[] ChangeCtr { get; }
        int? AccountId { get; }
        IMutableAmount Amount { get; }
        decimal? AmountForeign { get; }
        bool IsCredit { get; }
        bool Cleared { get; }
        string Description { get; }
        int? JobId { get; }
        DateTime? ReconciledDate { get; }
        decimal? UnitCount { get; }
        IBankFeedJournalLine BankFeedJournalLine { get; }
    }
    /// <summary>
    /// An aggregate root that exposes its lines only as IEnumerable, so this interface offers no
    /// way to add lines.
    /// </summary>
    public interface IJournalTransaction : IAggregateRoot
    {
        byte[] ChangeCtr { get; }
        DateTime? AuditDateOccurred { get; }
        int AuditOperationType { get; }
        DateTime? DateOccurred { get; }
        DateTime? DatePosted { get; }
        string Description { get; }
        string EventIdentifier { get; }
        int? GroupId { get; }
        bool Is13Period { get; }
        int JournalType { get; }
        string RowHash { get; }
        int? SessionId { get; }
        int? UserId { get; }
        JStatus EntryStatus { get; }
        int? ForeignCurrencyId { get; }
        string ForeignCurrencyCode { get; }
        IBusinessEventBase BusinessEvent { get; }
        int? BusinessEventId { get; }
        IEnumerable<IJournalLine> JournalLines { get; }
    }
    public interface IBankFeedJournalLine
    {
        int Id { get; }
        byte[] ChangeCtr { get; }
        int BankFeedTransactionId { get; }
        int? MatchingType { get; }
    }
    /// <summary>
    /// Memberless interfaces that only tag the types that implement them.
    /// </summary>
    public interface IBankFeedMatchSource { }
    public interface IBankFeedMatchTarget { }
}
