/*
 * Shows a water supply license application's messages in a modal, loading them when the modal is
 * opened. Open clears any earlier application, turns on the loading flag and renders, then shows
 * the modal through JavaScript and fetches the application by id. The body shows a spinner while
 * loading, then one MessageComponent per message, or a notice when there are none. If loading
 * fails, the error is logged and the browser goes to the error page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Features.Messages;
using BELMEZA.SP.Web.RCL.Shared.Notifications;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals;

public class ApplicationMessagesModal : WaterSupplyLicenseApplicationModalBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Modal>(0);
        // Open passes this same id to spShared.showModal, so the two strings must stay identical.
        __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationMessagesModal");
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(3, "div");
            __builder2.AddAttribute(4, "class", ModalDialogClasses);
            __builder2.AddAttribute(5, "role", "document");
            __builder2.OpenElement(6, "div");
            __builder2.AddAttribute(7, "class", ModalContentClasses);
            __builder2.OpenComponent<ModalHeader>(8);
            __builder2.AddComponentParameter(9, "Title", "Application | Messages");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(10, "\r\n            ");
            __builder2.OpenComponent<ModalBody>(11);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // This check comes first, so the spinner shows while Open is still waiting for the
                // fetch.
                if (_isLoading)
                {
                    __builder3.OpenComponent<SpinnerAlignCenter>(13);
                    __builder3.AddComponentParameter(14, "IsBeingDisplayedInModal", true);
                    __builder3.CloseComponent();
                }
                else if (_application?.WaterSupplyLicenseApplicationMessages is not null && _application.WaterSupplyLicenseApplicationMessages.Any())
                {
                    __builder3.OpenElement(15, "div");
                    __builder3.AddAttribute(16, "class", "messages");
                    foreach (WaterSupplyLicenseApplicationMessage waterSupplyLicenseApplicationMessage in _application.WaterSupplyLicenseApplicationMessages)
                    {
                        __builder3.OpenComponent<MessageComponent>(17);
                        // Name is read straight from TapSalesRepresentative, so GetById must
                        // return each message with its representative populated.
                        __builder3.AddComponentParameter(18, "TapSalesRepresentativeName", waterSupplyLicenseApplicationMessage.TapSalesRepresentative.Name);
                        __builder3.AddComponentParameter(19, "Date", waterSupplyLicenseApplicationMessage.Date);
                        __builder3.AddComponentParameter(20, "Text", waterSupplyLicenseApplicationMessage.Message);
                        __builder3.CloseComponent();
                    }
                    __builder3.CloseElement();
                }
                else
                {
                    __builder3.OpenComponent<NoRecordsFoundNotification>(21);
                    __builder3.AddComponentParameter(22, "Message", "No messages found");
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(23, "\r\n            ");
            __builder2.OpenComponent<StandardModalFooter>(24);
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    public override async Task Open(Guid applicationId)
    {
        try
        {
            // Clearing the old application first stops its messages from briefly showing for a
            // different application id.
            _application = null!;
            _isLoading = true;
            // This renders the spinner before the modal is shown and before the fetch starts.
            StateHasChanged();
            await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationMessagesModal", true);
            _application = await WaterSupplyLicenseApplicationService.GetById(applicationId);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            // Passing true forces a full page load of the error route rather than client-side
            // navigation.
            Navigation.NavigateTo("/error", true);
        }
        finally
        {
            // Running this in finally turns the loading flag off whether the fetch succeeded or
            // failed.
            _isLoading = false;
        }
        // This second render happens after the flag is cleared, so the body switches from the
        // spinner to the messages or the notice.
        StateHasChanged();
    }
}
