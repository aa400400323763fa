/*
 * Parameters shared by table action buttons: Text becomes the tooltip, Icon is handed to NavIcon.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures.Buttons._Base
{
    public class TableActionButtonBase : ComponentBase
    {
        [Parameter] public string Text { get; set; }
        [Parameter] public string Icon { get; set; }
    }

}
