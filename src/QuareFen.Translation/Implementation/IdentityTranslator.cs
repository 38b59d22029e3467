/*
 * Implements the translator contract without any external service: every call completes at once
 * with its own input or a fixed value, so callers get predictable results. File translation hands
 * back the source file itself with a second argument of 0. Text translation returns the same list
 * instance it was given. Both language queries return the single collection passed to the
 * constructor.
 */
using OfficeSuite.MSConnect.Data.Translation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace QuareFen.Translation.Implementation
{
    public class IdentityTranslator : ITranslator
    {
        /// <summary>
        /// Shared by both language queries, so document and text languages are always the same set,
        /// whatever the source extension.
        /// </summary>
        private readonly IEnumerable<SupportedLanguage> supportedLanguages;

        public IdentityTranslator(IEnumerable<SupportedLanguage> supportedLanguages)
        {
            this.supportedLanguages = supportedLanguages;
        }

#pragma warning disable IDE0060 // Remove unused parameter
        public Task<DocumentTranslationResult> TranslateFileAsync(
            string account,
            string token,
            FileInfo sourceFile,
            FileInfo destinationFile,
            IProgress<float> progressFrom0To1,
            CancellationToken cancellationToken,
            string targetLanguageCode,
            string? sourceLanguageCode = null)
#pragma warning restore IDE0060 // Remove unused parameter
        {
            // Wraps sourceFile rather than destinationFile, so nothing is written to the
            // destination path and progress is never reported.
            return Task.FromResult(new DocumentTranslationResult(sourceFile, 0));
        }

#pragma warning disable IDE0060 // Remove unused parameter
        public Task<IList<string>> TranslateTextAsync(
            string account,
            string token,
            IList<string> text,
            TranslateTextType textType,
            CancellationToken cancellationToken,
            string targetLanguageCode,
            string? sourceLanguageCode = null)
#pragma warning restore IDE0060 // Remove unused parameter
        {
            // Returns the caller's own list, not a copy, so any change made to the result also
            // changes the input.
            return Task.FromResult(text);
        }

#pragma warning disable IDE0060 // Remove unused parameter
        public Task<IEnumerable<SupportedLanguage>> GetSupportedDocumentLanguagesAsync(string account, string token, string sourceExtension, CancellationToken ct)
#pragma warning restore IDE0060 // Remove unused parameter
        {
            return Task.FromResult(supportedLanguages);
        }

#pragma warning disable IDE0060 // Remove unused parameter
        public Task<IEnumerable<SupportedLanguage>> GetSupportedTextLanguagesAsync(CancellationToken ct)
#pragma warning restore IDE0060 // Remove unused parameter
        {
            return Task.FromResult(supportedLanguages);
        }

#pragma warning disable IDE0060 // Remove unused parameter
        public Task<int> GetTextTranslationCharsLimit(CancellationToken ct)
#pragma warning restore IDE0060 // Remove unused parameter
        {
            // Reports the largest int as the limit, so no realistic text length can exceed it.
            return Task.FromResult(int.MaxValue);
        }
    }
}
