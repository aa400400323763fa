using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.SignatureProcessSteps.Shared
{
    public partial class CompleteCheckMark : ComponentBase
    {
    }
}
