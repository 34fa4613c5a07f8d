namespace VALNEVIK.ARLive.Dynamic
{
    public class ARLiveDynamicType<T> { }
}
