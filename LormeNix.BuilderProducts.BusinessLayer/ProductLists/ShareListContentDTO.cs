using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ShareListContentDTO
    {
        #region Constructors

        public ShareListContentDTO(string body, ShareListAttachmentDTO shareListAttachment)
        {
            Body = body;
            // The attachment is stored as passed and can be null, so a body may stand alone.
            ShareListAttachment = shareListAttachment;
        }

        #endregion

        #region Properties

        public string Body { get; }

        public ShareListAttachmentDTO ShareListAttachment { get; }

        #endregion
    }
}
