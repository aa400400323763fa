/*
 * Shows a three-column progress tracker for an e-signature request on either the distributor or
 * the participation-equivalent-allocation acknowledgment: request, status and signed. The three
 * private properties pick the timestamp, rejection flag and signature bytes for the current
 * AcknowledgmentType. BuildRenderTree derives every column from those properties plus the
 * _isSendingESignatureRequest flag. Clicking the link in the first column runs
 * HandleSendESignatureRequest, which sets that flag, waits, stamps the request time in UTC on
 * Application and clears the flag. The status then moves from Not sent to Pending.
 */
using System;
using System.Threading.Tasks;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps._Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps.Shared;
using BELMEZA.SP.Web.RCL.Shared.SVGs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps;

public class ESignatureProcessSteps : SignatureProcessStepsBase
{
    /// <summary>
    /// True only while HandleSendESignatureRequest is running; it makes the first column show the
    /// sending message instead of the link or the sent date.
    /// </summary>
    private bool _isSendingESignatureRequest;
    /// <summary>
    /// Any type other than Distributor reads the participation-equivalent-allocation timestamp;
    /// null means no request has been sent yet.
    /// </summary>
    private DateTime? ESignatureRequestSentOn =>
        AcknowledgmentType == AcknowledgmentType.Distributor
            ? Application.DistributorAcknowledgmentESignatureRequestSentOn
            : Application.ParticipationEquivalentAllocationAcknowledgmentESignatureRequestSentOn;
    /// <summary>
    /// Unlike the other two properties, this checks both types explicitly, so any other type is
    /// never treated as rejected.
    /// </summary>
    private bool IsESignatureApplicationRejected =>
        AcknowledgmentType == AcknowledgmentType.Distributor
        && Application.DistributorAcknowledgmentESignatureApplicationIsRejected
        ||
        AcknowledgmentType == AcknowledgmentType.ParticipationEquivalentAllocation
        && Application.ParticipationEquivalentAllocationAcknowledgmentESignatureApplicationIsRejected;
    private byte[] AcknowledgmentESignature =>
        AcknowledgmentType == AcknowledgmentType.Distributor
            ? Application.DistributorAcknowledgmentESignature
            : Application.ParticipationEquivalentAllocationAcknowledgmentESignature;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null array and an empty array both count as unsigned; only a non-empty signature marks
        // steps two and three complete.
        bool isSigned = AcknowledgmentESignature != null && AcknowledgmentESignature.Length > 0;

        // Sequence numbers are fixed per source position and differ across if/else branches, so
        // Blazor's diff can match frames between renders; keep them unique and constant when
        // editing.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row justify-content-center my-10 mt-9");

        // Step one: request the e-signature
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-lg-4 col-xxl-4");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "pt-10 pt-md-10 px-5 text-center");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "d-flex flex-center position-relative mb-7");
        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", "svg-icon svg-icon-3x");
        builder.OpenComponent<CircleNumberOne>(10);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(11, "\r\n\r\n            ");
        builder.OpenElement(12, "span");
        builder.AddAttribute(13, "class", "font-size-h3 d-block d-block font-weight-boldest text-dark-75 py-2");
        builder.AddMarkupContent(14, "\r\n                Request e-signature\r\n");
        // The check mark appears as soon as a request timestamp exists, whether or not the
        // acknowledgment has been signed.
        if (ESignatureRequestSentOn.HasValue)
        {
            builder.OpenComponent<CompleteCheckMark>(15);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n            ");
        builder.OpenElement(17, "p");
        builder.AddAttribute(18, "class", "mb-9 d-flex flex-column font-size-h5");
        // The sending message wins over the sent date. The link is offered only when neither
        // applies, so it cannot be clicked while a request is in flight or after one has been
        // sent.
        if (_isSendingESignatureRequest)
        {
            builder.AddContent(19, "Sending request...");
        }
        else if (ESignatureRequestSentOn.HasValue)
        {
            // The stored value is UTC and is converted to the local short date for display.
            builder.AddContent(20, "Request sent " + CultureExtensions.FormatUtcDateToLocalShortDateString(ESignatureRequestSentOn.Value) + " to:");
            builder.AddMarkupContent(21, "<p><div class=\"font-weight-bolder font-size-lg mb-1\">SAMPLE WATER DISTRICT</div>\r\n                        <a href=\"mailto:contact@district.example\" class=\"text-body text-decoration-underline font-size-lg\">contact@district.example</a>\r\n                        <a href=\"tel:+15555550100\" class=\"text-body text-decoration-underline font-size-lg mb-1\">555-555-0100</a></p>");
        }
        else
        {
            builder.OpenElement(22, "span");
            builder.AddContent(23, "Click ");
            builder.AddContent(24, " ");
            builder.OpenElement(25, "a");
            builder.AddAttribute(26, "href", "#");
            builder.AddAttribute(27, "class", "text-body text-decoration-underline");
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSendESignatureRequest));
            builder.AddContent(29, "here");
            builder.CloseElement();
            builder.AddContent(30, " ");
            builder.AddContent(31, " to send an e-signature request.");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(32, "\r\n\r\n    ");

