/*
 * Declares an empty component class that renders nothing of its own.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary;

public class _Imports : ComponentBase
{
}
