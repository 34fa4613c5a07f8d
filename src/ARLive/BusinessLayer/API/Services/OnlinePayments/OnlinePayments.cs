namespace VALNEVIK.ARLive.BusinessLayer.API.Services.OnlinePayments
{
    public interface IMerchantConfigService { }
}
