/*
 * Business operations for linked documents and for the company settings time of the last document
 * request. Three of them do their own work: each call creates a new TrinityDocumentStore, passes
 * it the operation's CdfId and document ids, and returns what the store returns. The others are
 * immutable holders for a linked document, a document id, or the settings projection with the new
 * last request time.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.BusinessOperations.SmartBills
{
    public class RetrieveTrinityDocumentsBusinessOperation : IBusinessOperation
    {
        public Guid CdfId { get; set; }
        public ICompanySettingsProjection CompanySettingsProjection { get; set; }
        public DateTime LastRequest { get; set; }

        // The newest date among the documents added since LastRequest (DateTime.MinValue when none) and their ids.
        public Tuple<DateTime, List<string>> GetLatestDocuments() => new TrinityDocumentStore().GetLatestDocuments(CdfId, LastRequest);
    }

    public class DeleteTrinityDocumentBusinessOperation : IBusinessOperation
    {
        public Guid CdfId { get; set; }
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Returns the store's bool; no state is kept between calls, because each call makes a new
        /// store.
        /// </summary>
        public bool DeleteDocument() => new TrinityDocumentStore().DeleteDocument(CdfId, DocumentId);
    }

    public class LinkTrinityDocumentBusinessOperation : IBusinessOperation
    {
        public Guid CdfId { get; set; }
        public Guid DocumentId { get; set; }
        public Guid BusinessEventLifecycleUid { get; set; }

        /// <summary>
        /// Links DocumentId to BusinessEventLifecycleUid through a fresh store and returns the
        /// store's bool.
        /// </summary>
        public bool UpdateLink() => new TrinityDocumentStore().UpdateLink(CdfId, DocumentId, BusinessEventLifecycleUid);
    }

    public class DeleteLinkedDocumentBusinessOperation(Guid documentId) : IBusinessOperation
    {
        public Guid DocumentId { get; } = documentId;
    }

    public class SaveLinkedDocumentIfNotExistsBusinessOperation(ILinkedDocument linkedDocument) : IBusinessOperation
    {
        public ILinkedDocument LinkedDocument { get; } = linkedDocument;
    }

    public class UpdateLinkedDocumentBusinessOperation(ILinkedDocument linkedDocument) : IBusinessOperation
    {
        public ILinkedDocument LinkedDocument { get; } = linkedDocument;
    }

    /// <summary>
    /// Pairs the settings projection with the new last request time to store.
    /// </summary>
    public class UpdateCompanySettingsSmartBillsLastRequestBusinessOperation(ICompanySettingsProjection instance, DateTime smartBillsLastRequest) : IBusinessOperation
    {
        public ICompanySettingsProjection Instance { get; } = instance;
        public DateTime SmartBillsLastRequest { get; } = smartBillsLastRequest;
    }
}
