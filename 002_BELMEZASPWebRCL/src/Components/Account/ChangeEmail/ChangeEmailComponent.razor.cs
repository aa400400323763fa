/*
 * Runs a two-step change of the sign-in email. After the first render, the page reads the
 * signed-in user's email into the shared input model and clears the loading spinner. The user
 * enters a new address, and HandleSendVerificationCode validates it and posts it to the web API.
 * The API's reply holds encrypted values that are kept for the second step, and the page switches
 * to the code input. HandleSubmit then posts the typed code with those values and signs the user
 * out on success. Boolean flags decide which inputs, messages and buttons are rendered, and any
 * unexpected failure is logged and forces a full reload of /error.
 */
using Microsoft.AspNetCore.Components;
using BELMEZA.SP.Web.RCL.Components._Base;
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Email.Request;
using BELMEZA.SP.Web.Shared.Models.Input.Account.ChangeEmail;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Account.Request;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Account.Response;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Email.Response;
using BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail.Buttons;
using BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail.Input;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using BELMEZA.SP.Shared.RCL.LoadingIndicator;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail;

public class ChangeEmailComponent : PageComponentBase
{
    /// <summary>
    /// The one model instance is shared by reference with the child inputs, which write into it
    /// directly. The EditContext is built over this same object, so replacing it after
    /// OnInitialized would detach validation from the form.
    /// </summary>
    private ChangeEmailInput _changeEmailInput = new ChangeEmailInput();

    /// <summary>
    /// Used once, after the first render, to read the current user's email.
    /// </summary>
    [Inject] private AuthenticationStateProvider _authenticationStateProvider { get; set; } = null!;
    
    /// <summary>
    /// Created in OnInitialized and handed to EditForm in place of a Model; both handlers call
    /// Validate on it.
    /// </summary>
    private EditContext _editContext = null!;
    /// <summary>
    /// Blocks a second send while one is awaiting the API, and swaps the footer to progress
    /// buttons.
    /// </summary>
    private bool _isVerificationCodeSending;
    /// <summary>
    /// Set when the API answers BadRequest with EmailAddressIsAlreadyInUse; passed to NewEmailInput
    /// to show its message.
    /// </summary>
    private bool _isEmailAlreadyInUse;
    /// <summary>
    /// Moves the page from the email step to the code step. It is never cleared, so once a code is
    /// sent the page stays on the code step.
    /// </summary>
    private bool _isVerificationCodeSent;
    /// <summary>
    /// Set by HandleSubmit when no code was typed, and cleared on the next key press through
    /// HandleInput.
    /// </summary>
    private bool _isVerificationCodeMissing;
    /// <summary>
    /// Set when the API rejects the typed code; it stays set until the next submit that passes the
    /// missing-code check.
    /// </summary>
    private bool _isVerificationCodeIncorrect;
    private bool _isSubmitting;
    
