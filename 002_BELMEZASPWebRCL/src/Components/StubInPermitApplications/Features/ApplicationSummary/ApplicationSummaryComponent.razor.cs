/*
 * Shows one stub-in permit application as three titled SummarySection blocks, Details, Application
 * file and Owner/Authorized Agent, with a SummarySectionSeparator between each pair.
 * OnParametersSet turns the payment status, bill, payment and file size into display strings held
 * in fields. BuildRenderTree then reads those fields along with Application's own properties. Each
 * section lays out its rows as a Bootstrap dl grid, with labels in col-sm-4 and values in
 * col-sm-8. The file name becomes a clickable link only when the parent supplies
 * HandleOpenDownloadApplicationFileModal.
 */
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Client.Utility;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Features.ApplicationSummary
{
    public class ApplicationSummaryComponent : ComponentBase
    {
        /// <summary>
        /// Required: OnParametersSet and every render read members of it with no null check.
        /// </summary>
        [Parameter]
        public StubInPermitApplication Application { get; set; }

        /// <summary>
        /// Optional: when the parent binds nothing, HasDelegate is false and the file name renders
        /// as plain text instead of a link.
        /// </summary>
        [Parameter]
        public EventCallback<StubInPermitApplication> HandleOpenDownloadApplicationFileModal { get; set; }

        /// <summary>
        /// These three are computed in OnParametersSet, so a modal that hands over another
        /// application shows its figures.
        /// </summary>
        string _paymentStatusText;
        string _paymentStatusDescription;
        string _fileSizeDisplay;


        /// <summary>
        /// Precomputes the display strings from the parameters, so that rendering does not call the
        /// utilities itself.
        /// </summary>
        protected override void OnParametersSet()
        {
            // The status text and the description both come from the same PaymentStatus; the
            // description also takes Bill and Payment into account.
            _paymentStatusText = BillingUtil.GetPaymentStatusText(Application.PaymentStatus);
            _paymentStatusDescription = BillingUtil.GetPaymentStatusDescription(Application.PaymentStatus, Application.Bill, Application.Payment);
            _fileSizeDisplay = FileUtil.GetFileSizeDisplay(Application.FileSizeInBytes, 1);
        }

        /// <summary>
        /// Each ChildContent lambda runs when its SummarySection renders it, not during this
        /// method. At that moment it reads Application and the fields through the captured this.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Details
            builder.OpenComponent<SummarySection>(0);
            builder.AddComponentParameter(1, "Title", "Details");
            // The RenderFragment cast gives the lambda a delegate type; without it, AddAttribute's
            // value parameter would not accept a bare lambda.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(3, "dl");
                content.AddAttribute(4, "class", "row");
                // The dt labels here never change, so they go in as raw markup strings, while each
                // dd is built as an element because its content varies.
                content.AddMarkupContent(5, "<dt class=\"col-sm-4\">Date submitted</dt>\r\n        ");
                content.OpenElement(6, "dd");
                content.AddAttribute(7, "class", "col-sm-8");
                content.AddContent(8, Application.DateSubmitted.FormatUtcDateToLocalShortDateString());
                content.CloseElement();
                content.AddMarkupContent(9, "\r\n\r\n        ");
                content.AddMarkupContent(10, "<dt class=\"col-sm-4\">Payment Status</dt>\r\n        ");
                content.OpenElement(11, "dd");
                content.AddAttribute(12, "class", "col-sm-8");
                content.AddContent(13, _paymentStatusText);
                // The description is appended only when it is non-empty: with text T and
                // description D the cell reads "T - D", and with a null or empty description it
                // reads just "T".
                if (!string.IsNullOrEmpty(_paymentStatusDescription))
                {
                    content.AddContent(14, " - " + _paymentStatusDescription);
                }
                // This closes the dd, and the next call closes the dl opened at the top of this
                // fragment.
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(15, "\r\n\r\n");
            // The separator takes no parameters and is placed only between sections, so none
            // follows the last section.
            builder.OpenComponent<SummarySectionSeparator>(16);
            builder.CloseComponent();
            builder.AddMarkupContent(17, "\r\n\r\n");

            // Application file
            builder.OpenComponent<SummarySection>(18);
            builder.AddComponentParameter(19, "Title", "Application file");
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(21, "dl");
                content.AddAttribute(22, "class", "row");
                // The file name sits in a full-width col-sm-12 dt with no dd, unlike the
                // label/value pairs around it.
                content.OpenElement(23, "dt");
                content.AddAttribute(24, "class", "col-sm-12");
                if (HandleOpenDownloadApplicationFileModal.HasDelegate)
                {
                    content.OpenElement(25, "a");
                    // The "javascript:;" href keeps the anchor styled and focusable as a link
                    // while a click navigates nowhere; the onclick handler does the work.
                    content.AddAttribute(26, "href", "javascript:;");
                    content.AddAttribute(27, "class", "text-body text-decoration-underline");
                    // The lambda ignores the MouseEventArgs and passes the current Application, so
                    // the modal opens for the record being shown. This component is the receiver,
                    // so the event is handled through it.
                    content.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleOpenDownloadApplicationFileModal.InvokeAsync(Application)));
                    content.AddContent(29, Application.FilenameAndExtension);
                    content.CloseElement();
                }
                else
                {
                    // Without a handler, the same file name is added as plain text under a
                    // different sequence number, so the diff treats the link and the text as
                    // distinct frames.
                    content.AddContent(30, Application.FilenameAndExtension);
                }
                content.CloseElement();
                content.AddMarkupContent(31, "\r\n\r\n        ");
                content.AddMarkupContent(32, "<dt class=\"col-sm-4\">File Size</dt>\r\n        ");
                content.OpenElement(33, "dd");
                content.AddAttribute(34, "class", "col-sm-8");
                content.AddContent(35, _fileSizeDisplay);
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(36, "\r\n\r\n");
            builder.OpenComponent<SummarySectionSeparator>(37);
            builder.CloseComponent();
            builder.AddMarkupContent(38, "\r\n\r\n");

            // Owner/Authorized Agent
            builder.OpenComponent<SummarySection>(39);
            builder.AddComponentParameter(40, "Title", "Owner/Authorized Agent");
            builder.AddAttribute(41, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(42, "dl");
                content.AddAttribute(43, "class", "row");

                // Owner labels are added with AddContent as text inside dt elements rather than as
                // markup, giving six label/value pairs in the same 4/8 grid.
                content.OpenElement(44, "dt");
                content.AddAttribute(45, "class", "col-sm-4");
                content.AddContent(46, "Name");
                content.CloseElement();
                content.AddMarkupContent(47, "\r\n        ");
                content.OpenElement(48, "dd");
                content.AddAttribute(49, "class", "col-sm-8");
                // Values are passed straight from Application; a null value renders as an empty
                // cell, and the row keeps its label.
                content.AddContent(50, Application.OwnerOrAgentName);
                content.CloseElement();
                content.AddMarkupContent(51, "\r\n\r\n        ");

                content.OpenElement(52, "dt");
                content.AddAttribute(53, "class", "col-sm-4");
                content.AddContent(54, "Phone number");
                content.CloseElement();
                content.AddMarkupContent(55, "\r\n        ");
                content.OpenElement(56, "dd");
                content.AddAttribute(57, "class", "col-sm-8");
                content.AddContent(58, Application.OwnerOrAgentPhoneNumber);
                content.CloseElement();
                content.AddMarkupContent(59, "\r\n\r\n        ");

                content.OpenElement(60, "dt");
                content.AddAttribute(61, "class", "col-sm-4");
                content.AddContent(62, "Address");
                content.CloseElement();
                content.AddMarkupContent(63, "\r\n        ");
                content.OpenElement(64, "dd");
                content.AddAttribute(65, "class", "col-sm-8");
                content.AddContent(66, Application.OwnerOrAgentAddressStreetAddress);
                content.CloseElement();
                content.AddMarkupContent(67, "\r\n\r\n        ");

                content.OpenElement(68, "dt");
                content.AddAttribute(69, "class", "col-sm-4");
                content.AddContent(70, "City");
                content.CloseElement();
                content.AddMarkupContent(71, "\r\n        ");
                content.OpenElement(72, "dd");
                content.AddAttribute(73, "class", "col-sm-8");
                content.AddContent(74, Application.OwnerOrAgentAddressCity);
                content.CloseElement();
                content.AddMarkupContent(75, "\r\n\r\n        ");

                content.OpenElement(76, "dt");
                content.AddAttribute(77, "class", "col-sm-4");
                content.AddContent(78, "State");
                content.CloseElement();
                content.AddMarkupContent(79, "\r\n        ");
                content.OpenElement(80, "dd");
                content.AddAttribute(81, "class", "col-sm-8");
                // State is an object whose Value is shown; ?. yields null when no State is set, so
                // the cell stays empty instead of throwing.
                content.AddContent(82, Application.OwnerOrAgentAddressState?.Value);
                content.CloseElement();
                content.AddMarkupContent(83, "\r\n\r\n        ");

                content.OpenElement(84, "dt");
                content.AddAttribute(85, "class", "col-sm-4");
                content.AddContent(86, "Zip code");
                content.CloseElement();
                content.AddMarkupContent(87, "\r\n        ");
                content.OpenElement(88, "dd");
                content.AddAttribute(89, "class", "col-sm-8");
                content.AddContent(90, Application.OwnerOrAgentAddressZipCode);
                content.CloseElement();

                // This closes the dl, and the SummarySection closed next ends the last section.
                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
