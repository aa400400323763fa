/*
 * Sorts application tables by mapping a clicked column key to a sort order key, then refetches
 * through GetData. Clicking the same column again toggles between the ascending key and its _Desc
 * form.
 */
using BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications._Base
{
    public class ApplicationTableBase<T> : TableBase<T>
    {
        #region Event Handlers

        protected override async Task Sort(string columnKey)
        {
            switch (columnKey)
            {
                case "ApplicationFile":
                    // The ApplicationFile column sorts by "Filename". A first click gives
                    // "Filename", the next gives "Filename_Desc", and the one after that gives
                    // "Filename" again.
                    _activeSortOrderKey = _activeSortOrderKey == "Filename" ? "Filename_Desc" : "Filename";
                    break;

                case "OwnerOrAgentName":
                    _activeSortOrderKey = _activeSortOrderKey == "OwnerOrAgentName" ? "OwnerOrAgentName_Desc" : "OwnerOrAgentName";
                    break;

                // Any other column key, including an unknown or null one, sorts by DateSubmitted.
                default:
                    _activeSortOrderKey = _activeSortOrderKey == "DateSubmitted" ? "DateSubmitted_Desc" : "DateSubmitted";
                    break;
            }

            await GetData();
        }

        #endregion Event Handlers
    }
}
