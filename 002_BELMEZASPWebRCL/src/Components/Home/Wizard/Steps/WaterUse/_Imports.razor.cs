/*
 * Renders nothing: an empty component in the water-use namespace with no parameters, state or
 * markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.WaterUse;
public class _Imports : ComponentBase {

    #region Protected

    protected override void BuildRenderTree(RenderTreeBuilder __builder) { }

    #endregion
}
