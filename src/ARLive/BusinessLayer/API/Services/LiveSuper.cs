namespace VALNEVIK.ARLive.BusinessLayer.API.Services
{
    public interface IMSuperPaymentResult { }
    public interface IMSuperService { }
}
