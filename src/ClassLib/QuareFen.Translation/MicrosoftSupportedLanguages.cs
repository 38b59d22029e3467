/*
 * Binds the "translation" object of a JSON answer to a dictionary keyed by its property names,
 * reading only members marked with JsonProperty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuareFen.Translation
{
	[JsonObject(MemberSerialization.OptIn)]
	internal class MicrosoftSupportedLanguages
	{
		[JsonProperty("translation")]
		public Dictionary<string, MicrosoftSupportedLanguage> LangTwoLetterCodeToLangInfoMap { get; set; }
	}
}
