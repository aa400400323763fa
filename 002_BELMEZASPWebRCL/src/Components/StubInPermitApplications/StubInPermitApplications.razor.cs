/*
 * Shows the signed-in portal user's stub-in permit applications as a paged, searchable table, with
 * modals to create, view, delete, download and pay for them. On the first render it either reuses
 * a paged response cached in the injected application state or POSTs for one. It then copies that
 * response's paging fields into the inherited fields that the render tree reads. The table and
 * card components raise callbacks that reach the handler methods here. Each handler calls Open on
 * a modal reference captured during rendering, and on any exception it logs the error and does a
 * full reload to the error page.
 */
namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications
{
    using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
    using BELMEZA.SP.Shared.Models.Entities.Database.SP;
    using BELMEZA.SP.Web.RCL.Components.Shared.LoadingIndicator;
    using BELMEZA.SP.Web.RCL.Components.Shared.Modals;
    using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
    using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications._Base;
    using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications;
    using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications.Tools;
    using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals;
    using BELMEZA.SP.Web.RCL.Shared.Notifications;
    using BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request;
    using BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Response;
    using BELMEZA.SP.Web.Shared.State.Interfaces;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.Extensions.Logging;
    using Microsoft.JSInterop;
    using System.Net.Http.Json;

    /// <summary>
    /// Paging state (_loading, _pageOfRecords, _pageIndex, _totalPages and the rest) and
    /// HttpClient, Logger, Navigation, OnSearch, Sort, OnPageChange and HandlePageSizeChange are
    /// inherited from ApplicationTableBase, since the class does not declare them; this class
    /// supplies GetData and the page-specific markup.
    /// </summary>
    public class StubInPermitApplications : ApplicationTableBase<StubInPermitApplication>
    {
        /// <summary>
        /// Used for two browser calls: streaming the record summary PDF to a download and showing
        /// the notification modal by its element id.
        /// </summary>
        [Inject] private IJSRuntime _jsRuntime { get; set; }
        /// <summary>
        /// Holds the last paged response, so a later first render of this component can show it
        /// without a new request.
        /// </summary>
        [Inject] private IApplicationState _applicationState { get; set; }

        /// <summary>
        /// These modal references are set by AddComponentReferenceCapture in BuildRenderTree, so
        /// they stay null until the first render has run; the handlers rely on that render having
        /// happened.
        /// </summary>
        private ApplicationModal _applicationModal;
        private ApplicationSummaryModal _applicationSummaryModal;
        private ApplicationDeletionConfirmationModal _applicationDeletionConfirmationModal;
        private DownloadApplicationFileModal _downloadApplicationFileModal;
        private PayBillModal _payBillModal;

        /// <summary>
        /// Starts as an empty instance so the NotificationModal parameters can be read on the first
        /// render before any notification has been raised.
        /// </summary>
        private NotificationModalCallbackArgs _notificationModalCallbackArgs = new();

        /// <summary>
        /// The layout is a card with a header toolbar, the search filters, then one of three body
        /// states, then the paging footer; every modal is rendered after the card.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "card card-custom");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "card-header flex-wrap border-0 pt-6 pb-0");
            __builder.AddMarkupContent(4, "<div class=\"card-title\"><div class=\"card-label\"><h3 class=\"card-label\">\r\n                    Applications\r\n                </h3></div></div>\r\n        ");
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "card-toolbar");
            __builder.OpenComponent<ApplicationsCardTools>(7);
            // The toolbar's callback opens the new-application modal through
            // HandleOpenApplicationModal.
            __builder.AddComponentParameter(8, "HandleOpenStubInPermitApplicationModal", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleOpenApplicationModal));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(9, "\r\n    ");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "card-body mt-n4");
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "mb-lg-6");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.DataTableFeatures.TableFilters>(14);
            __builder.AddComponentParameter(15, "OnSearch", EventCallback.Factory.Create<string>(this, OnSearch));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\r\n\r\n        ");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "datatable datatable-bordered datatable-head-custom datatable-default datatable-primary datatable-loaded");
            // The branch order matters: while _loading is true a spinner shows even if a stale
            // page exists; otherwise a non-empty page shows the records, and a null or empty page
            // shows the no-records notice.
            if (_loading)
            {
                __builder.OpenComponent<SpinnerCard>(19);
                __builder.CloseComponent();
            }
            else if (_pageOfRecords is not null && _pageOfRecords.Any())
            {
                // The table and the card list get the same page and the same five callbacks, so
                // either view opens the same modals; only the table also gets the Sort callback.
                __builder.OpenComponent<ApplicationTable>(20);
                __builder.AddComponentParameter(21, "PageOfRecords", _pageOfRecords);
                __builder.AddComponentParameter(22, "Sort", EventCallback.Factory.Create<string>(this, Sort));
                __builder.AddComponentParameter(23, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenDownloadApplicationFileModal));
                __builder.AddComponentParameter(24, "HandleOpenStubInPermitApplicationSummaryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationSummaryModal));
                __builder.AddComponentParameter(25, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
                __builder.AddComponentParameter(26, "HandleDownloadStubInPermitApplicationRecordSummary", EventCallback.Factory.Create<Guid>(this, HandleDownloadStubInPermitApplicationRecordSummary));
                __builder.AddComponentParameter(27, "HandleOpenStubInPermitApplicationDeletionConfirmationModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenApplicationDeletionConfirmationModal));
                __builder.CloseComponent();
                __builder.AddMarkupContent(28, "\r\n                    ");
                __builder.OpenComponent<ApplicationCards>(29);
                __builder.AddComponentParameter(30, "PageOfRecords", _pageOfRecords);
                __builder.AddComponentParameter(31, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenDownloadApplicationFileModal));
                __builder.AddComponentParameter(32, "HandleOpenStubInPermitApplicationSummaryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationSummaryModal));
                __builder.AddComponentParameter(33, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
                __builder.AddComponentParameter(34, "HandleDownloadStubInPermitApplicationRecordSummary", EventCallback.Factory.Create<Guid>(this, HandleDownloadStubInPermitApplicationRecordSummary));
                __builder.AddComponentParameter(35, "HandleOpenStubInPermitApplicationDeletionConfirmationModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenApplicationDeletionConfirmationModal));
                __builder.CloseComponent();
            }
            else
            {
                __builder.OpenComponent<NoRecordsFoundNotification>(36);
                __builder.AddComponentParameter(37, "Message", "No applications found");
                __builder.CloseComponent();
            }
            // The footer is outside the three-way branch, so it renders in every state and reads
            // the paging fields that ProcessGetPagedForPortalUserResponse writes.
            __builder.OpenComponent<BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures.TableFooter>(38);
            __builder.AddComponentParameter(39, "TotalRecordCount", _totalRecordCount);
            __builder.AddComponentParameter(40, "PageIndex", _pageIndex);
            __builder.AddComponentParameter(41, "TotalPages", _totalPages);
            __builder.AddComponentParameter(42, "HasPreviousPage", _hasPreviousPage);
            __builder.AddComponentParameter(43, "HasNextPage", _hasNextPage);
            __builder.AddComponentParameter(44, "OnPageChange", EventCallback.Factory.Create<int>(this, OnPageChange));
            __builder.AddComponentParameter(45, "HandlePageSizeChange", EventCallback.Factory.Create<ChangeEventArgs>(this, HandlePageSizeChange));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(46, "\r\n\r\n");
            // The modals are rendered regardless of the loading state, so their references are
            // captured on the very first render, before any data has arrived.
            __builder.OpenComponent<ApplicationModal>(47);
            __builder.AddComponentParameter(48, "IsModalLarge", true);
            __builder.AddComponentParameter(49, "IsScrollable", true);
            __builder.AddComponentParameter(50, "HttpClient", HttpClient);
            __builder.AddComponentReferenceCapture(51, __value => _applicationModal = (BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals.ApplicationModal)__value);
            __builder.CloseComponent();
            __builder.AddMarkupContent(52, "\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Modals.RecordSubmittedSuccessfullyModal>(53);
            __builder.CloseComponent();
            __builder.AddMarkupContent(54, "\r\n\r\n");
            __builder.OpenComponent<ApplicationSummaryModal>(55);
            __builder.AddComponentParameter(56, "IsModalLarge", true);
            __builder.AddComponentParameter(57, "IsScrollable", true);
            __builder.AddComponentParameter(58, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenDownloadApplicationFileModal));
            __builder.AddComponentReferenceCapture(59, __value => _applicationSummaryModal = (BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals.ApplicationSummaryModal)__value);
            __builder.CloseComponent();
            __builder.AddMarkupContent(60, "\r\n");
            __builder.OpenComponent<ApplicationDeletionConfirmationModal>(61);
            // The deletion modal reports its outcome through HandleOpenNotificationModal, which
            // feeds the title and message of the NotificationModal below.
            __builder.AddComponentParameter(62, "HandleOpenNotificationModal", EventCallback.Factory.Create<NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
            __builder.AddComponentParameter(78, "HttpClient", HttpClient);
            __builder.AddComponentReferenceCapture(63, __value => _applicationDeletionConfirmationModal = (BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Modals.ApplicationDeletionConfirmationModal)__value);
            __builder.CloseComponent();
            __builder.AddMarkupContent(64, "\r\n\r\n");
            __builder.OpenComponent<DownloadApplicationFileModal>(65);
            __builder.AddComponentParameter(66, "IsTopmostStackedModal", true);
            __builder.AddComponentParameter(79, "HttpClient", HttpClient);
            __builder.AddComponentReferenceCapture(67, __value => _downloadApplicationFileModal = (BELMEZA.SP.Web.RCL.Components.Shared.Modals.DownloadApplicationFileModal)__value);
            __builder.CloseComponent();
            __builder.AddMarkupContent(68, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Modals.NotificationModal>(69);
            // Title and Message are read from _notificationModalCallbackArgs each time this
            // component renders, so a new notification appears only after a re-render.
            __builder.AddComponentParameter(70, "Title", _notificationModalCallbackArgs.Title);
            __builder.AddComponentParameter(71, "Message", _notificationModalCallbackArgs.Message);
            __builder.AddComponentParameter(72, "IsTopmostStackedModal", true);
            __builder.CloseComponent();
            __builder.AddMarkupContent(73, "\r\n\r\n");
            __builder.OpenComponent<PayBillModal>(74);
            __builder.AddComponentReferenceCapture(75, __value => _payBillModal = (BELMEZA.SP.Web.RCL.Components.Shared.Modals.PayBillModal)__value);
            __builder.CloseComponent();
            __builder.AddMarkupContent(76, "\r\n\r\n");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Modals.ReturnedPaymentModal>(77);
            __builder.CloseComponent();
        }
        /// <summary>
        /// Loading is deferred until after the first render, so the spinner is visible first;
        /// renders after the first skip the whole block.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            try
            {
                if (firstRender)
                {
                    // The default sort key is set on both paths, so later sorting and paging start
                    // from DateSubmitted.
                    _activeSortOrderKey = "DateSubmitted";

                    // When a cached response exists, its page is shown directly with no HTTP
                    // request.
                    if (_applicationState.GetStubInPermitApplicationsPagedForPortalUserResponse is not null)
                    {
                        ProcessGetPagedForPortalUserResponse(_applicationState.GetStubInPermitApplicationsPagedForPortalUserResponse);
                    }
                    else
                    {
                        await GetData();
                    }

                    // Clearing _loading switches the body from the spinner to the records.
                    // StateHasChanged is needed because finishing OnAfterRenderAsync does not by
                    // itself schedule another render.
                    _loading = false;

                    StateHasChanged();
                }
            }
            catch (Exception ex)
            {
                // Any failure during the initial load logs the error, then navigates with
                // forceLoad true, which reloads the whole app at /error.
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }

        /// <summary>
        /// Requests a page using the current search term, sort key, page size and page index. It
        /// has no try/catch, so HTTP or JSON failures propagate to whichever caller invoked it.
        /// </summary>
        protected override async Task GetData()
        {
            GetPagedForPortalUserResponse response = await GetPagedForPortalUserResponse(
                _searchTerm, _activeSortOrderKey, _pageSize, _pageIndex);

            // The response is cached before it is applied, so the state holds the most recent page
            // for the next first render of this component.
            _applicationState.GetStubInPermitApplicationsPagedForPortalUserResponse = response;

            ProcessGetPagedForPortalUserResponse(response);
        }

        /// <summary>
        /// Copies every paging value from the response into the fields the footer and table read,
        /// then re-renders. A null response throws here, because its properties are read without a
        /// check.
        /// </summary>
        protected void ProcessGetPagedForPortalUserResponse(GetPagedForPortalUserResponse response)
        {
            _pageOfRecords = response.StubInPermitApplications;
            _pageIndex = response.PageIndex;
            _totalPages = response.TotalPages;
            _hasPreviousPage = response.HasPreviousPage;
            _hasNextPage = response.HasNextPage;
            _totalRecordCount = response.TotalRecordCount;

            StateHasChanged();
        }

        /// <summary>
        /// Posts the four paging values as JSON and deserializes the reply. EnsureSuccessStatusCode
        /// throws HttpRequestException for any non-2xx status, so callers never receive a partial
        /// result.
        /// </summary>
        private async Task<GetPagedForPortalUserResponse> GetPagedForPortalUserResponse(
            string searchTerm, string activeSortOrderKey, int pageSize, int pageIndex)
        {
            var response = await HttpClient.PostAsJsonAsync("stubinpermitapplication/getpagedforportaluser",
                new GetPagedForPortalUserRequest
                {
                    SearchTerm = searchTerm,
                    ActiveSortOrderKey = activeSortOrderKey,
                    PageSize = pageSize,
                    PageIndex = pageIndex
                });

            response.EnsureSuccessStatusCode();

            // ReadFromJsonAsync returns null when the body is the JSON literal null, which then
            // fails in ProcessGetPagedForPortalUserResponse.
            return await response.Content.ReadFromJsonAsync<GetPagedForPortalUserResponse>();
        }

        /// <summary>
        /// Opens the new-application modal; this is reached from the toolbar callback wired in
        /// BuildRenderTree.
        /// </summary>
        private async Task HandleOpenApplicationModal()
        {
            try
            {
                await _applicationModal.Open();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }

        /// <summary>
        /// Reached from the table, the cards and the summary modal alike, so the file modal is
        /// stacked above the summary modal when opened from there.
        /// </summary>
        private async Task HandleOpenDownloadApplicationFileModal(StubInPermitApplication stubInPermitApplication)
        {
            try
            {   
                await _downloadApplicationFileModal.Open(stubInPermitApplication);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }

        /// <summary>
        /// Only the application's id is passed; ApplicationSummaryModal receives it through Open.
        /// </summary>
        private async Task HandleOpenApplicationSummaryModal(Guid stubInPermitApplicationId)
        {
            try
            {   
                await _applicationSummaryModal.Open(stubInPermitApplicationId);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }

        /// <summary>
        /// Fetches the record summary PDF for one application as a byte array and hands it to a
        /// browser-side function to save.
        /// </summary>
        private async Task HandleDownloadStubInPermitApplicationRecordSummary(Guid stubInPermitApplicationId)
        {
            try
            {   
                var response = await HttpClient.PostAsJsonAsync("stubinpermitapplication/getrecordsummaryform", 
                    new GetRecordSummaryFormRequest
                    {
                        StubInPermitApplicationId = stubInPermitApplicationId
                    });

                response.EnsureSuccessStatusCode();

                // If RecordSummaryForm is null, the MemoryStream constructor throws
                // ArgumentNullException and the catch sends the user to the error page.
                byte[] recordSummaryForm = (await response.Content
                        .ReadFromJsonAsync<GetRecordSummaryFormResponse>())
                    .RecordSummaryForm;

                // Both using declarations dispose at the end of the try block, after the awaited
                // JS call returns, so the stream stays open while the browser reads it.
                using var recordSummaryFormMemoryStream = new MemoryStream(recordSummaryForm);
                using var recordSummaryFormStreamReference = new DotNetStreamReference(recordSummaryFormMemoryStream);

                // The file name is fixed, so every application downloads under the same name.
                string fileName = "BELMEZA Stub-in Permit Application.pdf";

                // window.downloadFileFromStream must be defined by the host page; if it is
                // missing, the JS interop call throws and the catch handles it.
                await _jsRuntime.InvokeVoidAsync("window.downloadFileFromStream", fileName, recordSummaryFormStreamReference);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }

        /// <summary>
        /// Receives the title and message from the deletion modal and shows the notification modal.
        /// </summary>
        private async Task HandleOpenNotificationModal(NotificationModalCallbackArgs args)
        {
            try
            {
                // The args are stored first; they reach NotificationModal on the re-render that
                // EventCallback triggers for this component once the handler completes.
                _notificationModalCallbackArgs = args;
                // The modal is shown by its element id "notificationModal" through a JS helper,
                // not through a component reference.
                await _jsRuntime.InvokeVoidAsync("spShared.showModal", "notificationModal", true);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }

        /// <summary>
        /// Forwards the account number, customer ID and bill amount from the callback args to
        /// PayBillModal.Open.
        /// </summary>
        private async Task HandleOpenPayBillModal(PayBillModalCallbackArgs args)
        {
            try
            {
                await _payBillModal.Open(args.AccountNumber, args.CustomerID, args.BillAmount);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }

        /// <summary>
        /// Passes the whole application record, not just its id, to the deletion confirmation
        /// modal.
        /// </summary>
        private async Task HandleOpenApplicationDeletionConfirmationModal(StubInPermitApplication stubInPermitApplication)
        {
            try
            {   
                await _applicationDeletionConfirmationModal.Open(stubInPermitApplication);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                Navigation.NavigateTo("/error", true);
            }
        }
    }
}
