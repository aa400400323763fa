/*
 * Request holding the Guid of the stub-in permit application to fetch.
 */
namespace BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Request
{
    public class GetStubInPermitApplicationByIdRequest
    {
        public Guid StubInPermitApplicationId { get; set; }
    }
}
