namespace VALNEVIK.Huxley.API
{
    public class HuxleyDataException { }
    public class HuxleySecurityException { }
}
