/*
 * Gathers every audit-history save found during a visit into one details record and hands it to
 * the notifier when the visit ends. The first matching operation sets the record's header fields,
 * and every match, the first included, adds one change entry. AfterFinishingVisit caches the
 * record and then sends the notification. It does nothing when no audit save was seen.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Utilities.AuditHistoryNotifications;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class SendAuditNotificationsVisitor : ApplyVisitor<IBusinessOperation>
    {
        private readonly IAuditHistoryNotifier _auditHistoryNotifier;
        private readonly int _resourceId;

        /// <summary>
        /// This field is never reset, so a second visit with the same instance adds to the first
        /// record.
        /// </summary>
        private IAuditHistoryDetails _auditHistoryDetails;

        public SendAuditNotificationsVisitor(IAuditHistoryNotifier auditHistoryNotifier, int resourceId)
        {
            _auditHistoryNotifier = auditHistoryNotifier;
            _resourceId = resourceId;
        }

        /// <summary>
        /// An operation string that is neither a name nor a number of AuditHistoryOperationType
        /// falls back to the enum's default value instead of throwing.
        /// </summary>
        private static AuditHistoryOperationType GetOperationType(string operation)
        {
            AuditHistoryOperationType parsedOperation;
            return !Enum.TryParse(operation, out parsedOperation) 
                ? default(AuditHistoryOperationType) 
                : parsedOperation;
        }

        public override void Apply(IBusinessOperation input)
        {
            var saveAuditHistoryOperation = input as SaveAggregateBusinessOperation<IAuditHistory>;
            if (saveAuditHistoryOperation == null)
            {
                return;
            }

            var auditHistory = saveAuditHistoryOperation.Instance;

            if (_auditHistoryDetails == null)
            {
                // A zero resource id on the first entry is replaced by the id given at
                // construction. Header values from later entries are not used.
                _auditHistoryDetails = new AuditHistoryDetails()
                {
                    Created = auditHistory.DateCreated,
                    ResourceId = auditHistory.ResourceId != 0 ? auditHistory.ResourceId : _resourceId,
                    ResourceName = auditHistory.ResourceName,
                    EntityType = auditHistory.EntityType,
                    OperationType = GetOperationType(auditHistory.Operation),
                    Metadata = auditHistory.Metadata,
                    AuditChanges = new List<IAuditHistoryChange>(),
                };
            }

            _auditHistoryDetails.AuditChanges.Add(new AuditHistoryChange()
            {
                ResourceType = auditHistory.ResourceType,
                OldValue = auditHistory.OldValue,
                NewValue = auditHistory.NewValue,
            });
        }

        public override void AfterFinishingVisit(Tree<IBusinessOperation> root)
        {
            if (_auditHistoryDetails == null)
            {
                return;
            }

            _auditHistoryNotifier.CacheAuditHistoryChanges(_auditHistoryDetails);
            // Send audit history notification after all auditHistoryEntities are cached.
            _auditHistoryNotifier.SendAuditHistoryNotification();
        }
    }
}
