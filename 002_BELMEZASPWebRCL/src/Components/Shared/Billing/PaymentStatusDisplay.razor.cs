/*
 * Renders one payment status row: a Symbol icon, which is handed every parameter unchanged, then
 * the status text and an optional description. OnParametersSet fills the text, description and
 * margin fields from BillingUtil before each render, and BuildRenderTree only reads them. For
 * Outstanding_Balance the status text becomes a link. Its click asks JavaScript to show the dialog
 * with id returnedPaymentModal, which is the id ReturnedPaymentModal gives its Modal.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using BELMEZA.SP.Shared.Client.Utility;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Billing
{
    /// <summary>
    /// Shows one bill's payment status as a file icon beside a status line and an optional
    /// description. Status text, description and margins are computed when the parameters are set,
    /// so a list row that is handed another record shows that record's status.
    /// </summary>
    public class PaymentStatusDisplay : ComponentBase
    {
        [Inject]
        ILogger<PaymentStatusDisplay> _logger { get; set; }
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
        
        /// <summary>
        /// Holds the left margin plus, when the description is short or missing, a negative top
        /// margin that pulls the text block upward. It is set in OnParametersSet.
        /// </summary>
        string _marginClasses { get; set; }
        string _paymentStatusText { get; set; }
        string _paymentStatusDescription { get; set; }


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With Unknown the component renders nothing at all, not even the icon.
            if (PaymentStatus == PaymentStatus.Unknown)
                return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-center");

            // Symbol receives the same five parameters and decides for itself whether the icon is
            // a download link.
            builder.OpenComponent<Symbol>(2);
            builder.AddComponentParameter(3, "ApplicationType", ApplicationType);
            builder.AddComponentParameter(4, "PaymentStatus", PaymentStatus);
            builder.AddComponentParameter(5, "Bill", Bill);
            builder.AddComponentParameter(6, "Payment", Payment);
            builder.AddComponentParameter(7, "PropertyAddressLine1", PropertyAddressLine1);
            builder.CloseComponent();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", _marginClasses);

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "text-dark-75 font-weight-bolder line-height-xl");
            if (PaymentStatus == PaymentStatus.Outstanding_Balance)
            {
                builder.OpenElement(13, "a");
                builder.AddAttribute(14, "href", "javascript:;");
                builder.AddAttribute(15, "class", "text-body text-decoration-underline");
                // Only this status gets a clickable link, and its handler opens the
                // returned-payment dialog. Every other status shows plain text.
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOpenReturnedPaymentModal));
                builder.AddContent(17, _paymentStatusText);
                builder.CloseElement();
            }
            else
            {
                builder.AddContent(18, _paymentStatusText);
            }
            builder.CloseElement();

            // A null or empty description leaves out the second line entirely, and the margin
            // chosen in OnParametersSet follows the same case.
            if (!string.IsNullOrEmpty(_paymentStatusDescription))
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "font-size-md text-dark-75");
                builder.AddContent(21, _paymentStatusDescription);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }


        protected override void OnParametersSet()
        {
            _paymentStatusText = BillingUtil.GetPaymentStatusText(PaymentStatus);
            _paymentStatusDescription = BillingUtil.GetPaymentStatusDescription(PaymentStatus, Bill, Payment);

            // Example: no description gives ml-3 mt-n10, a 10-character description gives ml-3
            // mt-n5, and an 11-character one gives only ml-3. The shorter the text block, the
            // further up it is shifted.
            if (string.IsNullOrEmpty(_paymentStatusDescription))
                _marginClasses = "ml-3 mt-n10";
            else if (_paymentStatusDescription.Length <= 10)
                _marginClasses = "ml-3 mt-n5";
            else
                _marginClasses = "ml-3";
        }


        /// <summary>
        /// Calls spShared.showModal with returnedPaymentModal and true, then re-renders. Any
        /// failure, such as a JavaScript error, is logged and followed by a forced full-page
        /// navigation to /error.
        /// </summary>
        async Task HandleOpenReturnedPaymentModal()
        {
            try
            {
                await _jsRuntime.InvokeVoidAsync("spShared.showModal", "returnedPaymentModal", true);
                StateHasChanged();
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                _navigation.NavigateTo("/error", true);
            }
        }
    }
}
