using Microsoft.AspNetCore.Components;
namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Review.Input {
    public partial class AccuracyNoticeInput : Wizard.Steps._Base.WaterSupplyLicenseApplicationInputBase {
    }
}
