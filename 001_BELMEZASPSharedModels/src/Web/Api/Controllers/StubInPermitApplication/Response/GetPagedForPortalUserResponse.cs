namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Response
{
    public class GetPagedForPortalUserResponse
    {
        /// <summary>
        /// Holds one page of records only; the paging numbers below describe the whole list.
        /// </summary>
        public IEnumerable<global::BELMEZA.SP.Shared.Models.Entities.Database.SP.StubInPermitApplication> StubInPermitApplications { get; set; }

        public int PageIndex { get; set; }

        public int TotalPages { get; set; }

        public bool HasPreviousPage { get; set; }

        public bool HasNextPage { get; set; }

        public int TotalRecordCount { get; set; }
    }
}
