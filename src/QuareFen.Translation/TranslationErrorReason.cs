/*
 * Lists the failure categories a translation attempt can report.
 */
namespace QuareFen.Translation
{
    public enum TranslationErrorReason
    {
        HardWordLimitReachedError,
        FileSizeTooLargeError,
        DocumentIsProtected,
        ServerError,
        ClientError
    }
}
