/*
 * Shared base for the stub-in permit modals. It holds the current application and the injected
 * application service, and its default Open only stores the application without showing anything.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL._Base;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.StubInPermitApplications._Base
{
    public class StubInPermitApplicationModalBase : PortalModalBase
    {
        #region Fields

        /// <summary>
        /// Starts non-null, so a derived modal can build an EditContext on it in OnInitialized
        /// before any Open runs.
        /// </summary>
        protected StubInPermitApplication _application = new StubInPermitApplication();

        #endregion Fields

        #region Properties

        [Inject]
        protected IStubInPermitApplicationService StubInPermitApplicationService { get; set; }

        #endregion Properties

        #region Methods and Functions

        public virtual Task Open(StubInPermitApplication application)
        {
            _application = application;

            return Task.CompletedTask;
        }

        #endregion Methods and Functions
    }
}
