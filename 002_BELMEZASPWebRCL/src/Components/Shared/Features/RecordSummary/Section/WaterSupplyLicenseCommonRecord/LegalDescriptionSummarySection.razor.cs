/*
 * Renders the Legal Description section of a water supply license record summary as a definition
 * list inside a SummarySection. Every value comes from the record held by the base class. The
 * metes-and-bounds flag decides which rows appear: true adds the metes-and-bounds description,
 * false adds block and lot, and both show subdivision. A null flag shows only the flag row and the
 * lot size.
 */
using System.Diagnostics.CodeAnalysis;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord._Base;
using BELMEZA.SP.Web.Shared.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord;


public class LegalDescriptionSummarySection : WaterSupplyLicenseCommonRecordSectionBase
{
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<SummarySection>(0);
		builder.AddComponentParameter(1, "Title", "Legal Description");
		// The list is built in a separate RenderFragment that SummarySection renders as its child
		// content, so the record is read when that fragment runs.
		builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
		{
			var record = this.WaterSupplyLicenseCommonRecord;
			content.OpenElement(3, "dl");
			content.AddAttribute(4, "class", "row");
			content.OpenElement(5, "dt");
			content.AddAttribute(6, "class", "col-sm-4");
			content.AddContent(7, "Legal description is described in the metes and bounds system");
			content.CloseElement();
			content.AddMarkupContent(8, "\r\n        ");
			content.OpenElement(9, "dd");
			content.AddAttribute(10, "class", "col-sm-8");
			// A null flag yields null through the conditional access, so this cell renders empty.
			content.AddContent(11, record.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem?.ToYesOrNo());
			content.CloseElement();
			var isMetesAndBounds = record.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem;
			// Sequence numbers are fixed per source position, including inside the conditional
			// blocks, which lets the renderer diff rows that appear and disappear; any added row
			// needs its own unused number.
			if (isMetesAndBounds.HasValue)
			{
				if (isMetesAndBounds.Value)
				{
					content.OpenElement(12, "dt");
					content.AddAttribute(13, "class", "col-sm-4");
					content.AddContent(14, "Metes and bounds description");
					content.CloseElement();
					content.AddMarkupContent(15, "\r\n                ");
					content.OpenElement(16, "dd");
					content.AddAttribute(17, "class", "col-sm-8");
					content.AddContent(18, record.LegalDescriptionMetesAndBoundsDescription);
					content.CloseElement();
				}
				// Subdivision sits between the two branch-specific groups, so the row order is
				// description then subdivision when the flag is true, and subdivision, block, lot
				// when it is false.
				content.OpenElement(19, "dt");
				content.AddAttribute(20, "class", "col-sm-4");
				content.AddContent(21, "Subdivision");
				content.CloseElement();
				content.AddMarkupContent(22, "\r\n            ");
				content.OpenElement(23, "dd");
				content.AddAttribute(24, "class", "col-sm-8");
				content.AddContent(25, record.LegalDescriptionSubdivision);
				content.CloseElement();
				if (!isMetesAndBounds.Value)
				{
					content.OpenElement(26, "dt");
					content.AddAttribute(27, "class", "col-sm-4");
					content.AddContent(28, "Block");
					content.CloseElement();
					content.AddMarkupContent(29, "\r\n                ");
					content.OpenElement(30, "dd");
					content.AddAttribute(31, "class", "col-sm-8");
					content.AddContent(32, record.LegalDescriptionBlock);
					content.CloseElement();
					content.OpenElement(33, "dt");
					content.AddAttribute(34, "class", "col-sm-4");
					content.AddContent(35, "Lot");
					content.CloseElement();
					content.AddMarkupContent(36, "\r\n                ");
					content.OpenElement(37, "dd");
					content.AddAttribute(38, "class", "col-sm-8");
					content.AddContent(39, record.LegalDescriptionLot);
					content.CloseElement();
				}
			}
			content.OpenElement(40, "dt");
			content.AddAttribute(41, "class", "col-sm-4");
			content.AddContent(42, "Lot size");
			content.CloseElement();
			content.AddMarkupContent(43, "\r\n        ");
			content.OpenElement(44, "dd");
			content.AddAttribute(45, "class", "col-sm-8");
			// The lot size is a non-nullable number, because the format overload is called on it
			// directly; 12345 renders as "12,345 sq. ft." with the current culture's group
			// separator.
			content.AddContent(46, record.LegalDescriptionLotSizeInSqFt.ToString("#,##0") + " sq. ft.");
			content.CloseElement();
			content.CloseElement();
		}));
		builder.CloseComponent();
	}
}
