namespace BELMEZA.SP.Shared.Enums
{
    /// <summary>
    /// Values are 0 and 1 by position, so reordering the members changes them wherever they are
    /// stored as numbers.
    /// </summary>
    public enum ApplicationType
    {
        WaterSupplyLicense,
        StubInPermitApplication
    }
}
