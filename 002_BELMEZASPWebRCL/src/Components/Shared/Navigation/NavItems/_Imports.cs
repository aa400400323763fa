using BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems._Base;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Web.RCL.Components.Shared.Navigation.NavItems;

/// <inheritdoc />
public class _Imports : ComponentBase { }
