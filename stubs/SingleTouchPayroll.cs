// Stand-in for the SingleTouchPayroll service (remote server that cannot be had here).
namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.SingleTouchPayroll
{
    public class SingleTouchPayrollService { }
}
