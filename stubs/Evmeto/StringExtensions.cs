// Stand-in for the maker's common library (Evmeto.IntegrationModule.Common): the string
// extensions that the web automation module calls.
namespace Evmeto.IntegrationModule.Common.Extensions
{
    /// <summary>
    /// Extension forms of the null-or-empty string checks.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
