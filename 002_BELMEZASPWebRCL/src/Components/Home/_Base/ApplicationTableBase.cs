/*
 * Extends the shared table base with sorting for application lists. Each column request toggles
 * the inherited sort key between ascending and descending for that column, then reloads the data
 * through the inherited loader.
 */
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base;

namespace BELMEZA.SP.Web.RCL.Components.Home._Base
{
    public class ApplicationTableBase<T> : TableBase<T>
    {
        /// <summary>
        /// Renders nothing itself, so visible markup has to come from a derived component.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }

        /// <summary>
        /// Asking for the same column again flips the direction. From "Address", asking for Address
        /// gives "Address_Desc"; from "Address_Desc" it gives "Address" again. Any other key,
        /// including "DateSubmitted", falls to the date sort.
        /// </summary>
        protected override async Task Sort(string columnKey)
        {
            switch (columnKey)
            {
                case "Address":
                    _activeSortOrderKey = _activeSortOrderKey == "Address"
                        ? "Address_Desc"
                        : "Address";
                    break;
                case "TypeOfUse":
                    _activeSortOrderKey = _activeSortOrderKey == "TypeOfUse"
                        ? "TypeOfUse_Desc"
                        : "TypeOfUse";
                    break;
                case "CurrentStatus":
                    _activeSortOrderKey = _activeSortOrderKey == "CurrentStatus"
                        ? "CurrentStatus_Desc"
                        : "CurrentStatus";
                    break;
                default:
                    _activeSortOrderKey = _activeSortOrderKey == "DateSubmitted"
                        ? "DateSubmitted_Desc"
                        : "DateSubmitted";
                    break;
            }

            // Runs after the key is set, so the reload uses the new order.
            await GetData();
        }
    }
}
