using System.Web;
using Microsoft.AspNetCore.Components;

namespace BELMEZA.SP.Web.Shared.Extensions
{
    public static class NavigationManagerExtensions
    {
        /// <summary>
        /// Reads a value of the current address's query string. A missing key leaves the default.
        /// </summary>
        public static bool TryGetQueryString<T>(this NavigationManager navigationManager, string key, out T value)
        {
            string text = HttpUtility.ParseQueryString(navigationManager.ToAbsoluteUri(navigationManager.Uri).Query)[key];
            value = text is null ? default : (T)Convert.ChangeType(text, typeof(T));

            return text is not null;
        }
    }
}
