/*
 * Base class for inputs that edit a water supply license record. The parent passes in the shared
 * record, callbacks raised when a selection changes or an input loses focus, and an IsEstimate
 * flag that defaults to false, while the application state is injected.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components._Base
{
    public class WaterSupplyLicenseInputBase : ComponentBase
    {
        [Inject]
        protected IApplicationState ApplicationState { get; set; } = null!;

        [Parameter]
        public IWaterSupplyLicenseCommonRecord WaterSupplyLicenseCommonRecord { get; set; } = null!;
        [Parameter]
        public EventCallback OnSelectValueChanged { get; set; }
        [Parameter]
        public EventCallback OnInputLostFocus { get; set; }
        [Parameter]
        public bool IsEstimate { get; set; } = false;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }
    }
}
