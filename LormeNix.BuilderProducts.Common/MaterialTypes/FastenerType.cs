using LormeNix.BuilderProducts.Common.Attributes;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Fastener types
    /// </summary>
    public enum FastenerType
    {
        /// <summary>
        /// No type is set
        /// </summary>
        [FieldGuid("E7AF1E70-3E14-4816-BEEB-C219AE2977A3")]
        None = 0,
        /// <summary>
        /// Nail
        /// </summary>
        [FieldGuid("434F6372-46EB-452E-9E41-3BC471329F85")]
        Nail = 1,
        /// <summary>
        /// Screw
        /// </summary>
        [FieldGuid("ADAF93F4-CD1A-4A39-B332-9019961CAC2A")]
        Screw = 2,
        /// <summary>
        /// Bolt
        /// </summary>
        [FieldGuid("CEB02961-BD06-47A6-8A45-281C0D9B0300")]
        Bolt = 4,
        /// <summary>
        /// Epoxy
        /// </summary>
        [FieldGuid("E6890F03-9F1B-4C14-863B-4D19479FBC90")]
        Epoxy = 512,
        /// <summary>
        /// Miscellaneous
        /// </summary>
        [FieldGuid("C4DDC1C5-9F70-4433-B9E8-7319FF8A7B10")]
        Miscellaneous = 1024,
    }
}
