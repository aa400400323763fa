/*
 * Renders the acknowledgments step as a stack of required input sections. The cross-connection
 * section always comes first and the owner or authorized agent section always comes last. Between
 * them, the distributor and participation-equivalent-allocation sections appear only when the
 * matching flags on the inherited Application are true. Each section wraps a dedicated input
 * component in an InputSection, and each section except the last is followed by a Separator div.
 * The download-application-file modal callback is passed down only to the two conditional inputs.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments;

public class AcknowledgmentsWizardStep : Steps._Base.WizardStepBase
{
    /// <summary>
    /// Not invoked by this component itself; it is wrapped and handed to the distributor and
    /// participation inputs so their download action reaches the owner of this step.
    /// </summary>
    [Parameter]
    public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<InputSection>(0);
        builder.AddComponentParameter(1, "Title", "Cross-connection acknowledgment");
        builder.AddComponentParameter(2, "IsRequired", true);
        // The description text is passed as a single string parameter; InputSection decides how to
        // display it.
        builder.AddComponentParameter(3, "Description", "The water service may require a backflow prevention device (BFP). Please call Northfield Utilities’ Cross Connection Control group at 555-555-0100 to determine the type, model, size and location of the BFP. Failure to install a BFP in accordance with Northfield Utilities’ Engineering Standards may result in re-inspection charges and added construction cost prior to setting the meter.  I have read and understand the above statement regarding the BFP.");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<CrossConnectionAcknowledgmentInput>(5);
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // Whitespace markup between the first section and its separator, carried over from the
        // component's markup.
        builder.AddMarkupContent(6, "\r\n\r\n");

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "mt-11 mb-13");
        builder.OpenComponent<Separator>(9);
        builder.CloseComponent();
        builder.CloseElement();

        // The section and its separator are emitted together inside the condition. When the flag
        // is false, neither appears, so there is never a trailing separator for a hidden section.
        if (Application.DistributorAcknowledgmentIsRequired)
        {
            builder.OpenComponent<InputSection>(10);
            builder.AddComponentParameter(11, "Title", "Distributor acknowledgment");
            builder.AddComponentParameter(12, "IsRequired", true);
            builder.AddComponentParameter(13, "Description", "A distributor signature is only required when the property is outside the city and county of Northfield.");
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<DistributorAcknowledgmentInput>(15);
                // The same parent callback is passed here and to the participation input below.
                // Either child opening the modal goes through one handler.
                childBuilder.AddComponentParameter(16, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create(this, HandleOpenDownloadApplicationFileModal));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "mt-17 mb-13");
            builder.OpenComponent<Separator>(19);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Uses its own sequence numbers (20–29), distinct from the distributor block, so the
        // render diff can tell the two optional blocks apart when only one is shown.
        if (Application.ParticipationEquivalentAllocationAcknowledgmentIsRequired)
        {
            builder.OpenComponent<InputSection>(20);
            builder.AddComponentParameter(21, "Title", "Participation equivalent allocation acknowledgment");
            builder.AddComponentParameter(22, "IsRequired", true);
            builder.AddComponentParameter(23, "Description", "This signature is only required when the property is governed by a participation agreement.");
            builder.AddAttribute(24, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<ParticipationEquivalentAllocationAcknowledgmentInput>(25);
                childBuilder.AddComponentParameter(26, "HandleOpenDownloadApplicationFileModal", EventCallback.Factory.Create(this, HandleOpenDownloadApplicationFileModal));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "mt-17 mb-13");
            builder.OpenComponent<Separator>(29);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Last section, so no separator follows it. Unlike the others, it passes no Description
        // parameter.
        builder.OpenComponent<InputSection>(30);
        builder.AddComponentParameter(31, "Title", "Owner or authorized agent acknowledgment");
        builder.AddComponentParameter(32, "IsRequired", true);
        builder.AddAttribute(33, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<OwnerOrAuthorizedAgentAcknowledgmentInput>(34);
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
