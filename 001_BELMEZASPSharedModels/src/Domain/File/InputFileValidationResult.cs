/*
 * Pairs one browser-selected IBrowserFile with its validity flag and messages; the message list
 * starts empty.
 */
using Microsoft.AspNetCore.Components.Forms;

namespace BELMEZA.SP.Shared.Models.Domain.File
{
    public class InputFileValidationResult
    {
        public IBrowserFile InputFile { get; set; }

        public bool IsValid { get; set; }

        public List<string> ValidationMessages { get; set; } = new List<string>();
    }
}
