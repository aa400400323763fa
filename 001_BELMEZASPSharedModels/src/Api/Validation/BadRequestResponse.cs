/*
 * Error payload: a title plus arrays of error messages grouped by key.
 */
namespace BELMEZA.SP.Shared.Models.Api.Validation
{
    public class BadRequestResponse
    {
        public string Title { get; set; }

        public Dictionary<string, string[]> Exceptions { get; set; }
    }
}
