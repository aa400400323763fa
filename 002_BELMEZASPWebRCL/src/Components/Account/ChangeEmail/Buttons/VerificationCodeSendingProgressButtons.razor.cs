/*
 * Renders the same action row as the send button pair, but in its busy state: a spinning, disabled
 * send button and an inactive Cancel link. It takes no parameters and raises no events.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail.Buttons;

/// <inheritdoc cref="VerificationCodeSendingProgressButtons.razor" />
public class VerificationCodeSendingProgressButtons : ComponentBase
{
    #region Rendering

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The button is written as static markup with the disabled attribute and no onclick, so it
        // cannot trigger a second send.
        builder.AddMarkupContent(0, "<button type=\"button\" class=\"btn btn-primary font-weight-bolder text-uppercase px-13 py-4 spinner spinner-white spinner-right disabled\" style=\"margin-right:13px;\" tabindex=\"0\" disabled>\r\n    Sending verification code...\r\n</button>\r\n");
        builder.OpenComponent<NavLink>(1);
        // Unlike the Cancel link beside the active send button, this one gets no href and carries
        // the disabled class.
        builder.AddComponentParameter(2, "class", "btn btn-secondary font-weight-bolder text-uppercase px-9 py-4 disabled");
        builder.AddAttribute(3, nameof(NavLink.ChildContent), (RenderFragment)(content => content.AddContent(4, "Cancel")));
        builder.CloseComponent();
    }

    #endregion Rendering
}
