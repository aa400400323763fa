namespace BELMEZA.SP.Shared.Models.SharePoint
{
    /// <summary>
    /// Represents a SharePoint site.
    /// </summary>
    public class Site
    {
        /// <summary>
        /// Gets or sets the ID of the site.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the creation date of the site.
        /// </summary>
        public DateTime? Created { get; set; }

        /// <summary>
        /// Gets or sets the name of the site.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the site.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the URL of the site.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the admin application has the Sites.FullControl.All permission.
        /// </summary>
        public bool IsPRPAdminAppHasSitesFullControlAllPermission { get; set; } = true;

        /// <summary>
        /// Gets or sets the list of application permissions for the site.
        /// </summary>
        public List<Permission> ApplicationPermissions { get; set; } = [];

        /// <summary>
        /// Gets or sets the list of SharePoint lists for the site.
        /// </summary>
        public List<SharePointList> Lists { get; set; } = [];

        /// <summary>
        /// Gets or sets the list of SharePoint drives for the site.
        /// </summary>
        public List<Drive> Drives { get; set; } = [];
    }
}
