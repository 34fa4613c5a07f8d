using VALNEVIK.Huxley.API.MSuper;

namespace VALNEVIK.ARLive.API.Operations.SuperBatchPaymentStatusRefresh
{
    // A batch payment's stored status, as the host read it before the refresh.
    public class SuperBatchPaymentStatus
    {
        public string BatchPaymentId { get; set; }
        public BatchPaymentStatus Status { get; set; }
    }
}
