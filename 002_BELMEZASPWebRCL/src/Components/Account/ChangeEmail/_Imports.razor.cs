/*
 * Declares an empty component that renders nothing; only its using directives carry content.
 */
using BELMEZA.SP.Web.RCL.Shared;
using BELMEZA.SP.Web.RCL.Shared.Chrome;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail;

public class _Imports : ComponentBase
{
    
}
