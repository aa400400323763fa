/*
 * Validates one chunk of a pdf or xlsx upload for a water supply license application. The
 * attributes set the per-property rules: a name is required and must have an allowed extension,
 * the size must be 1 byte to 1 GiB, and a chunk must be present. Validate adds the checks that
 * compare properties, keeping the chunk inside the declared file size. On the last chunk only, it
 * also checks the file name for invalid characters and reserved words through FileSharedUtil.
 */
using BELMEZA.SP.Shared.Models.Api.Validation.Attributes;
using BELMEZA.SP.Shared.Utility;
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request
{
    public class WaterSupplyLicenseApplicationFileChunkRequest : IValidatableObject
    {
        /// <summary>
        /// These nameof constants let the attribute error messages, which must be compile-time
        /// constants, share the property names with the member lists below.
        /// </summary>
        private const string FileName_PropertyName = nameof(WaterSupplyLicenseApplicationFileChunkRequest.FileName);
        private const string FileSize_PropertyName = nameof(WaterSupplyLicenseApplicationFileChunkRequest.FileSize);
        private const string FileChunk_PropertyName = nameof(WaterSupplyLicenseApplicationFileChunkRequest.FileChunk);

        [Required(ErrorMessage = $"{FileName_PropertyName} is required.")]
        [AllowedFileExtensions(new string[] { ".pdf", ".xlsx" })]
        public string FileName { get; set; }

        [Required(ErrorMessage = $"{FileSize_PropertyName} is required.")]
        [Range(1, (1.0 * 1024 * 1024 * 1024))]
        public long FileSize { get; set; }

        [Required(ErrorMessage = $"{FileChunk_PropertyName} is required.")]
        public FileChunk FileChunk { get; set; }

        /// <summary>
        /// Uses yield, so the checks run only when the caller enumerates the results; a null
        /// FileChunk yields nothing.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            if (this.FileChunk != null)
            {
                // Example with FileSize 100: a BufferByteCount of 150 fails this check, while
                // Offset 60 with BufferByteCount 50 passes it but fails the next one, since 110
                // exceeds 100.
                if (this.FileChunk.BufferByteCount > this.FileSize)
                    results.Add(new ValidationResult($"{nameof(FileChunk.BufferByteCount)} cannot be greater than {nameof(WaterSupplyLicenseApplicationFileChunkRequest.FileSize)}.", new List<string>() { nameof(FileChunk.BufferByteCount) }));

                // The chunk must end within the file: its offset plus its byte count cannot pass
                // FileSize.
                if ((long)this.FileChunk.Offset + this.FileChunk.BufferByteCount > this.FileSize)
                    results.Add(new ValidationResult($"{nameof(FileChunk.Offset)} plus {nameof(FileChunk.BufferByteCount)} cannot be greater than {nameof(WaterSupplyLicenseApplicationFileChunkRequest.FileSize)}.", new List<string>() { nameof(FileChunk.Offset) }));

                // Name checks run only on the chunk marked last, so earlier chunks of the same
                // file skip them.
                if (this.FileChunk.IsLastChunk)
                {
                    // An empty name is skipped here; the Required attribute covers it.
                    if (!string.IsNullOrEmpty(this.FileName))
                    {
                        var invalidCharactersFromFileName = FileSharedUtil.GetInvalidCharactersWithinFileName(this.FileName);

                        if (!string.IsNullOrEmpty(invalidCharactersFromFileName))
                            results.Add(new ValidationResult($"{FileName_PropertyName} is invalid.  Please rename your file to exclude these characters: {invalidCharactersFromFileName}", new List<string>() { WaterSupplyLicenseApplicationFileChunkRequest.FileName_PropertyName }));

                        var reservedWordsFromFileName = FileSharedUtil.GetReservedWordsWithinFileName(this.FileName);

                        if (!string.IsNullOrEmpty(reservedWordsFromFileName))
                            results.Add(new ValidationResult($"{FileName_PropertyName} is invalid.  Please rename your file to exclude these reserved words: {reservedWordsFromFileName}", new List<string>() { WaterSupplyLicenseApplicationFileChunkRequest.FileName_PropertyName }));
                    }
                }
            }

            if (results.Any())
                foreach (var result in results)
                    yield return result;
        }
    }
}
