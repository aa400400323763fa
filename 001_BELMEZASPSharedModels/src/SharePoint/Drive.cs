namespace BELMEZA.SP.Shared.Models.SharePoint
{
    /// <summary>
    /// A document library of a SharePoint site.
    /// </summary>
    public class Drive
    {
    }
}
