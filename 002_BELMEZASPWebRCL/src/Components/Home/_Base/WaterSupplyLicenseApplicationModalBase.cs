/*
 * Base for modals that work on a water supply license application. Its Open overloads store what
 * the modal was opened with (a DTO, an entity or a file) and return a completed task. The Guid
 * overloads store nothing. It also builds new status records by looking up a status value by its
 * text in the inherited ApplicationState list. The parent supplies callbacks for downloading a
 * file and for opening a file's messages.
 */
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL._Base;
using BELMEZA.SP.Web.Shared.Services.Data.Interfaces;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home._Base
{
    public class WaterSupplyLicenseApplicationModalBase : PortalModalBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }

        [Microsoft.AspNetCore.Components.Inject] protected IWaterSupplyLicenseApplicationService WaterSupplyLicenseApplicationService { get; set; }

        /// <summary>
        /// Starts as an empty instance, so code can read it before any Open call; Open with an
        /// entity replaces it.
        /// </summary>
        protected WaterSupplyLicenseApplication _application = new WaterSupplyLicenseApplication();
        /// <summary>
        /// Stays null until Open is called with a DTO.
        /// </summary>
        protected WaterSupplyLicenseApplicationDTO _applicationDTO;

        WaterSupplyLicenseApplicationFile _applicationFile;

        [Microsoft.AspNetCore.Components.Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenDownloadApplicationFileModal { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public EventCallback<WaterSupplyLicenseApplicationFile> HandleOpenApplicationFileMessagesModal { get; set; }

        public virtual Task Open(WaterSupplyLicenseApplicationDTO applicationDTO)
        {
            _applicationDTO = applicationDTO;

            return Task.CompletedTask;
        }

        public virtual Task Open(WaterSupplyLicenseApplication application)
        {
            _application = application;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns at once and keeps no id; any loading has to come from an override.
        /// </summary>
        public virtual Task Open(Guid applicationId)
        {
            return Task.CompletedTask;
        }

        public virtual Task Open(Guid? applicationId)
        {
            return Task.CompletedTask;
        }

        public virtual Task Open(WaterSupplyLicenseApplicationFile applicationFile)
        {
            _applicationFile = applicationFile;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds a status record for the given application from a known status value. An empty or
        /// null text throws ArgumentNullException. Otherwise the first value whose text matches
        /// exactly (the match is case-sensitive) is used. For example, if the list holds "A" and
        /// "B", passing "B" returns a record with a new id, the current UTC date, and both the "B"
        /// entity and its id.
        /// </summary>
        protected WaterSupplyLicenseApplicationStatus GenerateWaterSupplyLicenseApplicationStatusRecord(Guid waterSupplyLicenseApplicationId, string waterSupplyLicenseApplicationStatusValueText)
        {
            if (String.IsNullOrEmpty(waterSupplyLicenseApplicationStatusValueText))
            {
                throw new ArgumentNullException(nameof(waterSupplyLicenseApplicationStatusValueText));
            }
            else if (ApplicationState.WaterSupplyLicenseApplicationStatusValues is not null && ApplicationState.WaterSupplyLicenseApplicationStatusValues.Any())
            {
                var waterSupplyLicenseApplicationStatusValue = ApplicationState.WaterSupplyLicenseApplicationStatusValues.Where(s => s.Value == waterSupplyLicenseApplicationStatusValueText).FirstOrDefault();

                if (waterSupplyLicenseApplicationStatusValue is not null)
                {
                    return new WaterSupplyLicenseApplicationStatus
                    {
                        Id = Guid.NewGuid(),
                        WaterSupplyLicenseApplicationId = waterSupplyLicenseApplicationId,
                        Date = DateTime.UtcNow,
                        WaterSupplyLicenseApplicationStatusValue = waterSupplyLicenseApplicationStatusValue,
                        WaterSupplyLicenseApplicationStatusValueId = waterSupplyLicenseApplicationStatusValue.Id,
                    };
                }
            }

            // Reached when the list is null or empty, or when no value has the given text.
            throw new Exception($"Unable to generate status record.  Water supply license application status value '{waterSupplyLicenseApplicationStatusValueText}' does not exist.");
        }
    }
}
