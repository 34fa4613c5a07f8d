namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.System
{
    public class StartNewFinancialYearService { }
}
