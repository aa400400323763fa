/*
 * Renders the stub-in permit application file picker inside a FormGroup: a download prompt, a
 * PDF-only InputFile whose change event goes to the parent's OnInputFileChange callback, a label
 * showing the current Application.Filename, and a validation message bound to that same Filename
 * property. Nothing here sets Application.Filename. The label and the validation message therefore
 * follow whatever the parent's handler or other code writes there.
 */
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input
{
    public class ApplicationFileInput : StubInPermitApplicationInputBase
    {
        #region Properties

        [Parameter]
        public EventCallback<InputFileChangeEventArgs> OnInputFileChange { get; set; }

        #endregion Properties

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FormGroup>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)RenderFormGroupContent);
            builder.CloseComponent();
        }

        private void RenderFormGroupContent(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(2, "<div class=\"font-size-h5 text-dark font-weight-bold mb-7\">\r\n        Download our <a href=\"/documents/stub-in-agreement.pdf\" target=\"_blank\"><span class=\"text-body text-decoration-underline\">Stub-in Permit application</span></a> and then submit it here after you have completed it.\r\n    </div>\r\n\r\n    ");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "custom-file");

            builder.OpenComponent<InputFile>(5);
            builder.AddComponentParameter(6, "OnChange", EventCallback.Factory.Create(this, OnInputFileChange));
            // accept, class and id are not InputFile parameters, so InputFile passes them on to
            // the rendered input as extra attributes. accept only filters what the browser's
            // picker offers, to .pdf files.
            builder.AddComponentParameter(7, "accept", ".pdf");
            builder.AddComponentParameter(8, "class", "form-control custom-file-input");
            // This id must match the label's for attribute below, so clicking the label opens the
            // picker.
            builder.AddComponentParameter(9, "id", "customFile");
            builder.CloseComponent();

            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "class", "custom-file-label");
            builder.AddAttribute(13, "for", "customFile");
            // A null or empty Filename shows the placeholder "Choose file"; otherwise the stored
            // name replaces it.
            builder.AddContent(14, string.IsNullOrEmpty(Application.Filename) ? "Choose file" : Application.Filename);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "text-danger mt-1");
            builder.OpenComponent<ValidationMessage<string>>(18);
            // The expression names Application.Filename, so this shows only messages that the
            // cascaded EditContext holds for that one field.
            builder.AddComponentParameter(19, "For", (Expression<Func<string>>)(() => Application.Filename));
            builder.CloseComponent();
            builder.CloseElement();
        }

        #endregion Rendering
    }
}
