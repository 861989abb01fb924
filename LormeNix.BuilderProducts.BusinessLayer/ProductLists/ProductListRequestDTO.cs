using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductListRequestDTO
    {
        #region Properties

        /// <summary>
        /// Can be null when unsent, and duplicate Ids are not removed here.
        /// </summary>
        public IEnumerable<Guid> ProductIds { get; set; }
        public DesignRegion DesignRegion { get; set; }

        #endregion
    }
}
