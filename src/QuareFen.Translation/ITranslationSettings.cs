/*
 * Declares translation settings: a writable default destination language id and shortlist, plus a
 * read-only application language, word limit and byte limit.
 */
using System.Collections.Generic;

namespace QuareFen.Translation
{
    public interface ITranslationSettings
    {
        string DefaultDestinationLanguageId { get; set; }
        string ApplicationLanguageId { get; }
        int MaxTranslateWords { get; }
        long MaxFileSizeBytes { get; }
        List<Language> ShortlistOfDestinationLanguages { get; set; }
    }
}
