/*
 * Renders the colored file icon for a bill row and, when a file is available, makes it a link that
 * downloads that file. OnParametersSet picks the bytes and download name by status: the receipt
 * from Payment for Paid_In_Full, and the bill image otherwise. It also builds the CSS classes and
 * the tooltip, and BuildRenderTree only reads these fields. A click streams the bytes to the
 * page's downloadFileFromStream JavaScript function under the chosen name.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using BELMEZA.SP.Shared.Client.Utility;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Billing
{
    public class Symbol : ComponentBase
    {
        [Inject]
        ILogger<Symbol> _logger { get; set; }
        [Inject]
        NavigationManager _navigation { get; set; }
        [Inject]
        IJSRuntime _jsRuntime { get; set; }

        [Parameter]
        public ApplicationType ApplicationType { get; set; }
        [Parameter]
        public PaymentStatus PaymentStatus { get; set; }
        [Parameter]
        public Bill Bill { get; set; }
        [Parameter]
        public Payment Payment { get; set; }
        [Parameter]
        public string PropertyAddressLine1 { get; set; }
    

        string _symbolClasses { get; set; }
        string _symbolTitle { get; set; }
        byte[] _file { get; set; }
        string _filename { get; set; }


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The link needs both a byte array and a non-empty name. Otherwise the same icon is
            // rendered as a plain div with no click behavior.
            if (_file != null && !string.IsNullOrEmpty(_filename))
            {
                builder.OpenElement(0, "a");
                builder.AddAttribute(1, "href", "javascript:;");
                builder.AddAttribute(2, "class", _symbolClasses);
                // The lambda reads the fields when it is clicked, so it downloads whatever the
                // latest OnParametersSet chose.
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDownloadFile(_file, _filename)));
                builder.AddAttribute(4, "title", _symbolTitle);
                builder.OpenComponent<SymbolLabel>(5);
                builder.CloseComponent();
                builder.CloseElement();
                return;
            }

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", _symbolClasses);
            builder.AddAttribute(8, "title", _symbolTitle);
            builder.OpenComponent<SymbolLabel>(9);
            builder.CloseComponent();
            builder.CloseElement();
        }


        protected override void OnParametersSet()
        {
            #region File Logic

            // Paid_In_Full needs a non-null Payment and every other status needs a non-null Bill,
            // because the file is read from one of them without a check.
            if (PaymentStatus == PaymentStatus.Paid_In_Full)
            {
                _file = Payment.Receipt;
                _filename = BillingUtil.GetDownloadFilename(ApplicationType, DownloadFileType.Receipt, PropertyAddressLine1);
            }
            else
            {
                _file = Bill.Image;
                _filename = BillingUtil.GetDownloadFilename(ApplicationType, DownloadFileType.Bill, PropertyAddressLine1);
            }

            #endregion

            // Example: Outstanding_Balance_Due gives "symbol symbol-35 symbol-danger flex-shrink-0
            // mb-6". A status with no color mapping leaves a double space where the color class
            // would be.
            var classes = GetSymbolCSSClass(PaymentStatus);
            _symbolClasses = "symbol symbol-35 " + classes + " flex-shrink-0 mb-6";

            _symbolTitle = GetSymbolTitle(PaymentStatus);
        }


        /// <summary>
        /// Maps the status to a color: Not_Said_Due to primary, Paid_In_Full to success,
        /// Outstanding_Balance to warning and Outstanding_Balance_Due to danger. Anything else gets
        /// an empty string.
        /// </summary>
        string GetSymbolCSSClass(PaymentStatus paymentStatus)
        {
            if (PaymentStatus == PaymentStatus.Not_Said_Due)
                return "symbol-primary";

            if (PaymentStatus == PaymentStatus.Paid_In_Full)
                return "symbol-success";
            if (PaymentStatus == PaymentStatus.Outstanding_Balance)
                return "symbol-warning";
            if (PaymentStatus == PaymentStatus.Outstanding_Balance_Due)
                return "symbol-danger";
            return "";
        }


        /// <summary>
        /// Unknown gets a null title. Paid_In_Full offers the receipt and all other statuses offer
        /// the bill, matching the file picked in OnParametersSet.
        /// </summary>
        string GetSymbolTitle(PaymentStatus paymentStatus)
        {
            if (PaymentStatus == PaymentStatus.Unknown)
                return null;

            if (PaymentStatus == PaymentStatus.Paid_In_Full)
                return "Download Receipt";
            return "Download Bill";
        }


        /// <summary>
        /// Wraps the bytes in a MemoryStream and a DotNetStreamReference so JavaScript can read
        /// them as a stream. Both are disposed when the method returns, after the awaited interop
        /// call has finished. Failures are logged and force a full reload to /error.
        /// </summary>
        async Task HandleDownloadFile(byte[] file, string filename)
        {
            try
            {
                using var fileMemoryStream = new MemoryStream(file);
                using var fileStreamReference = new DotNetStreamReference(stream: fileMemoryStream);
                await _jsRuntime.InvokeVoidAsync("window.downloadFileFromStream",filename, fileStreamReference);
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                _navigation.NavigateTo("/error", true);
            }
        }
        
    }
}
