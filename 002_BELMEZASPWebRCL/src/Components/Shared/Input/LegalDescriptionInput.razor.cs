/*
 * Renders the legal-description part of a water supply license form as form groups bound to
 * properties of WaterSupplyLicenseCommonRecord. A Yes/No question on whether the metes and bounds
 * system is used decides which fields follow. Yes adds a metes and bounds description and a
 * subdivision, No adds a subdivision, a block and a lot, and an unanswered question adds none of
 * them. Each field writes straight back to the record through its ValueChanged callback, which
 * re-renders this component so the conditional fields change at once. Lot size is shown in every
 * case.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Net.Http;
using System.Text.Json;
using static System.Net.Mime.MediaTypeNames;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Input;
/// <summary>
/// Overrides only BuildRenderTree and declares no state of its own; everything it binds lives on
/// WaterSupplyLicenseCommonRecord.
/// </summary>
public class LegalDescriptionInput : Components._Base.WaterSupplyLicenseInputBase
{
    /// <summary>
    /// Builds the tree by hand with fixed sequence numbers, one per source position. The renderer's
    /// diff matches frames by these numbers, so each must stay constant and unique across renders.
    /// Renumbering or reusing them inside the branches below would make the diff rebuild or
    /// mismatch fields when the answer changes.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<_Shared.FormGroup>(0);
        builder.AddComponentParameter(1, "Title", "Legal description is described in the metes and bounds system");
        builder.AddComponentParameter(2, "IsRequired", true);
        // The group's content is a RenderFragment lambda, so it reads the record when FormGroup
        // renders it, not when this method runs.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(groupBuilder =>
        {
            groupBuilder.OpenComponent<NullableBooleanSelect>(4);
            // Clicks on the select go to the inherited OnSelectValueChanged; the callback is
            // created with this component as receiver, so this component re-renders after the
            // handler returns.
            groupBuilder.AddComponentParameter(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSelectValueChanged));
            groupBuilder.AddComponentParameter(6, "class", "form-control");
            groupBuilder.AddComponentParameter(7, "Value", WaterSupplyLicenseCommonRecord.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem);
            // Writing the value into the record and then re-rendering this component, the
            // callback's receiver, is what makes the branches below appear or disappear; for
            // example, choosing Yes sets the property to true and the next render adds the metes
            // and bounds and subdivision groups.
            groupBuilder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value =>
            {
                WaterSupplyLicenseCommonRecord.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem = value;
            }));
            // ValueExpression lets the input find its field in the cascading EditContext, so
            // validation state and CSS classes are tracked for this property; it must name the
            // same property as Value and as the ValidationMessage below.
            groupBuilder.AddComponentParameter(9, "ValueExpression", (Expression<Func<bool?>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem));
            groupBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(optionsBuilder =>
            {
                // The blank option comes first so an unanswered record has a matching entry; the
                // other two use the text that bool.ToString() produces for false and true.
                optionsBuilder.AddMarkupContent(11, "<option value></option>\r\n        ");
                optionsBuilder.AddMarkupContent(12, "<option value=\"False\">No</option>\r\n        ");
                optionsBuilder.AddMarkupContent(13, "<option value=\"True\">Yes</option>");
            }));
            groupBuilder.CloseComponent();
            groupBuilder.AddMarkupContent(14, "\r\n    ");
            groupBuilder.OpenElement(15, "div");
            groupBuilder.AddAttribute(16, "class", "text-danger mt-1");
            // Shows the EditContext messages for the field that For names, placed right under the
            // select.
            groupBuilder.OpenComponent<ValidationMessage<bool?>>(17);
            groupBuilder.AddComponentParameter(18, "For", (Expression<Func<bool?>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem));
            groupBuilder.CloseComponent();
            groupBuilder.CloseElement();
        }));
        builder.CloseComponent();

        // Null means the question is unanswered; then none of the location fields render, only the
        // lot size at the end.
        if (WaterSupplyLicenseCommonRecord.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem.HasValue)
        {
            // Yes (true) adds the free-text metes and bounds description ahead of the subdivision
            // field.
            if (WaterSupplyLicenseCommonRecord.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem.Value)
            {
                // Sequence numbers 19 to 32 belong to this branch alone, so when it drops out the
                // diff removes just these frames.
                builder.OpenComponent<_Shared.FormGroup>(19);
                builder.AddComponentParameter(20, "Title", "Metes and bounds description");
                builder.AddComponentParameter(21, "IsRequired", true);
                builder.AddAttribute(22, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<InputText>(23);
                    groupBuilder.AddComponentParameter(24, "class", "form-control");
                    groupBuilder.AddComponentParameter(25, "Value", WaterSupplyLicenseCommonRecord.LegalDescriptionMetesAndBoundsDescription);
                    groupBuilder.AddComponentParameter(26, "ValueChanged", EventCallback.Factory.Create<string>(this, value =>
                    {
                        WaterSupplyLicenseCommonRecord.LegalDescriptionMetesAndBoundsDescription = value;
                    }));
                    groupBuilder.AddComponentParameter(27, "ValueExpression", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionMetesAndBoundsDescription));
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(28, "\r\n            ");
                    groupBuilder.OpenElement(29, "div");
                    groupBuilder.AddAttribute(30, "class", "text-danger mt-1");
                    groupBuilder.OpenComponent<ValidationMessage<string>>(31);
                    groupBuilder.AddComponentParameter(32, "For", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionMetesAndBoundsDescription));
                    groupBuilder.CloseComponent();
                    groupBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }

            // Subdivision renders for both answers, so it sits outside the true and false checks
            // but inside the HasValue check; with false, for example, the order is Subdivision,
            // Block, Lot, then Lot size.
            builder.OpenComponent<_Shared.FormGroup>(33);
            builder.AddComponentParameter(34, "Title", "Subdivision");
            builder.AddComponentParameter(35, "IsRequired", true);
            builder.AddAttribute(36, "ChildContent", (RenderFragment)(groupBuilder =>
            {
                groupBuilder.OpenComponent<InputText>(37);
                groupBuilder.AddComponentParameter(38, "class", "form-control");
                groupBuilder.AddComponentParameter(39, "Value", WaterSupplyLicenseCommonRecord.LegalDescriptionSubdivision);
                groupBuilder.AddComponentParameter(40, "ValueChanged", EventCallback.Factory.Create<string>(this, value =>
                {
                    WaterSupplyLicenseCommonRecord.LegalDescriptionSubdivision = value;
                }));
                groupBuilder.AddComponentParameter(41, "ValueExpression", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionSubdivision));
                groupBuilder.CloseComponent();
                groupBuilder.AddMarkupContent(42, "\r\n        ");
                groupBuilder.OpenElement(43, "div");
                groupBuilder.AddAttribute(44, "class", "text-danger mt-1");
                groupBuilder.OpenComponent<ValidationMessage<string>>(45);
                groupBuilder.AddComponentParameter(46, "For", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionSubdivision));
                groupBuilder.CloseComponent();
                groupBuilder.CloseElement();
            }));
            builder.CloseComponent();

            // The value is tested again rather than through an else, because Subdivision must sit
            // between the true-only group and the false-only groups in the rendered order.
            if (!WaterSupplyLicenseCommonRecord.LegalDescriptionIsDescribedInTheMetesAndBoundsSystem.Value)
            {
                builder.OpenComponent<_Shared.FormGroup>(47);
                builder.AddComponentParameter(48, "Title", "Block");
                builder.AddComponentParameter(49, "IsRequired", true);
                builder.AddAttribute(50, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<InputText>(51);
                    groupBuilder.AddComponentParameter(52, "class", "form-control");
                    groupBuilder.AddComponentParameter(53, "Value", WaterSupplyLicenseCommonRecord.LegalDescriptionBlock);
                    groupBuilder.AddComponentParameter(54, "ValueChanged", EventCallback.Factory.Create<string>(this, value =>
                    {
                        WaterSupplyLicenseCommonRecord.LegalDescriptionBlock = value;
                    }));
                    groupBuilder.AddComponentParameter(55, "ValueExpression", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionBlock));
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(56, "\r\n            ");
                    groupBuilder.OpenElement(57, "div");
                    groupBuilder.AddAttribute(58, "class", "text-danger mt-1");
                    groupBuilder.OpenComponent<ValidationMessage<string>>(59);
                    groupBuilder.AddComponentParameter(60, "For", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionBlock));
                    groupBuilder.CloseComponent();
                    groupBuilder.CloseElement();
                }));
                builder.CloseComponent();

                builder.OpenComponent<_Shared.FormGroup>(61);
                builder.AddComponentParameter(62, "Title", "Lot");
                builder.AddComponentParameter(63, "IsRequired", true);
                builder.AddAttribute(64, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<InputText>(65);
                    groupBuilder.AddComponentParameter(66, "class", "form-control");
                    groupBuilder.AddComponentParameter(67, "Value", WaterSupplyLicenseCommonRecord.LegalDescriptionLot);
                    groupBuilder.AddComponentParameter(68, "ValueChanged", EventCallback.Factory.Create<string>(this, value =>
                    {
                        WaterSupplyLicenseCommonRecord.LegalDescriptionLot = value;
                    }));
                    groupBuilder.AddComponentParameter(69, "ValueExpression", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionLot));
                    groupBuilder.CloseComponent();
                    groupBuilder.AddMarkupContent(70, "\r\n            ");
                    groupBuilder.OpenElement(71, "div");
                    groupBuilder.AddAttribute(72, "class", "text-danger mt-1");
                    groupBuilder.OpenComponent<ValidationMessage<string>>(73);
                    groupBuilder.AddComponentParameter(74, "For", (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionLot));
                    groupBuilder.CloseComponent();
                    groupBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }
        }

        // Lot size is outside every condition, so it renders whatever the answer is, including
        // none.
        builder.OpenComponent<_Shared.FormGroup>(75);
        builder.AddComponentParameter(76, "Title", "Lot size");
        builder.AddComponentParameter(77, "IsRequired", true);
        builder.AddAttribute(78, "ChildContent", (RenderFragment)(groupBuilder =>
        {
            // Binds a non-nullable int, so an empty or unparsable entry cannot be stored;
            // InputNumber records a parse error in the EditContext instead and the record keeps
            // its last value.
            groupBuilder.OpenComponent<InputNumber<int>>(79);
            groupBuilder.AddComponentParameter(80, "class", "form-control");
            // min and max are unmatched parameters, which InputNumber passes on as attributes of
            // the rendered input, so the browser's number control is bounded to 1 through
            // 20,000,000.
            groupBuilder.AddComponentParameter(81, "min", "1");
            groupBuilder.AddComponentParameter(82, "max", "20000000");
            groupBuilder.AddComponentParameter(83, "Value", WaterSupplyLicenseCommonRecord.LegalDescriptionLotSizeInSqFt);
            groupBuilder.AddComponentParameter(84, "ValueChanged", EventCallback.Factory.Create<int>(this, value =>
            {
                WaterSupplyLicenseCommonRecord.LegalDescriptionLotSizeInSqFt = value;
            }));
            groupBuilder.AddComponentParameter(85, "ValueExpression", (Expression<Func<int>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionLotSizeInSqFt));
            groupBuilder.CloseComponent();
            groupBuilder.AddMarkupContent(86, "\r\n    ");
            // The unit label follows the input, so the number entered is read as square feet,
            // matching the property it binds.
            groupBuilder.AddMarkupContent(87, "<span class=\"font-size-h6\">sq. ft.</span>\r\n    ");
            groupBuilder.OpenElement(88, "div");
            groupBuilder.AddAttribute(89, "class", "text-danger mt-1");
            groupBuilder.OpenComponent<ValidationMessage<int>>(90);
            groupBuilder.AddComponentParameter(91, "For", (Expression<Func<int>>)(() => WaterSupplyLicenseCommonRecord.LegalDescriptionLotSizeInSqFt));
            groupBuilder.CloseComponent();
            groupBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }
}
