/*
 * Renders the application form: an EditForm over the parent's EditContext with data-annotation
 * validation, a required file section and an owner/agent address section. The application is
 * cascaded down so that the section inputs bind straight to it. Picking a file copies its name,
 * extension and size onto the application and keeps the picked file in File for the parent's
 * upload. Any file validation messages go into a store that belongs to the current EditContext. A
 * new EditContext resets both the file and that store.
 */
using System.IO;
using BELMEZA.SP.Shared.Client.Utility;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Input;

public class InputComponent : ComponentBase
{
    #region Parameters

    [Parameter]
    public StubInPermitApplication Application { get; set; }
    
    [Parameter]
    public EditContext EditContext { get; set; }

    [Parameter]
    public EventCallback HandleSubmit { get; set; }

    #endregion

    /// <summary>
    /// The picked application file, which the modal uploads on submit.
    /// </summary>
    public IBrowserFile File { get; private set; }

    private EditContext _fileEditContext;
    private ValidationMessageStore _fileMessages;

    /// <summary>
    /// Each new form (one per Open) starts with no file and its own store for the file's messages.
    /// </summary>
    protected override void OnParametersSet()
    {
        // The check is by reference, so re-renders with the same form keep the picked file and its
        // messages. Only a new EditContext instance swaps in a fresh store bound to it and drops
        // the previous file.
        if (_fileEditContext != EditContext)
            (_fileEditContext, _fileMessages, File) = (EditContext, new(EditContext), null);
    }

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(0);
        builder.AddComponentParameter(1, "EditContext", EditContext);
        // With OnSubmit, EditForm runs no validation of its own, so HandleSubmit must check the
        // EditContext itself before uploading.
        builder.AddComponentParameter(2, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, HandleSubmit));
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            form.OpenComponent<DataAnnotationsValidator>(0);
            form.CloseComponent();
            form.AddMarkupContent(1, "\r\n\r\n    ");
            // Cascades the application to the section inputs; StubInPermitApplicationInputBase
            // receives it as its cascading Application.
            form.OpenComponent<CascadingValue<StubInPermitApplication>>(2);
            form.AddComponentParameter(3, "Value", Application);
            form.AddComponentParameter(4, "ChildContent", (RenderFragment)RenderSections);
            form.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderSections(RenderTreeBuilder builder)
    {
        builder.OpenComponent<InputSection>(0);
        builder.AddComponentParameter(1, "Title", "Application file");
        builder.AddComponentParameter(2, "IsRequired", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<ApplicationFileInput>(0);
            section.AddComponentParameter(1, "OnInputFileChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnInputFileChange));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(4, "\r\n\r\n        ");
        builder.OpenComponent<Separator>(5);
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n\r\n        ");

        builder.OpenComponent<InputSection>(7);
        builder.AddComponentParameter(8, "Title", "Owner/Authorized Agent Address");
        builder.AddComponentParameter(9, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<OwnerOrAgentAddressInput>(0);
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    #endregion

    #region Events

    private void OnInputFileChange(InputFileChangeEventArgs e)
    {
        // No file picked clears the file fields, setting the size to 0 rather than leaving the
        // previous file's size.
        if (e.FileCount == 0)
        {
            Application.Filename = null;
            Application.FileExtension = null;
            Application.FileSizeInBytes = 0;
        }
        else
        {
            IBrowserFile file = e.File;
            // FileInfo is used only to split the browser-supplied name. For example, "permit.pdf"
            // gives Name "permit.pdf" and Extension ".pdf".
            FileInfo fileInfo = new(file.Name);

            Application.Filename = fileInfo.Name;
            Application.FileExtension = fileInfo.Extension;
            Application.FileSizeInBytes = file.Size;
        }

        // A file that is not a PDF the upload takes keeps its messages on the file field, and so
        // blocks the submit, until another file is picked.
        File = e.FileCount == 0 ? null : e.File;
        // Clearing first keeps messages from an earlier pick from sticking to a new or cleared
        // selection.
        _fileMessages.Clear();
        if (File != null)
            _fileMessages.Add(EditContext.Field(nameof(Application.Filename)), WaterSupplyLicenseFileClientUtil.ValidateBrowserFiles([File]).InputFileValidationResults[0].ValidationMessages);
        
        // Re-running validation at once refreshes the Filename field's state and messages without
        // waiting for submit.
        EditContext.Validate();
    }

    #endregion
}
