namespace BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request
{
    public class AddStubInPermitApplicationRequest
    {
        public global::BELMEZA.SP.Shared.Models.Entities.Database.SP.StubInPermitApplication StubInPermitApplication { get; set; }
    }
}
