/*
 * Gathers the namespaces used by the components of this folder, among them forms, authorization,
 * routing, JavaScript interop and HTTP JSON helpers. The class itself has an empty
 * BuildRenderTree, so it renders nothing.
 */
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.JSInterop;
using BELMEZA.SP.Shared.Client;
using BELMEZA.SP.Shared.Models;

namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.General {
    public class _Imports : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
    }
}
