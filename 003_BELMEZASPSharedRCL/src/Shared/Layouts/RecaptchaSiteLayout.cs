/*
 * Layout that renders the page body followed by a script tag that loads the reCAPTCHA API, using a
 * site key read from configuration. OnInitialized reads the key once, before the first render, so
 * BuildRenderTree can place it in the script address. If the key is missing or empty, or reading
 * it throws, the error is logged and the browser is sent to /error with a full page load.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BELMEZA.SP.Shared.RCL.Shared.Layouts
{
    public class RecaptchaSiteLayout : LayoutComponentBase
    {
        private string _recaptchaSiteKey = null!;

        [Inject]
        private NavigationManager _navigation { get; set; } = default!;

        [Inject]
        private ILogger<RecaptchaSiteLayout> _logger { get; set; } = default!;

        [Inject]
        private IConfiguration _configuration { get; set; } = default!;

        protected override void OnInitialized()
        {
            try
            {
                _recaptchaSiteKey = _configuration.GetValue<string>("Recaptcha:SiteKey")!;
                if (string.IsNullOrEmpty(_recaptchaSiteKey))
                {
                    // Thrown here so the catch below handles an empty key in the same way as a
                    // failure while reading configuration.
                    throw new Exception("reCAPTCHA site key is missing in configuration.");
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                _navigation.NavigateTo("/error", true);
            }
        }

        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddContent(0, Body);
            __builder.AddMarkupContent(1, "\r\n\r\n");
            __builder.OpenElement(2, "script");
            __builder.AddAttribute(3, "src", "https://www.google.com/recaptcha/api.js?render=" + _recaptchaSiteKey + "&badge=bottomleft");
            __builder.CloseElement();
        }
    }
}
