namespace VALNEVIK.ARLive.CommonLedger
{
    public class ProfitSplitter<T> { }
}
