namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request
{
    /// <summary>
    /// One page of the signed-in person's records: PageIndex counts from 1, and
    /// ActiveSortOrderKey names a column, with "_Desc" for descending order.
    /// </summary>
    public class GetPagedForPortalUserRequest
    {
        public string SearchTerm { get; set; }

        /// <summary>
        /// When set, only records whose current status value equals it.
        /// </summary>
        public string ApplicationStatus { get; set; }

        public string ActiveSortOrderKey { get; set; }

        public int PageSize { get; set; }

        public int PageIndex { get; set; }
    }
}
