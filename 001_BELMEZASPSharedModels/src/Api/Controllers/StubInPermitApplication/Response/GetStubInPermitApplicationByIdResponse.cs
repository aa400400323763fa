/*
 * Response returning one stub-in permit application entity.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Response
{
    public class GetStubInPermitApplicationByIdResponse
    {
        /// <summary>
        /// Fully qualified because StubInPermitApplication here also names an enclosing namespace.
        /// </summary>
        public Entities.Database.SP.StubInPermitApplication StubInPermitApplication { get; set; }
    }
}
