using System.Globalization;

namespace BELMEZA.SP.Shared.Extensions
{
    /// <summary>
    /// Formats dates and amounts for display in the person's own time zone and in US dollars.
    /// </summary>
    public static class CultureExtensions
    {
        /// <summary>
        /// Dates are stored in UTC. An empty date gives an empty string.
        /// </summary>
        public static string FormatUtcDateToLocalShortDateString(this DateTime? utcDate)
        {
            if (utcDate.HasValue is false)
            {
                return string.Empty;
            }

            return DateTime.SpecifyKind(utcDate.Value, DateTimeKind.Utc).ToLocalTime().ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        public static string FormatToCurrency(this decimal amount)
        {
            return amount.ToString("C", CultureInfo.GetCultureInfo("en-US"));
        }
    }
}
