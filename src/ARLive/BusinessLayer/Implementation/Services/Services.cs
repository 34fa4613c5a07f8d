using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services
{
    public class GeneralAccountingService
    {
        // The save of the updated event joins the context tree; the original is its state before
        // the change, which the save itself does not need.
        public void UpdateItem(Tree<IBusinessOperation> context, ISAPIGeneralAccountingEvent updated, ISAPIGeneralAccountingEvent original) =>
            context.AddChild(new SaveAggregateBusinessOperation<ISAPIGeneralAccountingEvent>(updated));
    }
}
