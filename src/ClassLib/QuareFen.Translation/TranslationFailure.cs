/*
 * Decides whether a failure is worth retrying. It counts network errors, bad responses and an
 * unavailable server as transient, looking through one TranslationErrorException wrapper.
 */
using OfficeSuite.MSConnect.Exceptions;
using System;
using System.Net.Http;

namespace QuareFen.Translation
{
	public static class TranslationFailure
	{
		public static bool IsTransient(Exception exception)
		{
			if (exception is TranslationErrorException translationErrorException)
			{
				// Errors raised from server error codes wrap a plain Exception, so they are never
				// reported as transient.
				exception = translationErrorException.InnerException;
			}

			return exception is HttpRequestException
				|| exception is BadResponseException
				|| exception is ServerUnavailableException;
		}
	}
}
