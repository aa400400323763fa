/*
 * Renders nothing: an empty component in the wizard steps namespace with no parameters or state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps;
public class _Imports : ComponentBase {

    #region Protected

    protected override void BuildRenderTree(RenderTreeBuilder __builder) { }

    #endregion
}
