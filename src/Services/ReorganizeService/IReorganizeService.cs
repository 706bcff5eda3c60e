/*
 * Contract for wrapping text to a column count, returning the new text together with the warnings
 * raised.
 */
using System;
using System.Collections.Generic;
using TechnicalTest.Models;

namespace TechnicalTest.Services.ReorganizeService
{
    public interface IReorganizeService
    {
        Tuple<string, IList<Warning>> Reorganize(string text, int numberColumns);
    }
}
