/*
 * Maps one entry of a JSON language list: text direction, English name and native name. Opt-in
 * serialization reads and writes only the three attributed properties.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace QuareFen.Translation
{
	[JsonObject(MemberSerialization.OptIn)]
	internal class MicrosoftSupportedLanguage
	{
		[JsonProperty("dir")]
		public LanguageDirection LanguageTextDirection { get; set; }

		[JsonProperty("name")]
		public string LanguageNameInEnglish { get; set; }

		[JsonProperty("nativeName")]
		public string LanguageNativeName { get; set; }

		/// <summary>
		/// StringEnumConverter with the EnumMember values maps the JSON strings "ltr" and "rtl" to
		/// this enum.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum LanguageDirection
		{
			[EnumMember(Value = "ltr")]
			LTR,
			[EnumMember(Value = "rtl")]
			RTL
		}
	}
}
