/*
 * Unpacks the service's tuple into the reorganized text and its warnings, for the controllers to
 * return or display.
 */
using System;
using System.Collections.Generic;

namespace TechnicalTest.Models
{
    public class TestResult
    {
        public string Text { get; set; }

        public IList<Warning> Warnings { get; set; }

        public TestResult(Tuple<string, IList<Warning>> tuple)
        {
            Text = tuple.Item1;
            Warnings = tuple.Item2;
        }
    }
}
