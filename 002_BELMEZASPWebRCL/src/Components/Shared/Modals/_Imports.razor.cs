/*
 * Declares an empty component class in the modals namespace next to its namespace imports.
 */
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Shared.RCL.Modals;
using BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs;

using BELMEZA.SP.Web.RCL.Components.Shared.Modals.LoadingIndicator;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Modals
{
    public class _Imports : ComponentBase
    {
    }
}
