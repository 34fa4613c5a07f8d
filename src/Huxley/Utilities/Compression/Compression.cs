/*
 * Packs a string into a compressed form that is safe to carry as text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace VALNEVIK.Huxley.Utilities.Compression
{
    public static class StringCompressor
    {
        // The UTF-8 bytes of the text, GZip-compressed and written as Base64.
        public static string Compress(string text)
        {
            var output = new MemoryStream();
            using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                gzip.Write(bytes, 0, bytes.Length);
            }

            // Read only after the using block, because disposing the GZip stream writes its last
            // block and footer; ToArray still works on the MemoryStream that the disposal closed.
            return Convert.ToBase64String(output.ToArray());
        }
    }
}
