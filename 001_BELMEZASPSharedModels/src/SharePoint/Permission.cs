namespace BELMEZA.SP.Shared.Models.SharePoint
{
    /// <summary>
    /// A permission granted on a SharePoint site.
    /// </summary>
    public class Permission
    {
    }
}
