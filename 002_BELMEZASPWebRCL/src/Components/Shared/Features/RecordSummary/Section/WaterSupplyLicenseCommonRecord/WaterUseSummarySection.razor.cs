/*
 * Renders the Water Use section of a water supply license record summary. The rows it shows depend
 * on the water use type string that the parent passes in, not on a value from the record. After
 * the type row, a fire-protection question appears for most types. Then an exact, case-sensitive
 * string match adds at most one type-specific group. A type that matches no branch shows only the
 * common rows. The record supplies every other value.
 */
using System.Diagnostics.CodeAnalysis;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord._Base;
using BELMEZA.SP.Web.Shared.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace BELMEZA.SP.Web.RCL.Components.Shared.Features.RecordSummary.Section.WaterSupplyLicenseCommonRecord;


public class WaterUseSummarySection : WaterSupplyLicenseCommonRecordSectionBase
{
	/// <summary>
	/// The selected type text is compared exactly against fixed labels, so a value that differs in
	/// case or spacing matches no branch.
	/// </summary>
	[Parameter]
	public string? SelectedWaterUseTypeValue { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<SummarySection>(0);
		builder.AddComponentParameter(1, "Title", "Water Use");
		builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
		{
			var record = this.WaterSupplyLicenseCommonRecord;
			var waterUseType = this.SelectedWaterUseTypeValue;
			content.OpenElement(3, "dl");
			content.AddAttribute(4, "class", "row");
			content.OpenElement(5, "dt");
			content.AddAttribute(6, "class", "col-sm-4");
			content.AddContent(7, "Water use type");
			content.CloseElement();
			content.AddMarkupContent(8, "\r\n        ");
			content.OpenElement(9, "dd");
			content.AddAttribute(10, "class", "col-sm-8");
			content.AddContent(11, waterUseType);
			content.CloseElement();
			// A null or empty type skips every conditional row, which leaves a one-row list.
			if (!string.IsNullOrEmpty(waterUseType))
			{
				// Fire protection only and Irrigation skip the fire-protection question, and every
				// other non-empty type shows it, including types that match no later branch. For
				// example, Commercial shows the question and then Type of business, while
				// Irrigation shows only Irrigable area.
				if (waterUseType != "Fire protection only" && waterUseType != "Irrigation")
				{
					content.OpenElement(12, "dt");
					content.AddAttribute(13, "class", "col-sm-4");
					content.AddContent(14, "Is fire protection required for this property?");
					content.CloseElement();
					content.AddMarkupContent(15, "\r\n                ");
					content.OpenElement(16, "dd");
					content.AddAttribute(17, "class", "col-sm-8");
					content.AddContent(18, record.WaterUseIsFireProtectionRequiredForProperty?.ToYesOrNo());
					content.CloseElement();
				}
				// The else-if chain is exclusive, so only the first matching type adds its group;
				// Fire protection only matches none of these branches and adds nothing after the
				// type row.
				if (waterUseType == "Single family residence")
				{
					content.OpenElement(19, "dt");
					content.AddAttribute(20, "class", "col-sm-4");
					content.AddContent(21, "Single family residence area");
					content.CloseElement();
					content.AddMarkupContent(22, "\r\n                ");
					content.OpenElement(23, "dd");
					content.AddAttribute(24, "class", "col-sm-8");
					// A missing area shows an empty string, while 2500 becomes "2,500 sq. ft."
					// with the current culture's group separator.
					content.AddContent(25, record.WaterUseSingleFamilyResidenceAreaInSqFt.HasValue ? record.WaterUseSingleFamilyResidenceAreaInSqFt.Value.ToString("#,##0") + " sq. ft." : "");
					content.CloseElement();
					content.OpenElement(26, "dt");
					content.AddAttribute(27, "class", "col-sm-4");
					content.AddContent(28, "Is there an accessory dwelling unit?");
					content.CloseElement();
					content.AddMarkupContent(29, "\r\n                ");
					content.OpenElement(30, "dd");
					content.AddAttribute(31, "class", "col-sm-8");
					content.AddContent(32, record.WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit?.ToYesOrNo());
					content.CloseElement();
				}
				else if (waterUseType == "Mixed use building")
				{
					content.OpenElement(33, "dt");
					content.AddAttribute(34, "class", "col-sm-4");
					content.AddContent(35, "Number of residential units");
					content.CloseElement();
					content.AddMarkupContent(36, "\r\n                ");
					content.OpenElement(37, "dd");
					content.AddAttribute(38, "class", "col-sm-8");
					// N0 formats the count with group separators and no decimals, so 1200 shows as
					// "1,200", and a missing count shows empty.
					content.AddContent(39, record.WaterUseMixedUseBuildingNumberOfResidentialUnits.HasValue ? record.WaterUseMixedUseBuildingNumberOfResidentialUnits.Value.ToString("N0") : "");
					content.CloseElement();
					content.OpenElement(40, "dt");
					content.AddAttribute(41, "class", "col-sm-4");
					content.AddContent(42, "Commercial area");
					content.CloseElement();
					content.AddMarkupContent(43, "\r\n                ");
					content.OpenElement(44, "dd");
					content.AddAttribute(45, "class", "col-sm-8");
					content.AddContent(46, record.WaterUseMixedUseBuildingCommercialAreaInSqFt.HasValue ? record.WaterUseMixedUseBuildingCommercialAreaInSqFt.Value.ToString("#,##0") + " sq. ft." : "");
					content.CloseElement();
				}
				else if (waterUseType == "Irrigation")
				{
					content.OpenElement(47, "dt");
					content.AddAttribute(48, "class", "col-sm-4");
					content.AddContent(49, "Irrigable area");
					content.CloseElement();
					content.AddMarkupContent(50, "\r\n                ");
					content.OpenElement(51, "dd");
					content.AddAttribute(52, "class", "col-sm-8");
					content.AddContent(53, record.WaterUseIrrigableAreaInSqFt.HasValue ? record.WaterUseIrrigableAreaInSqFt.Value.ToString("#,##0") + " sq. ft." : "");
					content.CloseElement();
				}
				else if (waterUseType == "Non-potable")
				{
					content.OpenElement(54, "dt");
					content.AddAttribute(55, "class", "col-sm-4");
					content.AddContent(56, "Type of use");
					content.CloseElement();
					content.AddMarkupContent(57, "\r\n                ");
					content.OpenElement(58, "dd");
					content.AddAttribute(59, "class", "col-sm-8");
					content.AddContent(60, record.WaterUseNonPotableTypeOfUseValue?.Value);
					content.CloseElement();
					// This nested row depends on the record's own non-potable type of use, not on
					// the selected type. The null check runs first, so a missing lookup skips the
					// row before Value is read.
					if (record.WaterUseNonPotableTypeOfUseValue != null && record.WaterUseNonPotableTypeOfUseValue.Value == "Irrigation")
					{
						content.OpenElement(61, "dt");
						content.AddAttribute(62, "class", "col-sm-4");
						content.AddContent(63, "Irrigable area");
						content.CloseElement();
						content.AddMarkupContent(64, "\r\n                    ");
						content.OpenElement(65, "dd");
						content.AddAttribute(66, "class", "col-sm-8");
						// This uses the non-potable irrigable area field, which is separate from
						// the field shown for the Irrigation type.
						content.AddContent(67, record.WaterUseNonPotableIrrigableAreaInSqFt.HasValue ? record.WaterUseNonPotableIrrigableAreaInSqFt.Value.ToString("#,##0") + " sq. ft." : "");
						content.CloseElement();
					}
				}
				else if (waterUseType == "Multi-family residential")
				{
					content.OpenElement(68, "dt");
					content.AddAttribute(69, "class", "col-sm-4");
					content.AddContent(70, "Number of units");
					content.CloseElement();
					content.AddMarkupContent(71, "\r\n                ");
					content.OpenElement(72, "dd");
					content.AddAttribute(73, "class", "col-sm-8");
					content.AddContent(74, record.WaterUseNumberOfMultiFamilyResidentialUnits.HasValue ? record.WaterUseNumberOfMultiFamilyResidentialUnits.Value.ToString("N0") : "");
					content.CloseElement();
				}
				else if (waterUseType == "Commercial")
				{
					content.OpenElement(75, "dt");
					content.AddAttribute(76, "class", "col-sm-4");
					content.AddContent(77, "Type of business");
					content.CloseElement();
					content.AddMarkupContent(78, "\r\n                ");
					content.OpenElement(79, "dd");
					content.AddAttribute(80, "class", "col-sm-8");
					content.AddContent(81, record.WaterUseCommercialTypeOfBusiness);
					content.CloseElement();
				}
			}
			// This closes the dl opened at the top; each branch has already closed its own dt and
			// dd elements, so the nesting stays balanced whichever rows were added.
			content.CloseElement();
		}));
		builder.CloseComponent();
	}
}
