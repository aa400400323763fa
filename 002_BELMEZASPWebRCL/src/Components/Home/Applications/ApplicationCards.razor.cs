/*
 * Renders the current page of water supply license application records as a stack of
 * ApplicationCard components, shown only below Bootstrap's large breakpoint because of the
 * d-lg-none class. Records come from the inherited PageOfRecords and every handler wired into the
 * cards is an inherited method, so this class adds only layout and wiring.
 */
using System;
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Web.RCL.Components.Home.Applications._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications;

#pragma warning disable CS8618
public class ApplicationCards : ApplicationRecordsBase
#pragma warning restore CS8618
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-lg-none");

        // Sequence numbers 2 to 11 repeat on each pass, which Blazor accepts inside loops. With no
        // key set, cards are matched between renders by their position in PageOfRecords, so a
        // reordered page updates each card's parameters in place.
        foreach (WaterSupplyLicenseApplicationDTO application in PageOfRecords)
        {
            builder.OpenComponent<ApplicationCard>(2);
            builder.AddComponentParameter(3, "WaterSupplyLicenseApplicationDTO", application);
            // Each callback is created with this component as receiver, so when a card raises it
            // the handler runs here and this list re-renders afterwards. The wizard callback takes
            // a nullable Guid while the others take a Guid, the pay-bill arguments or the whole
            // record.
            builder.AddComponentParameter(4, "HandleOpenWaterSupplyLicenseApplicationWizardModal",
                EventCallback.Factory.Create<Guid?>(this, HandleOpenWaterSupplyLicenseApplicationWizardModal));
            builder.AddComponentParameter(5, "HandleOpenWaterSupplyLicenseApplicationSummaryModal",
                EventCallback.Factory.Create<Guid>(this, HandleOpenWaterSupplyLicenseApplicationSummaryModal));
            builder.AddComponentParameter(6, "HandleOpenWaterSupplyLicenseApplicationMessagesModal",
                EventCallback.Factory.Create<Guid>(this, HandleOpenWaterSupplyLicenseApplicationMessagesModal));
            builder.AddComponentParameter(7, "HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal",
                EventCallback.Factory.Create<Guid>(this, HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal));
            builder.AddComponentParameter(8, "HandleOpenPayBillModal",
                EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
            builder.AddComponentParameter(9, "HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal",
                EventCallback.Factory.Create<WaterSupplyLicenseApplicationDTO>(this, HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal));
            builder.AddComponentParameter(10, "HandleDownloadWaterSupplyLicenseApplicationRecordSummary",
                EventCallback.Factory.Create<Guid>(this, HandleDownloadWaterSupplyLicenseApplicationRecordSummary));
            builder.AddComponentParameter(11, "HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal",
                EventCallback.Factory.Create<WaterSupplyLicenseApplicationDTO>(this, HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }
}
