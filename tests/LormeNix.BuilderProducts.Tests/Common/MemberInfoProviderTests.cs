/*
 * Checks the display text of lumber widths, depths and thicknesses: each shows the nominal size
 * followed by the dressed size in inches, in ascending order.
 */
using System.Linq;
using LormeNix.BuilderProducts.Common.Design;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Common
{
    public class MemberInfoProviderTests
    {
        [Fact]
        public void LumberSizesShowNominalAndDressedSize()
        {
            var provider = new MemberInfoProvider();

            Assert.Equal(new[] { "2x (1.5\")", "3x (2.5\")", "4x (3.5\")", "6x (5.5\")", "8x (7.25\")" }, provider.LumberWidths.Select(w => w.DisplayWidth));
            // Depths show the nominal number without the x, so a 10 depth reads 10 followed by
            // 9.25 inches in parentheses.
            Assert.Equal(new[] { "3 (2.5\")", "4 (3.5\")", "6 (5.5\")", "8 (7.25\")", "10 (9.25\")", "12 (11.25\")" }, provider.LumberDepths.Select(d => d.DisplayDepth));
            Assert.Equal(new[] { "2x (1.5\")", "3x (2.5\")", "4x (3.5\")" }, provider.LumberThicknesses.Select(t => t.DisplayThickness));
        }
    }
}
