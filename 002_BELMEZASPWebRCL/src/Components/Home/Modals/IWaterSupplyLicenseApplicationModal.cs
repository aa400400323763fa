namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    /// <summary>
    /// Marks the modals that open on a water supply license application.
    /// </summary>
    public interface IWaterSupplyLicenseApplicationModal
    {
    }
}
