namespace VALNEVIK.Huxley.API.MSuper
{
    public enum AuthorisationStatus { }
    public enum BatchPaymentStatus { }
    public interface ILiveServiceRegisterStatus { }
    public interface ISuperBatchPayment { }
    public class MSuperPayment { }
}
