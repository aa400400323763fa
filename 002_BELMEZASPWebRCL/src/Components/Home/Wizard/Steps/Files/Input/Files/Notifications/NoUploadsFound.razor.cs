using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files.Uploads;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input.Files.Notifications
{
    public partial class NoUploadsFound
    {
    }
}
