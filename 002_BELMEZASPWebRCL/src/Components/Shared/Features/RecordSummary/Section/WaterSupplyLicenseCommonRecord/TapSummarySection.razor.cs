/*
 * Renders the Tap section of a water supply license record summary: a definition list inside a
 * SummarySection titled Tap, with the requested tap size and whether existing taps lie within the
 * property's legal description boundaries.
 */
using System.Diagnostics.CodeAnalysis;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord._Base;
using BELMEZA.SP.Web.Shared.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord;


public class TapSummarySection : WaterSupplyLicenseCommonRecordSectionBase
{
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<SummarySection>(0);
		builder.AddComponentParameter(1, "Title", "Tap");
		// The list is passed as SummarySection's ChildContent fragment, and the record is read
		// when that fragment runs.
		builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
		{
			var record = this.WaterSupplyLicenseCommonRecord;
			content.OpenElement(3, "dl");
			content.AddAttribute(4, "class", "row");
			content.OpenElement(5, "dt");
			content.AddAttribute(6, "class", "col-sm-4");
			content.AddContent(7, "Requested tap size");
			content.CloseElement();
			content.AddMarkupContent(8, "\r\n        ");
			content.OpenElement(9, "dd");
			content.AddAttribute(10, "class", "col-sm-8");
			// Both answers are lookup objects whose Value text is shown; a null lookup gives null
			// through the conditional access and leaves its cell empty.
			content.AddContent(11, record.TapSizeValue?.Value);
			content.CloseElement();
			content.AddMarkupContent(12, "\r\n\r\n        ");
			content.OpenElement(13, "dt");
			content.AddAttribute(14, "class", "col-sm-4");
			content.AddContent(15, "Are there any existing taps within the property's legal description boundaries?");
			content.CloseElement();
			content.AddMarkupContent(16, "\r\n        ");
			content.OpenElement(17, "dd");
			content.AddAttribute(18, "class", "col-sm-8");
			content.AddContent(19, record.TapAreExistingTapsWithinPropertyBoundariesValue?.Value);
			content.CloseElement();
			content.CloseElement();
		}));
		builder.CloseComponent();
	}
}
