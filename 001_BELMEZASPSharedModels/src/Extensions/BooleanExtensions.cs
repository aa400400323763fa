namespace BELMEZA.SP.Shared.Extensions
{
    public static class BooleanExtensions
    {
        /// <summary>
        /// Always one of two fixed English words; it never gives null or an empty string.
        /// </summary>
        public static string ToYesOrNo(this bool value)
        {
            return value ? "Yes" : "No";
        }
    }
}
