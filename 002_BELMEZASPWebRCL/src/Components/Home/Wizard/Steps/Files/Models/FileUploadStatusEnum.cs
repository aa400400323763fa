/*
 * Names five upload progress states, numbered from Pending 0 to Complete 4.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Models
{
    public enum FileUploadStatusEnum
    {
        Pending = 0,
        Working = 1,
        Finishing = 2,
        Retrying = 3,
        Complete = 4
    }
}
