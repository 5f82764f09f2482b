/*
 * Tests the string-key extensions: a key resolves to its English resource text, a placeholder is
 * filled with the argument, and text without a placeholder gets the argument appended after a
 * space.
 */
using UAM_WPF.Helpers;
using Xunit;

namespace UAM_WPF.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void KeyReadsItsEnglishTextFromTheResx()
        {
            Assert.Equal("We've emailed you further instructions.", "S_EMA_EMAIL_HAS_BEEN_SENT".GetUAMLocalizedString());
        }

        [Fact]
        public void PlaceholderIsFilledWithTheArgument()
        {
            Assert.Equal("Must be 8 characters or more.", "S_EMA_AT_LEAST_8_CHARACTERS".GetUAMLocalizedStringWithArg(8));
        }

        [Fact]
        public void TextWithoutPlaceholderGetsTheArgumentAfterASpace()
        {
            Assert.Equal("Continue With Facebook", "S_EMA_CONTINUE_WITH".GetUAMLocalizedStringWithArg("Facebook"));
            // With no argument, the text comes back bare, with no trailing space.
            Assert.Equal("Continue With", "S_EMA_CONTINUE_WITH".GetUAMLocalizedStringWithArg());
        }
    }
}
