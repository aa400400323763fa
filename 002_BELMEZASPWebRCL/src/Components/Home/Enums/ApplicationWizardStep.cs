/*
 * Numbers the six steps of the application wizard, General 0 to Review 5.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Enums
{
    public enum ApplicationWizardStep
    {
        General = 0,
        Property = 1,
        WaterUse = 2,
        Files = 3,
        Acknowledgments = 4,
        Review = 5
    }
}
