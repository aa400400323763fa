/*
 * Adds column sorting to estimate tables: Sort maps a column key to a sort-order key kept in the
 * inherited _activeSortOrderKey, then awaits GetData so the data reloads in that order.
 */
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates._Base
{
    public class EstimateTableBase<T> : TableBase<T>
    {
        #region  sorting

        protected override async Task Sort(string columnKey)
        {
            switch (columnKey)
            {
                case "Address":
                    // Toggles on repeat clicks: Address becomes Address_Desc, and Address_Desc
                    // does not match Address, so it goes back to Address.
                    _activeSortOrderKey = _activeSortOrderKey == "Address" ? "Address_Desc" : "Address";
                    break;
                case "TapSize":
                    _activeSortOrderKey = _activeSortOrderKey == "TapSize" ? "TapSize_Desc" : "TapSize";
                    break;
                case "TypeOfUse":
                    _activeSortOrderKey = _activeSortOrderKey == "TypeOfUse" ? "TypeOfUse_Desc" : "TypeOfUse";
                    break;
                case "Estimate":
                    _activeSortOrderKey = _activeSortOrderKey == "Estimate" ? "Estimate_Desc" : "Estimate";
                    break;
                default:
                    // Any unlisted column key falls back to sorting by DateSubmitted, toggling the
                    // same way.
                    _activeSortOrderKey = _activeSortOrderKey == "DateSubmitted" ? "DateSubmitted_Desc" : "DateSubmitted";
                    break;
            }

            await GetData();
        }

        #endregion
    }
}
