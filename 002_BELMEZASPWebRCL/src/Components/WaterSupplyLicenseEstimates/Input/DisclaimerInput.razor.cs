/*
 * Renders the disclaimer step of the estimate input inside a FormGroup: the shared disclaimer
 * text, a checkbox bound two ways to Estimate.IsDisclaimerReadAndAgreedUpon, and a validation
 * message for that same property. Estimate comes from WaterSupplyLicenseEstimateInputBase, so
 * ticking the box writes straight into the object being edited. ValidationMessage reads its
 * messages from a cascading EditContext, so this component must sit inside a form that supplies
 * one over the same estimate.
 */
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input._Base;
using BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Shared.Notices;

namespace BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Input;

public class DisclaimerInput : WaterSupplyLicenseEstimateInputBase
{
    #region Render Tree

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared.FormGroup>(0);
        __builder.AddAttribute(1, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.WaterSupplyLicenseEstimates.Shared.Notices.DisclaimerText>(2);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(3, "\r\n\r\n    ");
            __builder2.OpenElement(4, "div");
            __builder2.AddAttribute(5, "class", "checkbox-inline");

            __builder2.OpenElement(6, "label");
            __builder2.AddAttribute(7, "class", "checkbox");
            __builder2.AddAttribute(8, "style", "font-size:1.2rem !important;");

            __builder2.OpenElement(9, "input");
            __builder2.AddAttribute(10, "type", "checkbox");
            // The checked attribute is formatted from the current bool on every render, so the box
            // follows the value even when it is changed from outside this component.
            __builder2.AddAttribute(11, "checked", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Estimate.IsDisclaimerReadAndAgreedUpon));
            // On each change event the binder converts the event value to bool and stores it on
            // the estimate, so no separate handler method is needed.
            __builder2.AddAttribute<global::Microsoft.AspNetCore.Components.ChangeEventArgs>(12, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Estimate.IsDisclaimerReadAndAgreedUpon = __value, Estimate.IsDisclaimerReadAndAgreedUpon));
            // Tells the renderer that the browser changes "checked" itself, so its stored value
            // follows the user's click and a later render that sets the property back is not
            // skipped as unchanged.
            __builder2.SetUpdatesAttributeName("checked");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(13, "\r\n            <span></span>\r\n            ");
            __builder2.AddContent(14, "I have read and agree.");
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(15, "\r\n    ");
            __builder2.OpenElement(16, "div");
            __builder2.AddAttribute(17, "class", "text-danger mt-1");
            __builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ValidationMessage<bool>>(18);
            // The For expression names the field as the estimate plus this property name, so only
            // messages recorded against exactly this field on this same estimate instance appear
            // here.
            __builder2.AddComponentParameter(19, "For", (System.Linq.Expressions.Expression<System.Func<bool>>)(() => Estimate.IsDisclaimerReadAndAgreedUpon));
            __builder2.CloseComponent();
            __builder2.CloseElement();
}));
        __builder.CloseComponent();
    }

    #endregion Render Tree
}
