using System.Globalization;

namespace BELMEZA.SP.Shared.Client.Utility
{
    /// <summary>
    /// Display helpers for files picked or uploaded in the browser.
    /// </summary>
    public static class FileUtil
    {
        private static readonly string[] SizeUnits = { "bytes", "KB", "MB", "GB" };

        /// <summary>
        /// The size in the largest unit (1024 based) that keeps it at 1 or more, e.g. "1.5 MB";
        /// whole bytes are shown without decimals.
        /// </summary>
        public static string GetFileSizeDisplay(long size, int numDecimalPlaces)
        {
            double value = size;
            int unitIndex = 0;

            while (value >= 1024 && unitIndex < SizeUnits.Length - 1)
            {
                value /= 1024;
                unitIndex++;
            }

            string number = unitIndex == 0 ? size.ToString(CultureInfo.InvariantCulture) : value.ToString("F" + numDecimalPlaces, CultureInfo.InvariantCulture);

            return number + " " + SizeUnits[unitIndex];
        }
    }
}
