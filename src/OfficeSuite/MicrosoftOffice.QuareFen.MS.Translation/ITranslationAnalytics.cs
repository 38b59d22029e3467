namespace QuareFen.Translation
{
    /// <summary>
    /// Abstraction for sending translation analytics events.
    /// Allows the shared translation code to report events without depending on the hosting UI framework.
    /// </summary>
    public interface ITranslationAnalytics
    {
        /// <summary>Fires when the translation result view is shown.</summary>
        void TrackTranslateViewShown();

        /// <summary>Fires when the user clicks Translate.</summary>
        void TrackTranslateClicked(int wordCount, long fileSizeBytes, bool overLimit);

        /// <summary>Fires when the server responds - success or error.</summary>
        void TrackTranslateResult(
            bool success,
            string errorCode,
            int chargedCharacters,
            int exceededWords,
            bool exceededLimit);

        /// <summary>Overload for callers that don't report word overage.</summary>
        void TrackTranslateResult(bool success, string errorCode, int chargedCharacters);

        /// <summary>Fires when the user enters Translate mode.</summary>
        void TranslateModeIn(string sourceLang, string destLang, bool reloaded);

        /// <summary>Fires when the user exits Translate mode.</summary>
        void TranslateModeOut(TranslateClose translateClose, int translatedPages, TranslateResult result);
    }

    /// <summary>
    /// How the user exited translate mode.
    /// </summary>
    public enum TranslateClose
    {
        /// <summary>User clicked back to return to the original document.</summary>
        BackToOriginalDocument,

        /// <summary>The host window/app closed while translate mode was still active.</summary>
        WindowClose
    }

    /// <summary>
    /// Outcome of the user's interaction with the translate feature for a session.
    /// </summary>
    public enum TranslateResult
    {
        /// <summary>The user did not click Translate.</summary>
        None,

        /// <summary>The translation was applied to the document successfully.</summary>
        Success,

        /// <summary>The translation failed due to a non-user error (server, network, etc.).</summary>
        ServerError,

        /// <summary>The translation was not applied because of a user error (limit exceeded, unsupported doc, etc.).</summary>
        ClientError
    }
}
