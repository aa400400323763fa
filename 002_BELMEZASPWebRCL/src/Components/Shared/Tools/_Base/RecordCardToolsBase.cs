using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Tools._Base;

/// <summary>
/// Represents the base class for Record Card Tools components, providing common properties and event callbacks for
/// managing bill payment workflows.
/// </summary>
/// <remarks>Derive from this class to implement specific Record Card Tools functionality that requires handling
/// bill payment modals and related actions. This base class defines the contract for components that initiate or respond
/// to bill payment processes, enabling consistent behavior across different UI implementations.</remarks>
public class RecordCardToolsBase : ComponentBase
{
    /// <summary>
    /// Gets or sets the event callback that is invoked when the pay bill modal needs to be opened.
    /// </summary>
    /// <remarks>Assign a callback to this property to handle scenarios where the UI should display the pay
    /// bill modal. The callback will be triggered when a user initiates the action to view or make a payment for a bill.
    /// This property is typically used to decouple modal management from child components, allowing parent components to
    /// centrally control modal lifecycle and content.</remarks>
    [Parameter]
    public EventCallback<PayBillModalCallbackArgs> HandleOpenPayBillModal { get; set; }
}
