/*
 * Wraps a file chosen in the browser with the display data a pending upload needs. It takes the
 * file name with its extension, picks an icon path from the extension, and formats the size once
 * at construction.
 */
using BELMEZA.SP.Shared.Client.Utility;

using Microsoft.AspNetCore.Components.Forms;

using System.IO;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals.Models
{
    public class PendingUpload
    {
        #region Constructor
        public PendingUpload(IBrowserFile file)
        {
            File = file;
            FileInfo fileInfo = new(file.Name);
            ImagePath = "images/generic-file.svg";
            // The extension match ignores case, so "Report.PDF" gets the PDF icon. Any extension
            // other than .pdf or .xlsx keeps the generic icon set above.
            if (string.Equals(fileInfo.Extension, ".pdf", System.StringComparison.CurrentCultureIgnoreCase))
            {
                ImagePath = "images/pdf.svg";
            }
            else if (string.Equals(fileInfo.Extension, ".xlsx", System.StringComparison.CurrentCultureIgnoreCase))
            {
                ImagePath = "images/excel.svg";
            }
            NameAndExtension = fileInfo.Name;
            // FileUtil formats the raw byte size, with 1 passed as its second argument.
            FileSizeDisplay = FileUtil.GetFileSizeDisplay(file.Size, 1);
        }
        #endregion

        #region Data
        public IBrowserFile File { get; set; }
        public string ImagePath { get; private set; }
        public string NameAndExtension { get; private set; }
        public string FileSizeDisplay { get; private set; }
        #endregion
    }
}
