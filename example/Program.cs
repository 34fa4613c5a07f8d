/*
 * Assembles a Tree<IBusinessOperation> under a RootBusinessOperation for a freshly generated
 * company file id. It adds an account save, two changes to one sequence number that share an
 * identifier sequence, two inventory transactions on one pool object, and a feature settings
 * request. The sequence number, inventory pool, save-change event and feature toggle visitors then
 * run over that tree in that order. The feature toggle visitor's Root becomes the business tree,
 * and mapping it with DatabaseOperationTreeBuilderVisitor gives the database command tree. Both
 * trees are printed as text, and the command tree also as indented XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using VALNEVIK.ARLive.BusinessOperationProcessor;
using VALNEVIK.ARLive.BusinessOperationProcessor.DatabaseOperationMappingVisitor;
using VALNEVIK.ARLive.BusinessOperationProcessor.Visitor;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Utilities.Core;
using VALNEVIK.Huxley.Utilities.EventEmitter;

namespace Example
{
    // Does the host's part: builds one company file's tree of business operations, runs the
    // visitors on it and prints what they produced.
    public static class Program
    {
        /// <summary>
        /// Writes each emitted event as one console line: its type, its partition key and its
        /// payload serialized to JSON with System.Text.Json.
        /// </summary>
        private class PrintingEmitter : IEventEmitter
        {
            public void EmitEvent<T>(IEvent<T> eventDetails) =>
                Console.WriteLine($"event {eventDetails.Type} for {eventDetails.PartitionKey}: {System.Text.Json.JsonSerializer.Serialize(eventDetails.Payload)}");
        }

        /// <summary>
        /// Creates a T through ARLiveDynamicType, lets the caller set its members on a dynamic view
        /// and returns it typed as T; member names in the lambdas are bound only at run time, so
        /// the compiler does not check them.
        /// </summary>
        private static T Make<T>(Action<dynamic> set)
        {
            var instance = ARLiveDynamicType<T>.NewInstance();
            set(instance);
            return instance;
        }

        public static void Main()
        {
            // A new id on every run, handed to the event visitor below.
            var companyFileId = Guid.NewGuid();
            var tree = new Tree<IBusinessOperation>(new RootBusinessOperation());
            tree.AddChild(new SaveAggregateBusinessOperation<ISAPIAccount>(new Account { IsNew = true, AccountName = "Cheque Account", Identifier = "1-1110", AccountType = AccountType.Asset, SubType = AccountSubType.Bank, IsVisible = true }));

            // The same identifier sequence object goes to both sequence number changes, so both
            // refer to one instance.
            var invoiceSequence = Make<ISAPIIdentifierSequence>(s => { s.Id = 3; s.Prefix = "INV"; });
            foreach (var lastNumber in new[] { 41, 42 })
            {
                // Each pass builds its own sequence number, both with Id 5 and the same ChangeCtr
                // bytes, with last numbers 41 and then 42.
                tree.AddChild(new SequenceNumberChangedBusinessOperation(Make<ISAPISequenceNumber>(n => { n.Id = 5; n.LastNumber = lastNumber; n.ChangeCtr = new byte[] { 0, 7 }; }), invoiceSequence));
            }

            // One pool instance, with quantity 30 on item 12, is referenced by both transactions
            // below.
            var pool = Make<ISAPIInventoryPool>(p => { p.Id = 9; p.ItemId = 12; p.Quantity = 30m; p.ChangeCtr = new byte[] { 0, 3 }; });
            // The two transactions carry quantities of -2 and -3 on that item.
            foreach (var quantity in new[] { -2m, -3m })
            {
                tree.AddChild(new CreateInventoryTransactionBusinessOperation(Make<ISAPIInventoryTransaction>(t => { t.IsNew = true; t.ItemId = 12; t.Quantity = quantity; t.TransactionInventoryPool = pool; })));
            }

            tree.AddChild(new GetFeatureSettingsBusinessOperation { DefaultSettings = new Dictionary<string, bool> { ["SmartBills"] = true } });

            // Apply's second argument picks the result from the visitor, and v => v discards it.
            // These three calls matter only for what their visitors change or emit, and their
            // order fixes what each later visitor sees.
            tree.Apply(new SequenceNumberVisitor(), v => v);
            tree.Apply(new InventoryPoolVisitor(), v => v);
            tree.Apply(new EmitSaveChangeEventVisitor(new BusinessOperationConverter(), companyFileId, "CompanyFileChanged", new PrintingEmitter()), v => v);
            // Here the visitor's Root is taken as the result and is used as the business tree from
            // this point on.
            var businessTree = tree.Apply(new FeatureToggleOperationVisitor(), v => v.Root);
            var databaseTree = businessTree.Apply(new DatabaseOperationTreeBuilderVisitor(), v => v.Root);

            Console.WriteLine("business operations:");
            businessTree.Apply(new TextDescriptor<IBusinessOperation>(Console.Out), v => v);
            Console.WriteLine("database commands:");
            databaseTree.Apply(new TextDescriptor<IDatabaseCommandOperation>(Console.Out), v => v);
            var xml = new XmlTextWriter(Console.Out) { Formatting = Formatting.Indented };
            databaseTree.Apply(new XmlDescriptor<IDatabaseCommandOperation>(xml), v => v);
            // Pushes the buffered XML to Console.Out before the trailing line break; the writer is
            // never closed.
            xml.Flush();
            Console.WriteLine();
        }
    }
}
