/*
 * Base for wizard components built on WaterSupplyLicenseInputBase. It renders nothing itself and
 * gives subclasses the injected user claim plus the cascaded application record and pending
 * uploads.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Modals.Models;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;

public class WaterSupplyLicenseApplicationInputBase : WaterSupplyLicenseInputBase {

    #region Protected

    protected override void BuildRenderTree(RenderTreeBuilder __builder) { }

    #endregion

    #region Parameters

    [Inject]
    public IUserClaim UserClaim { get; set; } = null!;

    #endregion

    #region Cascading Parameters

    /// <summary>
    /// Cascaded values are matched by type. These two are filled only when an ancestor cascades a
    /// WaterSupplyLicenseApplication and a PendingUploads; otherwise they stay null despite the
    /// null! initializer.
    /// </summary>
    [CascadingParameter]
    public WaterSupplyLicenseApplication Application { get; set; } = null!;

    [CascadingParameter]
    public PendingUploads PendingUploads { get; set; } = null!;

    #endregion
}
