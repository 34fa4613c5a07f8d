/*
 * Walks trees of business operations with the processor's visitors through Tree.Apply, whose
 * second argument picks the result from the visitor after the walk. One visitor builds a matching
 * tree of database operations. Others emit change events or cache audit notifications into the
 * recording doubles below, fold repeated sequence and inventory pool changes into single update
 * operations appended to the root, collect templates, or compute the under-eighteen flag. Inputs
 * are run-time models filled through Fixtures.Make, and each tree hangs under a
 * RootBusinessOperation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.BusinessOperationProcessor.DatabaseOperationMappingVisitor;
using VALNEVIK.ARLive.BusinessOperationProcessor.Events;
using VALNEVIK.ARLive.BusinessOperationProcessor.Visitor;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Utilities.AuditHistoryNotifications;
using VALNEVIK.Huxley.Utilities.Core;
using VALNEVIK.Huxley.Utilities.EventEmitter;
using Xunit;
using static BusinessOperationProcessor.Tests.Fixtures;

namespace BusinessOperationProcessor.Tests
{
    public class OperationVisitorTests
    {
        /// <summary>
        /// This id is created fresh for each run and is expected back as CdfId on every account
        /// event.
        /// </summary>
        private static readonly Guid CompanyFileId = Guid.NewGuid();

        /// <summary>
        /// Records each emitted payload in emit order, so tests can count payloads and filter them
        /// by type.
        /// </summary>
        private class Emitter : IEventEmitter
        {
            public List<object> Payloads { get; } = new List<object>();
            public void EmitEvent<T>(IEvent<T> eventDetails) => Payloads.Add(eventDetails.Payload);
        }

        /// <summary>
        /// Keeps every cached audit detail and counts sends separately, so a test can tell caching
        /// from sending.
        /// </summary>
        private class Notifier : IAuditHistoryNotifier
        {
            public List<IAuditHistoryDetails> Cached { get; } = new List<IAuditHistoryDetails>();
            public int Sent { get; private set; }
            public void CacheAuditHistoryChanges(IAuditHistoryDetails auditHistoryDetails) => Cached.Add(auditHistoryDetails);
            public void SendAuditHistoryNotification() => Sent++;
        }

        private class PayRun : IPayRun
        {
            public DateTime PayPeriodEnd { get; set; }
        }

        /// <summary>
        /// Operations passed here become direct children of a new root. Nested operations are added
        /// afterwards through Children[i].AddChild.
        /// </summary>
        private static Tree<IBusinessOperation> Tree(params IBusinessOperation[] children) => Fixtures.Tree(new RootBusinessOperation(), children);

        /// <summary>
        /// Reads only the root's direct children of type T. The tests find the update operations
        /// that the visitors appended there.
        /// </summary>
        private static List<T> Added<T>(Tree<IBusinessOperation> root) => root.Children.Select(c => c.Item).OfType<T>().ToList();

        [Fact]
        public void DatabaseTreeKeepsTheShapeWithOneCommandPerOperation()
        {
            var activity = Make<IRegisterActivity>(new { Activity = (decimal?)5m, Adjustment = (decimal?)1m });
            var register = Make<IAccountRegister>(new { Id = 4, AccountId = 12, Year = 2024, Month = 3, Register = activity, Register13Period = activity });
            var terms = Make<ITerm>(new { });
            var prefs = Make<IIntCompanyPreferences>(new { Id = 1, TrackCategories = true, CustomerCreditTerms = terms, SupplierCreditTerms = terms });
            var tree = Tree(
                new SaveAggregateBusinessOperation<IAccountRegister>(register),
                new BulkDeleteAggregateBusinessOperation<IAccount>(new List<IAccount> { new Account { Id = 3 }, new Account { Id = 4 } }),
                new SaveAggregateBusinessOperation<IIntCompanyPreferences>(prefs),
                new AllocateEventIdBusinessOperation<ISAPISaleEvent>());
            tree.Children[0].AddChild(new JobRegisterUpdateCostBusinessOperation(7, 12, 2024, 3, 10m, 2m));
            tree.Children[0].AddChild(new ItemRegisterSaleEventUpdateBusinessOperation(9, 2024, 4, 2m, 30m, 18m));

            // The visitor builds a database tree that mirrors the business tree. Its Root is the
            // result.
            var db = tree.Apply(new DatabaseOperationTreeBuilderVisitor(), v => v.Root);

            Assert.IsType<NullDatabaseCommandOperation>(db.Item);
            // Only the register save had children, and its two nested operations became two
            // database children in the same order.
            Assert.Equal(new[] { 2, 0, 0, 0 }, db.Children.Select(c => c.Children.Count));
            var save = Assert.IsType<SaveEntityOperation<AccountRegisterEntity>>(db.Children[0].Item).Entity;
            // The register's Activity of 5 becomes the entity's Activity. Adjustment and the
            // 13-period copy are not checked.
            Assert.Equal((4, 12, 2024, 3, 5m), (save.RecordId, save.AccountId, save.Year, save.Month, save.Activity));
            var cost = Assert.IsType<JobRegisterUpdateCostDatabaseOperation>(db.Children[0].Children[0].Item);
            var costKey = Assert.Single(cost.Keys);
            // The job cost operation has exactly one key, made of account 12, job 7, year 2024 and
            // month 3, and it carries both cost figures.
            Assert.Equal((10m, 2m, 12, 7, 2024, 3), (cost.Cost, cost.Cost13Period, costKey.AccountId, costKey.JobId, costKey.Year, costKey.Month));
            var sale = Assert.IsType<ItemRegisterUpdateSalesDatabaseOperation>(db.Children[0].Children[1].Item);
            var saleKey = Assert.Single(sale.Keys);
            Assert.Equal((2m, 30m, 18m, 9, 2024, 4), (sale.Units, sale.Amount, sale.CostOfSales, saleKey.ItemId, saleKey.Year, saleKey.Month));
            Assert.Equal(new[] { 3, 4 }, Assert.IsType<BulkDeleteAggregateOperation<AccountEntity>>(db.Children[1].Item).Entities.Select(e => e.RecordId));
            var preferences = Assert.IsType<SaveEntityOperation<CompanyPreferenceEntity>>(db.Children[2].Item).Entity;
            Assert.Equal((1, true), (preferences.RecordId, preferences.TrackCategories));
            // Allocating an event id has no database command, so its node is a
            // NullDatabaseCommandOperation.
            Assert.IsType<NullDatabaseCommandOperation>(db.Children[3].Item);
        }

        [Fact]
        public void SaveChangesEmitOneEventPerAccountPreferencesAndUnapproval()
        {
            var emitter = new Emitter();
            var prefs = Make<IIntCompanyPreferences>(new { LockPeriods = true, LockDate = (DateTime?)new DateTime(2024, 6, 30) });
            var details = new List<BankFeedUnapproveDetail>
            {
                new BankFeedUnapproveDetail { TransactionDateTime = new DateTime(2021, 3, 4), RuleApplied = true },
                new BankFeedUnapproveDetail { TransactionDateTime = new DateTime(2022, 5, 6) }
            };
            var tree = Tree(
                new SaveAggregateBusinessOperation<ISAPIAccount>(new Account { Id = 1, AccountName = "New", IsNew = true }),
                new SaveAggregateBusinessOperation<ISAPIAccount>(new Account { Id = 2, AccountName = "Old" }),
                new BulkDeleteAggregateBusinessOperation<IAccount>(new List<IAccount> { new Account { Id = 3 }, new Account { Id = 4 } }),
                new SaveAggregateBusinessOperation<IIntCompanyPreferences>(prefs),
                new EmitBankFeedUnapproveEventBusinessOperation(details),
                new SaveAggregateBusinessOperation<IAccountRegister>(null));

            tree.Apply(new EmitSaveChangeEventVisitor(new BusinessOperationConverter(), CompanyFileId, "changed", emitter), v => v);

            var accounts = emitter.Payloads.OfType<AccountEvent>().Select(e => (e.AccountId, e.Action, e.CdfId)).ToList();
            // A new account emits Create and an existing one Update, and a bulk delete emits one
            // Delete per account. All of them carry the company file id.
            Assert.Equal(new[] { (1, "Create", CompanyFileId), (2, "Update", CompanyFileId), (3, "Delete", CompanyFileId), (4, "Delete", CompanyFileId) }, accounts);
            Assert.Equal(new DateTime(2024, 6, 30), emitter.Payloads.OfType<CompanyPreferencesEvent>().Single().LockPeriodPriorTo);
            var statistics = emitter.Payloads.OfType<BankfeedEventPayload>().Select(p => p.TransactionStatistics.Single()).ToList();
            // A detail with RuleApplied gives AutoCodedDelta -1; one without gives 0. Both give
            // UncodedDelta 1 and take year and month from the transaction date.
            Assert.Equal(new[] { (2021, 3, -1, 1), (2022, 5, 0, 1) }, statistics.Select(s => (s.Year, s.Month, s.AutoCodedDelta, s.UncodedDelta)));
            // The total of 7 payloads is 4 account events, 1 preferences event and 2 bank feed
            // events. The register save with a null aggregate emits nothing.
            Assert.Equal(7, emitter.Payloads.Count);
        }

        [Fact]
        public void AuditSavesAreCachedAsOneNotificationWithTheFirstHeader()
        {
            var first = Make<IAuditHistory>(new { DateCreated = new DateTime(2024, 1, 2), ResourceId = 0, ResourceName = "Invoice", EntityType = "Sale", Operation = "Update",
                Metadata = "m", ResourceType = "Amount", OldValue = "1", NewValue = "2" });
            var second = Make<IAuditHistory>(new { DateCreated = new DateTime(2025, 1, 1), ResourceId = 5, ResourceName = "Other", EntityType = "Card", Operation = "Delete",
                ResourceType = "Memo", OldValue = "a", NewValue = "b" });
            var notifier = new Notifier();
            Tree(new SaveAggregateBusinessOperation<IAuditHistory>(first), new UpdateAccountLevelBusinessOperation(1, 2), new SaveAggregateBusinessOperation<IAuditHistory>(second))
                .Apply(new SendAuditNotificationsVisitor(notifier, 42), v => v);

            // Two audit saves separated by an unrelated operation are cached as one notification.
            // Its header fields come from the first record.
            var sent = Assert.Single(notifier.Cached);
            // The first record's ResourceId of 0 is replaced by the 42 given to the visitor. Its
            // Operation text "Update" is parsed into the enum.
            Assert.Equal((new DateTime(2024, 1, 2), 42, "Invoice", "Sale", AuditHistoryOperationType.Update, "m"),
                (sent.Created, sent.ResourceId, sent.ResourceName, sent.EntityType, sent.OperationType, sent.Metadata));
            // The changes of both records are kept in visit order.
            Assert.Equal(new[] { ("Amount", "1", "2"), ("Memo", "a", "b") }, sent.AuditChanges.Select(c => (c.ResourceType, c.OldValue, c.NewValue)));
            Assert.Equal(1, notifier.Sent);

            var unknown = new Notifier();
            Tree(new SaveAggregateBusinessOperation<IAuditHistory>(Make<IAuditHistory>(new { ResourceId = 7, Operation = "Renamed" })))
                .Apply(new SendAuditNotificationsVisitor(unknown, 42), v => v);
            // A nonzero ResourceId of 7 is kept as it is, and an Operation text that does not
            // parse becomes the enum's default.
            Assert.Equal((7, default(AuditHistoryOperationType)), (unknown.Cached[0].ResourceId, unknown.Cached[0].OperationType));

            var none = new Notifier();
            Tree(new UpdateAccountLevelBusinessOperation(1, 2)).Apply(new SendAuditNotificationsVisitor(none, 42), v => v);
            // With no audit saves the visitor neither caches nor sends anything.
            Assert.Equal((0, 0), (none.Cached.Count, none.Sent));
        }

        private static (ISAPISequenceNumber, ISAPIIdentifierSequence) Sequence(int lastNumber, IdentifierSequenceEventType type) =>
            (Make<ISAPISequenceNumber>(new { LastNumber = lastNumber }), Make<ISAPIIdentifierSequence>(new { SequenceType = type }));

        [Fact]
        public void SequenceChangesComeDownToOneUpdatePerEventType()
        {
            var type1 = (IdentifierSequenceEventType)1;
            var type2 = (IdentifierSequenceEventType)2;
            // Type 1 has last numbers 5, 9 and 9, and type 2 has a single 3.
            var changes = new[] { Sequence(5, type1), Sequence(9, type1), Sequence(9, type1), Sequence(3, type2) };

            var numbers = Tree(changes.Select(c => new SequenceNumberChangedBusinessOperation(c.Item1, c.Item2)).ToArray());
            numbers.Apply(new SequenceNumberVisitor(), v => v);
            // One update is appended per event type. For type 1 it keeps changes[1], the first of
            // the two 9s, so the 5 loses and the later equal 9 does not replace it.
            Assert.Equal(new[] { changes[1].Item1, changes[3].Item1 }, Added<SequenceNumberUpdateBusinessOperation>(numbers).Select(u => u.SequenceNumber));

            // The type-1 change with 5 is nested one level down and the one with 9 sits at the
            // root. A SequenceNumberChanged operation is mixed in, and this visitor ignores it.
            var identifiers = Tree(new UpdateAccountLevelBusinessOperation(1, 2));
            identifiers.Children[0].AddChild(new IdentifierSequenceChangedBusinessOperation(changes[0].Item1, changes[0].Item2));
            identifiers.AddChild(new SequenceNumberChangedBusinessOperation(changes[1].Item1, changes[1].Item2));
            identifiers.AddChild(new IdentifierSequenceChangedBusinessOperation(changes[2].Item1, changes[2].Item2));
            identifiers.Apply(new IdentifierSequenceVisitor(), v => v);
            var update = Assert.Single(Added<IdentifierSequenceUpdateBusinessOperation>(identifiers));
            // The nested and root changes collapse into one update, which carries the identifier
            // sequence of the change with 9.
            Assert.Equal((changes[2].Item2, type1), (update.IdentifierSequence, update.EventType));
        }

        [Fact]
        public void AccountSequenceChangesComeDownToOneUpdatePerAccountAndType()
        {
            AccountIdentifierSequenceChangedBusinessOperation Change(int accountId, int lastNumber, int type = 1) => new AccountIdentifierSequenceChangedBusinessOperation(
                Make<ISAPISequenceNumber>(new { LastNumber = lastNumber }), Make<ISAPIAccountIdentifierSequence>(new { AccountId = accountId, SequenceType = (IdentifierSequenceEventType)type }));
            // Grouped by account and type: account 10 type 1 has 4, 8 and 8, account 11 has 2, and
            // account 10 type 2 has 1.
            var changes = new[] { Change(10, 4), Change(11, 2), Change(10, 8), Change(10, 8), Change(10, 1, 2) };
            var tree = Tree(changes);

            tree.Apply(new AccountIdentifierSequenceVisitor(), v => v);

            var updates = Added<AccountIdentifierSequenceUpdateBusinessOperation>(tree);
            // The expected updates are changes[2] for the first 8, then changes[1], then
            // changes[4]. They are in order of each group's first appearance, not of the winning
            // change.
            Assert.Equal(new[] { changes[2], changes[1], changes[4] }.Select(c => (c.SequenceNumber, c.IdentifierSequence)), updates.Select(u => (u.SequenceNumber, u.IdentifierSequence)));
            // Saved as the account's own sequence (type 2), not as a global one.
            var saved = Assert.Single(((SaveEntityOperation<SequenceNumberEntity>)DatabaseOperationMappers.AddDatabaseOperations(updates[0])).Entity.IdentifierSequences);
            Assert.Equal((2, (int?)10), (saved.Type, saved.AccountId));
        }

        [Fact]
        public void ExistingInventoryPoolIsUpdatedOnceAndDetached()
        {
            var pool = Make<ISAPIInventoryPool>(new { Id = 8, IsNew = false, ChangeCtr = new byte[] { 1, 2 }, ItemId = 3, Quantity = 4.5m, IsClosed = true });
            var newPool = Make<ISAPIInventoryPool>(new { Id = 0, IsNew = true });
            // Two transactions share the existing pool and a third refers to a new pool.
            var sharing = new[] { Make<ISAPIInventoryTransaction>(new { TransactionInventoryPool = pool }), Make<ISAPIInventoryTransaction>(new { TransactionInventoryPool = pool }) };
            var creating = Make<ISAPIInventoryTransaction>(new { TransactionInventoryPool = newPool });
            var tree = Tree(sharing.Append(creating).Select(t => new CreateInventoryTransactionBusinessOperation(t)).ToArray());

            tree.Apply(new InventoryPoolVisitor(), v => v);

            var update = Assert.Single(Added<UpdateInventoryPoolBusinessOperation>(tree));
            // The shared pool gives exactly one update carrying its id, item, quantity, closed
            // flag and row version.
            Assert.Equal((8, 3, 4.5m, true), (update.Id, update.ItemId, update.Quantity, update.IsClosed));
            Assert.Equal(new byte[] { 1, 2 }, update.ChangeCtr);
            // Both sharing transactions now hold the pool id 8 and no pool object. The new pool
            // stays attached to its transaction.
            Assert.All(sharing, t => Assert.Equal((8, (ISAPIInventoryPool)null), (t.InventoryPoolId, t.TransactionInventoryPool)));
            Assert.Same(newPool, creating.TransactionInventoryPool);
        }

        [Fact]
        public void EmployeePaymentTemplatesAreCollectedInVisitOrder()
        {
            var first = Make<IEmployeePaymentTemplate>(new { });
            var second = Make<IEmployeePaymentTemplate>(new { });
            var tree = Tree(new PayRunEmployeeTemplateOperation(first), new UpdateAccountLevelBusinessOperation(1, 2));
            // The second template is nested under the second root child, so it is reached after
            // the first one.
            tree.Children[1].AddChild(new PayRunEmployeeTemplateOperation(second));

            Assert.Equal(new[] { first, second }, tree.Apply(new EmployeePaymentTemplateVisitor(), v => v.EmployeePaymentTemplates));
        }

        [Theory]
        [InlineData("2006-07-01", true)]
        [InlineData("2006-06-30", false)]
        [InlineData(null, false)]
        public void UnderEighteenFlagFollowsTheAgeAtPayPeriodEnd(string dateOfBirth, bool expected)
        {
            var born = dateOfBirth == null ? (DateTime?)null : DateTime.Parse(dateOfBirth);
            var details = new Dictionary<int, IEmployeePayrollDetailProjection>
            {
                [1] = Make<IEmployeePayrollDetailProjection>(new { DateOfBirth = (DateTime?)new DateTime(1990, 1, 1) }),
                [2] = Make<IEmployeePayrollDetailProjection>(new { DateOfBirth = born })
            };
            // With the pay period ending 2024-06-30, a birth date of 2006-07-01 means age 17
            // (true), and 2006-06-30 means exactly 18 (false). A missing birth date gives false.
            // Employee 1, born 1990, does not set the flag, so the result follows employee 2.
            var operation = new NeedCheckSGAmountForUnderEighteenEmployeeOperation(new PayRun { PayPeriodEnd = new DateTime(2024, 6, 30) }, details);

            Assert.Equal(expected, Tree(operation).Apply(new NeedCheckSGAmountForUnderEighteenEmployeeVisitor(), v => v.NeedCheckSGAmountForUnderEighteenEmployee));
        }
    }
}
