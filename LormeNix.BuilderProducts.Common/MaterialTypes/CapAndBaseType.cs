namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Caps/Bases types
    /// </summary>
    public enum CapAndBaseType : byte
    {
        /// <summary>
        /// No type is set
        /// </summary>
        None = 0,
        /// <summary>
        /// Post base
        /// </summary>
        PostBase = 1,
        /// <summary>
        /// Post cap
        /// </summary>
        PostCap = 2,
        /// <summary>
        /// Column base
        /// </summary>
        ColumnBase = 3,
        /// <summary>
        /// Composite Post base
        /// </summary>
        CompositePostBase = 4,
        /// <summary>
        /// Post anchor
        /// </summary>
        PostAnchor = 5,
        /// <summary>
        /// Column Cap
        /// </summary>
        ColumnCap = 6,
        /// <summary>
        /// Lally Column Cap
        /// </summary>
        LallyColumnCap = 7,
        /// <summary>
        /// Wet Post Anchor
        /// </summary>
        WetPostAnchor = 8
    }
}
