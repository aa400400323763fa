/*
 * Renders the response-time table from injected application state. It shows a banner row, a header
 * row, then one row per entry with its work type and days to complete, shading alternate rows. A
 * null or empty collection gets one full-width row with a no-records notification instead. The
 * table reads the state on each render and never loads it. ResponseTimesComponent only adds it
 * once its loading step has ended, so the first render already sees filled state.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Shared.Notifications;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.ResponseTimes;

public class ResponseTimeTable : ComponentBase {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "table");
        __builder.AddAttribute(1, "class", "table table-borderless");
        __builder.OpenElement(2, "tbody");
        // The null test must come first because Any would throw on null. Null and empty both fall
        // through to the notification branch.
        if (_applicationState.ResponseTimes != null && _applicationState.ResponseTimes.Any()) {
            __builder.AddMarkupContent(3, "<tr class=\"bg-dw-purple text-white\"><td colspan=\"2\" class=\"font-size-h3 font-weight-bolder pl-7 pr-7\" style=\"padding-top:63px;padding-bottom:63px;\">\r\n                    These are the response times for how long it will take for us to respond to your service requests.\r\n                </td></tr>\r\n            ");
            __builder.AddMarkupContent(4, "<tr class=\"bg-white\"><td class=\"font-size-h4 font-weight-bolder p-7\">Work Type</td>\r\n                <td class=\"font-size-h4 font-weight-bolder p-7\">Days to Complete</td></tr>");
            // Starts false, so the first data row is bg-light. With three entries the rows read
            // light, white, light.
            bool isWhiteRow = false;
            foreach (ResponseTime responseTime in _applicationState.ResponseTimes) {
                __builder.OpenElement(5, "tr");
                __builder.AddAttribute(6, "class", isWhiteRow ? "bg-white" : "bg-light");
                __builder.OpenElement(7, "td");
                __builder.AddAttribute(8, "class", "font-size-h4 p-7");
                __builder.AddContent(9, responseTime.WorkType);
                __builder.CloseElement();
                __builder.AddMarkupContent(10, "\r\n                    ");
                __builder.OpenElement(11, "td");
                __builder.AddAttribute(12, "class", "font-size-h4 p-7");
                __builder.AddContent(13, responseTime.DaysToComplete);
                __builder.CloseElement();
                __builder.CloseElement();
                isWhiteRow = !isWhiteRow;
            }
        } else {
            __builder.OpenElement(14, "tr");
            __builder.AddAttribute(15, "class", "bg-white");
            __builder.OpenElement(16, "td");
            __builder.AddAttribute(17, "colspan", "2");
            __builder.AddAttribute(18, "class", "pl-7 pr-7");
            __builder.AddAttribute(19, "style", "padding-top:63px;padding-bottom:63px;");
            __builder.OpenComponent<BELMEZA.SP.Web.RCL.Shared.Notifications.NoRecordsFoundNotification>(20);
            __builder.AddComponentParameter(21, "Message", "No response times found");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }
    /// <summary>
    /// This is shared state, read directly in BuildRenderTree rather than through a parameter.
    /// Changes to it show only when this component renders again.
    /// </summary>
    [Inject]
    private IApplicationState _applicationState { get; set; }
}
