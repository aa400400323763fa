/*
 * Empty component type in this namespace that declares no members.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Applications
{
    public class _Imports : ComponentBase
    {
    }
}
