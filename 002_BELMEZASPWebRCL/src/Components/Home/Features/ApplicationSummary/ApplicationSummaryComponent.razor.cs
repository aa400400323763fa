/*
 * Renders a read-only summary of a water supply license application as a Blazor component whose
 * markup is built by hand in BuildRenderTree instead of Razor markup. OnInitialized runs once
 * before the first render and prepares everything rendering needs: it computes payment status
 * text, resolves the owner's state and tap size from the injected lookup lists, and picks out the
 * site plan file and the sorted "other" files. BuildRenderTree then emits a fixed series of
 * SummarySection blocks with separators between them, reading those cached fields and the
 * Application parameter. Pending uploads from PendingUploads appear above the files already stored
 * on the application. The three agreement sections appear only when IsShowAgreements is set.
 * OnInitialized also writes lookup results back onto the Application object it was given, so the
 * caller's instance is changed.
 */
using BELMEZA.SP.Shared.Client.Utility;
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.RCL.Shared.Notices;
using BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.FileSummary;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using BELMEZA.SP.Web.RCL.Components.Home.Shared.Notices;
using BELMEZA.SP.Web.RCL.Components.Shared.Controls;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord;
using BELMEZA.SP.Web.Shared.Extensions;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using SummaryNotification = BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.Shared.Notification;

namespace BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary;

/// <summary>
/// Has no markup file of its own; each section is a child component or a dl element, and sequence
/// numbers are hard-coded so the diff stays stable between renders.
/// </summary>
public class ApplicationSummaryComponent : ComponentBase {
    /// <summary>
    /// Supplies the States and TapSizeValues lookup lists used in OnInitialized, and is also passed
    /// to WaterSupplyLicenseExtensions to find the selected water use type.
    /// </summary>
    [Inject]
    private IApplicationState _applicationState { get; set; }
    #region Parameters

    /// <summary>
    /// Required: OnInitialized reads its members without a null check, so a null Application throws
    /// on the first line. Its WaterSupplyLicenseApplicationFiles and each file's type value must
    /// also be loaded, because both are dereferenced.
    /// </summary>
    [Parameter]
    public WaterSupplyLicenseApplication Application { get; set; }
    /// <summary>
    /// May be null, and every use checks for that. When it is set, its OtherFiles collection is
    /// enumerated directly, so that collection must not be null.
    /// </summary>
    [Parameter]
    public PendingUploads PendingUploads { get; set; }

