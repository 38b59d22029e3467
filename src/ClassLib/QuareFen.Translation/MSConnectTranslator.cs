/*
 * Wraps a translation service client to list supported languages, translate lists of texts and
 * translate whole files. Language lists and the text character limit are cached on the instance
 * after the first fetch. Document language lists are keyed by account and source extension. A file
 * translation runs as a fixed sequence: create the request, poll until it is waiting for upload,
 * upload, report the upload, poll until done or failed, then download. Each step maps onto its own
 * slice of the caller's 0–1 progress. When the account or token is empty, the credential-less
 * overloads of the client are used.
 */
using QuareFen.Threading.Tasks;
using Newtonsoft.Json;
using OfficeSuite.MSConnect.Contracts;
using OfficeSuite.MSConnect.Data.Translation;
using OfficeSuite.MSConnect.Exceptions;
using OfficeSuite.MSConnect.FileTransfer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QuareFen.Translation
{
	public class MSConnectTranslator : ITranslator
	{
		private readonly Dictionary<(string, string), List<SupportedLanguage>> documentSupportedLanguages = new Dictionary<(string, string), List<SupportedLanguage>>();
		private List<SupportedLanguage> textSupportedLanguages;
		/// <summary>
		/// Null until a fetch returns a "limit" entry.
		/// </summary>
		private int? textTranslationCharsLimit;

		private readonly ITranslation translation;

		private readonly IHttpFileTransfer httpFileTransfer;

		public MSConnectTranslator(ITranslation translation, IHttpFileTransfer httpFileTransfer)
		{
			this.translation = translation;
			this.httpFileTransfer = httpFileTransfer;
		}

		public async Task<IEnumerable<SupportedLanguage>> GetSupportedDocumentLanguagesAsync(string account, string token, string sourceExtension, CancellationToken ct)
		{
			// The key holds the account but not the token, so a new token for the same account
			// reuses the cached list.
			if (documentSupportedLanguages.TryGetValue((account, sourceExtension), out var cachedLanguages))
			{
				return cachedLanguages;
			}

			var langsDictionary = await ListDocumentTargetLanguages(account, token, sourceExtension, ct);

			var languages = langsDictionary.Select(kvp => new SupportedLanguage(kvp.Key, kvp.Value)).ToList();
			documentSupportedLanguages[(account, sourceExtension)] = languages;

			return languages;
		}

		public async Task<IEnumerable<SupportedLanguage>> GetSupportedTextLanguagesAsync(CancellationToken ct)
		{
			if (textSupportedLanguages != null)
			{
				return textSupportedLanguages;
			}

			var langsDictionary = await ListTextTargetLanguages(ct);

			textSupportedLanguages = langsDictionary.Select(kvp => new SupportedLanguage(kvp.Key, kvp.Value)).ToList();

			return textSupportedLanguages;
		}

		public async Task<int> GetTextTranslationCharsLimit(CancellationToken ct)
		{
			if (textTranslationCharsLimit.HasValue)
			{
				return textTranslationCharsLimit.Value;
			}

			var limits = await translation.GetTranslateTextLimit(ct);

			// Without a "limit" entry, int.MaxValue is returned and nothing is cached, so the next
			// call asks the service again.
			if (limits.TryGetValue("limit", out int limit))
			{
				textTranslationCharsLimit = limit;
				return limit;
			}

			return int.MaxValue;
		}

		public async Task<DocumentTranslationResult> TranslateFileAsync(
			string account,
			string token,
			FileInfo sourceFile,
			FileInfo destinationFile,
			IProgress<float> progressFrom0To1,
			CancellationToken cancellationToken,
			string targetLanguageCode,
			string sourceLanguageCode = null)
		{
			// The extension is sent without its dot, so ".docx" becomes "docx".
			var request = new DocumentTranslationRequest
			{
				SrcExt = sourceFile.Extension.TrimStart('.'),
				SrcLang = sourceLanguageCode,
				TargetLang = targetLanguageCode,
				TargetFileName = destinationFile.Name
			};

			// The progress slices are 0.1–0.12 create, 0.12–0.15 wait for upload, 0.15–0.35
			// upload, 0.35–0.37 confirm upload, 0.37–0.87 server translation and 0.87–1 download.
			var documentTranslationResponseTask = CreateDocumentRequest(account, token, request, cancellationToken);
			var translationResponse = await TaskWithProgressExecutor.ExecuteTaskWithResultWithIncrementalProgressReporting(
				documentTranslationResponseTask,
				progressFrom0To1,
				startProgress: 0.1f,
				endProgress: 0.12f,
				TimeSpan.FromSeconds(0.75),
				minIncrementsCount: 5);

			// The create response may not yet be ready for upload, so the status is polled until
			// it is WaitingForUpload or Error.
			documentTranslationResponseTask = GetStatusIfNotFinished(translationResponse, account, token, cancellationToken);
			translationResponse = await TaskWithProgressExecutor.ExecuteTaskWithResultWithIncrementalProgressReporting(
				documentTranslationResponseTask,
				progressFrom0To1,
				startProgress: 0.12f,
				endProgress: 0.15f,
				TimeSpan.FromSeconds(0.75),
				minIncrementsCount: 5);

			// Any status other than WaitingForUpload here means the polling above stopped on
			// Error.
			if (translationResponse.Status == FileTranslateStatus.WaitingForUpload)
			{
				await TaskWithProgressExecutor.ExecuteTaskWithIncrementalProgressReporting(
					httpFileTransfer.UploadFileAsync(translationResponse.UploadUrl, sourceFile.FullName, cancellationToken),
					progressFrom0To1,
					startProgress: 0.15f,
					endProgress: 0.35f,
					TimeSpan.FromSeconds(1.5),
					minIncrementsCount: 5);

				translationResponse = await TaskWithProgressExecutor.ExecuteTaskWithResultWithIncrementalProgressReporting(
					FileUploaded(account, token, translationResponse.TaskId, cancellationToken),
					progressFrom0To1,
					startProgress: 0.35f,
					endProgress: 0.37f,
					TimeSpan.FromSeconds(1.5),
					minIncrementsCount: 5);

				// Server-side translation gets half of the progress bar and more increments
				// because it is usually the longest wait.
				translationResponse = await TaskWithProgressExecutor.ExecuteTaskWithResultWithIncrementalProgressReporting(
					GetTranslationStatus(translationResponse, destinationFile, account, token, cancellationToken),
					progressFrom0To1,
					startProgress: 0.37f,
					endProgress: 0.87f,
					TimeSpan.FromSeconds(6),
					minIncrementsCount: 50);

				if (translationResponse.Status == FileTranslateStatus.Done)
				{
					await TaskWithProgressExecutor.ExecuteTaskWithIncrementalProgressReporting(
						httpFileTransfer.DownloadFileAsync(translationResponse.DownloadUrl, destinationFile.FullName, cancellationToken),
						progressFrom0To1,
						startProgress: 0.87f,
						endProgress: 1f,
						TimeSpan.FromSeconds(1.5),
						minIncrementsCount: 5);
				}
				else
				{
					// RaiseTranslationError always throws, so the result below is only built after
					// a successful download.
					RaiseTranslationError(translationResponse.Error, translationResponse.ErrorText);
				}
			}
			else
			{
				RaiseTranslationError(translationResponse.Error, translationResponse.ErrorText);
			}

			// The charged count comes from the last status response, the one that reported Done.
			return new DocumentTranslationResult(destinationFile, translationResponse.CharacterCharged);
		}

		public async Task<IList<string>> TranslateTextAsync(string account, string token, IList<string> text, TranslateTextType textType, CancellationToken cancellationToken, string targetLanguageCode, string sourceLanguageCode = null)
		{
			var textTranslationRequest = new TextTranslationRequest()
			{
				SrcLang = string.IsNullOrEmpty(sourceLanguageCode) ? null : sourceLanguageCode,
				TargetLang = targetLanguageCode,
				Text = text,
				Type = textType
			};

			TextTranslationResponse translationResponse = await TranslateText(account, token, textTranslationRequest, cancellationToken);

			// TranslationError.Unknown is the value treated as "no error"; any other value throws.
			if (translationResponse.Error != TranslationError.Unknown)
			{
				RaiseTranslationError(translationResponse.Error, translationResponse.ErrorText);
			}

			return translationResponse.Text;
		}

		private async Task<DocumentTranslationResponse> GetTranslationStatus(DocumentTranslationResponse translationResponse,
			FileInfo destinationFile, string account, string token, CancellationToken cancellationToken)
		{
			// The do-while queries the status at least once, because the response passed in is the
			// upload confirmation and not a fresh status. Cancellation during the delay throws
			// from Task.Delay.
			do
			{
				translationResponse = await GetStatus(account, token, translationResponse.TaskId, cancellationToken);

				if (IsStillTranslating(translationResponse.Status))
					await Task.Delay(translationResponse.StatusPollIntervalMs, cancellationToken);

			} while (IsStillTranslating(translationResponse.Status));

			return translationResponse;
		}

		/// <summary>
		/// Done and Error are the only states that end polling.
		/// </summary>
		private bool IsStillTranslating(FileTranslateStatus fileTranslateStatus)
		{
			return fileTranslateStatus != FileTranslateStatus.Done &&
				fileTranslateStatus != FileTranslateStatus.Error;
		}

		private async Task<DocumentTranslationResponse> GetStatusIfNotFinished(DocumentTranslationResponse translationResponse,
			string account, string token, CancellationToken cancellationToken)
		{
			// Polling ends only on WaitingForUpload or Error; any other state, Done included,
			// keeps the loop going.
			while (translationResponse.Status != FileTranslateStatus.WaitingForUpload &&
				translationResponse.Status != FileTranslateStatus.Error)
			{
				await Task.Delay(translationResponse.StatusPollIntervalMs, cancellationToken);
				translationResponse = await GetStatus(account, token, translationResponse.TaskId, cancellationToken);
			}

			return translationResponse;
		}

		/// <summary>
		/// Always throws, with reason ServerError and an inner exception carrying the server's
		/// error code and text.
		/// </summary>
		private void RaiseTranslationError(TranslationError error, string message)
		{
			var inner = new Exception(
				"Error: " + error.ToString() + ", Message: " + message);
			throw new TranslationErrorException(TranslationErrorReason.ServerError,
				error, inner);
		}

		private Task<DocumentTranslationResponse> CreateDocumentRequest(string account, string token,
			DocumentTranslationRequest request, CancellationToken ct)
		{
			// The credential-less overload is used when either the account or the token is null or
			// empty.
			if (!string.IsNullOrEmpty(account) && !string.IsNullOrEmpty(token))
			{
				return translation.CreateDocumentRequest(account, token, request, ct);
			}

			return translation.CreateDocumentRequest(request, ct);
		}

		private async Task<TextTranslationResponse> TranslateText(string account, string token, TextTranslationRequest request, CancellationToken ct)
		{
			return await translation.TranslateText(account, token, request, ct);
		}

		private Task<DocumentTranslationResponse> GetStatus(string account, string token, string processId, CancellationToken ct)
		{
			if (!string.IsNullOrEmpty(account) && !string.IsNullOrEmpty(token))
			{
				return translation.GetStatus(account, token, processId, ct);
			}

			return translation.GetStatus(processId, ct);
		}

		private Task<DocumentTranslationResponse> FileUploaded(string account, string token, string processId, CancellationToken ct)
		{
			if (!string.IsNullOrEmpty(account) && !string.IsNullOrEmpty(token))
			{
				return translation.FileUploaded(account, token, processId, ct);
			}

			return translation.FileUploaded(processId, ct);
		}

		private async Task<IDictionary<string, string>> ListDocumentTargetLanguages(
			string account, string token, string sourceExtension, CancellationToken ct)
		{
			if (!string.IsNullOrEmpty(account) && !string.IsNullOrEmpty(token))
				return await translation.ListDocumentTargetLanguages(account, token, sourceExtension, ct);
			else
				return await translation.ListDocumentTargetLanguages(sourceExtension, ct);
		}

		private async Task<IDictionary<string, string>> ListTextTargetLanguages(CancellationToken ct)
		{
			return await translation.ListTextTargetLanguages(ct);
		}
	}
}
