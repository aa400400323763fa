/*
 * Builds the water-use section of a water supply license form as a hand-written Blazor render
 * tree. It first shows a select for the water use type, then adds follow-up fields picked by the
 * text of the selected type. Each input binds to a field of WaterSupplyLicenseCommonRecord through
 * a Value, ValueChanged and ValueExpression triple, so an edit writes back to the record and the
 * next render shows the fields that match the new choice. Private helpers each build one FormGroup
 * wrapper or one kind of input, and each input is followed by a ValidationMessage bound to the
 * same field expression. Option lists and the text of selected values come from ApplicationState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using BELMEZA.SP.Web.RCL.Controls;
using BELMEZA.SP.Web.Shared.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Input;

public class WaterUseInput : WaterSupplyLicenseInputBase
{
    /// <summary>
    /// These constants are compared with the text of a selected value, not its Id. Irrigation is
    /// matched both as a top-level water use type and as a non-potable type of use.
    /// </summary>
    private const string FireProtectionOnly = "Fire protection only";
    private const string Irrigation = "Irrigation";

    /// <summary>
    /// Form groups use base sequence numbers that step by 10, because AddFormGroup uses offsets +1
    /// to +3 from its base. For example, group 20 uses 20 to 23 and the next group starts at 30.
    /// This keeps frames from colliding and keeps each case's groups distinct when the type changes
    /// between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The filter drops the "Fire protection only" option only when IsEstimate is true.
        // Otherwise every option from the list is shown.
        AddFormGroup(builder, 0, "Water use type", true, content =>
            AddValueSelect(content,
                WaterSupplyLicenseCommonRecord.WaterUseTypeValueId,
                value => WaterSupplyLicenseCommonRecord.WaterUseTypeValueId = value,
                () => WaterSupplyLicenseCommonRecord.WaterUseTypeValueId,
                () => ApplicationState.WaterUseTypeValues,
                option => !IsEstimate || option.Value != FireProtectionOnly));

        // Until a type is chosen, only the type select is rendered.
        if (!WaterSupplyLicenseCommonRecord.WaterUseTypeValueId.HasValue)
            return;

        // If the selected Id yields no text, the method stops here and only the select is shown.
        string waterUseType = WaterSupplyLicenseCommonRecord.GetSelectedWaterUseTypeValue(ApplicationState);
        if (string.IsNullOrEmpty(waterUseType))
            return;

        // The fire protection question appears for every type except "Fire protection only" and
        // "Irrigation". It is not marked required.
        if (waterUseType != FireProtectionOnly && waterUseType != Irrigation)
        {
            AddFormGroup(builder, 10, "Is fire protection required for this property?", false, content =>
                AddYesNoSelect(content,
                    WaterSupplyLicenseCommonRecord.WaterUseIsFireProtectionRequiredForProperty,
                    value => WaterSupplyLicenseCommonRecord.WaterUseIsFireProtectionRequiredForProperty = value,
                    () => WaterSupplyLicenseCommonRecord.WaterUseIsFireProtectionRequiredForProperty));
        }

        // Cases match the exact displayed text. A type whose text matches no case gets only the
        // fields added above.
        switch (waterUseType)
        {
            case "Commercial":
                AddFormGroup(builder, 20, "Type of business", true, content =>
                {
                    // Sequence numbers restart at 0 here because this fragment is rendered as
                    // FormGroup's ChildContent, not into this component's top-level sequence.
                    content.OpenComponent<InputText>(0);
                    content.AddComponentParameter(1, "class", "form-control");
                    content.AddComponentParameter(2, "Value", WaterSupplyLicenseCommonRecord.WaterUseCommercialTypeOfBusiness);
                    content.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this,
                        value => WaterSupplyLicenseCommonRecord.WaterUseCommercialTypeOfBusiness = value));
                    content.AddComponentParameter(4, "ValueExpression",
                        (Expression<Func<string>>)(() => WaterSupplyLicenseCommonRecord.WaterUseCommercialTypeOfBusiness));
                    content.CloseComponent();
                    // This is only whitespace markup between the input and its validation message.
                    content.AddMarkupContent(5, "\r\n                ");
                    AddValidationMessage(content, 6, () => WaterSupplyLicenseCommonRecord.WaterUseCommercialTypeOfBusiness);
                });
                break;

            case Irrigation:
                AddFormGroup(builder, 30, "Irrigable area", true, content =>
                    AddAreaInput(content,
                        WaterSupplyLicenseCommonRecord.WaterUseIrrigableAreaInSqFt,
                        value => WaterSupplyLicenseCommonRecord.WaterUseIrrigableAreaInSqFt = value,
                        () => WaterSupplyLicenseCommonRecord.WaterUseIrrigableAreaInSqFt));
                break;

            case "Mixed use building":
                AddFormGroup(builder, 40, "Number of residential units", true, content =>
                    AddUnitCountInput(content, "1",
                        WaterSupplyLicenseCommonRecord.WaterUseMixedUseBuildingNumberOfResidentialUnits,
                        value => WaterSupplyLicenseCommonRecord.WaterUseMixedUseBuildingNumberOfResidentialUnits = value,
                        () => WaterSupplyLicenseCommonRecord.WaterUseMixedUseBuildingNumberOfResidentialUnits));
                AddFormGroup(builder, 50, "Commercial area", true, content =>
                    AddAreaInput(content,
                        WaterSupplyLicenseCommonRecord.WaterUseMixedUseBuildingCommercialAreaInSqFt,
                        value => WaterSupplyLicenseCommonRecord.WaterUseMixedUseBuildingCommercialAreaInSqFt = value,
                        () => WaterSupplyLicenseCommonRecord.WaterUseMixedUseBuildingCommercialAreaInSqFt));
                break;

            case "Multi-family residential":
                AddFormGroup(builder, 60, "Number of units", true, content =>
                    AddUnitCountInput(content, "2",
                        WaterSupplyLicenseCommonRecord.WaterUseNumberOfMultiFamilyResidentialUnits,
                        value => WaterSupplyLicenseCommonRecord.WaterUseNumberOfMultiFamilyResidentialUnits = value,
                        () => WaterSupplyLicenseCommonRecord.WaterUseNumberOfMultiFamilyResidentialUnits));
                break;

            case "Non-potable":
                AddFormGroup(builder, 70, "Type of use", true, content =>
                    AddValueSelect(content,
                        WaterSupplyLicenseCommonRecord.WaterUseNonPotableTypeOfUseValueId,
                        value => WaterSupplyLicenseCommonRecord.WaterUseNonPotableTypeOfUseValueId = value,
                        () => WaterSupplyLicenseCommonRecord.WaterUseNonPotableTypeOfUseValueId,
                        () => ApplicationState.WaterUseNonPotableTypeOfUseValues,
                        _ => true));

                // The irrigable area follow-up appears only when a type of use is chosen and its
                // text is "Irrigation". It writes to a separate non-potable field, not to
                // WaterUseIrrigableAreaInSqFt.
                if (WaterSupplyLicenseCommonRecord.WaterUseNonPotableTypeOfUseValueId.HasValue)
                {
                    string typeOfUse = WaterSupplyLicenseCommonRecord.GetWaterUseNonPotableTypeOfUseValue(ApplicationState);
                    if (typeOfUse == Irrigation)
                    {
                        AddFormGroup(builder, 80, "Irrigable area", true, content =>
                            AddAreaInput(content,
                                WaterSupplyLicenseCommonRecord.WaterUseNonPotableIrrigableAreaInSqFt,
                                value => WaterSupplyLicenseCommonRecord.WaterUseNonPotableIrrigableAreaInSqFt = value,
                                () => WaterSupplyLicenseCommonRecord.WaterUseNonPotableIrrigableAreaInSqFt));
                    }
                }
                break;

            case "Single family residence":
                // Both single family residence groups are passed isRequired false.
                AddFormGroup(builder, 90, "Single family residence area", false, content =>
                    AddAreaInput(content,
                        WaterSupplyLicenseCommonRecord.WaterUseSingleFamilyResidenceAreaInSqFt,
                        value => WaterSupplyLicenseCommonRecord.WaterUseSingleFamilyResidenceAreaInSqFt = value,
                        () => WaterSupplyLicenseCommonRecord.WaterUseSingleFamilyResidenceAreaInSqFt));
                AddFormGroup(builder, 100, "Is there an accessory dwelling unit?", false, content =>
                    AddYesNoSelect(content,
                        WaterSupplyLicenseCommonRecord.WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit,
                        value => WaterSupplyLicenseCommonRecord.WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit = value,
                        () => WaterSupplyLicenseCommonRecord.WaterUseSingleFamilyResidenceHasAccessoryDwellingUnit));
                break;
        }
    }

    /// <summary>
    /// This wraps content in a FormGroup with a title, and it claims sequence through sequence + 3.
    /// IsRequired is passed only when true, so for optional groups FormGroup keeps whatever default
    /// it has.
    /// </summary>
    private static void AddFormGroup(RenderTreeBuilder builder, int sequence, string title, bool isRequired, RenderFragment content)
    {
        builder.OpenComponent<FormGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        if (isRequired)
            builder.AddComponentParameter(sequence + 2, "IsRequired", true);
        builder.AddComponentParameter(sequence + 3, "ChildContent", content);
        builder.CloseComponent();
    }

    /// <summary>
    /// This renders a nullable Guid select whose first option is blank and binds to null. Each
    /// later option uses the row's Id as its value and its Value as its label. getOptions is called
    /// inside ChildContent, so the list is read each time the options render. A null or empty list
    /// leaves only the blank option. The include predicate is applied to each row.
    /// </summary>
    private void AddValueSelect(RenderTreeBuilder builder, Guid? value, Action<Guid?> setValue, Expression<Func<Guid?>> field,
        Func<IEnumerable<StringValueTableBase>> getOptions, Func<StringValueTableBase, bool> include)
    {
        builder.OpenComponent<InputSelect<Guid?>>(0);
        // Clicks are routed to OnSelectValueChanged. Value changes still go through the
        // ValueChanged callback.
        builder.AddComponentParameter(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSelectValueChanged));
        builder.AddComponentParameter(2, "class", "form-control");
        builder.AddComponentParameter(3, "Value", value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<Guid?>(this, setValue));
        builder.AddComponentParameter(5, "ValueExpression", field);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(options =>
        {
            options.AddMarkupContent(0, "<option value></option>");
            IEnumerable<StringValueTableBase> values = getOptions();
            if (values != null && values.Any())
            {
                foreach (StringValueTableBase option in values)
                {
                    if (!include(option))
                        continue;

                    options.OpenElement(1, "option");
                    options.AddAttribute(2, "value", option.Id);
                    options.AddContent(3, option.Value);
                    options.CloseElement();
                }
            }
        }));
        builder.CloseComponent();
        // The validation message takes sequences 8 to 11, after the select's 0 to 7.
        builder.AddMarkupContent(7, "\r\n    ");
        AddValidationMessage(builder, 8, field);
    }

    /// <summary>
    /// This renders a nullable boolean select with three fixed options. The blank option is null,
    /// "False" is No and "True" is Yes.
    /// </summary>
    private void AddYesNoSelect(RenderTreeBuilder builder, bool? value, Action<bool?> setValue, Expression<Func<bool?>> field)
    {
        builder.OpenComponent<NullableBooleanSelect>(0);
        builder.AddComponentParameter(1, "class", "form-control");
        builder.AddComponentParameter(2, "Value", value);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<bool?>(this, setValue));
        builder.AddComponentParameter(4, "ValueExpression", field);
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(options =>
        {
            options.AddMarkupContent(0, "<option value></option>\r\n                    ");
            options.AddMarkupContent(1, "<option value=\"False\">No</option>\r\n                    ");
            options.AddMarkupContent(2, "<option value=\"True\">Yes</option>");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n                ");
        AddValidationMessage(builder, 7, field);
    }

    /// <summary>
    /// This renders a nullable decimal input followed by a "sq. ft." unit label and its validation
    /// message. It is used by all area fields.
    /// </summary>
    private void AddAreaInput(RenderTreeBuilder builder, decimal? value, Action<decimal?> setValue, Expression<Func<decimal?>> field)
    {
        builder.OpenComponent<InputNumber<decimal?>>(0);
        builder.AddComponentParameter(1, "class", "form-control");
        builder.AddComponentParameter(2, "Value", value);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, setValue));
        builder.AddComponentParameter(4, "ValueExpression", field);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n                ");
        builder.AddMarkupContent(6, "<span class=\"font-size-h6\">sq. ft.</span>\r\n                ");
        AddValidationMessage(builder, 7, field);
    }

    /// <summary>
    /// The minimum comes from the caller as a string, and the maximum is fixed at 250000. Leaving
    /// the field triggers OnInputLostFocus through onblur.
    /// </summary>
    private void AddUnitCountInput(RenderTreeBuilder builder, string min, int? value, Action<int?> setValue, Expression<Func<int?>> field)
    {
        builder.OpenComponent<InputNumber<int?>>(0);
        // The blur handler is wired separately from ValueChanged, which stores the parsed int?
        // through setValue.
        builder.AddComponentParameter(1, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, OnInputLostFocus));
        builder.AddComponentParameter(2, "class", "form-control");
        builder.AddComponentParameter(3, "min", min);
        builder.AddComponentParameter(4, "max", "250000");
        builder.AddComponentParameter(5, "Value", value);
        builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<int?>(this, setValue));
        builder.AddComponentParameter(7, "ValueExpression", field);
        builder.CloseComponent();
        builder.AddMarkupContent(8, "\r\n                ");
        AddValidationMessage(builder, 9, field);
    }

    /// <summary>
    /// This wraps a ValidationMessage in a styled div and uses sequence through sequence + 3. The
    /// message shows errors recorded for the field identified by the same expression the input was
    /// bound with.
    /// </summary>
    private static void AddValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> field)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", "text-danger mt-1");
        builder.OpenComponent<ValidationMessage<TValue>>(sequence + 2);
        builder.AddComponentParameter(sequence + 3, "For", field);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
