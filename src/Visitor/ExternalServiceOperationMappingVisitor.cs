/*
 * Gathers external service work while a business operation tree is mapped, then turns it into
 * follow-up operations once the visit ends. Map parks four kinds of operation in lists and returns
 * them unchanged. It remembers the latest document retrieve and delete, and sends everything else
 * to ExternalServiceOperationMappers.AddBusinessOperation, noting any returned settings update.
 * AfterFinishingVisit passes each non-empty list to its batch mapper call, deletes and retrieves
 * documents, and appends the resulting operations under Root. Nothing here clears these fields, so
 * collected state lasts as long as the instance.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.BusinessOperations.SmartBills;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class ExternalServiceOperationMappingVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        /// <summary>
        /// Filled by Map in visit order and read only in AfterFinishingVisit, where each list goes
        /// to its mapper as one batch.
        /// </summary>
        private readonly List<SuperBatchPaymentStatusRefreshBusinessOperation> _batchPaymentStatusRefreshBusinessOperations = new List<SuperBatchPaymentStatusRefreshBusinessOperation>();
        private readonly List<RegisterEmployeeWithLiveSuperBusinessOperation> _registerEmployeeWithSuperBusinessOperations = new List<RegisterEmployeeWithLiveSuperBusinessOperation>();
        private readonly List<UpdateEmployeeDetailsWithLiveSuperBusinessOperation> _updateEmployeeWithSuperBusinessOperations = new List<UpdateEmployeeDetailsWithLiveSuperBusinessOperation>();

        private readonly List<UpdateReversalCompletedWithLiveSuperBusinessOperation> _updateReversalCompletedWithSuperBusinessOperations = new List<UpdateReversalCompletedWithLiveSuperBusinessOperation>();

        /// <summary>
        /// Single-slot fields: a later operation of the same type replaces an earlier one, and null
        /// means none was seen.
        /// </summary>
        private RetrieveTrinityDocumentsBusinessOperation _retrieveTrinityDocumentsBusinessOperation;
        private DeleteTrinityDocumentBusinessOperation _deleteTrinityDocumentBusinessOperation;
        private UpdateCompanySettingsRegisteredForSuperBusinessOperation _updateCompanySettingsRegisteredForSuperBusinessOperation;

        /// <summary>
        /// The type checks run in order and the first match wins. Collected operations are returned
        /// as they are, so the mapped tree still holds them.
        /// </summary>
        public override IBusinessOperation Map(IBusinessOperation input)
        {
            if (input is SuperBatchPaymentStatusRefreshBusinessOperation)
            {
                _batchPaymentStatusRefreshBusinessOperations.Add(input as SuperBatchPaymentStatusRefreshBusinessOperation);
                return input;
            }

            if (input is RegisterEmployeeWithLiveSuperBusinessOperation)
            {
                _registerEmployeeWithSuperBusinessOperations.Add(input as RegisterEmployeeWithLiveSuperBusinessOperation);
                return input;
            }

            if (input is UpdateEmployeeDetailsWithLiveSuperBusinessOperation)
            {
                _updateEmployeeWithSuperBusinessOperations.Add(input as UpdateEmployeeDetailsWithLiveSuperBusinessOperation);
                return input;
            }

            if (input is UpdateReversalCompletedWithLiveSuperBusinessOperation)
            {
                _updateReversalCompletedWithSuperBusinessOperations.Add(input as UpdateReversalCompletedWithLiveSuperBusinessOperation);
                return input;
            }


            // A later operation of another type keeps these; only the last retrieve and the last
            // delete visited are acted on.
            _retrieveTrinityDocumentsBusinessOperation = input as RetrieveTrinityDocumentsBusinessOperation ?? _retrieveTrinityDocumentsBusinessOperation;
            _deleteTrinityDocumentBusinessOperation = input as DeleteTrinityDocumentBusinessOperation ?? _deleteTrinityDocumentBusinessOperation;

            // The dynamic cast makes the AddBusinessOperation overload be chosen from the input's
            // run-time type instead of IBusinessOperation.
            var output = ExternalServiceOperationMappers.AddBusinessOperation((dynamic)input);
            // Kept when a later output is of another type, so the last settings update counts.
            _updateCompanySettingsRegisteredForSuperBusinessOperation = output as UpdateCompanySettingsRegisteredForSuperBusinessOperation ?? _updateCompanySettingsRegisteredForSuperBusinessOperation;
            return output;

        }

        /// <summary>
        /// Steps run in a fixed order: batch status, employee detail updates, registrations,
        /// reversals, document delete, document retrieve, then settings. Children are added to the
        /// base class's Root; the root argument is only handed on to the base call at the end.
        /// </summary>
        public override void AfterFinishingVisit(Tree<IBusinessOperation> root)
        {
            if (_batchPaymentStatusRefreshBusinessOperations.Count > 0)
            {
                foreach (var businessOperation in ExternalServiceOperationMappers.GetBatchStatusFromMSuperService(_batchPaymentStatusRefreshBusinessOperations))
                {
                    Root.AddChild(businessOperation);
                }
            }

            if (_updateEmployeeWithSuperBusinessOperations.Count > 0)
            {
                foreach (var businessOperation in ExternalServiceOperationMappers.UpdateEmployeeDetailsWithLiveSuper(_updateEmployeeWithSuperBusinessOperations))
                {
                    Root.AddChild(businessOperation);
                }
            }

            if (_registerEmployeeWithSuperBusinessOperations.Count > 0)
            {
                foreach (var businessOperation in ExternalServiceOperationMappers.RegisterEmployeesWithLiveSuper(_registerEmployeeWithSuperBusinessOperations))
                {
                    Root.AddChild(businessOperation);
                }
            }

            if (_updateReversalCompletedWithSuperBusinessOperations.Count > 0)
            {
                // Unlike the batches above, this batch adds no children to the tree.
                ExternalServiceOperationMappers.UpdateReversalCompletedWithLiveSuper(_updateReversalCompletedWithSuperBusinessOperations);
            }

            if (_deleteTrinityDocumentBusinessOperation != null)
            {
                var executeDeleteSuccess = false;
                // A false result and any exception both end as one ApplicationException. Because
                // it is thrown here, the retrieve and settings steps and the base call do not run.
                try
                {
                    executeDeleteSuccess = _deleteTrinityDocumentBusinessOperation.DeleteDocument();
                }
                catch (Exception)
                {
                    executeDeleteSuccess = false;
                }

                if (!executeDeleteSuccess)
                {
                    throw new ApplicationException("Could not Delete Trinity Document");
                }

                // The DeleteLinkedDocument operation is queued only after DeleteDocument has
                // returned true.
                Root.AddChild(new DeleteLinkedDocumentBusinessOperation(_deleteTrinityDocumentBusinessOperation.DocumentId));
            }

            if (_retrieveTrinityDocumentsBusinessOperation != null)
            {
                // When GetLatestDocuments returns DateTime.MinValue as the date, the previous
                // LastRequest is written back; any other date replaces it.
                var (latestDocumentDate, documentIds) = _retrieveTrinityDocumentsBusinessOperation.GetLatestDocuments();
                Root.AddChild(
                    new UpdateCompanySettingsSmartBillsLastRequestBusinessOperation(
                        _retrieveTrinityDocumentsBusinessOperation.CompanySettingsProjection,
                        latestDocumentDate != DateTime.MinValue ? latestDocumentDate : _retrieveTrinityDocumentsBusinessOperation.LastRequest));
                if (documentIds != null)
                {
                    // Each id yields one SaveLinkedDocumentIfNotExists child. Guid.Parse throws
                    // FormatException on an id that is not a GUID, which ends the whole step.
                    foreach (var id in documentIds)
                    {
                        // IsNew is set through dynamic on the created instance, and
                        // BusinessEventLifecycleUid is left as Guid.Empty.
                        var newLinkedDocument = ARLiveDynamicType<ILinkedDocument>.NewInstance();
                        ((dynamic)newLinkedDocument).IsNew = true;
                        newLinkedDocument.DocumentId = Guid.Parse(id);
                        newLinkedDocument.BusinessEventLifecycleUid = Guid.Empty;
                        Root.AddChild(new SaveLinkedDocumentIfNotExistsBusinessOperation(newLinkedDocument));
                    }
                }
            }

            if (_updateCompanySettingsRegisteredForSuperBusinessOperation != null)
            {
                // Only a registration status of exactly 20 adds the superannuation fund update;
                // any other status adds nothing.
                if (_updateCompanySettingsRegisteredForSuperBusinessOperation.LiveSuperRegistrationStatus == 20)
                {
                    Root.AddChild(new UpdateSuperannuationFundIsPaySuperFundBusinessOperation());
                }
            }

            base.AfterFinishingVisit(root);
        }

    }
}
