/*
 * Renders one ApplicationCard per record in PageOfRecords, inside a div that Bootstrap's d-lg-none
 * class hides at the large breakpoint and up, so this card list is the small-screen view. Every
 * card gets the same five callbacks, each wrapping a handler inherited from the base class, so a
 * card action runs code in this component.
 */
using System;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications
{
    public class ApplicationCards : _Base.ApplicationRecordsBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-lg-none");
            // No key is set on the cards, so when the page changes the renderer pairs existing
            // cards with records by position. Sequence numbers 2 to 8 repeat on each pass, which
            // the diff expects inside a loop.
            foreach (StubInPermitApplication application in PageOfRecords)
            {
                builder.OpenComponent<ApplicationCard>(2);
                builder.AddComponentParameter(3, "StubInPermitApplication", application);
                builder.AddComponentParameter(4, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenDownloadApplicationFileModal));
                builder.AddComponentParameter(5, "HandleOpenStubInPermitApplicationSummaryModal", EventCallback.Factory.Create<Guid>(this, HandleOpenStubInPermitApplicationSummaryModal));
                builder.AddComponentParameter(6, "HandleOpenPayBillModal", EventCallback.Factory.Create<PayBillModalCallbackArgs>(this, HandleOpenPayBillModal));
                builder.AddComponentParameter(7, "HandleDownloadStubInPermitApplicationRecordSummary", EventCallback.Factory.Create<Guid>(this, HandleDownloadStubInPermitApplicationRecordSummary));
                builder.AddComponentParameter(8, "HandleOpenStubInPermitApplicationDeletionConfirmationModal", EventCallback.Factory.Create<StubInPermitApplication>(this, HandleOpenStubInPermitApplicationDeletionConfirmationModal));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
    }
}
