namespace BELMEZA.SP.Shared.Models.SharePoint
{
    /// <summary>
    /// Represents the identity of a SharePoint user or group.
    /// </summary>
    public class Identity
    {
        /// <summary>
        /// The SharePoint identity id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The SharePoint identity name
        /// </summary>
        public string Name { get; set; }
    }
}
