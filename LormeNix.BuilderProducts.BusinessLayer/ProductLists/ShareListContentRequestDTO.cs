using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ShareListContentRequestDTO
    {
        #region Properties

        public string Message { get; set; }
        /// <summary>
        /// May be null when unsent; entries are not checked or merged here.
        /// </summary>
        public IEnumerable<ShareListEntryRequestDTO> ShareListEntries { get; set; }

        #endregion
    }
}
