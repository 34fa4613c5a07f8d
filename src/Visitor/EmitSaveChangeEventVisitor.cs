/*
 * Turns saved or deleted aggregates met during a visit into emitted events, each tagged with the
 * company file and event type given at construction. Apply tries four conversions in turn through
 * the converter and emits for each one that succeeds. They cover company preferences saves,
 * account saves, bulk account deletes and bank-feed unapprove operations. Type matching is left to
 * the converter.
 */
using System;
using VALNEVIK.ARLive.BusinessOperationProcessor.Events;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;
using VALNEVIK.Huxley.Utilities.EventEmitter;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class EmitSaveChangeEventVisitor : ApplyVisitor<IBusinessOperation>
    {
        private readonly IBusinessOperationConverter _businessOperationConverter;
        private readonly Guid _companyFileId;
        private readonly string _eventType;
        private IEventEmitter _eventEmitter;

        public EmitSaveChangeEventVisitor(IBusinessOperationConverter businessOperationConverter, Guid companyFileId, string eventType, IEventEmitter eventEmitter)
        {
            _businessOperationConverter = businessOperationConverter;
            _companyFileId = companyFileId;
            _eventType = eventType;
            _eventEmitter = eventEmitter;
        }

        public override void Apply(IBusinessOperation input)
        {
            // The checks are separate ifs rather than else branches, so an operation that matched
            // more than one conversion would emit more than one event.
            var companyPrefOperation = _businessOperationConverter.ConvertToSaveAggregateBusinessOperation<IIntCompanyPreferences>(input);
            if (companyPrefOperation != null)
            {
                var eventDetails = CompanyPreferencesEventFactory.CreateEventDetails(_eventType, _companyFileId, companyPrefOperation.Instance);
                _eventEmitter.EmitEvent(eventDetails);
            }

            var accountOperation = _businessOperationConverter.ConvertToSaveAggregateBusinessOperation<Huxley.Services.API.Entities.ISAPIAccount>(input);
            if(accountOperation != null)
            {
                // A new instance is reported as Create and any other as Update, using IsNew as it
                // stands when Apply runs.
                var changeType = accountOperation.Instance.IsNew ? AccountEventAction.Create : AccountEventAction.Update;
                var eventDetails = AccountEventFactory.CreateEventDetails(_eventType, _companyFileId, accountOperation.Instance, changeType);
                _eventEmitter.EmitEvent(eventDetails);
            }
            
            // The delete conversion targets IAccount while the save conversion targets
            // ISAPIAccount. A bulk delete emits one Delete event per instance, and an empty list
            // emits none.
            var accountsDeleteOperation = _businessOperationConverter.ConvertToBulkDeleteAggregateBusinessOperation<IAccount>(input);
            if(accountsDeleteOperation != null)
            {
                foreach (var account in accountsDeleteOperation.InstanceList)
                {
                    var eventDetails = AccountEventFactory.CreateEventDetails(_eventType, _companyFileId, account, AccountEventAction.Delete);
                    _eventEmitter.EmitEvent(eventDetails);
                }
            }

            var emitBankFeedUnapproveEventBusinessOperation = _businessOperationConverter.ConvertToEmitBankFeedUnapproveEventBusinessOperation(input);
            if(emitBankFeedUnapproveEventBusinessOperation != null)
            {
                // Each detail gets its own unapproved-transaction event carrying its transaction
                // time and the rule applied.
                foreach (var detail in emitBankFeedUnapproveEventBusinessOperation.DetailList)
                {
                    var eventDetails = TransactionEventFactory.CreateTransactionUnapprovedEvent(_eventType, _companyFileId, detail.TransactionDateTime, detail.RuleApplied);
                    _eventEmitter.EmitEvent(eventDetails);
                }
            }
        }
    }
}
