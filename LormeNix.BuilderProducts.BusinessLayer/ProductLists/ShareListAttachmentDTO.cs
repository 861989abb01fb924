namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ShareListAttachmentDTO
    {
        #region Constructors

        public ShareListAttachmentDTO(string name, byte[] fileData)
        {
            Name = name;
            FileData = fileData;
        }

        #endregion

        #region Properties

        public string Name { get; }

        /// <summary>
        /// Only the reference is read-only; the array's bytes can still be changed by any holder.
        /// </summary>
        public byte[] FileData { get; }

        #endregion
    }
}