    /// <summary>
    /// Filled from the send reply. HandleSubmit returns its encrypted code and email to the API, so
    /// it must come from a 200 reply before the code step can work.
    /// </summary>
    private SendChangeEmailVerificationCodeEmailResponse _sendChangeEmailVerificationCodeEmailResponse = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Subheader>(0);
        builder.AddComponentParameter(1, "Title", "Change Sign in Email");
        builder.CloseComponent();
        builder.AddMarkupContent(2, "\n");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "d-flex flex-column-fluid");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "container");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "card card-custom");

        // OnSubmit (not OnValidSubmit) is used, so HandleSubmit runs on every submit and does its
        // own missing-code and validation checks.
        builder.OpenComponent<EditForm>(9);
        builder.AddComponentParameter(10, "EditContext", _editContext);
        builder.AddComponentParameter(11, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, HandleSubmit));
        builder.AddAttribute(12, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
        {
            // Attaches the data-annotation rules of ChangeEmailInput to the EditContext, so
            // Validate() enforces them and the children's ValidationMessage components display
            // them.
            formBuilder.OpenComponent<DataAnnotationsValidator>(13);
            formBuilder.CloseComponent();
            formBuilder.AddMarkupContent(14, "\n");
            formBuilder.AddMarkupContent(
                15,
                "<div class=\"card-header\"><div class=\"card-title\"><div class=\"card-label\" tabindex=\"0\">\n" +
                "Use this form to change the email address you use to sign in with.\n" +
                "</div></div></div>\n");

            formBuilder.OpenElement(16, "div");
            formBuilder.AddAttribute(17, "class", "card-body");
            formBuilder.AddAttribute(18, "tabindex", "0");

            // _isLoading comes from PageComponentBase and is cleared only in OnAfterRenderAsync,
            // so the first render always shows the spinner.
            if (_isLoading)
            {
                formBuilder.OpenComponent<SpinnerAlignCenter>(19);
                formBuilder.CloseComponent();
            }
            else
            {
                if (_isVerificationCodeSent)
                {
                    formBuilder.OpenElement(20, "p");
                    formBuilder.AddAttribute(21, "tabindex", "0");
                    // NewEmail has already been trimmed by HandleSendVerificationCode when this
                    // text appears.
                    formBuilder.AddContent(
                        22,
                        $"Check your {_changeEmailInput.NewEmail} email for the verification code sent to you and then enter it below.  After you change your email you will be signed out and will need to sign back in.");
                    formBuilder.CloseElement();
                }

                formBuilder.OpenElement(23, "div");
                formBuilder.AddAttribute(24, "class", "form-group");

                if (_isVerificationCodeSent)
                {
                    formBuilder.OpenComponent<VerificationCodeInput>(25);
                    formBuilder.AddComponentParameter(26, "ChangeEmailInput", _changeEmailInput);
                    formBuilder.AddComponentParameter(27, "OnInput", EventCallback.Factory.Create(this, HandleInput));
                    formBuilder.CloseComponent();
                    formBuilder.AddMarkupContent(28, "\n");

                    formBuilder.OpenElement(29, "div");
                    formBuilder.AddAttribute(30, "class", "text-danger");
                    formBuilder.AddAttribute(31, "tabindex", "0");

                    // If both flags are set, the missing-code message wins.
                    if (_isVerificationCodeMissing)
                    {
                        formBuilder.AddContent(32, "Verification code is required");
                    }
                    else if (_isVerificationCodeIncorrect)
                    {
                        formBuilder.AddContent(33, "That code is incorrect.  Please try again.");
                    }

                    formBuilder.CloseElement();
                }
                else
                {
                    formBuilder.OpenComponent<NewEmailInput>(34);
                    formBuilder.AddComponentParameter(35, "ChangeEmailInput", _changeEmailInput);
                    formBuilder.AddComponentParameter(36, "OnInput", EventCallback.Factory.Create(this, HandleInput));
                    formBuilder.AddComponentParameter(37, "IsEmailAlreadyInUse", _isEmailAlreadyInUse);
                    formBuilder.CloseComponent();
                }

                formBuilder.CloseElement();
            }

            formBuilder.CloseElement();
            formBuilder.AddMarkupContent(38, "\n");

            formBuilder.OpenElement(39, "div");
            formBuilder.AddAttribute(40, "class", "card-footer d-flex");

            // Footer priority is: code sent, then send in progress, then the initial send buttons.
            if (_isVerificationCodeSent)
            {
                // While submitting, the buttons are disabled through IsSubmitting and a wait
                // notice is added beneath them. No CancelRoute is passed, so the enabled Cancel
                // link uses an empty href.
                if (_isSubmitting)
                {
                    formBuilder.OpenElement(41, "div");
                    formBuilder.OpenComponent<FormButtonsComponent>(42);
                    formBuilder.AddComponentParameter(43, "IsSubmitting", _isSubmitting);
                    formBuilder.CloseComponent();
                    formBuilder.AddMarkupContent(44, "\n");
                    formBuilder.AddMarkupContent(
                        45,
                        "<div class=\"text-danger mt-2\"><span tabindex=\"0\">\n" +
                        "Please wait, this update will take time to complete...\n" +
                        "</span></div>");
                    formBuilder.CloseElement();
                }
                else
                {
                    formBuilder.OpenComponent<FormButtonsComponent>(46);
                    formBuilder.AddComponentParameter(47, "IsSubmitting", _isSubmitting);
                    formBuilder.CloseComponent();
                }
            }
            else if (_isVerificationCodeSending)
            {
                formBuilder.OpenComponent<VerificationCodeSendingProgressButtons>(48);
                formBuilder.CloseComponent();
            }
            else
            {
                formBuilder.OpenComponent<SendVerificationCodeButtons>(49);
                // The send buttons receive the handler as a callback, so the send request starts
                // from that child.
                formBuilder.AddComponentParameter(
                    50,
                    "HandleSendVerificationCode",
                    EventCallback.Factory.Create(this, HandleSendVerificationCode));
                formBuilder.CloseComponent();
            }

            formBuilder.CloseElement();
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        try
        {
            // EditForm needs the EditContext on the very first render, so it is built here rather
            // than after rendering.
            _editContext = new EditContext(_changeEmailInput);
        }

        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo(
                "/error",
                true);
        }
    }

    /// <summary>
    /// The JavaScript calls and the auth lookup need a rendered page, so they run once, on the
    /// first render only.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            try
            {
                await JsRuntime.InvokeVoidAsync(
                    "sp.clearActiveMenuItems");
                
                await JsRuntime.InvokeVoidAsync(
                    "sp.closeUserProfileMenu");
            
                var authenticationState = await _authenticationStateProvider.GetAuthenticationStateAsync();
                // This fills ExistingEmail in the model that validation runs over.
                _changeEmailInput.ExistingEmail = authenticationState.User.GetEmailAddress();
            }

            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                Navigation.NavigateTo(
                    "/error",
                    true);
            }
            finally
            {
                // Loading is cleared even after a failure. StateHasChanged is needed because
                // Blazor does not re-render by itself after OnAfterRenderAsync.
                _isLoading = false;
                StateHasChanged();
            }
        }
    }

    /// <summary>
    /// Wired to keydown on both inputs. It clears only the missing-code message; the incorrect-code
    /// message stays until the next submit.
    /// </summary>
    private void HandleInput()
    {
        _isVerificationCodeMissing = false;
        StateHasChanged();
    }
    
    private async Task HandleSendVerificationCode()
    {
        try
        {
            // Re-entry guard: a second click while a request is pending does nothing.
            if (_isVerificationCodeSending)
            {
                return;
            }
            
            _isVerificationCodeSending = true;
            _isEmailAlreadyInUse = false;
            // Drops any code from an earlier send so that a stale code is not submitted against
            // the new reply.
            _changeEmailInput.VerificationCode = null;
            // Renders the progress buttons before the awaits below.
            StateHasChanged();
            
            // If validation fails, nothing is sent; the finally block still clears the sending
            // flag, and Blazor re-renders when the callback completes.
            if (_editContext.Validate())
            {
                _changeEmailInput.NewEmail = _changeEmailInput.NewEmail.Trim();

                var sendChangeEmailVerificationCodeEmailRequest = new SendChangeEmailVerificationCodeEmailRequest
                {
                    NewEmail = _changeEmailInput.NewEmail
                };
            
                // Uses the named client "SPWebApi"; the relative paths below resolve against its
                // configured base address.
                var webApiHttpClient = HttpClientFactory.CreateClient("SPWebApi");

                var response = await webApiHttpClient.PostAsJsonAsync(
                    "email/sendChangeEmailVerificationCodeEmail",
                    sendChangeEmailVerificationCodeEmailRequest);
                
                // The body is read before the status is checked, because the error path also needs
                // EmailAddressIsAlreadyInUse.
                _sendChangeEmailVerificationCodeEmailResponse =
                    (await response.Content.ReadFromJsonAsync<SendChangeEmailVerificationCodeEmailResponse>())!;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    _isVerificationCodeSent = true;
                }
                
                else
                {
                    // Only a BadRequest that carries the in-use flag is treated as a user error.
                    // Other non-success codes make EnsureSuccessStatusCode throw, which lands in
                    // the catch and sends the browser to /error.
                    if (
                        response.StatusCode == HttpStatusCode.BadRequest &&
                        _sendChangeEmailVerificationCodeEmailResponse.EmailAddressIsAlreadyInUse)
                    {
                        _isEmailAlreadyInUse = true;
                    }
                    
                    else
                    {
                        response.EnsureSuccessStatusCode();
                    }
                }
            }
        }

        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo(
                "/error",
                true);
        }
        finally
        {
            // No StateHasChanged is needed here: Blazor re-renders after an awaited EventCallback
            // handler finishes.
            _isVerificationCodeSending = false;
        }
    }
    
    private async Task HandleSubmit()
    {
        try
        {
            // This check runs before Validate. If the form is submitted at the email step, where
            // the code was cleared at the send, it returns here without calling the API.
            _isVerificationCodeMissing = string.IsNullOrEmpty(_changeEmailInput.VerificationCode);

            if (_isVerificationCodeMissing)
            {
                return;
            }
            
            if (_editContext.Validate())
            {
                // Renders the disabled buttons and wait notice before the request is awaited.
                _isSubmitting = true;
                _isVerificationCodeIncorrect = false;
                StateHasChanged();
                
                // The typed code travels with the two encrypted values from the send reply; the
                // property name VerficationCodeInput stands as declared.
                var changeEmailRequest = new ChangeEmailRequest
                {
                    VerficationCodeInput = _changeEmailInput.VerificationCode,
                    EncryptedValidVerificationCode = _sendChangeEmailVerificationCodeEmailResponse.EncryptedValidVerificationCode,
                    EncryptedNewEmail = _sendChangeEmailVerificationCodeEmailResponse.EncryptedNewEmail
                };
            
                var webApiHttpClient = HttpClientFactory.CreateClient("SPWebApi");

                var response = await webApiHttpClient.PostAsJsonAsync(
                    "account/changeEmail",
                    changeEmailRequest);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // A 200 reply signs the user out through the authentication logout route.
                    Navigation.NavigateToLogout("authentication/logout");
                }
                
                else
                {
                    // The body is read only for non-200 replies, to look for
                    // VerificationCodeInputIsIncorrect.
                    var changeEmailResponse = await response.Content.ReadFromJsonAsync<ChangeEmailResponse>();

                    if (
                        response.StatusCode == HttpStatusCode.BadRequest && 
                        changeEmailResponse!.VerificationCodeInputIsIncorrect)
                    {
                        _isVerificationCodeIncorrect = true;
                    }
                    
                    else
                    {
                        // Any other failure throws here and is handled by the catch below.
                        response.EnsureSuccessStatusCode();
                    }
                }
            }
        }

        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
            Navigation.NavigateTo(
                "/error",
                true);
        }
        finally
        {
            // Clears the submitting flag on every path, so a wrong code re-enables the buttons.
            _isSubmitting = false;
        }
    }
}
