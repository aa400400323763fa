/*
 * Shows a fixed confirmation dialog after a submission. It is built from Modal, ModalHeader,
 * ModalBody and the shared footer under the id recordSubmittedSuccessfullyModal. The body text
 * contains a link whose click goes to HandleOpenResponseTimesPage rather than following its href.
 * That handler first calls the script function spShared.showModal for this same id and then routes
 * to the response times page inside the app. A failure in either step is logged and replaced by a
 * full load of the error page.
 */
using System;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Shared.RCL._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Shared.Modals
{
    public class RecordSubmittedSuccessfullyModal : ModalBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Modal>(0);
            __builder.AddComponentParameter(1, "Id", "recordSubmittedSuccessfullyModal");
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder2) =>
            {
                __builder2.OpenElement(3, "div");
                __builder2.AddAttribute(4, "class", base.ModalDialogClasses);
                __builder2.AddAttribute(5, "role", "document");
                __builder2.OpenElement(6, "div");
                __builder2.AddAttribute(7, "class", base.ModalContentClasses);
                __builder2.OpenComponent<ModalHeader>(8);
                __builder2.AddComponentParameter(9, "Title", "Submitted successfully");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(10, "\r\n            ");
                __builder2.OpenComponent<ModalBody>(11);
                __builder2.AddAttribute(12, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder3) =>
                {
                    __builder3.OpenElement(13, "p");
                    __builder3.AddAttribute(14, "class", "card-text mt-1");
                    __builder3.AddAttribute(15, "tabindex", "0");
                    __builder3.AddMarkupContent(16, "\r\n                    Thank you for your submittal.  Please refer to our\r\n                    ");
                    __builder3.OpenElement(17, "a");
                    // The "#" href keeps the anchor a link; the navigation itself is done by the
                    // onclick callback below.
                    __builder3.AddAttribute(18, "href", "#");
                    // Creating the callback with this as receiver ties the click to this
                    // component, so Blazor re-renders it after the handler runs.
                    __builder3.AddAttribute<MouseEventArgs>(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.HandleOpenResponseTimesPage));
                    __builder3.AddMarkupContent(20, "<span class=\"text-body text-decoration-underline\">response times</span>");
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(21, "\r\n                    for how long it will take for us to respond to service requests.\r\n                ");
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(22, "\r\n            ");
                __builder2.OpenComponent<StandardModalFooter>(23);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. Exceptions from the script call or from
        /// navigation are caught below, logged with their message, and followed by a forced load of
        /// /error.
        /// </summary>
        private async void HandleOpenResponseTimesPage()
        {
            try
            {
                await this.JsRuntime.InvokeVoidAsync("spShared.showModal", "recordSubmittedSuccessfullyModal", false);
                // Reached only after the awaited script call finishes without throwing; this is a
                // route change within the running app.
                this.Navigation.NavigateTo("/responsetimes");
            }
            catch (Exception ex)
            {
                this.Logger.LogError(ex, ex.Message);
                // forceLoad true makes the browser fetch /error as a new page instead of routing
                // within the current app.
                this.Navigation.NavigateTo("/error", true);
            }
        }
    }
}
