/*
 * Checks that the comparer orders strings by the numbers inside them rather than character by
 * character, so LUS28 comes before LUS210 and 1.9.3 before 1.10.2. It also checks that null sorts
 * before empty and empty before text.
 */
using System;
using System.Globalization;
using LormeNix.BuilderProducts.Common;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Common
{
    public class IntelligentStringComparerTests
    {
        [Theory]
        [InlineData("LUS28", "LUS210", -1)]
        [InlineData("A1.5", "A2", -1)]
        [InlineData("1.9.3", "1.10.2", -1)]
        [InlineData("10", "9.5", 1)]
        [InlineData("(¤50)", "(¤5)", -1)]
        [InlineData(null, "", -1)]
        [InlineData("", "A", -1)]
        public void StringsCompareInNaturalOrder(string x, string y, int expected)
        {
            // Each ¤ in the data is replaced by the current UI culture's currency symbol, so the
            // currency case works under any culture.
            string symbol = CultureInfo.CurrentUICulture.NumberFormat.CurrencySymbol;

            // Only the sign of Compare is checked, so any negative or positive magnitude passes.
            Assert.Equal(expected, Math.Sign(new IntelligentStringComparer().Compare(x?.Replace("¤", symbol), y?.Replace("¤", symbol))));
        }
    }
}
