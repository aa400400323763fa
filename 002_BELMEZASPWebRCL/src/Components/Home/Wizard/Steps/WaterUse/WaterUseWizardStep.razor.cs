/*
 * Lays out the water-use step of the application wizard as three titled input sections split by
 * separators: tap, water use and additional water use. Each child input is handed callbacks into
 * this step. A select change re-derives the chosen tap size from the shared lookup list, resets
 * the water-use answers and clears an explanation that no longer applies. A lost focus only asks
 * for a re-render. The application record arrives as a cascading value and is changed in place.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.WaterUse.Input;
using BELMEZA.SP.Web.RCL.Components.Shared.Input;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using BELMEZA.SP.Web.Shared.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.WaterUse;
public class WaterUseWizardStep : WizardStepBase {

    #region Protected

    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenComponent<InputSection>(0);
        __builder.AddComponentParameter(1, "Title", "Tap");
        __builder.AddAttribute(
            2,
            "ChildContent",
            (RenderFragment)(__builder2 => {
                __builder2.OpenComponent<TapInput>(3);
                // The record given to the tap input is the cascaded application, so the tap input
                // edits the same record this step reads in OnSelectValueChanged.
                __builder2.AddComponentParameter(4, "WaterSupplyLicenseCommonRecord", Application);
                __builder2.AddComponentParameter(5, "OnSelectValueChanged", EventCallback.Factory.Create(this, OnSelectValueChanged));
                __builder2.CloseComponent();
            })
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        __builder.OpenComponent<Separator>(7);
        __builder.CloseComponent();
        __builder.AddMarkupContent(8, "\r\n\r\n");
        __builder.OpenComponent<InputSection>(9);
        __builder.AddComponentParameter(10, "Title", "Water Use");
        __builder.AddAttribute(
            11,
            "ChildContent",
            (RenderFragment)(__builder2 => {
                __builder2.OpenComponent<WaterUseInput>(12);
                __builder2.AddComponentParameter(13, "WaterSupplyLicenseCommonRecord", Application);
                __builder2.AddComponentParameter(14, "OnSelectValueChanged", EventCallback.Factory.Create(this, OnSelectValueChanged));
                // Only the water-use input gets the focus callback; the other two sections pass
                // select changes alone.
                __builder2.AddComponentParameter(15, "OnInputLostFocus", EventCallback.Factory.Create(this, OnInputLostFocus));
                __builder2.CloseComponent();
            })
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(16, "\r\n\r\n");
        __builder.OpenComponent<Separator>(17);
        __builder.CloseComponent();
        __builder.AddMarkupContent(18, "\r\n\r\n");
        __builder.OpenComponent<InputSection>(19);
        __builder.AddComponentParameter(20, "Title", "Additional Water Use");
        __builder.AddAttribute(
            21,
            "ChildContent",
            (RenderFragment)(__builder2 => {
                __builder2.OpenComponent<AdditionalWaterUseInput>(22);
                // Unlike the other two sections, this input is handed only the select callback and
                // no record parameter.
                __builder2.AddComponentParameter(23, "OnSelectValueChanged", EventCallback.Factory.Create(this, OnSelectValueChanged));
                __builder2.CloseComponent();
            })
        );
        __builder.CloseComponent();
    }
    /// <summary>
    /// Runs after any child select change. The tap size object is first brought in line with its
    /// id, and only then is ResetWaterUse called with the application state.
    /// </summary>
    protected override void OnSelectValueChanged() {
        // Looks the id up in ApplicationState.TapSizeValues. If no entry matches, FirstOrDefault
        // leaves TapSizeValue null, the same as when no id is chosen. For example, id 3 against a
        // list holding ids 1 and 2 gives null.
        if (Application.TapSizeValueId.HasValue) Application.TapSizeValue = ApplicationState.TapSizeValues.Where(t => t.Id == Application.TapSizeValueId.Value).FirstOrDefault();
        else Application.TapSizeValue = null;
        Application.ResetWaterUse(ApplicationState);

        // The flag is nullable, and GetValueOrDefault treats null as false, so an unanswered
        // question also clears the explanation text. The ! only silences the nullable warning.
        if (!Application.AdditionalWaterUseIsHasAdditionalSourcesOfWater!.GetValueOrDefault())
            Application.AdditionalWaterUseHasAdditionalSourcesOfWaterExplanation = null;
    }
    /// <summary>
    /// Re-renders the whole step after a water-use field loses focus, so markup that depends on
    /// typed values is refreshed.
    /// </summary>
    protected override void OnInputLostFocus() {
        StateHasChanged();
    }

    #endregion
}
