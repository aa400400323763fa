using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps._Base;
using BELMEZA.SP.Web.RCL.Components.Shared.Input._Shared;
using BELMEZA.SP.Web.RCL.Controls;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.WaterUse.Input
{
    public partial class AdditionalWaterUseInput : WaterSupplyLicenseApplicationInputBase
    {
    }
}
