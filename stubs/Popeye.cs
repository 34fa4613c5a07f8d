// Stand-in for the Popeye service (remote server that cannot be had here).
namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.Popeye
{
    public class PopeyeEmailService { }
}
