/*
 * Contract for file entities: name, extension, read-only combined name and byte size.
 */
namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base.Interfaces
{
    public interface IFile
    {
        string Filename { get; set; }

        string FileExtension { get; set; }

        string FilenameAndExtension { get;  }

        long FileSizeInBytes { get; set; }
    }
}
