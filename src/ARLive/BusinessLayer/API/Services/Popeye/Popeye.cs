namespace VALNEVIK.ARLive.BusinessLayer.API.Services.Popeye
{
    public interface IPopeyeEmailService { }
}
