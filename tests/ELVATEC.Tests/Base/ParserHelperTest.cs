/*
 * Runs ParserHelper.Parser in BODY_SEARCH mode on sample search texts and checks the returned
 * result code and the word lists in its PARSER_OUTPUT.
 */
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Base
{
    /// <summary>J31: the search syntax: words, -words, "exact strings" and its three errors.</summary>
    [TestClass]
    public class ParserHelperTest
    {
        /// <summary>
        /// Asserts the result code and returns the output, so each test checks only the lists it
        /// needs.
        /// </summary>
        private static ParserHelper.PARSER_OUTPUT Parse(string text, ParserHelper.PARSER_RESULT expected)
        {
            ParserHelper.PARSER_OUTPUT output;
            Assert.AreEqual(expected, ParserHelper.Parser(ParserHelper.PARSER_TYPE.BODY_SEARCH, text, out output));
            return output;
        }

        [TestMethod]
        public void WordsAndMinusWords()
        {
            // Words are expected in lower case, without duplicates and in first-seen order, so
            // Frana merges with frana; a leading minus puts a word in the negative list without
            // the minus.
            var output = Parse("frana -neve Frana strada", ParserHelper.PARSER_RESULT.OK);
            CollectionAssert.AreEqual(new[] { "frana", "strada" }, output.positive_words);
            CollectionAssert.AreEqual(new[] { "neve" }, output.negative_words);
            Assert.AreEqual(string.Empty, output.error);
        }

        [TestMethod]
        public void ExactStrings()
        {
            // A quoted phrase is kept whole in exact_strings and is also split into
            // words_in_string; words outside the quotes go to the outside-only list.
            var output = Parse("allerta \"ponte chiuso\"", ParserHelper.PARSER_RESULT.OK);
            CollectionAssert.AreEqual(new[] { "ponte chiuso" }, output.exact_strings);
            CollectionAssert.AreEqual(new[] { "ponte", "chiuso" }, output.words_in_string);
            CollectionAssert.AreEqual(new[] { "allerta" }, output.positive_words_exclusively_outside_string);
        }

        [TestMethod]
        public void ThreeErrors()
        {
            // Each malformed input has its own result code and a non-empty error text: a double
            // minus, a minus before a quote, and an unclosed quote.
            Assert.AreNotEqual(string.Empty, Parse("--neve", ParserHelper.PARSER_RESULT.DOUBLEMINUS).error);
            Assert.AreNotEqual(string.Empty, Parse("-\"neve\"", ParserHelper.PARSER_RESULT.MINUSANDDOUBLEQUOTE).error);
            Assert.AreNotEqual(string.Empty, Parse("\"ponte chiuso", ParserHelper.PARSER_RESULT.OPENSTRING).error);
        }
    }
}
