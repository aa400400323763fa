/*
 * Abstract base giving a stored file name, extension and byte size, plus an unmapped
 * name-with-extension.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base
{
    public abstract class FileBase : IFile
    {
        [MaxLength(252)]
        public string Filename { get; set; }
        [MaxLength(4)]
        public string FileExtension { get; set; }

        [NotMapped]
        public string FilenameAndExtension => Filename + "." + FileExtension;

        public long FileSizeInBytes { get; set; }
    }
}
