/*
 * Renders the property address section of a water supply license form as code-built Blazor markup,
 * binding each field to the shared WaterSupplyLicenseCommonRecord. OnInitialized looks up the
 * county entry named "Unincorporated Area" once, and every render compares the chosen county
 * against it to decide whether the extra unincorporated-area text box appears. Each input is
 * wrapped in a FormGroup with a validation message bound to the same property expression. Because
 * the change callbacks target this component, picking a county re-renders it and shows or hides
 * that box.
 */
using System.Linq.Expressions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Input;

public class AddressInput : WaterSupplyLicenseInputBase
{
    /// <summary>
    /// Stays null when county values are missing or none is named exactly "Unincorporated Area"; in
    /// that case the unincorporated-area input is never shown.
    /// </summary>
    private CountyValue? _unincorporatedAreaCountyValue;
    #region Overrides
    protected override void OnInitialized()
    {
        if (ApplicationState.CountyValues != null && ApplicationState.CountyValues.Any())
        {
            // The match is exact and case-sensitive on the display text, and only the first match
            // is kept.
            _unincorporatedAreaCountyValue = ApplicationState.CountyValues.Where(s => s.Value == "Unincorporated Area").FirstOrDefault();
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals so the diff stays stable; 7 is skipped rather than
    /// renumbered when the conditional input is absent.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        BuildTextInput(builder, 0, "Address", true,
            WaterSupplyLicenseCommonRecord.PropertyAddressLine1,
            value => WaterSupplyLicenseCommonRecord.PropertyAddressLine1 = value,
            () => WaterSupplyLicenseCommonRecord.PropertyAddressLine1);
        builder.AddMarkupContent(1, "\r\n\r\n");

        BuildTextInput(builder, 2, "Bldg./unit #", false,
            WaterSupplyLicenseCommonRecord.PropertyAddressLine2,
            value => WaterSupplyLicenseCommonRecord.PropertyAddressLine2 = value,
            () => WaterSupplyLicenseCommonRecord.PropertyAddressLine2);
        builder.AddMarkupContent(3, "\r\n\r\n");

        BuildTextInput(builder, 4, "City", true,
            WaterSupplyLicenseCommonRecord.PropertyAddressCity,
            value => WaterSupplyLicenseCommonRecord.PropertyAddressCity = value,
            () => WaterSupplyLicenseCommonRecord.PropertyAddressCity);
        builder.AddMarkupContent(5, "\r\n\r\n");

        BuildCountySelect(builder, 6);

        // Evaluated on every render, so it follows the latest county picked through the select's
        // ValueChanged callback.
        if (IsCountyValueUnincorporatedArea)
        {
            BuildTextInput(builder, 7, "Unincorporated area", true,
                WaterSupplyLicenseCommonRecord.PropertyUnincorporatedArea,
                value => WaterSupplyLicenseCommonRecord.PropertyUnincorporatedArea = value,
                () => WaterSupplyLicenseCommonRecord.PropertyUnincorporatedArea);
        }

        BuildTextInput(builder, 8, "Zip code", true,
            WaterSupplyLicenseCommonRecord.PropertyAddressZipCode,
            value => WaterSupplyLicenseCommonRecord.PropertyAddressZipCode = value,
            () => WaterSupplyLicenseCommonRecord.PropertyAddressZipCode);
    }
    #endregion

    #region Variables

    private bool IsCountyValueUnincorporatedArea
    {
        get
        {
            // Returns false unless both a county is selected and the reference county was found;
            // otherwise it compares the two Guid ids.
            if (WaterSupplyLicenseCommonRecord.PropertyCountyValueId.HasValue && _unincorporatedAreaCountyValue != null) 
            { 
                return WaterSupplyLicenseCommonRecord.PropertyCountyValueId.Value == _unincorporatedAreaCountyValue.Id;
            }
            return false;
        }
    }

    #endregion

    #region Rendering

    /// <summary>
    /// The region gives this helper its own sequence space, so the nested 0-6 numbers cannot
    /// collide with the caller's numbering.
    /// </summary>
    private void BuildTextInput(RenderTreeBuilder builder, int sequence, string title, bool isRequired,
        string? value, Action<string?> setValue, Expression<Func<string?>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<FormGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        // Optional fields pass no IsRequired at all, leaving FormGroup's own default in place.
        if (isRequired)
        {
            builder.AddComponentParameter(2, "IsRequired", true);
        }
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<InputText>(0);
            content.AddComponentParameter(1, "class", "form-control");
            content.AddComponentParameter(2, "Value", value);
            // Using this as the receiver makes the component re-render after the setter runs.
            content.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string?>(this, setValue));
            // ValueExpression tells InputText which model field it edits, so the EditContext can
            // track it and the validation message can find its errors.
            content.AddComponentParameter(4, "ValueExpression", valueExpression);
            content.CloseComponent();
            content.AddMarkupContent(5, "\r\n    ");
            BuildValidationMessage(content, 6, valueExpression);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void BuildCountySelect(RenderTreeBuilder builder, int sequence)
    {
        // The same expression is shared by the select and its validation message so both refer to
        // the one field.
        Expression<Func<Guid?>> valueExpression = () => WaterSupplyLicenseCommonRecord.PropertyCountyValueId;

        builder.OpenRegion(sequence);
        builder.OpenComponent<FormGroup>(0);
        builder.AddComponentParameter(1, "Title", "County");
        builder.AddComponentParameter(2, "IsRequired", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<InputSelect<Guid?>>(0);
            // Passed as an extra parameter, so it reaches the select element as an onclick
            // attribute handled by OnSelectValueChanged.
            content.AddComponentParameter(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSelectValueChanged));
            content.AddComponentParameter(2, "class", "form-control");
            content.AddComponentParameter(3, "Value", WaterSupplyLicenseCommonRecord.PropertyCountyValueId);
            content.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<Guid?>(this, value => WaterSupplyLicenseCommonRecord.PropertyCountyValueId = value));
            content.AddComponentParameter(5, "ValueExpression", valueExpression);
            content.AddComponentParameter(6, "ChildContent", (RenderFragment)(options =>
            {
                // The blank option lets the select show no county and maps to a null Guid? value.
                options.AddMarkupContent(0, "<option value></option>");
                if (ApplicationState.CountyValues != null && ApplicationState.CountyValues.Any())
                {
                    foreach (var countyValue in ApplicationState.CountyValues)
                    {
                        // Sequence numbers 1-3 repeat for each county, which is allowed inside a
                        // loop.
                        options.OpenElement(1, "option");
                        options.AddAttribute(2, "value", countyValue.Id);
                        options.AddContent(3, countyValue.Value);
                        options.CloseElement();
                    }
                }
            }));
            content.CloseComponent();
            content.AddMarkupContent(7, "\r\n    ");
            BuildValidationMessage(content, 8, valueExpression);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Static and generic, so it works for the string inputs and the Guid? county select alike; For
    /// uses the same expression as the bound input.
    /// </summary>
    private static void BuildValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> forExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "text-danger mt-1");
        builder.OpenComponent<ValidationMessage<TValue>>(2);
        builder.AddComponentParameter(3, "For", forExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    #endregion
}
