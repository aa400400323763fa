using Microsoft.AspNetCore.Components.Forms;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models;

/// <summary>
/// A picked file read into memory. A browser file can only be read while its file input is on the
/// page, and a wizard step's input leaves the page with its step, before Save or Submit uploads
/// the pending files.
/// </summary>
public class BufferedBrowserFile : IBrowserFile
{
    private readonly byte[] _content;

    private BufferedBrowserFile(IBrowserFile file, byte[] content)
    {
        (Name, LastModified, Size, ContentType, _content) = (file.Name, file.LastModified, file.Size, file.ContentType, content);
    }

    public string Name { get; }

    public DateTimeOffset LastModified { get; }

    public long Size { get; }

    public string ContentType { get; }

    /// <summary>
    /// Reads the file, up to the 1 GB that uploads allow.
    /// </summary>
    public static async Task<IBrowserFile> Read(IBrowserFile file)
    {
        using var content = new MemoryStream();
        await file.OpenReadStream(maxAllowedSize: 1073741824).CopyToAsync(content);
        return new BufferedBrowserFile(file, content.ToArray());
    }

    public static async Task<IReadOnlyList<IBrowserFile>> Read(IReadOnlyList<IBrowserFile> files)
    {
        var bufferedFiles = new List<IBrowserFile>();
        foreach (var file in files) bufferedFiles.Add(await Read(file));
        return bufferedFiles;
    }

    public Stream OpenReadStream(long maxAllowedSize = 512000, CancellationToken cancellationToken = default) =>
        Size > maxAllowedSize ? throw new IOException($"The file is {Size} bytes, more than the {maxAllowedSize} allowed.") : new MemoryStream(_content, false);
}
