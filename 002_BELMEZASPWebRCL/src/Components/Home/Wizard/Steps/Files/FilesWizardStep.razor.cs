/*
 * Renders the files step of the application wizard as two upload sections followed by a deletion
 * confirmation modal. The site plan section allows a single file and is marked required only when
 * the application's project id is not valid. The other-files section allows multiple uploads. Both
 * sections build a FilesInput through one helper, which hands on the parent's callbacks, the
 * delete-visibility flag and the modal reference. That reference is filled by reference capture
 * once the modal has rendered, so each FilesInput gets the field's value as of the current render.
 */
using System;
using BELMEZA.SP.Shared.Client.Models.CallbackArgs;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files
{
    public class FilesWizardStep : WizardStepBase
    {
        /// <summary>
        /// These callbacks come from the parent and are passed to every FilesInput unchanged, so
        /// the parent decides how the download and messages modals open.
        /// </summary>
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }
        [Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }
        /// <summary>
        /// Passed on to the deletion confirmation modal, not to the file inputs.
        /// </summary>
        [Parameter] public EventCallback<NotificationModalCallbackArgs> HandleOpenNotificationModal { get; set; }

        /// <summary>
        /// Handed to the deletion modal as a parameter; this component makes no requests with it.
        /// </summary>
        [Inject] private HttpClient HttpClient { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree and given to every FilesInput so they
        /// can open the shared confirmation modal.
        /// </summary>
        private ApplicationFileDeletionConfirmationModal _applicationFileDeletionConfirmationModal;
        
        /// <summary>
        /// True only when the current status value is exactly "Not Submitted". Any missing status,
        /// missing status value or other text gives false, so files cannot be deleted after
        /// submission. For example, a null status gives false.
        /// </summary>
        public bool IsDisplayFileDelete
        {
            get
            {
                return Application.CurrentWaterSupplyLicenseApplicationStatus != null &&
                       Application.CurrentWaterSupplyLicenseApplicationStatus.WaterSupplyLicenseApplicationStatusValue != null &&
                       !String.IsNullOrEmpty(Application.CurrentWaterSupplyLicenseApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value) &&
                       Application.CurrentWaterSupplyLicenseApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value == "Not Submitted";
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<InputSection>(0);
            builder.AddComponentParameter(1, "Title", "Site Plan");
            // Negated flag: a valid project id makes the site plan optional.
            builder.AddComponentParameter(2, "IsRequired", !Application.IsProjectIdValid);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(4,
                    "<div class=\"font-size-h5 text-dark font-weight-bold ml-7 mt-n4 mb-7\"><p>\r\n" +
                    "            A site plan is required if the property is not within a Master Meter district.  Click " +
                    "<a href=\"/documents/sample-site-plan.pdf\" target=\"_blank\"><span class=\"text-body text-decoration-underline\">here</span></a>" +
                    " to see a sample plan.\r\n        </p></div>\r\n\r\n    ");
                // AddFilesInput uses sequence numbers 5 through 11, which is why the next frame
                // here uses 12.
                AddFilesInput(content, 5, WaterSupplyLicenseApplicationFileType.SitePlan, false);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(12, "\r\n\r\n");

            builder.OpenComponent<Separator>(13);
            builder.CloseComponent();
            builder.AddMarkupContent(14, "\r\n\r\n");

            builder.OpenComponent<InputSection>(15);
            builder.AddComponentParameter(16, "Title", "Other Files");
            builder.AddComponentParameter(17, "Description", "Upload any other files which you think would be useful for us to see.");
            builder.AddAttribute(18, "ChildContent", (RenderFragment)(content =>
            {
                // Occupies sequence numbers 19 through 25, so the markup after this section starts
                // at 26.
                AddFilesInput(content, 19, WaterSupplyLicenseApplicationFileType.Other, true);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(26, "\r\n\r\n");

            builder.OpenComponent<ApplicationFileDeletionConfirmationModal>(27);
            builder.AddComponentParameter(28, "IsTopmostStackedModal", true);
            builder.AddComponentParameter(29, "HandleOpenNotificationModal", HandleOpenNotificationModal);
            builder.AddComponentParameter(31, "HttpClient", HttpClient);
            // The callback runs after the modal instance exists, storing it for later renders of
            // the file inputs.
            builder.AddComponentReferenceCapture(30, modal => _applicationFileDeletionConfirmationModal = (ApplicationFileDeletionConfirmationModal)modal);
            builder.CloseComponent();
        }

        /// <summary>
        /// Uses sequence through sequence + 6, so each caller must reserve seven consecutive
        /// numbers.
        /// </summary>
        private void AddFilesInput(RenderTreeBuilder builder, int sequence, WaterSupplyLicenseApplicationFileType fileType, bool isMultipleFileUploadsAllowed)
        {
            builder.OpenComponent<FilesInput>(sequence);
            builder.AddComponentParameter(sequence + 1, "ApplicationFileType", fileType);
            builder.AddComponentParameter(sequence + 2, "IsMultipleFileUploadsAllowed", isMultipleFileUploadsAllowed);
            builder.AddComponentParameter(sequence + 3, "HandleOpenDownloadApplicationFileModal", HandleOpenDownloadApplicationFileModal);
            builder.AddComponentParameter(sequence + 4, "HandleOpenApplicationFileMessagesModal", HandleOpenApplicationFileMessagesModal);
            // Evaluated at render time, so a status change shows or hides delete controls on the
            // next render.
            builder.AddComponentParameter(sequence + 5, "IsDisplayFileDelete", IsDisplayFileDelete);
            builder.AddComponentParameter(sequence + 6, "ApplicationFileDeletionConfirmationModal", _applicationFileDeletionConfirmationModal);
            builder.CloseComponent();
        }
    }
}
