namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    /// <summary>
    /// Backed by byte, so at most 256 members fit; values are implicit, so inserting or reordering
    /// members renumbers every member after it.
    /// </summary>
    public enum LoadCaseType : byte
    {
        /// <summary>
        /// Zero, so an unset or default value reads as None.
        /// </summary>
        None,
        EmbedmentDepth,
        LengthBoltVerticalMember,
        InstallLocation,
        SideMember,
        NailSpacing,
        EndLength,
        ClearSpan,
        NailingTechnique,

        /// <summary>
        /// Gets or sets nail spacing of the interior nails.
        /// </summary>
        IntermediateNailSpacing,

        /// <summary>
        /// Gets or sets edge distance which is the distance
        /// measured from the edge of the wood member to the first bolt.
        /// </summary>
        EdgeDistance,
        Standard,
        ShearWall,
        RoofConnectors,
        FloorConnectors,
        MomentFrameConnectors,
        TrussTieDownConnectors,
        HoldDowns,
        WallConnectors,
        MomentFrames,
        ShearPanels,
        SplicingConnectors,
    }
}
