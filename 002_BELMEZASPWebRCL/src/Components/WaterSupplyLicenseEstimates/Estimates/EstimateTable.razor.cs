/*
 * Adds a string Sort callback to the page-of-records base, letting a parent handle sort requests.
 */
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates._Base;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Estimates;

public partial class EstimateTable : EstimateRecordsBase
{
    [Parameter] public EventCallback<string> Sort { get; set; }
}
