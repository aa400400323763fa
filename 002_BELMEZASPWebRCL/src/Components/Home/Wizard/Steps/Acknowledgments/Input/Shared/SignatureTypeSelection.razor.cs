/*
 * Offers a choice between a handwritten signature and an e-signature as two radio buttons side by
 * side. It keeps no state of its own. Both buttons get the same AcknowledgmentType,
 * SelectedSignatureType and change callback from the parent, and they differ only in their fixed
 * SignatureType, label and description. A click reports through HandleSignatureTypeChanged, and
 * the marked button changes only when the parent passes a new SelectedSignatureType back in.
 */
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Shared;

public class SignatureTypeSelection : ComponentBase
{
	[Parameter] public AcknowledgmentType AcknowledgmentType { get; set; }
	/// <summary>
	/// This decides which radio button shows as selected; this component never changes it itself.
	/// </summary>
	[Parameter] public SignatureType SelectedSignatureType { get; set; }
	/// <summary>
	/// This callback is handed to both radio buttons, so the parent must update
	/// SelectedSignatureType for a new choice to appear.
	/// </summary>
	[Parameter] public EventCallback<SignatureType> HandleSignatureTypeChanged { get; set; }

	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		__builder.OpenElement(0, "div");
		__builder.AddAttribute(1, "class", "form-group font-size-h5 m-0");
		__builder.AddMarkupContent(2, "<label>Select one signature type:</label>\r\n    ");
		__builder.OpenElement(3, "div");
		__builder.AddAttribute(4, "class", "row");
		__builder.OpenElement(5, "div");
		__builder.AddAttribute(6, "class", "col-lg-6");
		__builder.OpenComponent<SignatureTypeRadioButton>(7);
		__builder.AddComponentParameter(8, "AcknowledgmentType", AcknowledgmentType);
		// The left column is fixed to Handwritten and the right column to eSignature, whatever the
		// AcknowledgmentType is.
		__builder.AddComponentParameter(9, "SignatureType", BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums.SignatureType.Handwritten);
		__builder.AddComponentParameter(10, "SelectedSignatureType", SelectedSignatureType);
		__builder.AddComponentParameter(11, "HandleSignatureTypeChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums.SignatureType>(this, HandleSignatureTypeChanged));
		__builder.AddComponentParameter(12, "Label", "Handwritten Signature");
		__builder.AddComponentParameter(13, "Description", "Print a form with an application summary to be signed by the interested party.  Upload it after it is signed.");
		__builder.CloseComponent();
		__builder.CloseElement();
		__builder.AddMarkupContent(14, "\r\n        ");
		__builder.OpenElement(15, "div");
		__builder.AddAttribute(16, "class", "col-lg-6");
		__builder.OpenComponent<SignatureTypeRadioButton>(17);
		__builder.AddComponentParameter(18, "AcknowledgmentType", AcknowledgmentType);
		__builder.AddComponentParameter(19, "SignatureType", BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums.SignatureType.eSignature);
		__builder.AddComponentParameter(20, "SelectedSignatureType", SelectedSignatureType);
		__builder.AddComponentParameter(21, "HandleSignatureTypeChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums.SignatureType>(this, HandleSignatureTypeChanged));
		__builder.AddComponentParameter(22, "Label", "e-signature");
		__builder.AddComponentParameter(23, "Description", "Request an e-signature from the interested party.  You will receive a notication when the interested party signs.");
		__builder.CloseComponent();
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.CloseElement();
	}
}
