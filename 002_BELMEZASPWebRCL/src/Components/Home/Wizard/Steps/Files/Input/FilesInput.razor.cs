/*
 * Drives one file-type slot of the application wizard's file step: a dropzone for picking files
 * and, below it, the pending and already-uploaded files. On each parameter set it rebuilds two
 * private lists from inherited state. Pending uploads come from the shared PendingUploads object,
 * using its SitePlan slot or its OtherFiles list according to ApplicationFileType, and uploaded
 * files are filtered from Application. Dropping files replaces the pending uploads for this type
 * rather than extending them. Clearing writes back to the shared object, so other readers of it
 * see the change.
 */
using System.Collections.Generic;
using System.Linq;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Dropzone;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input
{
    public class FilesInput : WaterSupplyLicenseApplicationInputBase
    {
        [Parameter]
        public WaterSupplyLicenseApplicationFileType ApplicationFileType { get; set; }

        [Parameter]
        public bool IsMultipleFileUploadsAllowed { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

        [Parameter]
        public bool IsDisplayFileDelete { get; set; }

        [Parameter]
        public ApplicationFileDeletionConfirmationModal ApplicationFileDeletionConfirmationModal { get; set; }

        #region Fields

        /// <summary>
        /// For other files this holds the same list instance as PendingUploads.OtherFiles, not a
        /// copy, so clearing it in place also empties the shared list. For the site plan it is a
        /// fresh list of at most one item.
        /// </summary>
        private List<PendingUpload> _pendingUploads = [];

        private List<WaterSupplyLicenseApplicationFile> _uploadedApplicationFiles = [];

        #endregion

        #region Lifecycle Methods

        /// <summary>
        /// Runs on every parameter set, so the lists follow the files that Save, Submit or a delete
        /// moved or removed.
        /// </summary>
        protected override void OnParametersSet()
        {
            ExtractPendingUploads();
            ExtractUploadedApplicationFiles();
        }

        #endregion

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            RenderFragment childContent = content =>
            {
                // True only in single-upload mode with something already pending. Single mode with
                // one site plan pending gives true, and multiple mode with five pending gives
                // false. Uploaded files are not counted here.
                var isFileLimitMet = !IsMultipleFileUploadsAllowed && _pendingUploads is not null && _pendingUploads.Any();

                content.OpenComponent<DropzoneFileInput>(2);
                content.AddComponentParameter(3, "IsFileLimitMet", isFileLimitMet);
                content.AddComponentParameter(4, "IsMultipleFileUploadsAllowed", IsMultipleFileUploadsAllowed);
                content.AddComponentParameter(5, "UploadedApplicationFiles", _uploadedApplicationFiles);
                content.AddComponentParameter(6, "ApplicationId", Application.Id);
                content.AddComponentParameter(7, "ApplicationFileType", ApplicationFileType);
                // Creating the callback with this component as receiver makes Blazor re-render it
                // after the handler runs, which shows the new pending list.
                content.AddComponentParameter(8, "HandleFilesAddedToDropzone", EventCallback.Factory.Create<IReadOnlyList<IBrowserFile>>(this, HandleFilesAddedToDropzone));
                content.CloseComponent();

                content.AddMarkupContent(9, "\r\n\r\n    ");

                content.OpenComponent<FilesComponent>(10);
                content.AddComponentParameter(11, nameof(FilesComponent.PendingUploads), _pendingUploads);
                content.AddComponentParameter(12, nameof(FilesComponent.UploadedApplicationFiles), _uploadedApplicationFiles);
                content.AddComponentParameter(13, nameof(FilesComponent.HandleOpenDownloadApplicationFileModal), HandleOpenDownloadApplicationFileModal);
                content.AddComponentParameter(14, nameof(FilesComponent.HandleOpenApplicationFileMessagesModal), HandleOpenApplicationFileMessagesModal);
                content.AddComponentParameter(15, nameof(FilesComponent.IsDisplayFileDelete), IsDisplayFileDelete);
                content.AddComponentParameter(16, nameof(FilesComponent.ApplicationFileDeletionConfirmationModal), ApplicationFileDeletionConfirmationModal);
                content.AddComponentParameter(17, nameof(FilesComponent.HandleClearPendingUploads), EventCallback.Factory.Create(this, HandleClearPendingUploads));
                content.CloseComponent();
            };

            builder.OpenComponent<FormGroup>(0);
            builder.AddAttribute(1, "ChildContent", childContent);
            builder.CloseComponent();
        }

        #endregion

        #region Events

        private void HandleFilesAddedToDropzone(IReadOnlyList<IBrowserFile> browserFiles)
        {
            // Clearing first makes a new drop replace the earlier pending files for this type
            // instead of adding to them.
            ClearPendingUploads();

            if (browserFiles is not null && browserFiles.Any())
            {
                if (ApplicationFileType == WaterSupplyLicenseApplicationFileType.SitePlan)
                {
                    // Only the first dropped file is kept for a site plan, so dropping three files
                    // leaves one pending.
                    PendingUploads.SitePlan = new(browserFiles.FirstOrDefault());
                }
                else
                {
                    foreach (var browserFile in browserFiles)
                    {
                        PendingUploads.OtherFiles.Add(new(browserFile));
                    }
                }
            }

            // Re-reads the shared state so the private list points at the new site plan, or at the
            // new OtherFiles list that ClearPendingUploads just assigned.
            ExtractPendingUploads();
        }

        private void HandleClearPendingUploads()
        {
            ClearPendingUploads();
        }

        #endregion

        #region Utils

        private void ExtractPendingUploads()
        {
            if (ApplicationFileType == WaterSupplyLicenseApplicationFileType.SitePlan)
            {
                _pendingUploads = PendingUploads.SitePlan is not null ? [PendingUploads.SitePlan] : [];
            }
            else
            {
                _pendingUploads = PendingUploads.OtherFiles;
            }
        }

        private void ExtractUploadedApplicationFiles()
        {
            // Any type other than Other is matched as the site plan text. The comparison against
            // each file's type value is an exact, case-sensitive string match.
            var fileType = ApplicationFileType == WaterSupplyLicenseApplicationFileType.Other ? "Other" : "Site Plan";

            // Sorting uses only the calendar day of the upload, so files from the same day fall
            // back to filename order. For example, b.pdf at 09:00 and a.pdf at 15:00 on one day
            // list as a.pdf then b.pdf.
            _uploadedApplicationFiles = Application.WaterSupplyLicenseApplicationFiles.Where(f => f.WaterSupplyLicenseApplicationFileTypeValue.Value == fileType).OrderBy(f => f.DateUploaded.Date).ThenBy(f => f.Filename).ToList();
        }

        private void ClearPendingUploads()
        {
            // Emptied in place because HandleClearPendingUploads does not re-extract afterwards.
            // This in-place clear is what empties the rendered pending list.
            _pendingUploads.Clear();

            if (ApplicationFileType == WaterSupplyLicenseApplicationFileType.SitePlan)
            {
                PendingUploads.SitePlan = null;
            }
            else
            {
                // A new list is assigned instead of clearing the old one, so the private list and
                // OtherFiles stay separate objects until the next extraction.
                PendingUploads.OtherFiles = [];
            }

            // Queues a re-render so the emptied pending list shows without waiting for a parent
            // render.
            StateHasChanged();
        }

        #endregion
    }
}
