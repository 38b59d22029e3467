/*
 * Declares what a document offers for translation: its title, content type and protection flag, a
 * word count, a temporary copy saved through a caller-supplied file factory, and the name for the
 * translated file.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace QuareFen.Translation.ViewModels
{
    public interface ITranslatableDocument
    {
        string Title { get; }
        string DefaultContentType { get; }
        bool HasProtection { get; }
        Task<int> GetWordsCount();
        Task<FileInfo> SaveCopyForExternalService(Func<FileInfo> createTempFileFn, bool validateFile);
        string GetTranslatedFileName(SupportedLanguage sourceLanguage, SupportedLanguage destinationLanguage);
    }
}
