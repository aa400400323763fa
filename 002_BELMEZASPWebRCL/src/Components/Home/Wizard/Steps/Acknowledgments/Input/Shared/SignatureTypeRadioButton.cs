/*
 * Declares the parameters of a Blazor component for a single signature option: its own
 * SignatureType, the group's selected type, a callback for choosing, and display text.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Shared
{
    public partial class SignatureTypeRadioButton : ComponentBase
    {
        [Parameter] public required AcknowledgmentType AcknowledgmentType { get; set; }
        /// <summary>
        /// The value this option stands for, separate from SelectedSignatureType, the current
        /// choice.
        /// </summary>
        [Parameter] public required SignatureType SignatureType { get; set; }
        [Parameter] public required SignatureType SelectedSignatureType { get; set; }
        [Parameter] public required EventCallback<SignatureType> HandleSignatureTypeChanged { get; set; }
        [Parameter] public required string Label { get; set; }
        /// <summary>
        /// Optional, so it stays null when not given.
        /// </summary>
        [Parameter] public string? Description { get; set; }
    }
}
