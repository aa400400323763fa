using BELMEZA.SP.Shared.Models.DTOs;

namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response
{
    public class GetPagedForPortalUserResponse
    {
        /// <summary>
        /// One page of estimates; TotalRecordCount covers every page.
        /// </summary>
        public IEnumerable<WaterSupplyLicenseEstimateDTO> WaterSupplyLicenseEstimateDTOs { get; set; }

        public int PageIndex { get; set; }

        public int TotalPages { get; set; }

        public bool HasPreviousPage { get; set; }

        public bool HasNextPage { get; set; }

        public int TotalRecordCount { get; set; }
    }
}
