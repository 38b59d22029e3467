/*
 * Declares a language store holding the full supported set, a user-chosen subset and a default
 * language, with a separate event for each kind of change. The supported set is loaded
 * asynchronously on demand, and the selection is replaced as a whole.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuareFen.Translation
{
    public interface ITranslationLanguagesService
    {
        event EventHandler DefaultLanguageChanged;
        event EventHandler SelectedLanguagesChanged;
        event EventHandler LanguagesUpdated;

        IEnumerable<Language> SupportedLanguages { get; }
        IEnumerable<Language> SelectedLanguages { get; }
        Language DefaultLanguage { get; set; }
        
        Task LoadSupportedLanguagesIfNeededAsync(CancellationToken cancellationToken);
        void UpdateSelectedLanguages(IEnumerable<Language> languagesToSet);
    }
}
