namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request
{
    public class GetRecordSummaryFormRequest
    {
        public Guid StubInPermitApplicationId { get; set; }
    }
}
