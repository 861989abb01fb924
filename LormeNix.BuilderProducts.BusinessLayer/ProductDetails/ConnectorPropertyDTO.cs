namespace LormeNix.BuilderProducts.BusinessLayer.ProductDetails
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ConnectorPropertyDTO
    {
        #region Constructors

        /// <summary>
        /// A name and value pair with the value held as text, so numbers or units must be formatted
        /// by the producer.
        /// </summary>
        public ConnectorPropertyDTO(string name, string value)
        {
            Name = name;
            Value = value;
        }

        #endregion

        #region Properties

        public string Name { get; }

        public string Value { get; }

        #endregion
    }
}
