/*
 * Payment dialog that shows a bill amount and hands the account details to a JavaScript payment
 * launcher. Open must run first: it stores the account number, customer ID and amount, shows the
 * dialog and re-renders so the header shows the amount. The Pay Bill button reads the payment site
 * URL from configuration and passes it, with the stored values and ApplicationState.SS, to the
 * launcher. It then hides the dialog. Errors in either step are logged and send the browser to
 * /error with a full reload.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Components.Web;
using BELMEZA.SP.Web.RCL._Base;
using Microsoft.JSInterop;
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Shared.RCL.Modals;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Modals
{
    public class PayBillModal : PortalModalBase
    {
        [Inject] 
        private IConfiguration _configuration { get; set; }

        /// <summary>
        /// Values stored by Open and read by the header and by the Pay Bill click. Until Open runs
        /// they are null, null and zero.
        /// </summary>
        private string _accountNumber;
        private string _customerID;
        private decimal _billAmount;


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Modal>(0);
            builder.AddComponentParameter(1, "Id", "payBillModal");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenElement(3, "div");
                dialogBuilder.AddAttribute(4, "class", ModalDialogClasses);
                dialogBuilder.AddAttribute(5, "role", "document");

                dialogBuilder.OpenElement(6, "div");
                dialogBuilder.AddAttribute(7, "class", ModalContentClasses);

                dialogBuilder.OpenElement(8, "div");
                dialogBuilder.AddAttribute(9, "class", "modal-header");
                dialogBuilder.OpenElement(10, "h5");
                dialogBuilder.AddAttribute(17, "class", "modal-title");
                // The amount is formatted with FormatToCurrency on every render, so the header
                // shows the value from the latest Open.
                dialogBuilder.AddContent(36, "Pay Bill | " + _billAmount.FormatToCurrency());
                dialogBuilder.CloseElement();
                dialogBuilder.OpenElement(11, "button");
                dialogBuilder.AddAttribute(12, "type", "button");
                // Header close button. Closing goes through the base class handler with this
                // dialog's id.
                dialogBuilder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleCloseModal("payBillModal")));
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
                    bodyBuilder.AddMarkupContent(23, "<div>We use ACI SpeedPay as our third-party electronic payment processor.  Pop-ups must be allowed in your browser so that ACI SpeedPay opens properly.<br><br>It may take up to one business day before a payment is reflected within your account.</div>");

                    bodyBuilder.OpenElement(24, "div");
                    bodyBuilder.AddAttribute(25, "class", "row mt-9 mb-5");
                    bodyBuilder.OpenElement(26, "div");
                    bodyBuilder.AddAttribute(27, "class", "col");
                    bodyBuilder.AddAttribute(28, "align", "center");
                    bodyBuilder.OpenElement(29, "button");
                    bodyBuilder.AddAttribute(30, "type", "button");
                    bodyBuilder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandlePayBillClick));
                    bodyBuilder.AddAttribute(32, "class", "btn btn-primary font-weight-bold");
                    // data-dismiss lets Bootstrap's script close the dialog on click, in addition
                    // to the explicit hide in HandlePayBillClick.
                    bodyBuilder.AddAttribute(33, "data-dismiss", "modal");
                    bodyBuilder.AddAttribute(34, "tabindex", "0");
                    bodyBuilder.AddContent(35, "Pay Bill");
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


        public async Task Open(string accountNumber, string customerID, decimal billAmount)
        {
            try
            {
                _accountNumber = accountNumber;
                _customerID = customerID;
                _billAmount = billAmount;

                await JsRuntime.InvokeVoidAsync("spShared.showModal", "payBillModal", true);
                // Open is called from outside the component's own event handlers, so this explicit
                // re-render is what makes the header show the new amount.
                StateHasChanged();
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                Navigation.NavigateTo("/error", true);
            }
        }


        async Task HandlePayBillClick()
        {
            try
            {
                // The URL is read from configuration on each click rather than being stored.
                var speedpayUrl = _configuration.GetRequiredValue("Urls:Speedpay");

                // The launcher call is awaited before the hide. If it throws, the hide is skipped
                // and the catch sends the user to /error.
                await JsRuntime.InvokeVoidAsync("sp.launchSpeedpay", speedpayUrl, _accountNumber, _customerID, _billAmount, ApplicationState.SS);
                await JsRuntime.InvokeVoidAsync("spShared.showModal", "payBillModal", false);
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                Navigation.NavigateTo("/error", true);
            }
        }
    }
}
