/*
 * Base component for the water supply license summary sections; it holds the record that each
 * section reads and renders.
 */
using System.Diagnostics.CodeAnalysis;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.Shared.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord._Base;


public class WaterSupplyLicenseCommonRecordSectionBase : ComponentBase
{
	/// <summary>
	/// The parent sets this record, and the sections read its members directly, so rendering needs
	/// it to be supplied.
	/// </summary>
	[Parameter]
	public IWaterSupplyLicenseCommonRecord WaterSupplyLicenseCommonRecord { get; set; }
}
