/*
 * Fixed-content dialog explaining that a payment was returned, listing billing contact links and
 * noting that returned payments incur fees. It takes no parameters and keeps no state. It is shown
 * from JavaScript by its id, returnedPaymentModal, which PaymentStatusDisplay passes to
 * spShared.showModal when its Outstanding_Balance status link is clicked. Both its header close
 * button and its Close button call the base class HandleCloseModal with that same id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BELMEZA.SP.Web.RCL._Base;
using BELMEZA.SP.Shared.RCL.Modals;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Modals
{
    public class ReturnedPaymentModal : PortalModalBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Modal>(0);
            // This id is the handle used by every show and hide call. Renaming it also means
            // changing the string in PaymentStatusDisplay and in both close handlers.
            builder.AddComponentParameter(1, "Id", "returnedPaymentModal");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenElement(3, "div");
                dialogBuilder.AddAttribute(4, "class", ModalDialogClasses);
                dialogBuilder.AddAttribute(5, "role", "document");

                dialogBuilder.OpenElement(6, "div");
                dialogBuilder.AddAttribute(7, "class", ModalContentClasses);

                dialogBuilder.OpenElement(8, "div");
                dialogBuilder.AddAttribute(9, "class", "modal-header");
                // The title never changes, so it is added as a single raw markup frame instead of
                // element frames.
                dialogBuilder.AddMarkupContent(10, "<h5 class=\"modal-title\">Returned Payment</h5>");
                dialogBuilder.OpenElement(11, "button");
                dialogBuilder.AddAttribute(12, "type", "button");
                dialogBuilder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleCloseModal("returnedPaymentModal")));
                dialogBuilder.AddAttribute(14, "class", "close");
                dialogBuilder.AddAttribute(15, "tabindex", "0");
                dialogBuilder.AddMarkupContent(16, "<i class=\"ki ki-close\"></i>");
                dialogBuilder.CloseElement();
                dialogBuilder.CloseElement();

                dialogBuilder.OpenComponent<ModalBody>(18);
                dialogBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(bodyBuilder =>
                {
                    bodyBuilder.OpenElement(20, "p");
                    bodyBuilder.AddAttribute(21, "class", "card-text mt-1");
                    bodyBuilder.AddAttribute(22, "tabindex", "0");
                    // The body is a constant string added as raw markup, which Blazor inserts
                    // without encoding. Each list item carries tabindex so keyboard users can
                    // reach every contact line.
                    bodyBuilder.AddMarkupContent(23,
                        "<div class=\"mt-2\">" +
                            "<div class=\"mb-3\">We are having trouble processing your payment.  Please contact your billing institution or bank for assistance and then contact us:</div>" +
                            "<div><ul>" +
                                "<li class=\"mb-2\" tabindex=\"0\"><a href=\"mailto:billing@utility.example\"><span class=\"text-body text-decoration-underline\">billing@utility.example</span></a></li>" +
                                "<li tabindex=\"0\"><a href=\"tel:555-555-0100\"><span class=\"text-body text-decoration-underline\">555-555-0100</span></a>, option #3.</li>" +
                            "</ul></div>" +
                            "<div class=\"mb-3\">Please note that returned payments incur fees.</div>" +
                        "</div>");

                    bodyBuilder.OpenElement(24, "div");
                    bodyBuilder.AddAttribute(25, "class", "row mt-9 mb-5");
                    bodyBuilder.OpenElement(26, "div");
                    bodyBuilder.AddAttribute(27, "class", "col");
                    bodyBuilder.AddAttribute(28, "align", "center");
                    bodyBuilder.OpenElement(29, "button");
                    bodyBuilder.AddAttribute(30, "type", "button");
                    // The Close button hides through HandleCloseModal and also carries
                    // data-dismiss, so Bootstrap's handler closes the dialog on click as well.
                    bodyBuilder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleCloseModal("returnedPaymentModal")));
                    bodyBuilder.AddAttribute(32, "class", "btn btn-primary font-weight-bold");
                    bodyBuilder.AddAttribute(33, "data-dismiss", "modal");
                    bodyBuilder.AddAttribute(34, "tabindex", "0");
                    bodyBuilder.AddContent(35, "Close");
                    bodyBuilder.CloseElement();
                    bodyBuilder.CloseElement();
                    bodyBuilder.CloseElement();

                    bodyBuilder.CloseElement();
                }));
                dialogBuilder.CloseComponent();

                dialogBuilder.CloseElement();
                dialogBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
