using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems._Base;

/// <inheritdoc cref="NavItemBase.razor"/>
public class NavItemBase : ComponentBase
{
    #region Injected Properties

    /// <summary>
    /// Provides access to the IJSRuntime instance used for JavaScript interop scenarios.
    /// </summary>
    /// <remarks>Use the JsRuntime property to invoke JavaScript functions and interact with the browser's
    /// JavaScript environment from .NET code. This property is commonly used in Blazor applications to enable seamless
    /// communication between .NET and JavaScript.</remarks>
    [Inject]
    public IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Provides access to the logger instance for diagnostic and operational logging within the component.
    /// </summary>
    /// <remarks>Use this property to record informational, warning, or error messages and to track the
    /// component's runtime behavior. The logger is typically used in integration and development scenarios to monitor
    /// component operations and to help diagnose issues.</remarks>
    [Inject]
    public ILogger<NavItemBase> Logger { get; set; }

    /// <summary>
    /// Provides access to the application's navigation manager for programmatic navigation and URI management.
    /// </summary>
    /// <remarks>Use this property to navigate between components or pages, construct navigation URIs, and
    /// handle navigation events within the application. The navigation manager is injected automatically and is intended
    /// for use in components that require control over navigation state or URI parsing.</remarks>
    [Inject]
    public NavigationManager Navigation { get; set; }

    #endregion Injected Properties
    #region Parameters

    /// <summary>
    /// Gets or sets the text content associated with the current item.
    /// </summary>
    [Parameter]
    public string Text { get; set; }

    /// <summary>
    /// Gets or sets the icon identifier or URL associated with the current item.
    /// </summary>
    [Parameter]
    public string Icon { get; set; }

    #endregion Parameters
    #region Protected Properties
    /// <summary>
    /// Gets the message displayed when the feature is unavailable.
    /// </summary>
    protected string UnavailableMessage = "Unavailable";
    #endregion Protected Properties
    #region Protected Methods

    /// <summary>
    /// Handles the process of initiating a file download operation using the specified file data and file name.
    /// </summary>
    /// <remarks>If an error occurs during the download process, the method logs the error and navigates to
    /// the application's error page.</remarks>
    /// <param name="file">The file content to be downloaded, represented as a byte array. Cannot be null and must contain valid file
    /// data.</param>
    /// <param name="filename">The name of the file to be provided to the user for download. Must be a non-empty string.</param>
    /// <returns>A task that represents the asynchronous download operation.</returns>
    protected async Task HandleDownloadFile(byte[] file, string filename)
    {
        // Errors from creating the stream or from the browser call are all handled in the catch
        // below.
        try
        {
            // A null byte array makes the MemoryStream constructor throw, which the catch turns
            // into a navigation to the error page.
            using var fileMemoryStream = new MemoryStream(file);
            // The stream reference lets the browser pull the bytes over interop; both disposals
            // run only after the awaited call returns, so the stream stays open for the whole
            // transfer.
            using var fileStreamReference = new DotNetStreamReference(stream: fileMemoryStream);

            // Requires a global downloadFileFromStream function on the page taking the filename
            // and the stream reference.
            await JsRuntime.InvokeVoidAsync("window.downloadFileFromStream", filename, fileStreamReference);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, ex.Message);
            // forceLoad true performs a full page load of the error route rather than in-app
            // navigation.
            Navigation.NavigateTo("/error", true);
        }
    }

    #endregion Protected Methods
}
