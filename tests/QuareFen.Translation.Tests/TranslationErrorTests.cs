/*
 * Checks which failures TranslationFailure.IsTransient counts as transient: the HTTP and MSConnect
 * transport exceptions, alone or as the inner exception of a TranslationErrorException, but not
 * other exceptions or a server's refusal. It also checks the TranslationErrorException message
 * format.
 */
using OfficeSuite.MSConnect.Data.Translation;
using OfficeSuite.MSConnect.Exceptions;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace QuareFen.Translation.Tests
{
    public class TranslationErrorTests
    {
        [Fact]
        public void TransportFailuresAreTransientBareOrWrapped()
        {
            foreach (var failure in new Exception[] { new HttpRequestException(), new BadResponseException(), new ServerUnavailableException() })
            {
                Assert.True(TranslationFailure.IsTransient(failure));
                // Wrapped as the inner exception with reason ClientError, the failure is still
                // found to be transient.
                Assert.True(TranslationFailure.IsTransient(new TranslationErrorException(TranslationErrorReason.ClientError, null, failure)));
            }
        }

        [Fact]
        public async Task OtherFailuresAndServerErrorsAreNotTransient()
        {
            var serverError = await Assert.ThrowsAsync<TranslationErrorException>(() => MSConnectTranslatorTests.CreateTranslator()
                .TranslateTextAsync(null, null, new[] { "one" }, TranslateTextType.Plain, default, "xx"));

            Assert.False(TranslationFailure.IsTransient(new InvalidOperationException()));
            Assert.False(TranslationFailure.IsTransient(serverError));
        }

        [Fact]
        public void MessageNamesReasonAndInnerMessage()
        {
            var exception = new TranslationErrorException(TranslationErrorReason.FileSizeTooLargeError, null, new Exception("too large"));

            // The message joins the reason's name with the inner exception's message.
            Assert.Equal("Reason: FileSizeTooLargeError, Message: too large", exception.Message);
        }
    }
}
