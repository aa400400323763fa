/*
 * Shows a page of the portal user's water supply license applications as a card with a status
 * filter, a search box, a table and card view of the rows, a pager footer and a set of modals. On
 * first render it reuses a paged response held in the injected application state if there is one,
 * and otherwise requests a page from the server; every request stores its response back into that
 * state. ProcessGetPagedForPortalUserResponse copies the response into paging fields from the base
 * class, and BuildRenderTree reads those fields to pick what to draw. Row and toolbar actions
 * reach handlers that call Open on modal references captured while rendering. Each handler logs
 * any exception and forces a full page load of /error.
 */
using System.Net.Http.Json;
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Home;

/// <summary>
/// Binds the base table to WaterSupplyLicenseApplicationDTO rows; the paging fields, HttpClient,
/// Logger, Navigation, Sort, OnSearch, OnPageChange and HandlePageSizeChange used below come from
/// the base class rather than from this one.
/// </summary>
public class WaterSupplyLicenseApplications : ApplicationTableBase<WaterSupplyLicenseApplicationDTO>
{
    #region Parameters



    #endregion



    #region Injected Services

    /// <summary>
    /// Used for two script calls: streaming the record summary PDF to the browser and showing the
    /// notification modal by its element id.
    /// </summary>
    [Inject]
    private IJSRuntime _jsRuntime { get; set; }

    /// <summary>
    /// Read once on first render and written by every GetData call, so a later instance of this
    /// component can show the last fetched page without a request, provided the state object
    /// outlives this one.
    /// </summary>
    [Inject]
    private IApplicationState _applicationState { get; set; }

    #endregion



    #region Variables

    /// <summary>
    /// These references are filled by AddComponentReferenceCapture in BuildRenderTree and stay null
    /// until the first render finishes; a handler that ran earlier would throw, and its catch would
    /// send the user to /error.
    /// </summary>
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationWizardModal _applicationWizardModal;
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationRequestAccessModal _applicationRequestAccessModal;
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationSummaryModal _applicationSummaryModal;
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationMessagesModal _applicationMessagesModal;
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationStatusHistoryModal _applicationStatusHistoryModal;
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationCopyConfirmationModal _applicationCopyConfirmationModal;
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationDeletionConfirmationModal _applicationDeletionConfirmationModal;
    private BELMEZA.SP.Web.RCL.Components.Shared.Modals.DownloadApplicationFileModal _downloadApplicationFileModal;
    private BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationFileMessagesModal _applicationFileMessagesModal;
    private BELMEZA.SP.Web.RCL.Components.Shared.Modals.PayBillModal _payBillModal;
    /// <summary>
    /// Starts as an empty instance so the first render can read Title and Message without a null
    /// check; HandleOpenNotificationModal replaces it.
    /// </summary>
    private BELMEZA.SP.Shared.Client.Models.CallbackArgs.NotificationModalCallbackArgs _notificationModalCallbackArgs = new();
    /// <summary>
    /// Null means no status filter is sent; only OnApplicationStatusChange sets it, and it maps an
    /// empty selection back to null.
    /// </summary>
    private string _applicationStatus;
    #endregion



    #region Rendering

