/*
 * Renders the file list for one wizard file input: a block of pending uploads when there are any,
 * followed by either the already-uploaded files or a no-uploads placeholder. It holds no state of
 * its own. Every parameter is handed straight to the child components, so the parent decides what
 * the lists contain and what the callbacks do. A pending block and the placeholder can appear
 * together, because only the uploaded list decides whether the placeholder shows.
 */
using System.Collections.Generic;
using System.Linq;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files.Notifications;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files.Uploads;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files
{
    public class FilesComponent : ComponentBase
    {
        [Parameter]
        public List<PendingUpload> PendingUploads { get; set; }

        [Parameter]
        public List<WaterSupplyLicenseApplicationFile> UploadedApplicationFiles { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

        [Parameter]
        public bool IsDisplayFileDelete { get; set; }

        [Parameter]
        public ApplicationFileDeletionConfirmationModal ApplicationFileDeletionConfirmationModal { get; set; }

        [Parameter]
        public EventCallback HandleClearPendingUploads { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null list and an empty list are treated alike, so nothing of the pending block
            // reaches the page.
            if (PendingUploads is not null && PendingUploads.Any())
            {
                // Sequence numbers are literal constants, distinct across the three blocks, so the
                // renderer can match each frame between renders as blocks appear or vanish.
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "mt-7");
                builder.OpenComponent<PendingFileUploads>(2);
                // Parameter names are plain strings here and must equal the child's property
                // names. A mismatch fails only at run time.
                builder.AddComponentParameter(3, "PendingUploads", PendingUploads);
                builder.AddComponentParameter(4, "HandleClearPendingUploads", HandleClearPendingUploads);
                builder.CloseComponent();
                builder.CloseElement();
            }

            if (UploadedApplicationFiles is not null && UploadedApplicationFiles.Any())
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "mt-7");
                builder.OpenComponent<UploadedFiles>(7);
                builder.AddComponentParameter(8, "UploadedApplicationFiles", UploadedApplicationFiles);
                builder.AddComponentParameter(9, "HandleOpenDownloadApplicationFileModal", HandleOpenDownloadApplicationFileModal);
                builder.AddComponentParameter(10, "HandleOpenApplicationFileMessagesModal", HandleOpenApplicationFileMessagesModal);
                builder.AddComponentParameter(11, "IsDisplayFileDelete", IsDisplayFileDelete);
                builder.AddComponentParameter(12, "ApplicationFileDeletionConfirmationModal", ApplicationFileDeletionConfirmationModal);
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                // Reached when the uploaded list is null or empty. The placeholder takes no
                // parameters and carries a larger top-margin class than the other two blocks.
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "mt-13");
                builder.OpenComponent<NoUploadsFound>(15);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
    }
}
