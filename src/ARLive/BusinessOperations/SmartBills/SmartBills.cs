using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperations.SmartBills
{
    public class DeleteTrinityDocumentBusinessOperation : IBusinessOperation { }
    public class RetrieveTrinityDocumentsBusinessOperation : IBusinessOperation { }
    public class DeleteLinkedDocumentBusinessOperation : IBusinessOperation { }
    public class LinkTrinityDocumentBusinessOperation : IBusinessOperation { }
    public class SaveLinkedDocumentIfNotExistsBusinessOperation : IBusinessOperation { }
    public class UpdateCompanySettingsSmartBillsLastRequestBusinessOperation : IBusinessOperation { }
    public class UpdateLinkedDocumentBusinessOperation : IBusinessOperation { }
}
