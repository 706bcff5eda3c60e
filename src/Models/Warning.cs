/*
 * Groups all warnings raised for one word, which ReorganizeHelper stores upper-cased, with one
 * WarningContext per type and syllable.
 */
using System;
using System.Collections.Generic;

namespace TechnicalTest.Models
{
    public class Warning
    {
        public string Word { get; set; }

        /// <summary>
        /// Initialized here because the constructor adds the first context to it.
        /// </summary>
        public List<WarningContext> Contexts { get; set; } = new List<WarningContext>();

        public Warning(string word, WarningContext context)
        {
            Word = word;
            Contexts.Add(context);
        }

        public string GetMessage()
        {
            return $"Warnings with '{Word.ToUpper()}':";
        }
    }
}
