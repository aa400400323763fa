/*
 * A base for the section inputs. It injects the application state service and receives the
 * application from the CascadingValue set up in InputComponent.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input._Base;

public class StubInPermitApplicationInputBase : ComponentBase
{
    #region Dependency Injection

    [Inject]
    protected IApplicationState ApplicationState { get; set; }

    #endregion

    #region Parameters

    [CascadingParameter]
    public StubInPermitApplication Application { get; set; }

    #endregion
}
