/*
 * Overall result of validating a set of input files, with collection-level messages and per-file
 * results; both lists start empty, not null.
 */
namespace BELMEZA.SP.Shared.Models.Domain.File
{
    public class InputFileCollectionValidationResult
    {
        public bool IsAllInputFilesAreValid { get; set; }

        public List<string> ValidationMessages { get; set; } = new List<string>();

        public List<InputFileValidationResult> InputFileValidationResults { get; set; } = new List<InputFileValidationResult>();
    }
}
