/*
 * Renders an application's status history as a timeline. It builds an outer timeline container and
 * an items container. Inside, it adds one ApplicationStatusHistoryRecord for each entry in the
 * application's status collection, in the order the collection gives.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationStatusHistory
{
    public class ApplicationStatusHistoryComponent : ComponentBase
    {
        #region Public Properties
        [Parameter]
        public WaterSupplyLicenseApplication Application { get; set; }
        #endregion

        #region Rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "timeline timeline-5");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "timeline-items");
            // Application and its status collection must be non-null here. Every record opens at
            // the same sequence number and gets no key, so records are matched by position when
            // the list rerenders.
            foreach (WaterSupplyLicenseApplicationStatus status in Application.WaterSupplyLicenseApplicationStatuses)
            {
                builder.OpenComponent<ApplicationStatusHistoryRecord>(4);
                builder.AddComponentParameter(5, nameof(ApplicationStatusHistoryRecord.ApplicationStatus), status);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        #endregion
    }
}
