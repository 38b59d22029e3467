/*
 * Represents a language by its two-letter code and display name. Equality, hashing and ordering
 * all look only at the code, so the display name never affects them.
 */
using System;

namespace QuareFen.Translation
{
	public class Language : IComparable<Language>, IComparable
	{
		public Language(string twoLetterISOLanguageName, string displayName)
		{
			TwoLetterISOLanguageName = twoLetterISOLanguageName;
			DisplayName = displayName;
		}

		public string TwoLetterISOLanguageName { get; }

		public string DisplayName { get; }

		public override bool Equals(object other)
		{
			// The as cast yields null for non-Language objects, which the typed overload turns
			// into false.
			return this.Equals(other as Language);
		}


		public bool Equals(Language other)
		{
			if (other is null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return string.Equals(TwoLetterISOLanguageName, other.TwoLetterISOLanguageName);
		}

		public override int GetHashCode()
		{
			if (TwoLetterISOLanguageName == null)
			{
				return 0;
			}

			return TwoLetterISOLanguageName.GetHashCode();
		}

		public static bool operator ==(Language left, Language right)
		{
			// object.Equals treats two nulls as equal and one null as unequal before calling the
			// overridden Equals.
			return object.Equals(left, right);
		}

		public static bool operator !=(Language left, Language right)
		{
			return !Equals(left, right);
		}

		public int CompareTo(Language other)
		{
			// Needs a non-null other and a non-null code on both sides. The order is the
			// culture-sensitive string comparison of the codes.
			return this.TwoLetterISOLanguageName.CompareTo(other.TwoLetterISOLanguageName);
		}

		public int CompareTo(object obj)
		{
			// Throws InvalidCastException when obj is not a Language.
			return this.CompareTo((Language)obj);
		}
	}
}
