/*
 * Describes a selectable language by ISO code and name, with equality and hashing by code alone.
 * It also provides an equality comparer using the same rule, and event arguments carrying the old
 * and new choice.
 */
using System;
using System.Collections.Generic;

namespace QuareFen.Translation
{
	public class SupportedLanguage
	{
		public SupportedLanguage(string isoCode, string languageName)
		{
			ISOCode = isoCode;
			LanguageName = languageName;
		}

		public SupportedLanguage(Language language) : this(language.TwoLetterISOLanguageName, language.DisplayName)
		{ }

		public string ISOCode { get; }

		public string LanguageName { get; }

		public string AutomationId
		{
			get
			{
				// A null or empty code yields "auto" in place of an identifier.
				return string.IsNullOrEmpty(ISOCode) == false ? ISOCode : "auto";
			}
		}

		public static SupportedLanguage CreateAutoDetectLanguage(string localizedName)
		{
			// The auto-detect entry uses the shared constant as its code, so it compares equal to
			// any other entry with that code.
			return new SupportedLanguage(Constants.AutoDetectLanguage, localizedName);
		}

		public override string ToString()
		{
			// Shows "French (fr)" when a code exists and only the name when it is empty.
			if (!string.IsNullOrEmpty(ISOCode))
			{
				return $"{LanguageName} ({ISOCode})";
			}
			else
			{
				return LanguageName;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is SupportedLanguage that)
			{
				// Names are ignored, so two entries with the same code and different names are
				// equal.
				return this.ISOCode == that.ISOCode;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.ISOCode?.GetHashCode() ?? 0;
		}
	}

	public class SupportedLanguageComparer : IEqualityComparer<SupportedLanguage>
	{
		public bool Equals(SupportedLanguage x, SupportedLanguage y)
		{
			// A null x gives false even when y is null too.
			return x?.Equals(y) ?? false;
		}

		public int GetHashCode(SupportedLanguage obj)
		{
			// Hashes only the code, matching the rule used by Equals.
			return obj?.ISOCode?.GetHashCode() ?? 0;
		}
	}


	public class SupportedLanguageChangedEventArgs : EventArgs
	{
		public SupportedLanguage NewLanguage { get; }

		public SupportedLanguage OldLanguage { get; }

		public SupportedLanguageChangedEventArgs(SupportedLanguage oldLanguage, SupportedLanguage newLanguage)
		{
			this.OldLanguage = oldLanguage;
			this.NewLanguage = newLanguage;
		}
	}
}
