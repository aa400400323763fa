/*
 * Base for portal modals: extends ModalBase with a shared edit context, injected user-claim and
 * application-state services, and parent-supplied HttpClient and notification-modal callback
 * parameters.
 */
namespace BELMEZA.SP.Web.RCL._Base{public class PortalModalBase : global::BELMEZA.SP.Shared.RCL._Base.ModalBase{protected global::Microsoft.AspNetCore.Components.Forms.EditContext _editContext;
/// <summary>
/// Empty and not calling base, so this class emits no markup itself.
/// </summary>
protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
}
/// <summary>
/// Injected services are set before initialization, not during construction.
/// </summary>
[global::Microsoft.AspNetCore.Components.InjectAttribute] public global::BELMEZA.SP.Web.Shared.State.Interfaces.IUserClaim UserClaim { get; set; }
[global::Microsoft.AspNetCore.Components.InjectAttribute] public global::BELMEZA.SP.Web.Shared.State.Interfaces.IApplicationState ApplicationState { get; set; }
/// <summary>
/// Supplied by the parent component, not injected.
/// </summary>
[global::Microsoft.AspNetCore.Components.ParameterAttribute] public global::System.Net.Http.HttpClient HttpClient { get; set; }
/// <summary>
/// Left unset, invoking this callback does nothing.
/// </summary>
[global::Microsoft.AspNetCore.Components.ParameterAttribute] public global::Microsoft.AspNetCore.Components.EventCallback<global::BELMEZA.SP.Shared.Client.Models.CallbackArgs.NotificationModalCallbackArgs> HandleOpenNotificationModal { get; set; }
}
}