    /// <summary>
    /// Builds the markup by hand, with a sequence number on each frame. Each number must stay tied
    /// to its source position across renders so the diff can match old and new frames; renumbering
    /// would make Blazor rebuild parts of the tree instead of updating them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outer card element, closed again near the end of the list section, after the footer.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card card-custom");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header flex-wrap border-0 pt-6 pb-0");
        builder.AddMarkupContent(4, "<div class=\"card-title\"><div class=\"card-label\"><h3 class=\"card-label\">\r\n                    Applications\r\n                </h3></div></div>\r\n        ");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card-toolbar");
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Applications.Tools.ApplicationsCardTools>(7);
        // The toolbar's callback takes no argument, so a lambda supplies default(Guid?). The typed
        // null also picks the Guid? overload of HandleOpenApplicationWizardModal over the one that
        // takes an application entity, and the wizard is opened with no id.
        builder.AddComponentParameter(8, "HandleOpenWaterSupplyLicenseApplicationWizardModal", EventCallback.Factory.Create(this, () => HandleOpenApplicationWizardModal(default(Guid?))));
        builder.AddComponentParameter(9, "HandleOpenWaterSupplyLicenseApplicationRequestAccessModal", EventCallback.Factory.Create(this, HandleOpenApplicationRequestAccessModal));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "card-body mt-n4");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "mb-lg-6");
        // The filter reports a status choice and a search term separately; a status change
        // refetches from page 1 through OnApplicationStatusChange.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.DataTableFeatures.TableFilters>(14);
        builder.AddComponentParameter(15, "IsShowApplicationStatusFilter", true);
        builder.AddComponentParameter(16, "OnApplicationStatusChange", EventCallback.Factory.Create<string>(this, OnApplicationStatusChange));
        builder.AddComponentParameter(17, "OnSearch", EventCallback.Factory.Create<string>(this, OnSearch));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "datatable datatable-bordered datatable-head-custom datatable-default datatable-primary datatable-loaded");

        // Three states. _loading shows a spinner until the first load finishes. A non-empty page
        // shows the rows. Anything else, including a null page, shows the no-records notice. Later
        // refetches never set _loading, so the old rows stay visible until the new page arrives.
        if (_loading)
        {
            builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.LoadingIndicator.SpinnerCard>(20);
            builder.CloseComponent();
        }
        else if (_pageOfRecords != null && _pageOfRecords.Any())
        {
            // The table and the cards get the same page and the same action handlers; only the
            // table is given the Sort callback.
            builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Applications.ApplicationTable>(21);
            builder.AddComponentParameter(22, "PageOfRecords", _pageOfRecords);
            builder.AddComponentParameter(23, "Sort", EventCallback.Factory.Create<string>(this, Sort));
            builder.AddComponentParameter(24, "HandleOpenWaterSupplyLicenseApplicationWizardModal", EventCallback.Factory.Create<Guid?>(this, HandleOpenApplicationWizardModal));
            builder.AddComponentParameter(25, "HandleOpenWaterSupplyLicenseApplicationSummaryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationSummaryModal));
            builder.AddComponentParameter(26, "HandleOpenWaterSupplyLicenseApplicationMessagesModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationMessagesModal));
            builder.AddComponentParameter(27, "HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationStatusHistoryModal));
            builder.AddComponentParameter(28, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
            builder.AddComponentParameter(29, "HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationDTO>(this, HandleOpenApplicationCopyConfirmationModal));
            builder.AddComponentParameter(30, "HandleDownloadWaterSupplyLicenseApplicationRecordSummary", EventCallback.Factory.Create<Guid>(this, HandleDownloadWaterSupplyLicenseApplicationRecordSummary));
            builder.AddComponentParameter(31, "HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationDTO>(this, HandleOpenApplicationDeletionConfirmationModal));
            builder.CloseComponent();

            // Second view of the same rows, wired to the same handlers as the table above, so an
            // action from either view opens the same modal instance.
            builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Applications.ApplicationCards>(32);
            builder.AddComponentParameter(33, "PageOfRecords", _pageOfRecords);
            builder.AddComponentParameter(34, "HandleOpenWaterSupplyLicenseApplicationWizardModal", EventCallback.Factory.Create<Guid?>(this, HandleOpenApplicationWizardModal));
            builder.AddComponentParameter(35, "HandleOpenWaterSupplyLicenseApplicationSummaryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationSummaryModal));
            builder.AddComponentParameter(36, "HandleOpenWaterSupplyLicenseApplicationMessagesModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationMessagesModal));
            builder.AddComponentParameter(37, "HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenApplicationStatusHistoryModal));
            builder.AddComponentParameter(38, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
            builder.AddComponentParameter(39, "HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationDTO>(this, HandleOpenApplicationCopyConfirmationModal));
            builder.AddComponentParameter(40, "HandleDownloadWaterSupplyLicenseApplicationRecordSummary", EventCallback.Factory.Create<Guid>(this, HandleDownloadWaterSupplyLicenseApplicationRecordSummary));
            builder.AddComponentParameter(41, "HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationDTO>(this, HandleOpenApplicationDeletionConfirmationModal));
            builder.CloseComponent();
        }
        else
        {
            // Reached both when the server returns an empty page and before any response has set
            // _pageOfRecords.
            builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Notifications.NoRecordsFoundNotification>(42);
            builder.AddComponentParameter(43, "Message", "No applications found");
            builder.CloseComponent();
        }

        // The footer sits outside the three-way branch, so it renders in every state, even while
        // loading, from whatever paging values the base fields hold at that moment.
        builder.OpenComponent<BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures.TableFooter>(44);
        builder.AddComponentParameter(45, "TotalRecordCount", _totalRecordCount);
        builder.AddComponentParameter(46, "PageIndex", _pageIndex);
        builder.AddComponentParameter(47, "TotalPages", _totalPages);
        builder.AddComponentParameter(48, "HasPreviousPage", _hasPreviousPage);
        builder.AddComponentParameter(49, "HasNextPage", _hasNextPage);
        builder.AddComponentParameter(50, "OnPageChange", EventCallback.Factory.Create<int>(this, OnPageChange));
        builder.AddComponentParameter(51, "HandlePageSizeChange", EventCallback.Factory.Create<ChangeEventArgs>(this, HandlePageSizeChange));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The modals are rendered after the card and outside the branch, so their references are
        // captured even when the list is empty or still loading.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationProjectIdFieldExplanationModal>(52);
        builder.AddComponentParameter(53, "IsTopmostStackedModal", true);
        builder.CloseComponent();

        // The wizard shares this component's HttpClient and can ask for the file download, file
        // messages and notification modals. Those are rendered further down and marked topmost, so
        // they stack above it.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationWizardModal>(54);
        builder.AddComponentParameter(55, "IsModalExtraLarge", true);
        builder.AddComponentParameter(56, "IsScrollable", true);
        builder.AddComponentParameter(57, "HttpClient", HttpClient);
        builder.AddComponentParameter(58, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
        builder.AddComponentParameter(59, "HandleOpenApplicationFileMessagesModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenApplicationFileMessagesModal));
        builder.AddComponentParameter(60, "HandleOpenNotificationModal", EventCallback.Factory.Create<NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
        // Stores the wizard instance so both HandleOpenApplicationWizardModal overloads can call
        // Open on it.
        builder.AddComponentReferenceCapture(61, value => _applicationWizardModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationWizardModal)value);
        builder.CloseComponent();

        // Receives no parameters and no reference here, so nothing in this component opens it
        // directly.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Modals.RecordSubmittedSuccessfullyModal>(62);
        builder.CloseComponent();

        // Gets the shared HttpClient and reports results through the same notification callback as
        // the wizard.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationRequestAccessModal>(63);
        builder.AddComponentParameter(64, "HttpClient", HttpClient);
        builder.AddComponentParameter(65, "HandleOpenNotificationModal", EventCallback.Factory.Create<NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
        builder.AddComponentReferenceCapture(66, value => _applicationRequestAccessModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationRequestAccessModal)value);
        builder.CloseComponent();

        // Summary modal shares the file download and file messages handlers with the wizard, so
        // both open the same stacked modals.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationSummaryModal>(67);
        builder.AddComponentParameter(68, "IsModalExtraLarge", true);
        builder.AddComponentParameter(69, "IsScrollable", true);
        builder.AddComponentParameter(70, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
        builder.AddComponentParameter(71, "HandleOpenApplicationFileMessagesModal", EventCallback.Factory.Create<WaterSupplyLicenseApplicationFile>(this, HandleOpenApplicationFileMessagesModal));
        builder.AddComponentReferenceCapture(72, value => _applicationSummaryModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationSummaryModal)value);
        builder.CloseComponent();

        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationMessagesModal>(73);
        builder.AddComponentParameter(74, "IsScrollable", true);
        builder.AddComponentReferenceCapture(75, value => _applicationMessagesModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationMessagesModal)value);
        builder.CloseComponent();

        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationStatusHistoryModal>(76);
        builder.AddComponentParameter(77, "IsScrollable", true);
        builder.AddComponentReferenceCapture(78, value => _applicationStatusHistoryModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationStatusHistoryModal)value);
        builder.CloseComponent();

        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationCopyConfirmationModal>(79);
        // The copy confirmation calls back with a WaterSupplyLicenseApplication entity, which
        // selects the entity overload of HandleOpenApplicationWizardModal rather than the Guid?
        // one.
        builder.AddComponentParameter(80, "HandleOpenApplicationWizardModal", EventCallback.Factory.Create<WaterSupplyLicenseApplication>(this, HandleOpenApplicationWizardModal));
        builder.AddComponentReferenceCapture(81, value => _applicationCopyConfirmationModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationCopyConfirmationModal)value);
        builder.CloseComponent();

        // The deletion confirmation has its own HttpClient and notification callback; nothing here
        // refetches the list after a deletion.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationDeletionConfirmationModal>(82);
        builder.AddComponentParameter(83, "HandleOpenNotificationModal", EventCallback.Factory.Create<NotificationModalCallbackArgs>(this, HandleOpenNotificationModal));
        builder.AddComponentParameter(99, "HttpClient", HttpClient);
        builder.AddComponentReferenceCapture(84, value => _applicationDeletionConfirmationModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationDeletionConfirmationModal)value);
        builder.CloseComponent();

        // Marked topmost because the wizard and the summary modal open it while they are still
        // showing.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Modals.DownloadApplicationFileModal>(85);
        builder.AddComponentParameter(86, "IsTopmostStackedModal", true);
        builder.AddComponentParameter(100, "HttpClient", HttpClient);
        builder.AddComponentReferenceCapture(87, value => _downloadApplicationFileModal = (BELMEZA.SP.Web.RCL.Components.Shared.Modals.DownloadApplicationFileModal)value);
        builder.CloseComponent();

        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationFileMessagesModal>(88);
        builder.AddComponentParameter(89, "IsScrollable", true);
        builder.AddComponentParameter(90, "IsTopmostStackedModal", true);
        builder.AddComponentReferenceCapture(91, value => _applicationFileMessagesModal = (BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationFileMessagesModal)value);
        builder.CloseComponent();

        // Not captured as a reference. Its Title and Message are read from
        // _notificationModalCallbackArgs on each render, and HandleOpenNotificationModal shows it
        // through script.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Modals.NotificationModal>(92);
        builder.AddComponentParameter(93, "Title", _notificationModalCallbackArgs.Title);
        builder.AddComponentParameter(94, "Message", _notificationModalCallbackArgs.Message);
        builder.AddComponentParameter(95, "IsTopmostStackedModal", true);
        builder.CloseComponent();

        // The pay bill modal is opened through its reference by HandleOpenPayBillModal.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Modals.PayBillModal>(96);
        builder.AddComponentReferenceCapture(97, value => _payBillModal = (BELMEZA.SP.Web.RCL.Components.Shared.Modals.PayBillModal)value);
        builder.CloseComponent();

        // Receives no parameters and no reference here.
        builder.OpenComponent<BELMEZA.SP.Web.RCL.Components.Shared.Modals.ReturnedPaymentModal>(98);
        builder.CloseComponent();
    }

    #endregion



    #region Lifecycle Methods

    /// <summary>
    /// Loads data after the first render rather than during initialisation. That way the spinner
    /// paints first, and the modal references already exist by the time the rows that use them
    /// appear.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        try
        {
            if (firstRender)
            {
                // Set before GetData because GetData reads it; e.g. the first request asks for
                // page _pageIndex sorted by "DateSubmitted".
                _activeSortOrderKey = "DateSubmitted";

                // A cached response is processed without any request, so returning to this view
                // shows the last fetched page at once.
                if (_applicationState.GetWaterSupplyLicenseApplicationsPagedForPortalUserResponse != null)
                {
                    ProcessGetPagedForPortalUserResponse(_applicationState.GetWaterSupplyLicenseApplicationsPagedForPortalUserResponse);
                }
                else
                {
                    await GetData();
                }
                // OnAfterRenderAsync does not cause a render by itself, so the spinner is cleared
                // explicitly and a render is queued.
                _loading = false;
                StateHasChanged();
            }
        }
        catch (Exception ex)
        {
            // forceLoad makes the browser load /error as a new page instead of routing inside the
            // running app.
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    #endregion
    #region Getters

    /// <summary>
    /// GetData reads the current search term, status, sort key, page size and page index. The
    /// caller must set those fields before calling it.
    /// </summary>
    protected override async Task GetData()
    {
        // The current filter fields go into one POST; an HTTP failure throws here and reaches the
        // caller's catch.
        var getPagedForPortalUserResponse = await GetPagedForPortalUserResponse(_searchTerm, _applicationStatus, _activeSortOrderKey, _pageSize, _pageIndex);
        // The response is cached before it is processed, so the stored state always matches the
        // page that was last fetched.
        _applicationState.GetWaterSupplyLicenseApplicationsPagedForPortalUserResponse = getPagedForPortalUserResponse;
        ProcessGetPagedForPortalUserResponse(getPagedForPortalUserResponse);
    }

    /// <summary>
    /// Copies one server response into the paging fields that BuildRenderTree and the footer read.
    /// The response must not be null; a body of JSON null would make the first line throw. Page
    /// index comes from the response, not from the request, so the footer shows whatever index the
    /// server reports.
    /// </summary>
    protected void ProcessGetPagedForPortalUserResponse(GetPagedForPortalUserResponse response)
    {
        _pageOfRecords = response.WaterSupplyLicenseApplicationDTOs;
        _pageIndex = response.PageIndex;
        _totalPages = response.TotalPages;
        _hasPreviousPage = response.HasPreviousPage;
        _hasNextPage = response.HasNextPage;
        _totalRecordCount = response.TotalRecordCount;
        // Queues a re-render, so both the first-render path and later refetches show the new page
        // without another call.
        StateHasChanged();
    }

    /// <summary>
    /// Sends the filter, sort and paging values as a JSON request body, resolved against the
    /// HttpClient's base address, and returns the deserialised response.
    /// </summary>
    private async Task<GetPagedForPortalUserResponse> GetPagedForPortalUserResponse(string searchTerm, string applicationStatus, string activeSortOrderKey, int pageSize, int pageIndex)
    {
        var response = await HttpClient.PostAsJsonAsync("watersupplylicenseapplication/getpagedforportaluser", new GetPagedForPortalUserRequest()
        {
            SearchTerm = searchTerm,
            ApplicationStatus = applicationStatus,
            ActiveSortOrderKey = activeSortOrderKey,
            PageSize = pageSize,
            PageIndex = pageIndex,
        });
        // Any non-success status throws HttpRequestException before deserialisation is attempted.
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<GetPagedForPortalUserResponse>();
    }

    #endregion
    #region Event Handlers



    #endregion
    #region Methods

    /// <summary>
    /// Example: choosing a status while on page 3 sets _pageIndex to 1 and _applicationStatus to
    /// that status, then fetches. Choosing the empty option sets the status to null and fetches
    /// page 1 unfiltered.
    /// </summary>
    private async Task OnApplicationStatusChange(string? applicationStatus = null)
    {
        try
        {
            // A new status starts again from the first page; "All statuses" (empty) sends none.
            _pageIndex = 1;
            _applicationStatus = string.IsNullOrEmpty(applicationStatus) ? null : applicationStatus;
            await GetData();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Receives a row's id from the table or cards, or null from the toolbar, and passes it to the
    /// wizard unchanged.
    /// </summary>
    private async Task HandleOpenApplicationWizardModal(Guid? waterSupplyLicenseApplicationId = null)
    {
        try
        {
            await _applicationWizardModal.Open(waterSupplyLicenseApplicationId);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Receives the application entity from the copy confirmation modal and hands it to the
    /// wizard's entity overload of Open.
    /// </summary>
    private async Task HandleOpenApplicationWizardModal(WaterSupplyLicenseApplication waterSupplyLicenseApplication)
    {
        try
        {
            await _applicationWizardModal.Open(waterSupplyLicenseApplication);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Called from the toolbar with no arguments; the modal gets what it needs from its own
    /// HttpClient parameter.
    /// </summary>
    private async Task HandleOpenApplicationRequestAccessModal()
    {
        try
        {
            await _applicationRequestAccessModal.Open();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Opens the read-only summary for the row whose id the table or cards passed in.
    /// </summary>
    private async Task HandleOpenApplicationSummaryModal(Guid waterSupplyLicenseApplicationId)
    {
        try
        {
            await _applicationSummaryModal.Open(waterSupplyLicenseApplicationId);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Fetches the record summary as a byte array inside a JSON response, wraps it in a stream, and
    /// hands a DotNetStreamReference to the page function window.downloadFileFromStream, which must
    /// exist in the page's scripts. A null byte array would make the MemoryStream constructor
    /// throw, and that path ends at /error.
    /// </summary>
    private async Task HandleDownloadWaterSupplyLicenseApplicationRecordSummary(Guid waterSupplyLicenseApplicationId)
    {
        try
        {
            var response = await HttpClient.PostAsJsonAsync("watersupplylicenseapplication/getrecordsummaryform", new GetRecordSummaryFormRequest()
            {
                WaterSupplyLicenseApplicationId = waterSupplyLicenseApplicationId,
            });
            response.EnsureSuccessStatusCode();
            var getRecordSummaryFormResponse = await response.Content.ReadFromJsonAsync<GetRecordSummaryFormResponse>();

            var recordSummaryFormBytes = getRecordSummaryFormResponse.RecordSummaryForm;

            // Both usings dispose only after the awaited script call returns, so the stream stays
            // open while the browser reads it.
            using (var recordSummaryFormMemoryStream = new MemoryStream(recordSummaryFormBytes))
            using (var recordSummaryFormStreamReference = new DotNetStreamReference(stream: recordSummaryFormMemoryStream))
            {
                // Every application downloads under this same file name, whatever its id.
                var fileName = "BELMEZA Water Supply License Application.pdf";
                await _jsRuntime.InvokeVoidAsync("window.downloadFileFromStream", [fileName, recordSummaryFormStreamReference]);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Opens the message thread for the row's id.
    /// </summary>
    private async Task HandleOpenApplicationMessagesModal(Guid waterSupplyLicenseApplicationId)
    {
        try
        {
            await _applicationMessagesModal.Open(waterSupplyLicenseApplicationId);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Opens the status history for the row's id.
    /// </summary>
    private async Task HandleOpenApplicationStatusHistoryModal(Guid waterSupplyLicenseApplicationId)
    {
        try
        {
            await _applicationStatusHistoryModal.Open(waterSupplyLicenseApplicationId);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// The copy modal gets the whole row DTO and later calls back with an entity, which leads to
    /// the wizard's entity overload.
    /// </summary>
    private async Task HandleOpenApplicationCopyConfirmationModal(WaterSupplyLicenseApplicationDTO waterSupplyLicenseApplicationDTO)
    {
        try
        {
            await _applicationCopyConfirmationModal.Open(waterSupplyLicenseApplicationDTO);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// The deletion modal gets the whole row DTO; its own HttpClient and notification callback
    /// carry the outcome.
    /// </summary>
    private async Task HandleOpenApplicationDeletionConfirmationModal(WaterSupplyLicenseApplicationDTO waterSupplyLicenseApplicationDTO)
    {
        try
        {
            await _applicationDeletionConfirmationModal.Open(waterSupplyLicenseApplicationDTO);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Raised from inside the wizard or summary modal for one application file.
    /// </summary>
    private async Task HandleOpenDownloadApplicationFileModal(WaterSupplyLicenseApplicationFile waterSupplyLicenseApplicationFile)
    {
        try
        {
            await _downloadApplicationFileModal.Open(waterSupplyLicenseApplicationFile);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Raised from inside the wizard or summary modal for one application file.
    /// </summary>
    private async Task HandleOpenApplicationFileMessagesModal(WaterSupplyLicenseApplicationFile waterSupplyLicenseApplicationFile)
    {
        try
        {
            await _applicationFileMessagesModal.Open(waterSupplyLicenseApplicationFile);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Stores the title and message, then shows the element with id "notificationModal" through
    /// script. Because the callbacks are created with this component as receiver, Blazor re-renders
    /// it around the handler, which is how the new Title and Message reach the modal.
    /// </summary>
    private async Task HandleOpenNotificationModal(NotificationModalCallbackArgs args)
    {
        try
        {
            _notificationModalCallbackArgs = args;
            await _jsRuntime.InvokeVoidAsync("spShared.showModal", ["notificationModal", true]);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    /// <summary>
    /// Unpacks account number, customer ID and bill amount from the callback args in that order and
    /// passes them to the pay bill modal.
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
            Navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    #endregion
}
