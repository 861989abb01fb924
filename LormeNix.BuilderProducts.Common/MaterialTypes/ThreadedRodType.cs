namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates Threaded rod types
    /// </summary>
    public enum ThreadedRodType  :byte
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Threaded rod
        /// </summary>
        ThreadedRod = 1,
        /// <summary>
        /// Rod type = Z
        /// </summary>
        ZRod = 2
    }
}
