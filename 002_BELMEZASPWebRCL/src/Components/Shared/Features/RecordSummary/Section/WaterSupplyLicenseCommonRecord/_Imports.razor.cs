/*
 * Empty component class that adds no parameters and renders nothing.
 */
using Microsoft.AspNetCore.Components;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord;

public class _Imports : ComponentBase
{
}
