/*
 * Request body for logging an exception; the message and full contents are both required.
 */
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.Logging.Request
{
    public class LogExceptionRequest
    {
        [Required]
        public string ExceptionMessage { get; set; }

        [Required]
        public string ExceptionContents { get; set; }
    }
}
