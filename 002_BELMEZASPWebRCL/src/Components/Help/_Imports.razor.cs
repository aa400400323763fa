/*
 * Declares an empty component class with no markup, parameters or behavior.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Help;

public class _Imports : ComponentBase
{
}
