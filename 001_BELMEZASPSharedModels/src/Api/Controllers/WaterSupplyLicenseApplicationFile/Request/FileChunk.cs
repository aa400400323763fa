using BELMEZA.SP.Shared.Utility;
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request
{
    /// <summary>
    /// One piece of a chunked upload, described by its position flags, its byte offset and its
    /// compressed buffer.
    /// </summary>
    public class FileChunk : IValidatableObject
    {
        const string IsFirstChunk_PropertyName = nameof(IsFirstChunk);
        const string IsLastChunk_PropertyName = nameof(IsLastChunk);
        const string Buffer_PropertyName = nameof(Buffer);
        public const string BufferByteCount_PropertyName = nameof(BufferByteCount);
        public const string Offset_PropertyName = nameof(Offset);

        [Required(ErrorMessage = "IsFirstChunk is required.")]
        public bool IsFirstChunk { get; set; }

        [Required(ErrorMessage = "IsLastChunk is required.")]
        public bool IsLastChunk { get; set; }

        [Required(ErrorMessage = "Buffer is required.")]
        public byte[] Buffer { get; set; }

        /// <summary>
        /// The declared count can range from 1 to MAX_BUFFER_SIZE. Validate checks the decompressed
        /// buffer length against the same limit, but not against this count.
        /// </summary>
        [Required(ErrorMessage = "BufferByteCount is required.")]
        [Range(1, FileSharedUtil.MAX_BUFFER_SIZE)]
        public int BufferByteCount { get; set; }

        [Required(ErrorMessage = "Offset is required.")]
        [Range(0, int.MaxValue)]
        public int Offset { get; set; }

        /// <summary>
        /// Decompresses the buffer up to one byte past MAX_BUFFER_SIZE to measure it. The size limit
        /// applies to the decompressed bytes, not to what was sent. For example, a 10-byte buffer that
        /// expands beyond MAX_BUFFER_SIZE is rejected.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> validationResults = new();

            if (Buffer != null && Buffer.Any())
            {
                var decompressedByteArray = CompressionUtil.Decompress(Buffer, FileSharedUtil.MAX_BUFFER_SIZE + 1);

                if (decompressedByteArray.Length > FileSharedUtil.MAX_BUFFER_SIZE)
                {
                    validationResults.Add(new ValidationResult($"{Buffer_PropertyName} is more than {FileSharedUtil.MAX_BUFFER_SIZE} bytes in length.  It cannot be larger than {FileSharedUtil.MAX_BUFFER_SIZE} bytes.", new List<string> { Buffer_PropertyName }));
                }
            }

            else
            {
                // A null or empty buffer always ends up here, whatever the value of
                // MIN_BUFFER_SIZE.
                validationResults.Add(new ValidationResult($"{Buffer_PropertyName} must contain at least {FileSharedUtil.MIN_BUFFER_SIZE} bytes.", new List<string> { Buffer_PropertyName }));
            }

            // All results are collected before any is yielded, so the decompression runs before
            // the caller sees the first error.
            if (validationResults.Any())
            {
                foreach (var validationResult in validationResults)
                {
                    yield return validationResult;
                }
            }
        }
    }
}
