namespace BELMEZA.SP.Shared.Enums
{
    /// <summary>
    /// The file types a person can upload. Their lookup values are "Site Plan" and "Other".
    /// </summary>
    public enum WaterSupplyLicenseApplicationFileType
    {
        SitePlan,
        Other
    }
}
