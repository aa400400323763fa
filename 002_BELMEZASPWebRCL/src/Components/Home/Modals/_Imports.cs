/*
 * Renders nothing: BuildRenderTree adds no frames, so this component produces no output wherever
 * it is placed.
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Modals
{
    using Microsoft.AspNetCore.Components;
    using BELMEZA.SP.Shared.Models.Entities.Database.SP;

    public partial class _Imports : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
    }
}
