namespace VALNEVIK.Huxley.Utilities.Compression
{
    public class StringCompressor { }
}
