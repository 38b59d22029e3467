/*
 * Defines the null source-language code, matching the optional sourceLanguageCode default in
 * translator calls.
 */
namespace QuareFen.Translation
{
    public static class Constants
    {
        public const string? AutoDetectLanguage = null;
    }
}
