using System.IO.Compression;

namespace BELMEZA.SP.Shared.Utility
{
    /// <summary>
    /// GZip compression of file chunks: the client compresses what it sends and the API
    /// decompresses it.
    /// </summary>
    public static class CompressionUtil
    {
        public static byte[] Compress(byte[] bytes)
        {
            using MemoryStream output = new();

            using (GZipStream gzip = new(output, CompressionLevel.Fastest))
            {
                gzip.Write(bytes, 0, bytes.Length);
            }

            return output.ToArray();
        }

        public static byte[] Decompress(byte[] bytes)
        {
            using MemoryStream input = new(bytes);
            using GZipStream gzip = new(input, CompressionMode.Decompress);
            using MemoryStream output = new();

            gzip.CopyTo(output);

            return output.ToArray();
        }
    }
}
