/*
 * Holds the outcome of a document translation: the file the result was written to and the
 * characters the service charged.
 */
using System.IO;

namespace QuareFen.Translation
{
	public class DocumentTranslationResult
	{
		public string TranslatedFileName { get; set; }
		/// <summary>
		/// TranslatedFileName is not set by the constructor and stays null until a caller assigns
		/// it.
		/// </summary>
		public FileInfo TranslatedFile { get; private set; }
		public int ChargedCharacters { get; private set; }

		public DocumentTranslationResult(FileInfo file, int chargedChars)
		{
			TranslatedFile = file;
			ChargedCharacters = chargedChars;
		}
	}
}
