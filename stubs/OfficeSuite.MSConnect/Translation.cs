// Stand-in for the MSConnect SDK's translation data: only the members that QuareFen.Translation uses.
using System.Collections.Generic;

namespace OfficeSuite.MSConnect.Data.Translation
{
    public class DocumentTranslationRequest
    {
        public string SrcExt { get; set; }
        public string SrcLang { get; set; }
        public string TargetLang { get; set; }
        public string TargetFileName { get; set; }
    }

    public class DocumentTranslationResponse
    {
        public string TaskId { get; set; }
        public FileTranslateStatus Status { get; set; }
        public string UploadUrl { get; set; }
        public string DownloadUrl { get; set; }
        public int StatusPollIntervalMs { get; set; }
        public int CharacterCharged { get; set; }
        public TranslationError Error { get; set; }
        public string ErrorText { get; set; }
    }

    public class TextTranslationRequest
    {
        public string SrcLang { get; set; }
        public string TargetLang { get; set; }
        public IList<string> Text { get; set; }
        public TranslateTextType Type { get; set; }
    }

    public class TextTranslationResponse
    {
        public IList<string> Text { get; set; }
        public TranslationError Error { get; set; }
        public string ErrorText { get; set; }
    }

    public enum TranslateTextType
    {
        Plain,
        Html
    }

    public enum FileTranslateStatus
    {
        Created,
        WaitingForUpload,
        Translating,
        Done,
        Error
    }

    public enum TranslationError
    {
        /// <summary>No error.</summary>
        Unknown,
        UnsupportedLanguage,
        UnsupportedFileType,
        TextLimitExceeded
    }
}
