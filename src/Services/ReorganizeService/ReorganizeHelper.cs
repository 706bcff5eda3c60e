/*
 * Wraps text into lines narrower than a given column count and collects hyphenation warnings.
 * Reorganize reads the text one word at a time through a shared character enumerator. GetWord
 * returns the next word and emits line breaks for newlines in the input. Each word is then
 * appended to the current line, moved to a new line, or split. Splitting runs GetSyllables, which
 * cuts where every Rule check passes, then ApplyHyphenSeparationRules, then SplitWord, which packs
 * syllables into hyphenated lines. Output, line length and warnings live in fields that every step
 * reads and updates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TechnicalTest.Models;

namespace TechnicalTest.Services.ReorganizeService
{
    public class ReorganizeHelper
    {
        /// <summary>
        /// Reorganize reassigns only the enumerator and the column count. Output, warnings, line
        /// length and the newline flag carry over from any earlier call on the same instance.
        /// </summary>
        private string _result = string.Empty;
        private IList<Warning> _warnings = new List<Warning>();

        /// <summary>
        /// Widths of a space, a line return and a hyphen, one column each.
        /// </summary>
        private const int space = 1;
        private const int @return = 1;
        private const int hyphen = 1;

        private int _numberColumns;
        private CharEnumerator _enumerator;
        /// <summary>
        /// True when GetWord stopped on a '\n' that it has not consumed yet.
        /// </summary>
        private bool _newLine;

        //Properties

        private int _lineLength;
        /// <summary>
        /// True when the current output line is empty, either at the start or right after a break,
        /// so no leading space is written.
        /// </summary>
        private bool startLine => _lineLength == 0;

        //Public

        public Tuple<string, IList<Warning>> Reorganize(string text, int numberColumns)
        {
            _enumerator = text.GetEnumerator();
            _numberColumns = numberColumns;

            // A word that ended on a newline leaves the enumerator on it for the next word to write.
            while (_newLine || _enumerator.MoveNext())
            {
                var word = GetWord();

                // GetWord returns empty only when nothing but whitespace remains.
                if (word.Length == 0)
                {
                    break;
                }

                // The test uses strict less-than, so a line never reaches _numberColumns and one
                // column stays free for the return. Example with 10 columns: line 'hola' (4) plus
                // ' casa' gives 4 + 1 + 4 = 9 < 10, so the word is appended and the line becomes 9
                // long.
                if ((startLine && _lineLength + word.Length < _numberColumns) || (!startLine && _lineLength + space + word.Length < _numberColumns))
                {
                    AddToResult(startLine ? word : $" {word}");
                    continue;
                }

                // Reached only when the line already has content, since an empty line would have
                // taken the word above. The word moves whole to a new line.
                if (word.Length + space <= _numberColumns)
                {
                    AddToResult(word, newLine: true);
                    continue;
                }

                // Only words of _numberColumns characters or more reach this point and get
                // hyphenated.
                var syllables = GetSyllables(word);

                ApplyHyphenSeparationRules(word, ref syllables);

                SplitWord(word, syllables);
            }

            return new Tuple<string, IList<Warning>>(_result, _warnings);
        }

        //Results

        private void AddToResult(string content, bool newLine = false)
        {
            // A break is written before the content, never after. _lineLength restarts at the
            // content's length.
            _result += newLine ? $"\n{content}" : content;
            _lineLength = newLine ? content.Length : _lineLength + content.Length;
        }

        //Warnings

        private void CheckSemanticWarnings(string word)
        {
            // The caller passes a lower-cased word, so these prefixes and 'tl' match in any input
            // case. Each match records a semantic warning whose number selects a text in
            // WarningContext.
            word = word.Trim();

            if (word.StartsWith("subl") || word.StartsWith("postr"))
            {
                AddWarning(word, string.Empty, WarningType.SemanticWarning, 1);
            }

            if (word.StartsWith("hiperr") || word.StartsWith("superr"))
            {
                AddWarning(word, string.Empty, WarningType.SemanticWarning, 2);
            }

            if (word.Contains("tl"))
            {
                AddWarning(word, string.Empty, WarningType.SemanticWarning, 3);
            }
        }

        /// <summary>
        /// Upper-casing lets 'Sublime' and 'SUBLIME' share one Warning. A repeat is dropped.
        /// Otherwise the call adds a new Warning, a new context, or a new number on an existing
        /// context.
        /// </summary>
        private void AddWarning(string word, string syllable, WarningType type, int? numberContext)
        {
            word = word.ToUpper();
            syllable = syllable.ToUpper();

            var context = new WarningContext(syllable, type, numberContext);

            // A warning counts as a repeat when the word already has this type with the same
            // syllable and number. The return-character type is kept only once per word, whatever
            // its syllable.
            if (_warnings.Any(x => x.Word == word && x.Contexts.Any(y => y.WarningType == type && (type == WarningType.ReturnCharacterWarning || (y.Syllable == syllable && y.Numbers.Any(z => z == numberContext))))))
            {
                return;
            }

            // A too-wide syllable also gets a return-character note on the same word, and the
            // check above keeps that note to one per word.
            if (type == WarningType.SyllableLengthWarning)
            {
                AddWarning(word, syllable, WarningType.ReturnCharacterWarning, null);
            }

            if (!_warnings.Any(x => x.Word == word))
            {
                _warnings.Add(new Warning(word, context));
                return;
            }

            var warning = _warnings.First(x => x.Word == word);

            if (!warning.Contexts.Any(x => x.Syllable == syllable && x.WarningType == type))
            {
                warning.Contexts.Add(context);
                return;
            }

            var warningContext = warning.Contexts.First(x => x.WarningType == type);

            // Example: a word that starts with 'subl' and contains 'tl' first gets number 1, then
            // number 3 here, giving one semantic context with Numbers [1, 3].
            if (numberContext.HasValue)
            {
                warningContext.Numbers.Add(numberContext.Value);
            }
        }

        //Steps

        private string GetWord()
        {
            // Starts from the enumerator's current character, which the caller has already moved
            // onto, and reads until the next whitespace. A '\n' met while the line has content
            // writes a line break instead of joining the word.
            var word = string.Empty;
            bool hasMore;

            do
            {
                if (_enumerator.Current == '\n' && !startLine)
                {
                    AddToResult(string.Empty, true);
                }
                else
                {
                    word += _enumerator.Current;
                }

            } while ((hasMore = _enumerator.MoveNext()) && !char.IsWhiteSpace(_enumerator.Current));

            // Only a stop on '\n' is remembered. Any other whitespace is skipped by the caller's
            // next MoveNext.
            _newLine = hasMore && _enumerator.Current == '\n';

            if (!string.IsNullOrWhiteSpace(word))
            {
                return word.Trim();
            }

            if (!hasMore)
            {
                return string.Empty;
            }

            // A whitespace-only read with text left starts again from the whitespace character
            // that ended it, and Trim removes that character later.
            return GetWord();
        }

        /// <summary>
        /// Packs syllables into chunks that fit with a trailing hyphen and writes each chunk on its
        /// own line; the final chunk has no hyphen. The list is consumed in place, and the
        /// recursive call empties it, which ends the outer loop. Example with 6 columns,
        /// ['ca','ra','me','lo'], and a line that has content: 'cara' fits, but adding 'me' needs 7
        /// columns, so 'cara-' goes on a new line. The recursion then fits 'melo' (4 &lt; 6) on the
        /// line below.
        /// </summary>
        private void SplitWord(string word, List<string> syllables)
        {
            var syllable = string.Empty;

            while (syllables.Count > 0)
            {
                if (syllables.Count == 1)
                {
                    // The last syllable needs no hyphen, so its test drops the hyphen column.
                    if ((syllable.Length + syllables[0].Length) < _numberColumns)
                    {
                        syllable += syllables[0];
                        AddToResult(syllable, newLine: !startLine);
                    }
                    else
                    {
                        // A last syllable too wide on its own is still written, with a warning
                        // when no chunk precedes it.
                        if (syllable.Length == 0)
                        {
                            AddWarning(word, syllables[0], WarningType.SyllableLengthWarning, null);
                        }
                        else
                        {
                            AddToResult($"{syllable}-", newLine: !startLine);
                        }

                        AddToResult(syllables[0], newLine: !startLine);
                    }

                    syllables.RemoveAt(0);
                    continue;
                }

                if ((syllable.Length + syllables[0].Length + hyphen) < _numberColumns)
                {
                    syllable += syllables[0];
                    syllables.RemoveAt(0);
                    continue;
                }

                // A single syllable too wide for any line is forced onto one with a warning, so
                // the loop always advances.
                if (syllable.Length == 0)
                {
                    AddWarning(word, syllables[0], WarningType.SyllableLengthWarning, null);
                    syllable += syllables[0];
                    syllables.RemoveAt(0);
                }

                AddToResult($"{syllable}-", newLine: !startLine);
                SplitWord(word, syllables);
            }
        }

        /// <summary>
        /// Cuts after the current character whenever every Rule check passes for the fragment read
        /// so far. The checks peek at later characters through clones of the enumerator. Characters
        /// left over at the end join the last syllable: in 'bol', 'bo' is cut and the final 'l' is
        /// appended to it.
        /// </summary>
        private List<string> GetSyllables(string word)
        {
            var syllables = new List<string>();
            var enumerator = word.GetEnumerator();
            var possibleSyllable = string.Empty;

            while (enumerator.MoveNext())
            {
                possibleSyllable += enumerator.Current;

                // A cut never falls right after an 'h'.
                if (char.ToLower(enumerator.Current) != 'h' && CompliesWithRules(possibleSyllable.ToLower(), enumerator))
                {
                    syllables.Add(possibleSyllable);
                    possibleSyllable = "";
                }
            }

            if (!string.IsNullOrEmpty(possibleSyllable))
            {
                if (syllables.Count == 0)
                {
                    syllables.Add(possibleSyllable);
                }
                else
                {
                    syllables[syllables.Count - 1] += possibleSyllable;
                }
            }

            // Only words long enough to be split reach this point, so only those get semantic
            // warnings.
            CheckSemanticWarnings(word.ToLower());

            return syllables;
        }

        /// <summary>
        /// Merges a syllable with its successor when the pair check returns a positive rule number.
        /// If the merged piece is as wide as the line, it warns and uses that rule number as the
        /// warning's context number.
        /// </summary>
        private void ApplyHyphenSeparationRules(string word, ref List<string> syllables)
        {
            for (int i = 0; i < syllables.Count - 1; i++)
            {

                var rule = CompliesWithRules(syllables[i], syllables[i + 1]);

                if (rule > 0)
                {
                    syllables[i] += syllables[i + 1];
                    syllables.RemoveAt(i + 1);

                    if (syllables[i].Length >= _numberColumns)
                    {
                        AddWarning(word, syllables[i], WarningType.HyphenSeparationWarning, rule);
                    }
                }
            }
        }

        //Validations

        private bool CompliesWithRules(string possibleSyllable, CharEnumerator enumerator)
        {
            // Checks run left to right and stop at the first failure, so the lookahead rules run
            // only for fragments that hold a vowel and don't end inside an inseparable pair.
            return RuleTwo(enumerator) && RuleThree(possibleSyllable) && RuleOne(possibleSyllable) && RuleFour(enumerator) && RuleFive(possibleSyllable, enumerator) && RuleSix(enumerator);
        }

        private int CompliesWithRules(string leftSyllable, string rightSyllable)
        {
            return 0;
        }

        /// <summary>
        /// A syllable needs at least one vowel.
        /// </summary>
        private bool RuleOne(string possibleSyllable)
        {
            return possibleSyllable.Any(character => IsVowel(character));
        }

        /// <summary>
        /// Blocks a cut between the current and next character when they form a pair such as 'br',
        /// 'pl', 'rr', 'll' or 'ch'. At the end of the word the cut is allowed.
        /// </summary>
        private bool RuleTwo(CharEnumerator enumerator)
        {
            var clonedEnumerator = enumerator.Clone() as CharEnumerator;

            if (!clonedEnumerator.MoveNext())
            {
                return true;
            }

            return !IsRCombination(enumerator.Current, clonedEnumerator.Current) && !IsLCombination(enumerator.Current, clonedEnumerator.Current) && !IsOtherCombination(enumerator.Current, clonedEnumerator.Current);
        }

        /// <summary>
        /// Returns true in every case. When a debugger is attached, a fragment containing 'tl'
        /// pauses execution.
        /// </summary>
        private bool RuleThree(string possibleSyllable)
        {
            if (possibleSyllable.Contains("tl") && Debugger.IsAttached)
            {
                Debugger.Break();
            }

            return true;
        }

        /// <summary>
        /// After a vowel followed by two consonants that are not an inseparable pair, the cut moves
        /// past the first consonant. Example 'arto': at 'a' the next 'r','t' are separable, so
        /// there is no cut, and the cut lands after 'r', giving 'ar' and 'to'. Before 'bra' the
        /// pair 'br' is inseparable, so 'a' stays alone.
        /// </summary>
        private bool RuleFour(CharEnumerator enumerator)
        {
            if (!IsVowel(enumerator.Current))
            {
                return true;
            }

            var clonedEnumerator = enumerator.Clone() as CharEnumerator;

            var clonedEnumeratorAtTwo = enumerator.Clone() as CharEnumerator;

            if (!clonedEnumerator.MoveNext() || !clonedEnumeratorAtTwo.MoveNext() || !clonedEnumeratorAtTwo.MoveNext())
            {
                return true;
            }

            return !IsConsonant(clonedEnumerator.Current) || !IsConsonant(clonedEnumeratorAtTwo.Current) || !RuleTwo(clonedEnumerator);
        }

        /// <summary>
        /// Applies the same two-consonant lookahead as RuleFour, for a fragment that starts with a
        /// vowel and now ends on a consonant. Example 'instan': at 'n' the next 's','t' are
        /// separable, so the cut waits and falls after 's', giving 'ins'.
        /// </summary>
        private bool RuleFive(string possibleSyllable, CharEnumerator enumerator)
        {
            if (possibleSyllable.Length < 2 || !IsVowel(possibleSyllable[0]) || !IsConsonant(enumerator.Current))
            {
                return true;
            }

            var clonedEnumerator = enumerator.Clone() as CharEnumerator;

            var clonedEnumeratorAtTwo = enumerator.Clone() as CharEnumerator;

            if (!clonedEnumerator.MoveNext() || !clonedEnumeratorAtTwo.MoveNext() || !clonedEnumeratorAtTwo.MoveNext())
            {
                return true;
            }

            return !IsConsonant(clonedEnumerator.Current) || !IsConsonant(clonedEnumeratorAtTwo.Current) || !RuleTwo(clonedEnumerator);
        }

        /// <summary>
        /// Two adjacent vowels stay together unless IsHiatus holds. So 'ai' is kept as one piece,
        /// while 'ae' may be cut between its vowels.
        /// </summary>
        private bool RuleSix(CharEnumerator enumerator)
        {
            if (!IsVowel(enumerator.Current))
            {
                return true;
            }

            var clonedEnumerator = enumerator.Clone() as CharEnumerator;

            if (!clonedEnumerator.MoveNext() || !IsVowel(clonedEnumerator.Current))
            {
                return true;
            }

            return !IsDiphthong(enumerator.Current, clonedEnumerator.Current);
        }

        /// <summary>
        /// Accented vowels count as vowels, and letters outside this list, such as 'ü', do not.
        /// </summary>
        private bool IsVowel(char character)
        {
            const string vowels = "aeiouáéíóú";

            return char.IsLetter(character) && vowels.Contains(char.ToLower(character));
        }

        private bool IsConsonant(char character)
        {
            return char.IsLetter(character) && !IsVowel(character);
        }

        private bool IsDiphthong(char vowel1, char vowel2)
        {
            return !IsHiatus(vowel1, vowel2);
        }

        /// <summary>
        /// True for two vowels from 'aeo', or for one of those next to an accented 'í' or 'ú'. An
        /// unaccented 'i' or 'u' never forms a hiatus here.
        /// </summary>
        private bool IsHiatus(char vowel1, char vowel2)
        {
            const string fuerte = "aeo";
            const string debil = "íú";

            vowel1 = char.ToLower(vowel1);
            vowel2 = char.ToLower(vowel2);

            return fuerte.Contains(vowel1) && fuerte.Contains(vowel2) || fuerte.Contains(vowel1) && debil.Contains(vowel2) || fuerte.Contains(vowel2) && debil.Contains(vowel1);
        }

        private bool IsLCombination(char character, char lcharacter)
        {
            return "lbcgfkp".Contains(char.ToLower(character)) && char.ToLower(lcharacter) == 'l';
        }

        private bool IsRCombination(char character, char rcharacter)
        {
            return "rbcdgfktp".Contains(char.ToLower(character)) && char.ToLower(rcharacter) == 'r';
        }

        private bool IsOtherCombination(char leftCharacter, char rightCharacter)
        {
            leftCharacter = char.ToLower(leftCharacter);
            rightCharacter = char.ToLower(rightCharacter);

            return leftCharacter == 'c' && rightCharacter == 'h';
        }

    }
}
