/*
 * Renders the summary of one acknowledgment item by picking a single child view from the
 * parameters it is given. A pending upload wins over an uploaded file, and an uploaded file wins
 * over a captured signature. When none of the three is set, a notification says whether the item
 * is still required. The uploaded-file view passes download requests to the parent through the
 * parent's own callback, and a signature is shown in a pad that cannot be edited.
 */
using BELMEZA.SP.Shared.RCL.Controls;
using BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.FileSummary;
using BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.Shared;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary
{
    public class AcknowledgmentSummary : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // With neither a pending upload, a file nor a signature, only IsRequired is consulted.
            if (PendingUpload is null && File is null && ESignature is null)
            {
                // IsRequired defaults to false, so a parent that never sets it gets the "[not
                // required]" notice.
                if (IsRequired)
                {
                    // Each branch uses its own fixed sequence numbers, so Blazor's diff sees a
                    // change of branch as a different component and does not treat it as the same
                    // one with new parameters.
                    __builder.OpenComponent<Notification>(0);
                    __builder.AddComponentParameter(1, "Message", "[required and pending]");
                    __builder.CloseComponent();
                }
                else
                {
                    __builder.OpenComponent<Notification>(2);
                    __builder.AddComponentParameter(3, "Message", "[not required]");
                    __builder.CloseComponent();
                }
            }
            else if (PendingUpload is not null)
            {
                // This is checked first, so when a pending upload and a stored file are both set,
                // only the pending upload is shown.
                __builder.OpenComponent<PendingUploadFileSummary>(4);
                __builder.AddComponentParameter(5, "PendingUpload", PendingUpload);
                __builder.CloseComponent();
            }
            else if (File is not null)
            {
                __builder.OpenComponent<UploadedFileSummary>(6);
                __builder.AddComponentParameter(7, "ApplicationFile", File);
                // The parent's callback is handed on, so a download request from the file summary
                // reaches the parent's handler with the file as its argument.
                __builder.AddComponentParameter(8, "HandleOpenDownloadApplicationFileModal", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
                __builder.CloseComponent();
            }
            else if (ESignature is not null)
            {
                __builder.OpenComponent<SignaturePadControl>(9);
                __builder.AddComponentParameter(10, "ESignature", ESignature);
                // The pad is disabled and has no clear button, so the summary can show the
                // signature but cannot change it.
                __builder.AddComponentParameter(11, "IsDisabled", true);
                __builder.AddComponentParameter(12, "IsShowClearButton", false);
                __builder.CloseComponent();
            }
            else
            {
                __builder.OpenComponent<Notification>(13);
                __builder.AddComponentParameter(14, "Message", "[not found]");
                __builder.CloseComponent();
            }
        }

        [Microsoft.AspNetCore.Components.Parameter] public bool IsRequired { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public PendingUpload PendingUpload { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile File { get; set; }
        /// <summary>
        /// Used only in the uploaded-file branch; nothing else here invokes it.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter] public EventCallback<BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }
        /// <summary>
        /// Raw signature bytes, shown only when there is neither a pending upload nor a file.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter] public byte[] ESignature { get; set; }
    }
}
