using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.SmartBills
{
    public class DeleteLinkedDocumentDatabaseOperation : IDatabaseCommandOperation { }
    public class SaveLinkedDocumentIfNotExistsDatabaseOperation : IDatabaseCommandOperation { }
    public class SupplierBuyingDetailUpdateAbnDatabaseOperation : IDatabaseCommandOperation { }
    public class UpdateLinkedDocumentDatabaseOperation : IDatabaseCommandOperation { }
}
