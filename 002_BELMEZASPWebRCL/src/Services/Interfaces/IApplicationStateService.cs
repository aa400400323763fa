/*
 * Declares one asynchronous operation, SetAll, that returns a Task.
 */
using System.Threading.Tasks;

namespace BELMEZA.SP.Web.RCL.Services.Interfaces
{
    public interface IApplicationStateService
    {
        #region Cache Management
        public Task SetAll();
        #endregion
    }
}
