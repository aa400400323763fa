/*
 * Label and optional pixel width shared by table header cells; a null width means no width style.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base
{
    public class TableHeaderBase : ComponentBase
    {
        [Parameter] public string Text { get; set; }
        [Parameter] public int? WidthInPixels { get; set; }
    }

}
