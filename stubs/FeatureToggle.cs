// Stand-in for the feature toggle service (remote server that cannot be had here).
namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services
{
    public class FeatureToggleService { }
}
