/*
 * Supplies the page of application records that subclasses iterate, in addition to the inherited
 * callbacks.
 */
using System.Collections.Generic;
using BELMEZA.SP.Shared.Models.DTOs;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications._Base
{
    public class ApplicationRecordsBase : ApplicationBase
    {
        #region Parameters

        [Parameter]
        public IEnumerable<WaterSupplyLicenseApplicationDTO> PageOfRecords { get; set; }

        #endregion

    }
}
