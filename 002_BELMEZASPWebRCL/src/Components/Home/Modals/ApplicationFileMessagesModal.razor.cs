/*
 * Displays the messages attached to one application file in a modal. Open stores the file, shows
 * the dialog through spShared.showModal and re-renders. Until a file is stored, the header has no
 * title and the body shows a spinner. Once a file is stored, the body lists one MessageComponent
 * per message, or shows a no-records notice when the collection is null or empty. Both the
 * header's close icon and the footer's Close button call the inherited HandleCloseModal with this
 * dialog's id.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Features.Messages;
using BELMEZA.SP.Web.RCL.Components.Home._Base;
using Microsoft.JSInterop;

using BELMEZA.SP.Web.RCL.Shared.Notifications;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals;

public class ApplicationFileMessagesModal : WaterSupplyLicenseApplicationModalBase
{
	/// <summary>
	/// This is null until the first Open. Nothing shown here resets it, so a later Open simply
	/// replaces the file.
	/// </summary>
	private WaterSupplyLicenseApplicationFile? _applicationFile;

	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
		// This id must match the one used with spShared.showModal in Open and the one passed to
		// HandleCloseModal by both close buttons.
		__builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationFileMessagesModal");
		__builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
			__builder2.OpenElement(3, "div");
			__builder2.AddAttribute(4, "class", ModalDialogClasses);
			__builder2.AddAttribute(5, "role", "document");
			__builder2.OpenElement(6, "div");
			__builder2.AddAttribute(7, "class", ModalContentClasses);
			__builder2.OpenElement(8, "div");
			__builder2.AddAttribute(9, "class", "modal-header");
			if (_applicationFile != null)
			{
				__builder2.OpenElement(10, "h5");
				__builder2.AddAttribute(11, "class", "modal-title");
				__builder2.AddAttribute(12, "tabindex", "0");
				// The title puts the file name in quotes; for a file plan.pdf it reads "plan.pdf"
				// | Messages.
				__builder2.AddContent(13, "\"" + _applicationFile.FilenameAndExtension + "\" | Messages");
				__builder2.CloseElement();
			}
			__builder2.OpenElement(14, "button");
			__builder2.AddAttribute(15, "type", "button");
			// The header icon closes the dialog the same way as the footer button further down.
			__builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(16, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => HandleCloseModal("waterSupplyLicenseApplicationFileMessagesModal")));
			__builder2.AddAttribute(17, "class", "close");
			__builder2.AddAttribute(18, "aria-label", "Close modal window");
			__builder2.AddAttribute(19, "tabindex", "0");
			__builder2.AddMarkupContent(20, "<i class=\"ki ki-close\"></i>");
			__builder2.CloseElement();
			__builder2.CloseElement();
			__builder2.AddMarkupContent(21, "\r\n            ");
			__builder2.OpenComponent<BELMEZA.SP.Shared.RCL.Modals.ModalBody>(22);
			__builder2.AddAttribute(23, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
				if (_applicationFile == null)
				{
					__builder3.OpenComponent<BELMEZA.SP.Shared.RCL.LoadingIndicator.SpinnerAlignCenter>(24);
					__builder3.AddComponentParameter(25, "IsBeingDisplayedInModal", true);
					__builder3.CloseComponent();
				}
				else if (_applicationFile.WaterSupplyLicenseApplicationFileMessages != null && _applicationFile.WaterSupplyLicenseApplicationFileMessages.Any())
				{
					__builder3.OpenElement(26, "div");
					__builder3.AddAttribute(27, "class", "messages");
					// Messages are rendered in the collection's own order; no sorting happens
					// here.
					foreach (WaterSupplyLicenseApplicationFileMessage fileMessage in _applicationFile.WaterSupplyLicenseApplicationFileMessages)
					{
						__builder3.OpenComponent<MessageComponent>(28);
						// TapSalesRepresentative.Name is read without a null check, so every
						// message needs its representative loaded before the dialog renders.
						__builder3.AddComponentParameter(29, "TapSalesRepresentativeName", fileMessage.TapSalesRepresentative.Name);
						__builder3.AddComponentParameter(30, "Date", fileMessage.Date);
						__builder3.AddComponentParameter(31, "Text", fileMessage.Message);
						__builder3.CloseComponent();
					}
					__builder3.CloseElement();
				}
				else
				{
					__builder3.OpenComponent<NoRecordsFoundNotification>(32);
					__builder3.AddComponentParameter(33, "Message", "No messages found");
					__builder3.CloseComponent();
				}
			}));
			__builder2.CloseComponent();
			__builder2.AddMarkupContent(34, "\r\n            ");
			__builder2.OpenElement(35, "div");
			__builder2.AddAttribute(36, "class", "modal-footer");
			__builder2.OpenElement(37, "button");
			__builder2.AddAttribute(38, "type", "button");
			__builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(39, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => HandleCloseModal("waterSupplyLicenseApplicationFileMessagesModal")));
			__builder2.AddAttribute(40, "class", "btn btn-secondary font-weight-bold");
			__builder2.AddAttribute(41, "tabindex", "0");
			__builder2.AddMarkupContent(42, "\r\n                    Close\r\n                ");
			__builder2.CloseElement();
			__builder2.CloseElement();
			__builder2.CloseElement();
			__builder2.CloseElement();
		}));
		__builder.CloseComponent();
	}

	#region Public Method/s

	// Opens this modal dialog

	public override async Task Open(WaterSupplyLicenseApplicationFile applicationFile)
	{
		// The file is stored before the dialog is shown so the following render can fill in the
		// title and messages.
		_applicationFile = applicationFile;

		await JsRuntime.InvokeVoidAsync("spShared.showModal", "waterSupplyLicenseApplicationFileMessagesModal", true);

		// Open is called from outside the component's event handling, so the render has to be
		// requested explicitly.
		StateHasChanged();
	}

	#endregion
}
