/*
 * Adds one application record to the shared callbacks and derives from its current status whether
 * that record is editable.
 */
using BELMEZA.SP.Shared.Models.DTOs;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications._Base
{
    public class ApplicationRecordBase : ApplicationBase
    {
        #region Parameters

        [Parameter]
        public WaterSupplyLicenseApplicationDTO WaterSupplyLicenseApplicationDTO { get; set; }

        #endregion

        #region Computed Properties and Variables

        /// <summary>
        /// True only for exact, case-sensitive matches of Not Submitted or Returned to Customer. A
        /// null current status yields null, which equals neither string, so the result is false.
        /// </summary>
        public bool IsEditable =>
               WaterSupplyLicenseApplicationDTO.CurrentWaterSupplyLicenseApplicationStatus?.WaterSupplyLicenseApplicationStatusValue.Value == "Not Submitted"
            || WaterSupplyLicenseApplicationDTO.CurrentWaterSupplyLicenseApplicationStatus?.WaterSupplyLicenseApplicationStatusValue.Value == "Returned to Customer";

        #endregion

    }
}
