/*
 * Shows an icon and an apology inside the upload dialog; IsConnectionInterrupted chooses between
 * the message for an upload cut off by lost connectivity and the one for being offline from the
 * start.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals.FileUpload;

public partial class ConnectionInterruptedAlert : ComponentBase
{
    [Parameter]
    public bool IsConnectionInterrupted { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "text-center");
        __builder.AddMarkupContent(2, "<i class=\"flaticon2-wifi h1 text-primary\"></i>\r\n    ");
        __builder.OpenElement(3, "h4");
        __builder.AddAttribute(4, "class", "mt-3");
        __builder.AddAttribute(5, "tabindex", "0");
        // The upload dialog passes true after a mid-run drop and false when it finds the browser
        // offline.
        __builder.AddContent(6, IsConnectionInterrupted ? "Sorry, your file upload was interrupted due to lost network connectivity." : "Sorry, we are unable to upload your files because you are offline.");
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
