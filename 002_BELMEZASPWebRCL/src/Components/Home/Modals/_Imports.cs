#pragma warning disable 1591

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    #line default
    using Microsoft.AspNetCore.Components;
    #nullable restore
    #line (1,2)-(6,1) "Components/Home/Modals/_Imports.razor"
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

#line default
#line hidden
#nullable disable
    public partial class _Imports : Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Holds only the namespace imports shared by the razor files in this folder; it renders
        /// nothing.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
