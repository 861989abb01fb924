/*
 * Supplies fixed tables of lumber widths, depths and thicknesses, each entry pairing two float
 * sizes. The tables are exposed only through read-only wrappers over shared static lists.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.Common.Design
{
    public sealed class MemberInfoProvider
    {
        /// <summary>
        /// Entries run in ascending order. In each pair the second value is the first minus 0.5 up
        /// through 6 and minus 0.75 from 8 up, e.g. 8f with 7.25f.
        /// </summary>
        private static readonly List<LumberWidthInfo> _lumberWidths = new List<LumberWidthInfo>
        {
            new LumberWidthInfo(2f, 1.5f),
            new LumberWidthInfo(3f, 2.5f),
            new LumberWidthInfo(4f, 3.5f),
            new LumberWidthInfo(6f, 5.5f),
            new LumberWidthInfo(8f, 7.25f)
        };

        private static readonly List<LumberDepthInfo> _lumberDepths = new List<LumberDepthInfo>
        {
            new LumberDepthInfo(3f, 2.5f),
            new LumberDepthInfo(4f, 3.5f),
            new LumberDepthInfo(6f, 5.5f),
            new LumberDepthInfo(8f, 7.25f),
            new LumberDepthInfo(10f, 9.25f),
            new LumberDepthInfo(12f, 11.25f)
        };

        private static readonly List<LumberThicknessInfo> _lumberThicknesses = new List<LumberThicknessInfo>
        {
            new LumberThicknessInfo(2f, 1.5f),
            new LumberThicknessInfo(3f, 2.5f),
            new LumberThicknessInfo(4f, 3.5f)
        };

        public IEnumerable<LumberWidthInfo> LumberWidths
        {
            get
            {
                // AsReadOnly builds a new wrapper over the same list on each call, so callers
                // cannot add or remove entries through the returned sequence.
                return _lumberWidths.AsReadOnly();
            }
        }

        public IEnumerable<LumberDepthInfo> LumberDepths
        {
            get
            {
                return _lumberDepths.AsReadOnly();
            }
        }

        public IEnumerable<LumberThicknessInfo> LumberThicknesses
        {
            get
            {
                return _lumberThicknesses.AsReadOnly();
            }
        }
    }
}
