using BELMEZA.SP.Web.RCL.Components.Home.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard;

/// <summary>
///     The wizard buttons.
/// </summary>
public class WizardButtons : ComponentBase {
    /// <summary>
    ///     Gets or sets the current application wizard step.
    /// </summary>
    /// <value>
    ///     The current application wizard step.
    /// </value>
    [Parameter]
    public ApplicationWizardStep CurrentApplicationWizardStep { get; set; }

    /// <summary>
    ///     Gets or sets the handle previous click callback.
    /// </summary>
    /// <value>
    ///     The handle previous click.
    /// </value>
    [Parameter]
    public EventCallback HandlePreviousClick { get; set; }

    /// <summary>
    ///     Gets or sets the handle next click callback.
    /// </summary>
    /// <value>
    ///     The handle next click.
    /// </value>
    [Parameter]
    public EventCallback HandleNextClick { get; set; }

    /// <summary>
    ///     Gets or sets the handle submit callback.
    /// </summary>
    /// <value>
    ///     The handle submit.
    /// </value>
    [Parameter]
    public EventCallback HandleSubmit { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether this instance is submitting.
    /// </summary>
    /// <value>
    ///     <c>true</c> if this instance is submitting; otherwise, <c>false</c>.
    /// </value>
    [Parameter]
    public bool IsSubmitting { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "d-flex justify-content-between");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "mr-2");
        // Previous is hidden on the first step, General, and on any value below it.
        if (CurrentApplicationWizardStep > ApplicationWizardStep.General) {
            // While submitting, a disabled button with no handler takes the place of the live one,
            // so a click cannot start navigation mid-submit.
            if (IsSubmitting) {
                __builder.AddMarkupContent(4, "<button type=\"button\" class=\"btn btn-secondary font-weight-bolder text-uppercase px-9 py-4 disabled\" disabled>Previous</button>");
            }
            else {
                __builder.OpenElement(5, "button");
                __builder.AddAttribute(6, "type", "button");
                __builder.AddAttribute(7, "class", "btn btn-secondary font-weight-bolder text-uppercase px-9 py-4");
                __builder.AddAttribute<MouseEventArgs>(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandlePreviousClick));
                __builder.AddContent(9, "Previous");
                __builder.CloseElement();
            }
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(10, "\r\n    ");
        __builder.OpenElement(11, "div");
        // Only the Review step offers Submit; every other step, including ones past Review in the
        // enum, shows Next.
        if (CurrentApplicationWizardStep == ApplicationWizardStep.Review) {
            if (IsSubmitting) {
                // The spinner class together with the disabled state locks the button, so repeat
                // clicks cannot send a second submission.
                __builder.AddMarkupContent(12, "<button type=\"button\" class=\"btn btn-success font-weight-bolder text-uppercase px-13 w-100 py-4 spinner spinner-white spinner-right disabled\" disabled>Submitting...</button>");
            }
            else {
                // A submit-type button with no onclick handler; it submits the enclosing EditForm,
                // which is why these buttons must stay inside it.
                __builder.AddMarkupContent(13, "<button type=\"submit\" class=\"btn btn-success font-weight-bolder text-uppercase px-13 w-100 py-4\">Submit</button>");
            }
        }
        else if (IsSubmitting) {
            // Next is locked the same way during a submit, even though the submit can start only
            // from Review.
            __builder.AddMarkupContent(14, "<button type=\"button\" class=\"btn btn-primary font-weight-bolder text-uppercase px-13 w-100 py-4 spinner spinner-white spinner-right disabled\" disabled>Next</button>");
        }
        else {
            __builder.OpenElement(15, "button");
            // Type button keeps Next from submitting the enclosing form; changing it to submit
            // would run HandleSubmit on every step.
            __builder.AddAttribute(16, "type", "button");
            __builder.AddAttribute(17, "class", "btn btn-primary font-weight-bolder text-uppercase px-13 w-100 py-4");
            __builder.AddAttribute<MouseEventArgs>(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleNextClick));
            __builder.AddContent(19, "Next");
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
