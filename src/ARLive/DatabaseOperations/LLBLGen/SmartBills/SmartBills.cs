/*
 * Four positional command records that only hold data: a DocumentId Guid, an ILinkedDocument (two
 * of them), or a CardId with Abn and TaxId strings. Record equality compares each member with its
 * own Equals.
 */
using System;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.SmartBills
{
    public record DeleteLinkedDocumentDatabaseOperation(Guid DocumentId) : IDatabaseCommandOperation;
    public record SaveLinkedDocumentIfNotExistsDatabaseOperation(ILinkedDocument LinkedDocument) : IDatabaseCommandOperation;
    public record SupplierBuyingDetailUpdateAbnDatabaseOperation(int CardId, string Abn, string TaxId) : IDatabaseCommandOperation;
    public record UpdateLinkedDocumentDatabaseOperation(ILinkedDocument LinkedDocument) : IDatabaseCommandOperation;
}
