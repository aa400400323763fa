/*
 * Renders the read-only summary dialog for one water supply license application inside the shared
 * Modal with id waterSupplyLicenseApplicationSummaryModal. The code-behind's Open shows the dialog
 * through JavaScript by that id. The body shows a centered spinner until _application is loaded,
 * then hands the application and two file callbacks to ApplicationSummaryComponent. The footer is
 * the shared StandardModalFooter.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    using Microsoft.AspNetCore.Components;
    using BELMEZA.SP.Web.RCL.Components.Home._Base;

    public partial class ApplicationSummaryModal : WaterSupplyLicenseApplicationModalBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.Modal>(0);
            // This Id must match the string that Open passes to spShared.showModal, or the dialog
            // it tries to show would not be found.
            __builder.AddComponentParameter(1, "Id", "waterSupplyLicenseApplicationSummaryModal");
            __builder.AddComponentParameter(2, "Style", "overflow-y:auto;");
            // The nested builders (__builder2, __builder3) fill the child-content fragments of
            // Modal and ModalBody. The integer sequence numbers stay fixed so Blazor's diff can
            // match frames from one render to the next.
            __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenElement(4, "div");
                __builder2.AddAttribute(5, "class", ModalDialogClasses);
                __builder2.AddAttribute(6, "role", "document");
                __builder2.OpenElement(7, "div");
                __builder2.AddAttribute(8, "class", ModalContentClasses);
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalHeader>(9);
                __builder2.AddComponentParameter(10, "Title", "Application | Summary");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(11, "\r\n            ");
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.ModalBody>(12);
                __builder2.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // This branches on _application, not on _isLoading. ResetModal clears
                    // _application, so each Open shows the spinner again until GetById returns.
                    if (_application == null)
                    {
                        __builder3.OpenComponent<global::BELMEZA.SP.Shared.RCL.LoadingIndicator.SpinnerAlignCenter>(14);
                        __builder3.AddComponentParameter(15, "IsBeingDisplayedInModal", true);
                        __builder3.CloseComponent();
                    }
                    else
                    {
                        __builder3.OpenComponent<global::BELMEZA.SP.Web.RCL.Components.Home.Features.ApplicationSummary.ApplicationSummaryComponent>(16);
                        __builder3.AddComponentParameter(17, "Application", _application);
                        // Both file callbacks are bound to this modal's base-class handlers, so a
                        // file clicked in the summary opens the download or messages dialog
                        // through WaterSupplyLicenseApplicationModalBase.
                        __builder3.AddComponentParameter(18, "HandleOpenDownloadApplicationFileModal", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile>(this, HandleOpenDownloadApplicationFileModal));
                        __builder3.AddComponentParameter(19, "HandleOpenApplicationFileMessagesModal", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.WaterSupplyLicenseApplicationFile>(this, HandleOpenApplicationFileMessagesModal));
                        // Agreements are always shown in this summary.
                        __builder3.AddComponentParameter(20, "IsShowAgreements", true);
                        __builder3.CloseComponent();
                    }
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(21, "\r\n            ");
                __builder2.OpenComponent<global::BELMEZA.SP.Shared.RCL.Modals.StandardModalFooter>(22);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
