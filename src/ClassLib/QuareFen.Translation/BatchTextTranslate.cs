/*
 * Splits a list of texts into batches whose total character count stays within the translator's
 * per-request limit, and translates all batches at the same time. It joins the results back into
 * one list in input order. Translate first reads the limit from the translator, then walks the
 * texts once, opening a new batch whenever the next text would push the running length past the
 * limit. Task.WhenAll returns results in the order the tasks were added, so flattening them keeps
 * output aligned with input.
 */
using OfficeSuite.MSConnect.Data.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QuareFen.Translation
{
	public class BatchTextTranslate : IBatchTextTranslate
	{
		List<string> currentBatch = new List<string>();
		List<Task> translationTasks = new List<Task>();
		private readonly string accountId;
		private readonly string accessToken;
		private readonly string targetLangCode;
		private readonly string sourceLangCode;
		private readonly ITranslator translator;
		private readonly TranslateTextType textType;

		public BatchTextTranslate(ITranslator translator, TranslateTextType textType, string accountId, string accessToken, string targetLangCode, string sourceLangCode)
		{
			this.translator = translator;
			this.textType = textType;
			this.accountId = accountId;
			this.accessToken = accessToken;
			this.targetLangCode = targetLangCode;
			this.sourceLangCode = sourceLangCode;
		}

		public async Task<IList<string>> Translate(IList<string> texts, CancellationToken ct)
		{
			int batchLimit = await translator.GetTextTranslationCharsLimit(ct);

			var tasks = new List<Task<IList<string>>>();
			var currentBatch = new List<string>();
			int currentLength = 0;

			foreach (var text in texts)
			{
				// The currentLength > 0 guard keeps an over-long text from producing an empty
				// batch; it goes alone into its own batch instead. With limit 10 and lengths 6, 5,
				// 12, the batches are [6], [5], [12].
				if (currentLength > 0 && currentLength + text.Length > batchLimit)
				{
					// A copy is passed because currentBatch is cleared and reused right after.
					tasks.Add(TranslateBatchAsync(new List<string>(currentBatch), ct));

					currentBatch.Clear();
					currentLength = 0;
				}

				currentBatch.Add(text);
				currentLength += text.Length;
			}

			if (currentBatch.Any())
			{
				tasks.Add(TranslateBatchAsync(new List<string>(currentBatch), ct));
			}

			var results = await Task.WhenAll(tasks);

			return results.SelectMany(result => result).ToList();
		}

		private async Task<IList<string>> TranslateBatchAsync(IList<string> batch, CancellationToken ct)
		{
			ct.ThrowIfCancellationRequested();

			var translations = await translator.TranslateTextAsync(accountId, accessToken, batch, textType, ct, targetLangCode, sourceLangCode);

			// A count mismatch would shift every later translation onto the wrong source once the
			// batches are flattened, so it fails the whole call instead.
			if (translations.Count != batch.Count)
				throw new InvalidOperationException("The number of translated texts does not match the number of original texts.");

			return translations;
		}
	}
}
