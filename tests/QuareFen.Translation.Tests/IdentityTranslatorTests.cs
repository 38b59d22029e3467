/*
 * Checks that IdentityTranslator passes everything through. Texts come back unchanged, a file
 * translation returns the source FileInfo itself with nothing charged, and both language lists are
 * the very instance it was built with, for any extension.
 */
using OfficeSuite.MSConnect.Data.Translation;
using QuareFen.Translation.Implementation;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace QuareFen.Translation.Tests
{
    public class IdentityTranslatorTests
    {
        [Fact]
        public async Task AnswersWhatItIsGiven()
        {
            var languages = new[] { new SupportedLanguage("de", "German") };
            var translator = new IdentityTranslator(languages);
            var texts = new[] { "one", "two" };
            var source = new FileInfo("notes.txt");

            var result = await translator.TranslateFileAsync(null, null, source, new FileInfo("notes.de.txt"), null, default, "de");

            Assert.Equal(texts, await translator.TranslateTextAsync(null, null, texts, TranslateTextType.Plain, default, "de"));
            Assert.Same(source, result.TranslatedFile);
            Assert.Equal(0, result.ChargedCharacters);
            Assert.Same(languages, await translator.GetSupportedDocumentLanguagesAsync(null, null, "txt", default));
            Assert.Same(languages, await translator.GetSupportedTextLanguagesAsync(default));
        }
    }
}
