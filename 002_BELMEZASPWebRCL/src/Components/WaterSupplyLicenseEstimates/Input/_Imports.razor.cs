/*
 * Empty component class for the Input folder's _Imports.razor file.
 */
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input;

public class _Imports : ComponentBase
{ }
