/*
 * Sends each call to one ReorganizeHelper owned by this instance, and that helper keeps its output
 * and warnings in fields between calls.
 */
using System;
using System.Collections.Generic;
using TechnicalTest.Models;

namespace TechnicalTest.Services.ReorganizeService
{
    public class ReorganizeService : IReorganizeService
    {
        private ReorganizeHelper _helper = new ReorganizeHelper();

        public Tuple<string, IList<Warning>> Reorganize(string text, int numberColumns)
        {
            return _helper.Reorganize(text, numberColumns);
        }
    }
}
