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

        /// <summary>
        /// Reads at most maxLength bytes, so a caller that only measures the result can stop one byte
        /// past its limit.
        /// </summary>
        public static byte[] Decompress(byte[] bytes, int maxLength = int.MaxValue)
        {
            using MemoryStream input = new(bytes);
            using GZipStream gzip = new(input, CompressionMode.Decompress);
            using MemoryStream output = new();

            byte[] buffer = new byte[81920];
            int read;
            while (output.Length < maxLength && (read = gzip.Read(buffer, 0, (int)Math.Min(buffer.Length, maxLength - output.Length))) > 0)
            {
                output.Write(buffer, 0, read);
            }

            return output.ToArray();
        }
    }
}
