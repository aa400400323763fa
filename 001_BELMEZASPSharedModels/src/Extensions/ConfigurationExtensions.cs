using Microsoft.Extensions.Configuration;

namespace BELMEZA.SP.Shared.Extensions
{
    public static class ConfigurationExtensions
    {
        /// <summary>
        /// The value of a setting that must be there; a missing or empty one throws.
        /// </summary>
        public static string GetRequiredValue(this IConfiguration configuration, string key)
        {
            string value = configuration[key];

            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidOperationException($"The setting \"{key}\" is missing.");
            }

            return value;
        }
    }
}
