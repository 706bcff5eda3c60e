/*
 * Calls ReorganizeService.Reorganize directly. Item1 of its result is the wrapped text and Item2
 * the warnings, each naming a word and its contexts. The tests cover line width, hyphenated
 * syllable splits, input line breaks and the codes and messages attached to warnings.
 */
using System.Linq;
using TechnicalTest.Models;
using TechnicalTest.Services.ReorganizeService;
using Xunit;

namespace TechnicalTest.Tests
{
    public class ReorganizeServiceTests
    {
        private static string Reorganize(string text, int numberColumns)
        {
            return new ReorganizeService().Reorganize(text, numberColumns).Item1;
        }

        /// <summary>
        /// The text length the width allows is one less than the number. At 8, "uno dos" is 7
        /// characters and fits. At 7 only 6 fit, so "dos" drops whole to its own line.
        /// </summary>
        [Theory]
        [InlineData(8, "uno dos\ntres")]
        [InlineData(7, "uno\ndos\ntres")]
        public void LineKeepsAtMostOneCharacterLessThanTheNumberAndWordsMoveDownWhole(int numberColumns, string expected)
        {
            Assert.Equal(expected, Reorganize("uno dos tres", numberColumns));
        }

        [Fact]
        public void WordLongerThanTheLineIsSplitBySyllablesWithHyphens()
        {
            // Width 10 allows 9 characters including the hyphen. "extraor-" and "dinaria-" are 8
            // each, and adding the next syllable would pass 9.
            Assert.Equal("hola\nextraor-\ndinaria-\nmente", Reorganize("hola extraordinariamente", 10));
        }

        /// <summary>
        /// CRLF and LF both come out as "\n", and empty lines are dropped. "mundo grande" is 12
        /// characters, so it wraps at width 10.
        /// </summary>
        [Theory]
        [InlineData("hola\r\n\r\nmundo grande", "hola\nmundo\ngrande")]
        [InlineData("hola\r\nextraordinariamente", "hola\nextraor-\ndinaria-\nmente")]
        [InlineData("uno\ndos\n\ntres", "uno\ndos\ntres")]
        public void LineBreaksOfTheInputStayAndBlankLinesCollapse(string text, string expected)
        {
            Assert.Equal(expected, Reorganize(text, 10));
        }

        [Fact]
        public void SemanticWarningsCarryTheirCodes()
        {
            var warnings = new ReorganizeService().Reorganize("subliminalmente hiperrealista atlantico corto", 6).Item2;

            Assert.Equal(new[] { "SUBLIMINALMENTE", "HIPERREALISTA", "ATLANTICO" }, warnings.Select(x => x.Word));
            // Each flagged word has exactly one semantic context holding one number, here 1, 2 and
            // 3 in order. "corto" gets no warning.
            Assert.Equal(new[] { 1, 2, 3 }, warnings.Select(x => x.Contexts.Single(y => y.WarningType == WarningType.SemanticWarning).Numbers.Single()));
        }

        [Fact]
        public void SyllableLongerThanTheLineIsWrittenWithAWarningAndTheReturnReminder()
        {
            // Width 4 leaves 3 characters, so "tra-" (4) cannot fit but is still written. The
            // message suggests 5, the syllable length plus hyphen plus one.
            var result = new ReorganizeService().Reorganize("extraordinariamente", 4);
            var contexts = result.Item2.Single().Contexts;

            Assert.Equal("ex-\ntra-\nor-\ndi-\nna-\nria-\nmen-\nte", result.Item1);
            Assert.Equal("Is not possible to test the syllable 'TRA' because it has a length of 3 characters. Try with 5 characters per line.", contexts.First(x => x.WarningType == WarningType.SyllableLengthWarning).GetTypeMessage());
            Assert.Single(contexts, x => x.WarningType == WarningType.ReturnCharacterWarning);
        }
    }
}
