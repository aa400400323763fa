using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Api.Validation.Attributes;
using BELMEZA.SP.Shared.Models.Domain.File;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Utility;
using Microsoft.AspNetCore.Components.Forms;

namespace BELMEZA.SP.Shared.Client.Utility
{
    /// <summary>
    /// Checks files picked in the browser before they are offered for upload, with the rules the
    /// API applies to uploaded files: allowed type, 1 GB at most, and a name free of invalid
    /// characters and reserved words.
    /// </summary>
    public static class WaterSupplyLicenseFileClientUtil
    {
        private const long MAX_FILE_SIZE_IN_BYTES = 1073741824;

        private static readonly AllowedFileExtensions ApplicationFileExtensions = new(new[] { ".pdf", ".xlsx" });

        /// <summary>
        /// Signed acknowledgment forms are PDF files only.
        /// </summary>
        private static readonly AllowedFileExtensions AcknowledgmentFormExtensions = new(new[] { ".pdf" });

        /// <summary>
        /// Files of one application file type; a file whose name is already uploaded to the
        /// application as that type is also refused.
        /// </summary>
        public static InputFileCollectionValidationResult ValidateBrowserFiles(ICollection<WaterSupplyLicenseApplicationFile> uploadedFiles, Guid applicationId, WaterSupplyLicenseApplicationFileType fileType, IReadOnlyList<IBrowserFile> files)
        {
            // The lookup values of the two file types.
            string fileTypeValue = fileType == WaterSupplyLicenseApplicationFileType.Other ? "Other" : "Site Plan";

            HashSet<string> uploadedFilenames = uploadedFiles
                .Where(f => f.WaterSupplyLicenseApplicationId == applicationId && f.WaterSupplyLicenseApplicationFileTypeValue?.Value == fileTypeValue)
                .Select(f => f.FilenameAndExtension)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

            return ValidateBrowserFiles(files, ApplicationFileExtensions, uploadedFilenames);
        }

        /// <summary>
        /// A signed acknowledgment form.
        /// </summary>
        public static InputFileCollectionValidationResult ValidateBrowserFiles(IReadOnlyList<IBrowserFile> files)
        {
            return ValidateBrowserFiles(files, AcknowledgmentFormExtensions, new HashSet<string>());
        }

        /// <summary>
        /// The selection is valid only when every file in it is.
        /// </summary>
        private static InputFileCollectionValidationResult ValidateBrowserFiles(IReadOnlyList<IBrowserFile> files, AllowedFileExtensions allowedFileExtensions, HashSet<string> uploadedFilenames)
        {
            InputFileCollectionValidationResult result = new();

            foreach (IBrowserFile file in files)
            {
                InputFileValidationResult fileResult = new() { InputFile = file };

                if (!allowedFileExtensions.IsValid(file.Name))
                    fileResult.ValidationMessages.Add(allowedFileExtensions.GetErrorMessage());

                if (file.Size < 1 || file.Size > MAX_FILE_SIZE_IN_BYTES)
                    fileResult.ValidationMessages.Add("The file must not be empty, and the maximum file size is 1 GB.");

                string invalidCharacters = FileSharedUtil.GetInvalidCharactersWithinFileName(file.Name);
                if (!string.IsNullOrEmpty(invalidCharacters))
                    fileResult.ValidationMessages.Add("The file name is invalid.  Please rename your file to exclude these characters: " + invalidCharacters);

                string reservedWords = FileSharedUtil.GetReservedWordsWithinFileName(file.Name);
                if (!string.IsNullOrEmpty(reservedWords))
                    fileResult.ValidationMessages.Add("The file name is invalid.  Please rename your file to exclude these reserved words: " + reservedWords);

                if (uploadedFilenames.Contains(file.Name))
                    fileResult.ValidationMessages.Add("A file with this name has already been uploaded.");

                fileResult.IsValid = !fileResult.ValidationMessages.Any();
                result.InputFileValidationResults.Add(fileResult);
            }

            result.IsAllInputFilesAreValid = result.InputFileValidationResults.All(r => r.IsValid);

            return result;
        }
    }
}
