/*
 * Empty component class with no members and no rendered output.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments;
public class _Imports : ComponentBase
{

}
