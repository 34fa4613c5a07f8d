/*
 * Replaces each GetFeatureSettingsBusinessOperation with the operation that the feature toggle
 * service returns for it, and passes every other operation through unchanged. The factory can be
 * swapped through its property. By default it creates a new FeatureToggleService on every call.
 */
using System;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class FeatureToggleOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        public Func<IFeatureToggleService> FeatureToggleServiceFactory { get; set; }

        public FeatureToggleOperationVisitor()
        {
            FeatureToggleServiceFactory = () => new FeatureToggleService();
        }

        public override IBusinessOperation Map(IBusinessOperation input)
        {
            if (input is GetFeatureSettingsBusinessOperation)
            {
                return FeatureToggleServiceFactory().GetFeatureSettings((GetFeatureSettingsBusinessOperation)input);
            }
            return input;
        }
    }
}
