/*
 * Clears dependent wizard answers when a parent choice changes: a new county resets the property
 * address, and a new legal description type resets the legal description.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.Shared.Extensions;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Property {
    public partial class PropertyWizardStep : Wizard.Steps._Base.WizardStepBase {
        protected void OnCountyValueChanged() {
            Application.ResetPropertyAddress(ApplicationState);
        }

        protected void OnLegalDescriptionTypeValueChanged() {
            Application.ResetLegalDescription();
        }
    }
}
