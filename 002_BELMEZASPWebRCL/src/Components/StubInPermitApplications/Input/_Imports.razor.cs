/*
 * Declares an empty component class in this namespace, with no members.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input;

public class _Imports : ComponentBase
{
}
