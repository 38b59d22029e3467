/*
 * Checks the language types. Language equality and ordering go by code alone, and so does
 * SupportedLanguage equality; SupportedLanguage also shows its code after the name. A Language
 * list survives a round trip through the source-generated System.Text.Json context.
 */
using QuareFen.Translation.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace QuareFen.Translation.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void LanguagesAreEqualAndOrderedByCode()
        {
            // Same code, different display names.
            var german = new Language("de", "German");
            var deutsch = new Language("de", "Deutsch");
            var french = new Language("fr", "French");

            // The cast reaches the Equals(object) override, which must agree with the operators
            // below.
            Assert.True(german.Equals((object)deutsch));
            Assert.True(german == deutsch);
            Assert.False(german != deutsch);
            Assert.True(german != french);
            Assert.False(german.Equals(null));
            Assert.Equal(german.GetHashCode(), deutsch.GetHashCode());
            // Ordering goes by code, so fr sorts after de whatever order the input has.
            Assert.Equal(new[] { german, french }, new[] { french, german }.OrderBy(language => language));
            Assert.True(french.CompareTo((object)german) > 0);
        }

        [Fact]
        public void SupportedLanguagesAreEqualByCodeAndNamedWithIt()
        {
            var german = new SupportedLanguage(new Language("de", "German"));
            var deutsch = new SupportedLanguage("de", "Deutsch");
            // The auto-detect entry shows only the text it is given and uses "auto" as its
            // automation id, as asserted below.
            var auto = SupportedLanguage.CreateAutoDetectLanguage("Detect language");
            var comparer = new SupportedLanguageComparer();

            Assert.Equal("German (de)", german.ToString());
            Assert.Equal("de", german.AutomationId);
            Assert.Equal("Detect language", auto.ToString());
            Assert.Equal("auto", auto.AutomationId);
            Assert.Equal(german, deutsch);
            Assert.Equal(german.GetHashCode(), deutsch.GetHashCode());
            Assert.True(comparer.Equals(german, deutsch));
            Assert.False(comparer.Equals(german, auto));
            Assert.False(comparer.Equals(null, german));
            Assert.Equal(comparer.GetHashCode(german), comparer.GetHashCode(deutsch));
            // The comparer hashes the auto-detect entry to 0.
            Assert.Equal(0, comparer.GetHashCode(auto));
        }

        [Fact]
        public void LanguageListRoundTripsThroughJson()
        {
            var languages = new List<Language> { new("de", "German"), new("fr", "French") };

            var json = JsonSerializer.Serialize(languages, JsonSourceGenerationContext.Default.ListLanguage);
            var read = JsonSerializer.Deserialize(json, JsonSourceGenerationContext.Default.ListLanguage);

            // Equality compares codes only, so display names are checked separately below to prove
            // that they survive the round trip.
            Assert.Equal(languages, read);
            Assert.Equal(new[] { "German", "French" }, read.Select(language => language.DisplayName));
        }
    }
}
