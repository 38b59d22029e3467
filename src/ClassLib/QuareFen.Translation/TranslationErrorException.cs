/*
 * Exception that records why translation failed and, when the server supplied one, its error code.
 * Its message puts the reason in front of the inner exception's message.
 */
using OfficeSuite.MSConnect.Data.Translation;
using System;

namespace QuareFen.Translation
{
	public class TranslationErrorException : Exception
	{
		public readonly TranslationErrorReason Reason;
		
		public readonly TranslationError? ServerError;

		/// <summary>
		/// Set to the same exception passed to the base constructor, so this field and the base
		/// property refer to the same object.
		/// </summary>
		public readonly Exception InnerException;

		public TranslationErrorException(TranslationErrorReason reason, TranslationError? serverError, Exception innerException = null)
			: base(innerException?.Message, innerException)
		{
			Reason = reason;
			ServerError = serverError;
			InnerException = innerException;
		}

		/// <summary>
		/// The base message is the inner exception's message, or the framework default when no
		/// inner exception was given.
		/// </summary>
		public override string Message
				=> $"Reason: {Reason}, Message: {base.Message}";
	}
}
