/*
 * Select input bound to a nullable boolean that maps an empty option to null and the text true or
 * false to the matching value.
 */
using Microsoft.AspNetCore.Components.Forms;

namespace BELMEZA.SP.Web.RCL.Controls
{
    public class NullableBooleanSelect : InputSelect<bool?>
    {
        protected override bool TryParseValueFromString(string value, out bool? result, out string validationErrorMessage)
        {
            // Blank or whitespace-only text is a valid choice that means null.
            if (string.IsNullOrWhiteSpace(value))
            {
                result = null;
            }
            else
            {
                bool parsed;
                // bool.TryParse ignores case, so "true" and "True" both parse, while text such as
                // "yes" fails and is reported as invalid.
                if (bool.TryParse(value, out parsed))
                {
                    result = parsed;
                }
                else
                {
                    validationErrorMessage = "Invalid Value";
                    result = null;
                    return false;   // Make the value invalid so that user is forced to pick something else.
                }
            }
            validationErrorMessage = null;
            return true;
        }

        protected override string FormatValueAsString(bool? value)
        {
            // Null renders as the empty option, and true renders as "True", which the parser above
            // reads back.
            if ((value == null) ||
                (value == default(bool?)))
            {
                return "";
            }
            else
            {
                return value.Value.ToString();
            }
        }
    }
}
