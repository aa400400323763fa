/*
 * Holds the namespace's shared using directives on an empty component; its render method adds
 * nothing, so it produces no output if rendered.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Modals
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Components;
    using global::Microsoft.AspNetCore.Components.Rendering;

    public class _Imports : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }
    }
}
