/*
 * Describes one kind of warning on a word: the syllable involved, its WarningType, and the context
 * numbers gathered for it. GetTypeMessage gives the headline text for the type. GetContextMessage
 * turns each stored number into an extra explanation. Only the semantic type has real texts for
 * those numbers.
 */
using System.Collections.Generic;

namespace TechnicalTest.Models
{
    public class WarningContext
    {
        public string Syllable { get; set; }

        public WarningType WarningType { get; set; }

        /// <summary>
        /// Stays empty when the constructor gets a null number. ReorganizeHelper.AddWarning appends
        /// further numbers to an existing context.
        /// </summary>
        public List<int> Numbers { get; set; } = new List<int>();

        public WarningContext(string syllable, WarningType warningType, int? numberContext)
        {
            Syllable = syllable;
            WarningType = warningType;

            if (numberContext.HasValue)
            {
                Numbers.Add(numberContext.Value);
            }
        }

        /// <summary>
        /// The suggested width is the syllable length plus two, because SplitWord fits a syllable
        /// followed by a hyphen only when length + 1 &lt; columns. Example: for a 5-letter syllable
        /// it suggests 7, the smallest width that passes that test.
        /// </summary>
        public string GetTypeMessage()
        {
            switch (WarningType)
            {
                case WarningType.SemanticWarning:
                    return $"It is possible that the word has not separated correctly because semantic abilities are needed:";
                case WarningType.SyllableLengthWarning:
                    return $"Is not possible to test the syllable '{Syllable}' because it has a length of {Syllable.Length} characters. Try with {Syllable.Length + 2} characters per line.";
                case WarningType.HyphenSeparationWarning:
                    return $"Is not possible to test correctly the syllables '{Syllable}' because they can't be separated and they have a length of {Syllable.Length} characters. Try with {Syllable.Length + 2} characters per line:";
                case WarningType.ReturnCharacterWarning:
                    return $"Keep in mind that the return at the end of each line counts as one character.";
                default:
                    return $"Unspecified warning.";
            }
        }

        /// <summary>
        /// Only the semantic and hyphen-separation types look up a per-number text. Every other
        /// type returns the generic text for any number.
        /// </summary>
        public string GetContextMessage(int numberContext)
        {
            switch (WarningType)
            {
                case WarningType.SemanticWarning:
                    return GetSemanticMessage(numberContext);
                case WarningType.HyphenSeparationWarning:
                    return GetHyphenMessage(numberContext);
                default:
                    return $"Unspecified warning.";
            }
        }

        /// <summary>
        /// The numbers match those passed by ReorganizeHelper.CheckSemanticWarnings: 1 for 'subl'
        /// or 'postr', 2 for 'hiperr' or 'superr', and 3 for 'tl'. Any other number yields an empty
        /// string.
        /// </summary>
        private static string GetSemanticMessage(int numberContext)
        {
            switch (numberContext)
            {
                case 1:
                    return "Some combinations like 'bl' or 'tr' must be together unless the word starts with prefix or they form an anomalous combination of language.";
                case 2:
                    return "Some combinations like 'll' or 'rr' must be together unless the word is the composition of two other words.";
                case 3:
                    return "The combination 'tl' generally must be in different syllables.";
                default:
                    return string.Empty;

            }
        }

        private static string GetHyphenMessage(int numberContext)
        {
            return string.Empty;
        }
    }

    public enum WarningType
    {
        SemanticWarning,
        SyllableLengthWarning,
        HyphenSeparationWarning,
        ReturnCharacterWarning,
    }
}
