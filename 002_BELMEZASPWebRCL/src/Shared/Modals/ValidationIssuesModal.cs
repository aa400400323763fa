/*
 * Collects a form's validation messages and shows them in a dialog with the id
 * validationIssuesModal. Open is the entry point: it resets the stored list, runs the
 * EditContext's validators and copies each resulting message into _validationMessages. It then
 * asks the script function spShared.showModal to display the dialog and calls StateHasChanged so
 * the body re-renders. The body reads the inherited _isLoading flag to choose between a centered
 * spinner and the error view. The error view is an icon, a fixed sentence and one line per
 * message, so the message list and the flag are state shared between Open and rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Web.RCL._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Shared.Modals
{
    public class ValidationIssuesModal : PortalModalBase
    {
        /// <summary>
        /// Replaced with a fresh list at the start of every Open, so messages from an earlier call
        /// never pile up.
        /// </summary>
        private List<string> _validationMessages { get; set; } = new List<string>();

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Modal>(0);
            __builder.AddComponentParameter(1, "Id", "validationIssuesModal");
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder2) =>
            {
                __builder2.OpenElement(3, "div");
                __builder2.AddAttribute(4, "class", base.ModalDialogClasses);
                __builder2.AddAttribute(5, "role", "document");
                __builder2.OpenElement(6, "div");
                __builder2.AddAttribute(7, "class", base.ModalContentClasses);
                __builder2.OpenComponent<ModalBody>(8);
                __builder2.AddAttribute(9, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder3) =>
                {
                    // While _isLoading is true, the spinner takes the place of the messages. Open
                    // clears the flag in its finally block, so it ends false even when validation
                    // or the script call throws.
                    if(_isLoading)
                    {
                        __builder3.OpenElement(10, "div");
                        __builder3.AddAttribute(11, "class", "mt-7");
                        __builder3.OpenComponent<SpinnerAlignCenter>(12);
                        __builder3.AddComponentParameter(13, "IsBeingDisplayedInModal", true);
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
                    }
                    else
                    {
                        __builder3.OpenElement(14, "p");
                        __builder3.AddAttribute(15, "class", "card-text mt-1");
                        __builder3.AddAttribute(16, "tabindex", "0");
                        __builder3.AddMarkupContent(17, "<div class=\"swal2-icon swal2-error swal2-icon-show\" style=\"display: flex;\"><span class=\"swal2-x-mark\"><span class=\"swal2-x-mark-line-left\"></span>\r\n                                <span class=\"swal2-x-mark-line-right\"></span></span></div>\r\n                        There are validation issues.  After they are fixed please try again.\r\n");
                        // When validation passed or produced no messages the list is empty, and
                        // only the icon and the generic sentence appear.
                        if(_validationMessages != null && _validationMessages.Any())
                        {
                            __builder3.OpenElement(18, "p");
                            __builder3.AddAttribute(19, "class", "mt-5");
                            // Each message becomes its own div, in the order GetValidationMessages
                            // returned them. A message that occurs twice is shown twice.
                            foreach(string validationMessage in _validationMessages)
                            {
                                __builder3.OpenElement(20, "div");
                                __builder3.AddAttribute(21, "class", "swal2-validation-message");
                                __builder3.AddAttribute(22, "style", "text-align:left;margin:inherit;background:inherit;");
                                __builder3.AddContent(23, validationMessage);
                                __builder3.CloseElement();
                            }
                            __builder3.CloseElement();
                        }
                        __builder3.CloseElement();
                    }
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(24, "\r\n            ");
                __builder2.OpenComponent<StandardModalFooter>(25);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Expects the EditContext of the form being checked. A null context throws inside the try
        /// and so leads to the error page.
        /// </summary>
        public async Task Open(EditContext editContext)
        {
            try
            {
                _validationMessages = new List<string>();
                _isLoading = true;

                // Validate runs the registered validators and returns false when any message
                // exists; only then are messages copied. Example: two fields that fail with one
                // message each give a list of two and two lines in the body.
                if(!editContext.Validate())
                {
                    foreach(string validationMessage in editContext.GetValidationMessages())
                    {
                        _validationMessages.Add(validationMessage);
                    }
                }

                // The list is filled before the dialog is requested, so the re-render that follows
                // already has its contents.
                await JsRuntime.InvokeVoidAsync("spShared.showModal", "validationIssuesModal", true);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
            finally
            {
                _isLoading = false;
            }

            // Sits outside the try, so it runs after both success and failure and re-renders with
            // _isLoading false and the collected messages.
            StateHasChanged();
        }
    }
}
