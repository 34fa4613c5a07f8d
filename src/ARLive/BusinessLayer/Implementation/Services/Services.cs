namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services
{
    public class GeneralAccountingService { }
}
