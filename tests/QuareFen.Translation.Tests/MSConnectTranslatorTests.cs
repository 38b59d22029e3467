using OfficeSuite.MSConnect.Data.Translation;
using OfficeSuite.MSConnect.StandIn;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace QuareFen.Translation.Tests
{
    public class MSConnectTranslatorTests
    {
        internal static MSConnectTranslator CreateTranslator(int? textLimit = null)
        {
            return new MSConnectTranslator(new StandInTranslationServer(textLimit), new StandInFileTransfer());
        }

        [Fact]
        public async Task TranslatesTextFileLineByLineWithRisingProgress()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var source = new FileInfo(Path.Combine(folder, "notes.txt"));
            File.WriteAllText(source.FullName, "Hello\nGood morning\nBye\n");
            var destination = new FileInfo(Path.Combine(folder, "notes.de.txt"));
            var progress = new ProgressRecorder();

            var result = await CreateTranslator().TranslateFileAsync("account", "token", source, destination, progress, default, "de");

            Assert.Equal(new[] { "[de] Hello", "[de] Good morning", "[de] Bye" }, File.ReadAllLines(destination.FullName));
            Assert.Equal(23, result.ChargedCharacters);
            // Equal to its sorted copy means the values never fell; repeated values still pass.
            Assert.Equal(progress.Values.OrderBy(value => value), progress.Values);
            Assert.True(progress.Values.First() < 1f);
            Assert.Equal(1f, progress.Values.Last());
        }

        [Fact]
        public async Task RefusedDocumentThrowsServerError()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var source = new FileInfo(Path.Combine(folder, "slides.pdf"));

            var exception = await Assert.ThrowsAsync<TranslationErrorException>(() => CreateTranslator().TranslateFileAsync(
                null, null, source, new FileInfo(Path.Combine(folder, "slides.de.pdf")), null, default, "de"));

            // A refusal by the server arrives as reason ServerError, with the server's own code
            // kept in ServerError.
            Assert.Equal(TranslationErrorReason.ServerError, exception.Reason);
            Assert.Equal(TranslationError.UnsupportedFileType, exception.ServerError);
        }

        [Fact]
        public async Task TranslatesTextsInOrderOrThrowsServerError()
        {
            var translator = CreateTranslator();

            Assert.Equal(new[] { "[fr] one", "[fr] two" }, await translator.TranslateTextAsync(null, null, new[] { "one", "two" }, TranslateTextType.Plain, default, "fr"));
            var exception = await Assert.ThrowsAsync<TranslationErrorException>(() => translator.TranslateTextAsync(null, null, new[] { "one" }, TranslateTextType.Plain, default, "xx"));
            Assert.Equal(TranslationErrorReason.ServerError, exception.Reason);
            Assert.Equal(TranslationError.UnsupportedLanguage, exception.ServerError);
        }

        [Fact]
        public async Task ListsSupportedLanguagesOncePerExtension()
        {
            var translator = CreateTranslator();

            var documentLanguages = await translator.GetSupportedDocumentLanguagesAsync(null, null, "txt", default);
            var textLanguages = await translator.GetSupportedTextLanguagesAsync(default);

            Assert.Contains(documentLanguages, language => language.ISOCode == "de" && language.LanguageName == "German");
            Assert.Equal(documentLanguages, textLanguages);
            Assert.Same(documentLanguages, await translator.GetSupportedDocumentLanguagesAsync(null, null, "txt", default));
            Assert.Empty(await translator.GetSupportedDocumentLanguagesAsync(null, null, "pdf", default));
            Assert.Same(textLanguages, await translator.GetSupportedTextLanguagesAsync(default));
        }

        [Fact]
        public async Task AnswersTextLimitOrMaxValue()
        {
            Assert.Equal(40, await CreateTranslator(40).GetTextTranslationCharsLimit(default));
            Assert.Equal(int.MaxValue, await CreateTranslator().GetTextTranslationCharsLimit(default));
        }
    }
}
