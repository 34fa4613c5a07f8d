// Stand-in for the LiveSuper service (remote server that cannot be had here).
namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services
{
    public class MSuperService { }
}
