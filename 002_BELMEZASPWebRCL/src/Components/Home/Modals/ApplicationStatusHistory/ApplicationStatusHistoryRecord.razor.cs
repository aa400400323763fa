/*
 * Renders one timeline row for a single application status: a colored icon badge, then a
 * description with the status date and status text. OnInitialized picks the colors once from the
 * status text and keeps them in four class fields. BuildRenderTree joins those fields into class
 * attributes, and GetIconComponentType picks the icon separately. Both lookups compare exact,
 * case-sensitive status strings.
 */
using System;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Shared.SVGs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals.ApplicationStatusHistory
{
    public class ApplicationStatusHistoryRecord : ComponentBase
    {
        #region Public Properties
        [Parameter]
        public WaterSupplyLicenseApplicationStatus ApplicationStatus { get; set; }
        #endregion

        #region Private Fields
        /// <summary>
        /// Four CSS class suffixes: badge background, icon color, description accent and date text.
        /// They stay null until OnInitialized runs.
        /// </summary>
        private string bg_light_class;
        private string svg_icon_class;
        private string timeline_class;
        private string text_class;
        #endregion

        #region Lifecycle Management
        /// <summary>
        /// Runs once per component instance, so a status parameter that changes later keeps the
        /// colors picked for its first value. ApplicationStatus and its status value must be
        /// non-null here.
        /// </summary>
        protected override void OnInitialized()
        {
            if (ApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value == "Received")
            {
                bg_light_class = "bg-light-primary";
                svg_icon_class = "svg-icon-primary";
                timeline_class = "timeline-desc-light-primary";
                text_class = "text-timeline-primary";
            }
            else if (ApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value == "In review")
            {
                bg_light_class = "bg-light-light-blue";
                svg_icon_class = "svg-icon-light-blue";
                timeline_class = "timeline-desc-light-light-blue";
                text_class = "text-light-blue";
            }
            else if (ApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value == "Returned to Customer")
            {
                bg_light_class = "bg-light-warning";
                svg_icon_class = "svg-icon-warning";
                timeline_class = "timeline-desc-light-warning";
                text_class = "text-warning";
            }
            else if (ApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value == "On hold")
            {
                bg_light_class = "bg-light-purple";
                svg_icon_class = "svg-icon-purple";
                timeline_class = "timeline-desc-light-purple";
                text_class = "text-purple";
            }
            else if (ApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value == "Rejected")
            {
                bg_light_class = "bg-light-danger";
                svg_icon_class = "svg-icon-danger";
                timeline_class = "timeline-desc-light-danger";
                text_class = "text-timeline-danger";
            }
            else if (ApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value == "Approved")
            {
                bg_light_class = "bg-light-success";
                svg_icon_class = "svg-icon-success";
                timeline_class = "timeline-desc-light-success";
                text_class = "text-success";
            }
            else
            {
                bg_light_class = "bg-light-secondary";
                svg_icon_class = "svg-icon-secondary";
                timeline_class = "timeline-desc-light-secondary";
                text_class = "text-secondary";
            }
        }
        #endregion

        #region Rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Read once and used both to choose the icon and as the displayed text.
            string statusValue = ApplicationStatus.WaterSupplyLicenseApplicationStatusValue.Value;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "timeline-item");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "timeline-media " + bg_light_class);
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "svg-icon " + svg_icon_class + " svg-icon-md");
            // The icon component type is chosen at render time, and the icon gets no parameters.
            builder.OpenComponent(6, GetIconComponentType(statusValue));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Literal whitespace text placed between the badge block and the description block in
            // the rendered HTML.
            builder.AddMarkupContent(7, "\r\n    ");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "timeline-desc " + timeline_class);
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "font-weight-bolder " + text_class);
            // Formatted with the current culture: two-digit month and day, four-digit year, hour
            // without a leading zero, and an AM/PM designator. The date separator and the
            // designator come from the culture.
            builder.AddContent(12, ApplicationStatus.Date.ToString("MM/dd/yyyy h:mm tt"));
            builder.CloseElement();
            builder.AddMarkupContent(13, "\r\n        ");
            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "font-weight-normal pb-2");
            builder.AddContent(16, statusValue);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Maps status text to an icon type. The cases match the color branches plus "Complete".
        /// Unmatched text, including null, falls to RightCircleSVG.
        /// </summary>
        private static Type GetIconComponentType(string statusValue)
        {
            switch (statusValue)
            {
                case "Received":
                    return typeof(MailSVG);
                case "In review":
                    return typeof(ApplicationsSVG);
                case "Returned to Customer":
                    return typeof(QuestionMarkCircleSVG);
                case "On hold":
                    return typeof(WarningCircleSVG);
                case "Rejected":
                    return typeof(ErrorCircleSVG);
                case "Approved":
                    return typeof(LikeSVG);
                case "Complete":
                    return typeof(DoneCircleSVG);
                default:
                    return typeof(RightCircleSVG);
            }
        }
        #endregion
    }
}
