/*
 * Empty component class in this namespace, with no members or rendering.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files
{
    public class _Imports : ComponentBase
    {
    }
}
