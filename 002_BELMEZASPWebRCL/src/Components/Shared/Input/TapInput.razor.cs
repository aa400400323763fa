/*
 * Renders two required select lists bound to Guid ids on WaterSupplyLicenseCommonRecord: the
 * requested tap size and whether taps already exist within the property's boundaries. Options for
 * each come from lists held by ApplicationState, with a blank option first. Each selection is
 * written back through its ValueChanged callback and checked by a ValidationMessage for the same
 * property.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Input;
/// <summary>
/// Overrides only BuildRenderTree and declares no state of its own; everything it binds lives on
/// WaterSupplyLicenseCommonRecord.
/// </summary>
public class TapInput : Components._Base.WaterSupplyLicenseInputBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<_Shared.FormGroup>(0);
        builder.AddComponentParameter(1, "Title", "Requested tap size");
        builder.AddComponentParameter(2, "IsRequired", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(groupBuilder =>
        {
            // InputSelect<Guid?> parses the chosen option's value text back into a Guid, and the
            // blank option into null, so an unselected list leaves TapSizeValueId null.
            groupBuilder.OpenComponent<InputSelect<Guid?>>(4);
            // Only this first select routes clicks to the inherited OnSelectValueChanged; the
            // existing-taps select below has no click handler.
            groupBuilder.AddComponentParameter(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSelectValueChanged));
            groupBuilder.AddComponentParameter(6, "class", "form-control");
            groupBuilder.AddComponentParameter(7, "Value", WaterSupplyLicenseCommonRecord.TapSizeValueId);
            groupBuilder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<Guid?>(this, value =>
            {
                WaterSupplyLicenseCommonRecord.TapSizeValueId = value;
            }));
            groupBuilder.AddComponentParameter(9, "ValueExpression", (Expression<Func<Guid?>>)(() => WaterSupplyLicenseCommonRecord.TapSizeValueId));
            groupBuilder.AddComponentParameter(10, "ChildContent", (RenderFragment)(optionsBuilder =>
            {
                optionsBuilder.AddMarkupContent(11, "<option value></option>");
                // A null or empty list renders just the blank option, and the null check keeps
                // Any() from running on null.
                if (ApplicationState.TapSizeValues != null && ApplicationState.TapSizeValues.Any())
                {
                    // Each option reuses sequence numbers 12 to 14 and is matched by its position
                    // in the list, so the options appear in list order; a value's Id is rendered
                    // as its standard Guid text, which is what InputSelect parses when it is
                    // chosen.
                    foreach (TapSizeValue tapSizeValue in ApplicationState.TapSizeValues)
                    {
                        optionsBuilder.OpenElement(12, "option");
                        optionsBuilder.AddAttribute(13, "value", tapSizeValue.Id);
                        optionsBuilder.AddContent(14, tapSizeValue.Value);
                        optionsBuilder.CloseElement();
                    }
                }
            }));
            groupBuilder.CloseComponent();
            groupBuilder.AddMarkupContent(15, "\r\n    ");
            groupBuilder.OpenElement(16, "div");
            groupBuilder.AddAttribute(17, "class", "text-danger mt-1");
            groupBuilder.OpenComponent<ValidationMessage<Guid?>>(18);
            groupBuilder.AddComponentParameter(19, "For", (Expression<Func<Guid?>>)(() => WaterSupplyLicenseCommonRecord.TapSizeValueId));
            groupBuilder.CloseComponent();
            groupBuilder.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(20, "\r\n\r\n");

        builder.OpenComponent<_Shared.FormGroup>(21);
        builder.AddComponentParameter(22, "Title", "Are there any existing taps within the property's legal description boundaries?");
        builder.AddComponentParameter(23, "IsRequired", true);
        builder.AddAttribute(24, "ChildContent", (RenderFragment)(groupBuilder =>
        {
            // Same pattern as the tap size select, but bound to
            // TapAreExistingTapsWithinPropertyBoundariesId and filled from
            // NoYesUnsureAnswerValues; the answer is stored as that value's Id, not its text.
            groupBuilder.OpenComponent<InputSelect<Guid?>>(25);
            groupBuilder.AddComponentParameter(26, "class", "form-control");
            groupBuilder.AddComponentParameter(27, "Value", WaterSupplyLicenseCommonRecord.TapAreExistingTapsWithinPropertyBoundariesId);
            groupBuilder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<Guid?>(this, value =>
            {
                WaterSupplyLicenseCommonRecord.TapAreExistingTapsWithinPropertyBoundariesId = value;
            }));
            groupBuilder.AddComponentParameter(29, "ValueExpression", (Expression<Func<Guid?>>)(() => WaterSupplyLicenseCommonRecord.TapAreExistingTapsWithinPropertyBoundariesId));
            groupBuilder.AddComponentParameter(30, "ChildContent", (RenderFragment)(optionsBuilder =>
            {
                optionsBuilder.AddMarkupContent(31, "<option value></option>");
                // Same null and empty guard as above: with no answer values only the blank option
                // renders.
                if (ApplicationState.NoYesUnsureAnswerValues != null && ApplicationState.NoYesUnsureAnswerValues.Any())
                {
                    foreach (NoYesUnsureAnswerValue answerValue in ApplicationState.NoYesUnsureAnswerValues)
                    {
                        optionsBuilder.OpenElement(32, "option");
                        optionsBuilder.AddAttribute(33, "value", answerValue.Id);
                        optionsBuilder.AddContent(34, answerValue.Value);
                        optionsBuilder.CloseElement();
                    }
                }
            }));
            groupBuilder.CloseComponent();
            groupBuilder.AddMarkupContent(35, "\r\n    ");
            groupBuilder.OpenElement(36, "div");
            groupBuilder.AddAttribute(37, "class", "text-danger mt-1");
            // For must name the same property as ValueExpression above, otherwise messages for
            // this select would not appear here.
            groupBuilder.OpenComponent<ValidationMessage<Guid?>>(38);
            groupBuilder.AddComponentParameter(39, "For", (Expression<Func<Guid?>>)(() => WaterSupplyLicenseCommonRecord.TapAreExistingTapsWithinPropertyBoundariesId));
            groupBuilder.CloseComponent();
            groupBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }
}
