using OfficeSuite.MSConnect.Data.Translation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace QuareFen.Translation.Tests
{
    public class BatchTextTranslateTests
    {
        [Fact]
        public async Task TranslatesInBatchesWithinTheLimitInOrder()
        {
            // The server refuses a request whose texts together pass its limit of 10 characters.
            var batchTranslate = new BatchTextTranslate(MSConnectTranslatorTests.CreateTranslator(10), TranslateTextType.Plain, null, null, "es", null);

            // The five texts come to 5 + 4 + 5 + 5 + 7 = 26 characters, more than the limit, so
            // one request for all of them would be refused, while each text fits alone.
            var translations = await batchTranslate.Translate(new[] { "alpha", "beta", "gamma", "delta", "epsilon" }, default);

            Assert.Equal(new[] { "[es] alpha", "[es] beta", "[es] gamma", "[es] delta", "[es] epsilon" }, translations);
        }

        [Fact]
        public async Task ThrowsWhenTranslatorAnswersAnotherCount()
        {
            var batchTranslate = new BatchTextTranslate(new DroppingTranslator(), TranslateTextType.Plain, null, null, "es", null);

            // Two texts are sent and one comes back, which must raise InvalidOperationException
            // rather than pair texts wrongly.
            await Assert.ThrowsAsync<InvalidOperationException>(() => batchTranslate.Translate(new[] { "one", "two" }, default));
        }

        /// <summary>Answers one text fewer than it is sent.</summary>
        private class DroppingTranslator : ITranslator
        {
            public Task<IList<string>> TranslateTextAsync(string account, string token, IList<string> text, TranslateTextType textType,
                CancellationToken cancellationToken, string targetLanguageCode, string sourceLanguageCode = null)
            {
                // Skip(1) drops the first text, so any non-empty list comes back one shorter.
                return Task.FromResult<IList<string>>(text.Skip(1).ToList());
            }

            public Task<int> GetTextTranslationCharsLimit(CancellationToken ct)
            {
                // With int.MaxValue, the length limit is never the reason the texts are split, so
                // only the count check decides this case.
                return Task.FromResult(int.MaxValue);
            }

            public Task<DocumentTranslationResult> TranslateFileAsync(string account, string token, FileInfo sourceFile, FileInfo destinationFile,
                IProgress<float> progressFrom0To1, CancellationToken cancellationToken, string targetLanguageCode, string sourceLanguageCode = null)
            {
                // Members these tests never reach throw, so any unexpected call fails the test.
                throw new NotSupportedException();
            }

            public Task<IEnumerable<SupportedLanguage>> GetSupportedDocumentLanguagesAsync(string account, string token, string sourceExtension, CancellationToken ct)
            {
                throw new NotSupportedException();
            }

            public Task<IEnumerable<SupportedLanguage>> GetSupportedTextLanguagesAsync(CancellationToken ct)
            {
                throw new NotSupportedException();
            }
        }
    }
}