    /// <summary>
    /// Passed unchanged to every UploadedFileSummary and to the two acknowledgment sections that
    /// can carry a handwritten signature file.
    /// </summary>
    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }
    /// <summary>
    /// Passed only to UploadedFileSummary instances, for the site plan and the other files.
    /// </summary>
    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }
    
    /// <summary>
    /// When false, the License Conditions, Accuracy of Information Provided and Agreement sections
    /// are skipped along with their leading separators.
    /// </summary>
    [Parameter]
    public bool IsShowAgreements { get; set; }

    #endregion

    #region Lifecycle Methods

    /// <summary>
    /// Runs once per component instance, so later changes to the Application parameter do not
    /// refresh the cached status text or file lists.
    /// </summary>
    protected override void OnInitialized() {
        _paymentStatusText = BillingUtil.GetPaymentStatusText(Application.PaymentStatus);
        _paymentStatusDescription = BillingUtil.GetPaymentStatusDescription(Application.PaymentStatus, Application.Bill, Application.Payment);

        // Cleared first so that an empty state code, or a code with no match in the lookup list,
        // leaves null rather than an earlier object. FirstOrDefault also yields null when nothing
        // matches.
        Application.PropertyOwnerAddressState = null;
        if (!string.IsNullOrEmpty(Application.PropertyOwnerAddressStateCode)) {
            Application.PropertyOwnerAddressState = _applicationState.States.Where(s => s.Code == Application.PropertyOwnerAddressStateCode).FirstOrDefault();
        }

        // Same reset-then-lookup pattern as the owner state, keyed by Id instead of code.
        Application.TapSizeValue = null;
        if (Application.TapSizeValueId != null) {
            Application.TapSizeValue = _applicationState.TapSizeValues.Where(x => x.Id == Application.TapSizeValueId).FirstOrDefault();
        }

        // Only the first file whose type value is exactly "Site Plan" is kept. Any further site
        // plan files are not shown.
        _waterSupplyLicenseApplicationSitePlanFile = Application.WaterSupplyLicenseApplicationFiles
            .Where(f => f.WaterSupplyLicenseApplicationFileTypeValue.Value == "Site Plan")
            .FirstOrDefault();

        // Sorts by calendar date only, then by filename, so the time of day is ignored. Example:
        // a.pdf uploaded at 08:00 and b.pdf at 09:00 on the same day sort by name, while b.pdf
        // from an earlier day comes before both.
        _waterSupplyLicenseApplicationOtherFiles = Application.WaterSupplyLicenseApplicationFiles
            .Where(f => f.WaterSupplyLicenseApplicationFileTypeValue.Value == "Other")
            .OrderBy(f => f.DateUploaded.Date)
            .ThenBy(f => f.Filename)
            .ToList();
    }

    #endregion

    #region Rendering

    /// <summary>
    /// The helper methods use ranges of sequence numbers starting at the value they are given.
    /// AddDescriptionRow uses six, so calls step by 6 (5, 11, 17, then 23). AddNestedDescriptionRow
    /// uses eight, and AddDashedSeparator uses two. Any new row must start past the end of the
    /// previous range.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // Details
        builder.OpenComponent<SummarySection>(0);
        builder.AddComponentParameter(1, "Title", "Details");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => {
            content.OpenElement(3, "dl");
            content.AddAttribute(4, "class", "row");
            // The status value object is handed to AddContent as is; the other rows in this block
            // pass preformatted strings.
            AddDescriptionRow(content, 5, "Status", Application.CurrentWaterSupplyLicenseApplicationStatusValue);
            AddDescriptionRow(content, 11, "Is a copy", BooleanExtensions.ToYesOrNo(Application.IsCopy));
            AddDescriptionRow(content, 17, "Date submitted", CultureExtensions.FormatUtcDateToLocalShortDateString(Application.DateSubmitted));
            // The payment row is written by hand instead of with AddDescriptionRow because its dd
            // may hold two content parts.
            content.OpenElement(23, "dt");
            content.AddAttribute(24, "class", "col-sm-4");
            content.AddContent(25, "Payment Status");
            content.CloseElement();
            content.OpenElement(26, "dd");
            content.AddAttribute(27, "class", "col-sm-8");
            content.AddContent(28, _paymentStatusText);
            // The description is appended only when present. Example: text "X" with description
            // "Y" renders "X - Y"; with a null or empty description it renders just "X".
            if (!string.IsNullOrEmpty(_paymentStatusDescription)) {
                content.AddContent(29, " - " + _paymentStatusDescription);
            }
            content.CloseElement();
            // Closes the dl opened for the Details block.
            content.CloseElement();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 30);

        // Requestor
        builder.OpenComponent<SummarySection>(31);
        builder.AddComponentParameter(32, "Title", "Requestor");
        builder.AddAttribute(33, "ChildContent", (RenderFragment)(content => {
            content.OpenElement(34, "dl");
            content.AddAttribute(35, "class", "row");
            AddDescriptionRow(content, 36, "Requested by", Application.RequestorName);
            AddDescriptionRow(content, 42, "Job title", Application.RequestorJobTitle);
            AddDescriptionRow(content, 48, "Phone number", Application.RequestorPhoneNumber);
            AddDescriptionRow(content, 54, "Company name", Application.RequestorCompanyName);
            AddDescriptionRow(content, 60, "Email address", Application.RequestorEmailAddress);
            content.CloseElement();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 66);

        // Project
        builder.OpenComponent<SummarySection>(67);
        builder.AddComponentParameter(68, "Title", "Project");
        builder.AddAttribute(69, "ChildContent", (RenderFragment)(content => {
            content.OpenElement(70, "dl");
            content.AddAttribute(71, "class", "row");
            AddDescriptionRow(content, 72, "Project id", Application.ProjectId);
            AddDescriptionRow(content, 78, "Project name", Application.ProjectName);
            content.CloseElement();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 84);

        builder.OpenComponent<AddressSummarySection>(85);
        builder.AddComponentParameter(86, "WaterSupplyLicenseCommonRecord", Application);
        builder.CloseComponent();

        AddSeparator(builder, 87);

        builder.OpenComponent<LegalDescriptionSummarySection>(88);
        builder.AddComponentParameter(89, "WaterSupplyLicenseCommonRecord", Application);
        builder.CloseComponent();

        AddSeparator(builder, 90);

        // Owner
        builder.OpenComponent<SummarySection>(91);
        builder.AddComponentParameter(92, "Title", "Owner");
        builder.AddAttribute(93, "ChildContent", (RenderFragment)(content => {
            content.OpenElement(94, "dl");
            content.AddAttribute(95, "class", "row");
            AddDescriptionRow(content, 96, "Name", Application.PropertyOwnerName);
            AddDescriptionRow(content, 102, "Company", Application.PropertyCompanyName);
            // The null-conditional leaves the row empty when no role value is loaded. The State
            // row below relies on the lookup done in OnInitialized in the same way.
            AddDescriptionRow(content, 108, "Your role/affiliation", Application.PropertyRoleValue?.Value);
            AddDescriptionRow(content, 114, "Address", Application.PropertyOwnerAddressStreetAddress);
            AddDescriptionRow(content, 120, "City", Application.PropertyOwnerAddressCity);
            AddDescriptionRow(content, 126, "State", Application.PropertyOwnerAddressState?.Value);
            AddDescriptionRow(content, 132, "Zip code", Application.PropertyOwnerAddressZipCode);
            AddDescriptionRow(content, 138, "Phone number", Application.PropertyOwnerPhoneNumber);
            content.CloseElement();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 144);

        builder.OpenComponent<TapSummarySection>(145);
        builder.AddComponentParameter(146, "WaterSupplyLicenseCommonRecord", Application);
        builder.CloseComponent();

        AddSeparator(builder, 147);

        // Water Use
        string selectedWaterUseTypeValue = WaterSupplyLicenseExtensions.GetSelectedWaterUseTypeValue(Application, _applicationState);
        // The selected water use type string is resolved before the component is opened, so only
        // the result is passed as a parameter.
        builder.OpenComponent<WaterUseSummarySection>(148);
        builder.AddComponentParameter(149, "WaterSupplyLicenseCommonRecord", Application);
        builder.AddComponentParameter(150, "SelectedWaterUseTypeValue", selectedWaterUseTypeValue);
        builder.CloseComponent();

        AddSeparator(builder, 151);

        // Additional Water Use
        builder.OpenComponent<SummarySection>(152);
        builder.AddComponentParameter(153, "Title", "Additional Water Use");
        builder.AddAttribute(154, "ChildContent", (RenderFragment)(content => {
            content.OpenElement(155, "dl");
            content.AddAttribute(156, "class", "row");
            // The local ToYesOrNo keeps null as null, so an unanswered question shows an empty
            // description instead of "No".
            AddDescriptionRow(content, 157, "Are there additional sources of water at this property?", ToYesOrNo(Application.AdditionalWaterUseIsHasAdditionalSourcesOfWater));
            // The explanation row appears only when the answer is explicitly true; false and null
            // both hide it.
            if (Application.AdditionalWaterUseIsHasAdditionalSourcesOfWater.HasValue && Application.AdditionalWaterUseIsHasAdditionalSourcesOfWater.Value) {
                AddDescriptionRow(content, 163, "What is the additional source of water?", Application.AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation);
            }
            AddDescriptionRow(content, 169, "Will the property have a cooling tower?", ToYesOrNo(Application.AdditionalWaterUseIsPropertyHasCoolingTower));
            // One dt whose dd holds a nested dl per use. Each nested row takes eight sequence
            // numbers, so the four uses start at 180, 188, 196 and 204, and the next separator
            // starts at 212.
            content.OpenElement(175, "dt");
            content.AddAttribute(176, "class", "col-sm-4");
            content.AddContent(177, "Will any of these uses occur at the property?");
            content.CloseElement();
            content.OpenElement(178, "dd");
            content.AddAttribute(179, "class", "col-sm-8");
            AddNestedDescriptionRow(content, 180, "Green roof", ToYesOrNo(Application.AdditionalWaterUseIsIncludesGreenRoof));
            AddNestedDescriptionRow(content, 188, "Grow house facility", ToYesOrNo(Application.AdditionalWaterUseIsIncludesGrowHouseFacility));
            AddNestedDescriptionRow(content, 196, "Commercial laundry on-site", ToYesOrNo(Application.AdditionalWaterUseIsIncludesCommercialLaundryOnSite));
            AddNestedDescriptionRow(content, 204, "Car wash facility on-site", ToYesOrNo(Application.AdditionalWaterUseIsIncludesCarWashFacilityOnSite));
            content.CloseElement();
            content.CloseElement();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 212);

        // Site Plan
        builder.OpenComponent<SummarySection>(213);
        builder.AddComponentParameter(214, "Title", "Site Plan");
        builder.AddAttribute(215, "ChildContent", (RenderFragment)(content => {
            // A pending site plan is shown first, followed by a dashed separator that uses
            // sequences 218 and 219.
            if (PendingUploads != null && PendingUploads.SitePlan != null) {
                content.OpenComponent<PendingUploadFileSummary>(216);
                content.AddComponentParameter(217, "PendingUpload", PendingUploads.SitePlan);
                content.CloseComponent();
                AddDashedSeparator(content, 218);
            }
            // The return ends only this fragment, so "[no file found]" still appears below a
            // pending upload when no site plan is stored.
            if (_waterSupplyLicenseApplicationSitePlanFile == null) {
                content.OpenComponent<SummaryNotification>(220);
                content.AddComponentParameter(221, "Message", "[no file found]");
                content.CloseComponent();
                return;
            }
            content.OpenComponent<UploadedFileSummary>(222);
            content.AddComponentParameter(223, "ApplicationFile", _waterSupplyLicenseApplicationSitePlanFile);
            content.AddComponentParameter(224, "HandleOpenDownloadApplicationFileModal", HandleOpenDownloadApplicationFileModal);
            content.AddComponentParameter(225, "HandleOpenApplicationFileMessagesModal", HandleOpenApplicationFileMessagesModal);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 226);

        // Other Files
        builder.OpenComponent<SummarySection>(227);
        builder.AddComponentParameter(228, "Title", "Other Files");
        builder.AddAttribute(229, "ChildContent", (RenderFragment)(content => {
            // Every pending file, including the last, is followed by a dashed separator, which
            // divides pending uploads from the stored files or the empty notice below them.
            if (PendingUploads != null && PendingUploads.OtherFiles.Any()) {
                foreach (PendingUpload pendingUpload in PendingUploads.OtherFiles) {
                    content.OpenComponent<PendingUploadFileSummary>(230);
                    content.AddComponentParameter(231, "PendingUpload", pendingUpload);
                    content.CloseComponent();
                    AddDashedSeparator(content, 232);
                }
            }
            // The empty notice depends only on stored files, so it appears even when pending
            // uploads were listed above.
            if (_waterSupplyLicenseApplicationOtherFiles.Any()) {
                foreach (WaterSupplyLicenseApplicationFile file in _waterSupplyLicenseApplicationOtherFiles) {
                    content.OpenComponent<UploadedFileSummary>(234);
                    content.AddComponentParameter(235, "ApplicationFile", file);
                    content.AddComponentParameter(236, "HandleOpenDownloadApplicationFileModal", HandleOpenDownloadApplicationFileModal);
                    content.AddComponentParameter(237, "HandleOpenApplicationFileMessagesModal", HandleOpenApplicationFileMessagesModal);
                    content.CloseComponent();
                    // Omits the dashed separator after the last stored file. Example: with three
                    // files, separators follow the items at positions 0 and 1 but not 2.
                    if (_waterSupplyLicenseApplicationOtherFiles.IndexOf(file) != _waterSupplyLicenseApplicationOtherFiles.Count - 1) {
                        AddDashedSeparator(content, 238);
                    }
                }
            } else {
                content.OpenComponent<SummaryNotification>(240);
                content.AddComponentParameter(241, "Message", "[no files found]");
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();

        AddSeparator(builder, 242);

        // Cross-connection acknowledgment
        builder.OpenComponent<SummarySection>(243);
        builder.AddComponentParameter(244, "Title", "Cross-connection acknowledgment");
        builder.AddAttribute(245, "ChildContent", (RenderFragment)(content => {
            content.OpenComponent<AcknowledgmentSummary>(246);
            // Cross-connection and owner or authorized agent acknowledgments are always required
            // and pass only an e-signature. The distributor and participation acknowledgments
            // below take their required flag from the application and can also show a pending
            // upload or a handwritten signature file.
            content.AddComponentParameter(247, "IsRequired", true);
            content.AddComponentParameter(248, "ESignature", Application.CrossConnectionAcknowledgmentESignature);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 249);

        // Distributor acknowledgment
        builder.OpenComponent<SummarySection>(250);
        builder.AddComponentParameter(251, "Title", "Distributor acknowledgment");
        builder.AddAttribute(252, "ChildContent", (RenderFragment)(content => {
            content.OpenComponent<AcknowledgmentSummary>(253);
            content.AddComponentParameter(254, "IsRequired", Application.DistributorAcknowledgmentIsRequired);
            // The null-conditional passes null when no PendingUploads were supplied.
            content.AddComponentParameter(255, "PendingUpload", PendingUploads?.DistributorAcknowledgment);
            content.AddComponentParameter(256, "File", Application.DistributorAcknowledgmentHandwrittenSignatureFile);
            content.AddComponentParameter(257, "HandleOpenDownloadApplicationFileModal", HandleOpenDownloadApplicationFileModal);
            content.AddComponentParameter(258, "ESignature", Application.DistributorAcknowledgmentESignature);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 259);

        // Participation equivalent allocation acknowledgment
        builder.OpenComponent<SummarySection>(260);
        builder.AddComponentParameter(261, "Title", "Participation equivalent allocation acknowledgment");
        builder.AddAttribute(262, "ChildContent", (RenderFragment)(content => {
            content.OpenComponent<AcknowledgmentSummary>(263);
            content.AddComponentParameter(264, "IsRequired", Application.ParticipationEquivalentAllocationAcknowledgmentIsRequired);
            content.AddComponentParameter(265, "PendingUpload", PendingUploads?.ParticipationEquivalentAllocationAcknowledgment);
            content.AddComponentParameter(266, "File", Application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFile);
            content.AddComponentParameter(267, "HandleOpenDownloadApplicationFileModal", HandleOpenDownloadApplicationFileModal);
            content.AddComponentParameter(268, "ESignature", Application.ParticipationEquivalentAllocationAcknowledgmentESignature);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        AddSeparator(builder, 269);

        // Owner or authorized agent acknowledgment
        builder.OpenComponent<SummarySection>(270);
        builder.AddComponentParameter(271, "Title", "Owner or authorized agent acknowledgment");
        builder.AddAttribute(272, "ChildContent", (RenderFragment)(content => {
            content.OpenComponent<AcknowledgmentSummary>(273);
            content.AddComponentParameter(274, "IsRequired", true);
            content.AddComponentParameter(275, "ESignature", Application.OwnerOrAuthorizedAgentAcknowledgmentESignature);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // The leading separator sits inside the condition so that no trailing separator appears
        // when the agreements are hidden.
        if (IsShowAgreements) {
            AddSeparator(builder, 276);

            // License Conditions
            builder.OpenComponent<SummarySection>(277);
            builder.AddComponentParameter(278, "Title", "License Conditions");
            builder.AddAttribute(279, "ChildContent", (RenderFragment)(content => {
                content.OpenComponent<WaterSupplyLicenseApplicationConditionsText>(280);
                content.CloseComponent();
                content.OpenComponent<ReadOnlyCheckbox>(281);
                // The checkbox reflects the agreement recorded on the application; it is for
                // display only.
                content.AddComponentParameter(282, "Value", Application.IsAreConditionsReadAndAgreedUpon);
                content.AddComponentParameter(283, "LabelText", "I have read and agree with these conditions.");
                content.CloseComponent();
            }));
            builder.CloseComponent();

            AddSeparator(builder, 284);

            // Accuracy of Information Provided
            builder.OpenComponent<SummarySection>(285);
            builder.AddComponentParameter(286, "Title", "Accuracy of Information Provided");
            builder.AddAttribute(287, "ChildContent", (RenderFragment)(content => {
                content.OpenComponent<AccuracyNoticeText>(288);
                // The accuracy text gets the copy flag so it can vary its wording for copied
                // applications.
                content.AddComponentParameter(289, "IsApplicationCopied", Application.IsCopy);
                content.CloseComponent();
                content.OpenComponent<ReadOnlyCheckbox>(290);
                content.AddComponentParameter(291, "Value", Application.IsAccuracyNoticeReadAndAgreedUpon);
                content.AddComponentParameter(292, "LabelText", "I have read and agree with this accuracy notice.");
                content.CloseComponent();
            }));
            builder.CloseComponent();

            AddSeparator(builder, 293);

            // Agreement
            builder.OpenComponent<SummarySection>(294);
            builder.AddComponentParameter(295, "Title", "Agreement");
            builder.AddAttribute(296, "ChildContent", (RenderFragment)(content => {
                content.OpenComponent<AgreementText>(297);
                content.CloseComponent();
                content.OpenComponent<ReadOnlyCheckbox>(298);
                content.AddComponentParameter(299, "Value", Application.IsAgreementReadAndAgreedUpon);
                content.AddComponentParameter(300, "LabelText", "I have read and agree.");
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

    #endregion

    #region Utility Methods

    /// <summary>
    /// Maps null to null instead of a "No"; non-null values go through BooleanExtensions.ToYesOrNo.
    /// </summary>
    private static string ToYesOrNo(bool? value) {
        return value.HasValue ? BooleanExtensions.ToYesOrNo(value.Value) : null;
    }

    /// <summary>
    /// A plain section divider that uses a single sequence number.
    /// </summary>
    private static void AddSeparator(RenderTreeBuilder builder, int sequence) {
        builder.OpenComponent<SummarySectionSeparator>(sequence);
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses two sequence numbers, sequence and sequence + 1, so the next call must start at least
    /// two higher.
    /// </summary>
    private static void AddDashedSeparator(RenderTreeBuilder builder, int sequence) {
        builder.OpenComponent<SummarySectionSeparator>(sequence);
        builder.AddComponentParameter(sequence + 1, "IsDashed", true);
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes a dt/dd pair in the col-sm-4/col-sm-8 grid. The caller must already have opened a dl
    /// with class "row". A null description leaves the dd empty.
    /// </summary>
    private static void AddDescriptionRow(RenderTreeBuilder builder, int sequence, string term, object description) {
        builder.OpenElement(sequence, "dt");
        builder.AddAttribute(sequence + 1, "class", "col-sm-4");
        builder.AddContent(sequence + 2, term);
        builder.CloseElement();
        builder.OpenElement(sequence + 3, "dd");
        builder.AddAttribute(sequence + 4, "class", "col-sm-8");
        builder.AddContent(sequence + 5, description);
        builder.CloseElement();
    }

    /// <summary>
    /// Wraps a single row in its own dl so it can sit inside an outer dd. It uses sequence through
    /// sequence + 7.
    /// </summary>
    private static void AddNestedDescriptionRow(RenderTreeBuilder builder, int sequence, string term, object description) {
        builder.OpenElement(sequence, "dl");
        builder.AddAttribute(sequence + 1, "class", "row");
        AddDescriptionRow(builder, sequence + 2, term, description);
        builder.CloseElement();
    }

    /// <summary>
    /// Starts as an empty list and is replaced in OnInitialized. BuildRenderTree reads its Any,
    /// Count and IndexOf.
    /// </summary>
    private List<WaterSupplyLicenseApplicationFile> _waterSupplyLicenseApplicationOtherFiles = new List<WaterSupplyLicenseApplicationFile>();
    // Payment Status
    private string _paymentStatusText;
    /// <summary>
    /// May be null or empty; the Details block shows it only when it is non-empty.
    /// </summary>
    private string _paymentStatusDescription;
    // Site Plan Attachment
    private WaterSupplyLicenseApplicationFile _waterSupplyLicenseApplicationSitePlanFile;
    #endregion
}
