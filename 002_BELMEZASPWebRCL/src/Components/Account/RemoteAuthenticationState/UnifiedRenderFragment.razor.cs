/*
 * Renders the status screen shown around a remote sign-in or sign-out, driven by the flags and
 * Message that its parent passes in. When IsLoggingOut is set, only a centered alert appears.
 * Otherwise a heading shows Message, followed by troubleshooting tips while a login completes, or
 * by an apology and a Sign In link when login failed. OnInitialized runs before the first render
 * and reads NavigationManager.HistoryEntryState; it either navigates to the login route or
 * switches on IsLoginFailed so the failure branch renders. OnAfterRender writes the parameters and
 * the current location to the console once.
 */
using System;
using BELMEZA.SP.Web.RCL.Shared.Alerts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Web.RCL.Components.Account.RemoteAuthenticationState;

public class UnifiedRenderFragment : ComponentBase
{
    [Inject]
    private ILogger<UnifiedRenderFragment> _logger { get; set; }
    [Inject]
    private IConfiguration _configuration { get; set; }
    [Inject]
    private NavigationManager _navigation { get; set; }
    [Parameter]
    public string Action { get; set; }
    [Parameter]
    public string Message { get; set; }
    [Parameter]
    public bool IsCompletingLogin { get; set; }
    [Parameter]
    public bool IsLoginFailed { get; set; }
    [Parameter]
    public bool IsLoggingOut { get; set; }

    /// <summary>
    /// Sequence numbers are constants tied to each call site so the renderer can match frames
    /// between renders. They need not be contiguous, which is why the failure branch continues at
    /// 28 after the tips helper uses 10 to 27.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Logging out takes precedence over every other flag: the early return skips the heading,
        // the tips and the Sign In link even when IsLoginFailed is also true.
        if (IsLoggingOut)
        {
            builder.OpenComponent<CenteredContainerAlert>(0);
            builder.AddComponentParameter(1, "Message", Message);
            builder.CloseComponent();

            return;
        }

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "font-size-h3");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "mb-2");

        builder.OpenElement(6, "h3");
        builder.AddAttribute(7, "class", "text-center");
        builder.AddAttribute(8, "tabindex", "0");
        builder.AddContent(9, Message);
        builder.CloseElement();

        // Inside the heading block IsCompletingLogin is checked first. The Sign In link further
        // down tests IsLoginFailed alone, so with both flags true the tips and the link both
        // render.
        if (IsCompletingLogin)
        {
            RenderTroubleshootingTips(builder);
        }
        else if (IsLoginFailed)
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "font-size-h6 mt-3");
            builder.AddAttribute(30, "style", "text-align:left;");
            builder.AddAttribute(31, "tabindex", "0");
            builder.AddContent(32, "Sorry, but we are having trouble logging you in.  If the problem persists feel free to contact us.  But in the meantime please try again by clicking the Sign In button below.");
            builder.CloseElement();
        }

        // Closes the mb-2 block; the Sign In link is placed after it inside the outer div, which
        // the final CloseElement closes.
        builder.CloseElement();

        if (IsLoginFailed)
        {
            builder.OpenElement(33, "a");
            builder.AddAttribute(34, "href", _navigation.BaseUri);
            builder.AddAttribute(35, "class", "btn w-100 btn-primary font-weight-bolder text-uppercase px-9 py-4 mt-4");
            builder.AddContent(36, "Sign In");
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Appends the tips inside the mb-2 div, which is still open. It opens three elements (wrapper
    /// div, list div, ol) and closes them with the three CloseElement calls at its end. The first
    /// item is built element by element so its link can use the runtime BaseUri; the second is
    /// fixed markup.
    /// </summary>
    private void RenderTroubleshootingTips(RenderTreeBuilder builder)
    {
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "text-muted mt-3");
        builder.AddAttribute(12, "style", "text-align:left;font-size:12px;");
        builder.AddMarkupContent(13, "<div class=\"mt-1 ml-n9 text-center\" tabindex=\"0\">\r\n                        Stuck on this page?  Here are some things to try:\r\n                    </div>\r\n                    ");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "mt-2");
        builder.OpenElement(16, "ol");

        builder.OpenElement(17, "li");
        builder.AddAttribute(18, "class", "mb-2");
        builder.AddAttribute(19, "tabindex", "0");
        builder.AddMarkupContent(20, "\r\n                                Make sure to launch the application from the base URL of ");
        builder.OpenElement(21, "a");
        builder.AddAttribute(22, "href", _navigation.BaseUri);
        builder.AddAttribute(23, "class", "text-body text-decoration-underline");
        builder.AddContent(24, _navigation.BaseUri);
        builder.CloseElement();
        builder.AddMarkupContent(25, " and not from any other previously saved URL.\r\n                            ");
        builder.CloseElement();

        builder.AddMarkupContent(26, "\r\n                            ");
        builder.AddMarkupContent(27, "<li class=\"mb-2\" tabindex=\"0\">\r\n                                Or clear your browser's cache and try again.\r\n                            </li>");

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// This runs once per instance, so a later parameter update from the parent replaces the
    /// IsLoginFailed value set here with the parent's value.
    /// </summary>
    protected override void OnInitialized()
    {
        try
        {
            // The outer Contains is ordinal and case-sensitive, so the prefix must appear in upper
            // case before the case-insensitive inner checks run. A state that matches neither
            // inner code changes nothing.
            if (!string.IsNullOrEmpty(_navigation.HistoryEntryState) && _navigation.HistoryEntryState.Contains("AADB2C"))
            {
                if (_navigation.HistoryEntryState.Contains("AADB2C90091", StringComparison.OrdinalIgnoreCase))
                {
                    // The relative path resolves against the base URI, and forceLoad false keeps
                    // the navigation inside the running app.
                    _navigation.NavigateTo("authentication/login", forceLoad: false);
                }
                else if(_navigation.HistoryEntryState.Contains("AADB2C90157", StringComparison.OrdinalIgnoreCase))
                {
                    IsLoginFailed = true;
                }
            }

            StateHasChanged();
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, exception.Message);

            _navigation.NavigateTo("/error", forceLoad: true);
        }
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // firstRender limits the console output to one set of lines per component instance.
        if (firstRender)
        {
            Console.WriteLine($"Message: {Message}");
            Console.WriteLine($"Action: {Action}");
            Console.WriteLine($"Uri: {_navigation.Uri}");
            Console.WriteLine($"HistoryEntryState: {_navigation.HistoryEntryState}");
        }
    }
}
