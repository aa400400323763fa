/*
 * Declares the action callbacks shared by the application table, row and record components. The
 * wizard callback takes a nullable Guid. The summary, messages, status history and download
 * callbacks take a Guid. Copy and deletion take the whole DTO, and pay bill takes
 * PayBillModalCallbackArgs.
 */
using System;
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications._Base
{
    public class ApplicationBase : ComponentBase
    {
        #region Parameters

        #region Modals

        /// <summary>
        /// Because the type is Guid?, an invoker can pass null as well as an id.
        /// </summary>
        [Parameter]
        public EventCallback<Guid?> HandleOpenWaterSupplyLicenseApplicationWizardModal { get; set; }

        [Parameter]
        public EventCallback<Guid> HandleOpenWaterSupplyLicenseApplicationSummaryModal { get; set; }

        [Parameter]
        public EventCallback<Guid> HandleOpenWaterSupplyLicenseApplicationMessagesModal { get; set; }

        [Parameter]
        public EventCallback<Guid> HandleOpenWaterSupplyLicenseApplicationStatusHistoryModal { get; set; }

        [Parameter]
        public EventCallback<PayBillModalCallbackArgs> HandleOpenPayBillModal { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationDTO> HandleOpenWaterSupplyLicenseApplicationCopyConfirmationModal { get; set; }

        [Parameter]
        public EventCallback<Guid> HandleDownloadWaterSupplyLicenseApplicationRecordSummary { get; set; }

        [Parameter]
        public EventCallback<WaterSupplyLicenseApplicationDTO> HandleOpenWaterSupplyLicenseApplicationDeletionConfirmationModal { get; set; }

        #endregion

        #endregion

    }
}
