namespace BELMEZA.SP.Shared.Models.SharePoint
{
    /// <summary>
    /// Represents a SharePoint list.
    /// </summary>
    public class SharePointList
    {
        /// <summary>
        /// The ID of the SharePoint list.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The creation date and time of the SharePoint list.
        /// </summary>
        public DateTime? Created { get; set; }

        /// <summary>
        /// The name of the SharePoint list.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The URL of the SharePoint list.
        /// </summary>
        public string Url { get; set; }
    }
}
