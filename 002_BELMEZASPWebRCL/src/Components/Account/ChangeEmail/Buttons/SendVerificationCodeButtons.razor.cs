/*
 * Renders the action row of the change-email form: a primary button that raises the parent's
 * HandleSendVerificationCode callback when clicked, then a secondary Cancel link back to the app's
 * base address. The component keeps no state of its own and only passes the click up to the
 * parent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail.Buttons;

/// <inheritdoc cref="SendVerificationCodeButtons.razor" />
public class SendVerificationCodeButtons : ComponentBase
{
    /// <summary>
    /// Gets or sets the callback function called when the method must handle sending a verification code to a specific
    /// email.
    /// </summary>
    [Parameter]
    public EventCallback HandleSendVerificationCode { get; set; }

    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "btn btn-primary font-weight-bolder text-uppercase px-13 py-4");
        // The parent's parameterless callback is wrapped so it can bind to onclick, which supplies
        // MouseEventArgs that are then dropped; an unassigned callback makes the click do nothing.
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSendVerificationCode));
        builder.AddAttribute(4, "style", "margin-right:13px;");
        builder.AddContent(5, "Send verification code");
        builder.CloseElement();
        builder.AddMarkupContent(6, "\r\n");
        builder.OpenComponent<NavLink>(7);
        builder.AddComponentParameter(8, "class", "btn btn-secondary font-weight-bolder text-uppercase px-9 py-4");
        // An empty href resolves against the app's base URI, and NavLinkMatch.All marks the link
        // active only when the current URL matches that base exactly.
        builder.AddComponentParameter(9, "href", "");
        builder.AddComponentParameter(10, nameof(NavLink.Match), NavLinkMatch.All);
        builder.AddAttribute(11, nameof(NavLink.ChildContent), (RenderFragment)(content => content.AddContent(12, "Cancel")));
        builder.CloseComponent();
    }

    #endregion Rendering
}
