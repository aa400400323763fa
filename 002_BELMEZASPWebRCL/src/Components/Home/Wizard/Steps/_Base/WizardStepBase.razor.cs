using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;

/// <summary>
/// Base for wizard step bodies, giving them shared application state, the cascaded application and
/// pending uploads, and change hooks.
/// </summary>
public class WizardStepBase : ComponentBase {

    #region Parameters

    [Inject]
    public IApplicationState ApplicationState { get; set; } = null!;

    #endregion
    #region Cascading Parameters

    [CascadingParameter]
    public WaterSupplyLicenseApplication Application { get; set; } = null!;

    [CascadingParameter]
    public PendingUploads PendingUploads { get; set; } = null!;

    #endregion
    #region Protected

    /// <summary>
    /// Renders nothing; derived steps supply their own markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder) { }

    /// <summary>
    /// Called when a select value has changed
    /// <para/>
    /// Used for anytime we have one of the three situations:
    /// <para/>
    /// 1. Newly made visible
    /// <para/>
    /// 2. Newly not visible
    /// <para/>
    /// 3. Non-visibility change itself, which can alter another input's {... ? ...} code
    /// </summary>
    protected virtual void OnSelectValueChanged() { }

    /// <summary>
    /// Called when a input loses focus, such as tabbing away from the input
    /// </summary>
    protected virtual void OnInputLostFocus() { }

    #endregion
}
