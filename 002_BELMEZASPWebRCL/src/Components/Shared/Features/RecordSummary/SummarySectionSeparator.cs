using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary
{
    /// <summary>
    /// The line between two sections of a record summary; it is the form's separator.
    /// </summary>
    public class SummarySectionSeparator : Separator
    {
    }
}
