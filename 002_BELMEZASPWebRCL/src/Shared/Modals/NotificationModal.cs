/*
 * Renders a generic notification dialog: a Modal with the fixed id notificationModal wraps a
 * dialog div and a content div that take their classes from the inherited ModalBase properties.
 * Inside them it stacks a header showing Title, a body paragraph showing Message, and the shared
 * footer. The class shows or hides nothing itself; its two parameters only supply the text.
 */
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Shared.RCL._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Shared.Modals
{
    public class NotificationModal : ModalBase
    {
        /// <summary>
        /// Passed to ModalHeader as it is, so a null title reaches the header as null.
        /// </summary>
        [Parameter]
        public string Title { get; set; }

        /// <summary>
        /// Rendered through AddContent, so the text is encoded as plain text and never parsed as
        /// markup.
        /// </summary>
        [Parameter]
        public string Message { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Modal>(0);
            __builder.AddComponentParameter(1, "Id", "notificationModal");
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder2) =>
            {
                __builder2.OpenElement(3, "div");
                __builder2.AddAttribute(4, "class", base.ModalDialogClasses);
                __builder2.AddAttribute(5, "role", "document");
                __builder2.OpenElement(6, "div");
                __builder2.AddAttribute(7, "class", base.ModalContentClasses);
                __builder2.OpenComponent<ModalHeader>(8);
                __builder2.AddComponentParameter(9, "Title", Title);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(10, "\r\n            ");
                __builder2.OpenComponent<ModalBody>(11);
                __builder2.AddAttribute(12, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder3) =>
                {
                    __builder3.OpenElement(13, "p");
                    __builder3.AddAttribute(14, "class", "card-text mt-1");
                    // tabindex 0 lets keyboard users focus the message paragraph.
                    __builder3.AddAttribute(15, "tabindex", "0");
                    __builder3.AddContent(16, Message);
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(17, "\r\n            ");
                __builder2.OpenComponent<StandardModalFooter>(18);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        }
    }
}