        // Step two: status of the request
        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "col-lg-4 col-xxl-4 border-x-md border-y border-y-md-0");
        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "pt-10 pt-md-10 px-5 text-center");
        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "d-flex flex-center position-relative mb-7");
        builder.OpenElement(39, "span");
        builder.AddAttribute(40, "class", "svg-icon svg-icon-3x");
        builder.OpenComponent<CircleNumberTwo>(41);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(42, "\r\n\r\n            ");
        builder.OpenElement(43, "span");
        builder.AddAttribute(44, "class", "font-size-h3 d-block font-weight-boldest text-dark-75 py-2");
        builder.AddMarkupContent(45, "\r\n                Status of Request\r\n");
        // Signed wins over rejected, so an application with signature bytes shows the check mark
        // even if its rejection flag is also set.
        if (isSigned)
        {
            builder.OpenComponent<CompleteCheckMark>(46);
            builder.CloseComponent();
        }
        else if (IsESignatureApplicationRejected)
        {
            builder.AddMarkupContent(47, "<i class=\"icon-2x text-danger flaticon2-exclamation ml-1\"></i>");
        }
        builder.CloseElement();
        builder.AddMarkupContent(48, "\r\n            ");
        builder.OpenElement(49, "p");
        builder.AddAttribute(50, "class", "mb-9 d-flex flex-column font-size-h5");
        // Precedence is Complete, then Rejected, then Pending once a request time exists,
        // otherwise Not sent. For example, no signature, no rejection and a set timestamp gives
        // Pending.
        if (isSigned)
        {
            builder.AddContent(51, "Complete");
        }
        else if (IsESignatureApplicationRejected)
        {
            builder.AddContent(52, "Rejected.  Please contact SAMPLE WATER DISTRICT with any concerns.");
        }
        else if (ESignatureRequestSentOn.HasValue)
        {
            builder.AddContent(53, "Pending");
        }
        else
        {
            builder.AddContent(54, "Not sent");
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(55, "\r\n\r\n    ");

        // Step three: signed
        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "class", "col-lg-4 col-xxl-4 border-x-md border-y border-y-md-0");
        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "pt-10 pt-md-10 px-5 text-center");
        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "d-flex flex-center position-relative mb-7");
        builder.OpenElement(62, "span");
        builder.AddAttribute(63, "class", "svg-icon svg-icon-3x");
        builder.OpenComponent<CircleNumberThree>(64);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(65, "\r\n\r\n            ");
        builder.OpenElement(66, "span");
        builder.AddAttribute(67, "class", "font-size-h3 d-block font-weight-boldest text-dark-75 py-2");
        builder.AddMarkupContent(68, "\r\n                Signed\r\n");
        if (isSigned)
        {
            builder.OpenComponent<CompleteCheckMark>(69);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(70, "\r\n            ");
        builder.OpenElement(71, "p");
        builder.AddAttribute(72, "class", "mb-9 d-flex flex-column font-size-h5");
        // Once signed, the helper text is dropped and the paragraph stays empty beside the check
        // mark.
        if (!isSigned)
        {
            builder.AddContent(73, "Once signed, this step will be marked as complete.");
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    private async Task HandleSendESignatureRequest()
    {
        try
        {
            _isSendingESignatureRequest = true;

            // Forces a render now so the sending message appears before the wait; without it the
            // page would not change until the handler finished.
            StateHasChanged();

            // The request time is stamped only after this four-second wait, so the first column
            // shows the sending message for that long.
            await Task.Delay(4000);

            // Any type other than Distributor stamps the participation-equivalent-allocation
            // timestamp, matching the property that reads it back.
            if (AcknowledgmentType == AcknowledgmentType.Distributor)
            {
                Application.DistributorAcknowledgmentESignatureRequestSentOn = DateTime.UtcNow;
            }
            else
            {
                Application.ParticipationEquivalentAllocationAcknowledgmentESignatureRequestSentOn = DateTime.UtcNow;
            }
        }
        catch (Exception exception)
        {
            // On failure the exception is logged and the browser does a full reload to the error
            // page.
            Logger.LogError(exception, exception.Message);

            Navigation.NavigateTo("/error", forceLoad: true);
        }
        finally
        {
            // Runs on success and on failure. The re-render Blazor performs after the click
            // callback completes then shows the new state instead of the sending message.
            _isSendingESignatureRequest = false;
        }
    }
}
