/*
 * Declares the translation backend: file-to-file document translation with progress, translation
 * of a list of strings, and queries for supported languages and the character limit. Document
 * calls take an account and a token, while the text-language and limit queries take only a
 * cancellation token.
 */
using OfficeSuite.MSConnect.Data.Translation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace QuareFen.Translation
{
    public interface ITranslator
    {
        /// <summary>
        /// Progress is reported as a fraction from 0 to 1, and a null sourceLanguageCode matches
        /// Constants.AutoDetectLanguage.
        /// </summary>
        Task<DocumentTranslationResult> TranslateFileAsync(string account, string token, FileInfo sourceFile, FileInfo destinationFile, 
            IProgress<float> progressFrom0To1, CancellationToken cancellationToken, string targetLanguageCode, string? sourceLanguageCode = null);
        Task<IList<string>> TranslateTextAsync(string account, string token, IList<string> text, TranslateTextType textType, 
            CancellationToken cancellationToken, string targetLanguageCode, string? sourceLanguageCode = null);

        Task<IEnumerable<SupportedLanguage>> GetSupportedDocumentLanguagesAsync(string account, string token, string sourceExtension, CancellationToken ct);
        Task<IEnumerable<SupportedLanguage>> GetSupportedTextLanguagesAsync(CancellationToken ct);
        Task<int> GetTextTranslationCharsLimit(CancellationToken ct);
    }
}
