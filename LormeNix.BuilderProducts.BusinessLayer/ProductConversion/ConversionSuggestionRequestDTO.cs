using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ConversionSuggestionRequestDTO
    {
        #region Properties

        public string SearchTerm { get; set; }
        /// <summary>
        /// Null when no limit is sent; this type applies no default or range check.
        /// </summary>
        public int? MaxResults { get; set; }
        public DesignRegion DesignRegion { get; set; }

        #endregion
    }
}
