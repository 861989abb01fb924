using LormeNix.BuilderProducts.Common.Attributes;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates truss and rafter tiedown types.
    /// </summary>
    public enum TrussAndRafterTiedownType : byte
    {
        /// <summary>
        /// None
        /// </summary>
        [FieldGuid("00000000-0000-0000-0000-000000000000")]
        None = 0,
        /// <summary>
        /// Embedded truss anchor.
        /// </summary>
        EmbeddedTrussAnchor = 1,
        /// <summary>
        /// Hurricane seismic anchor.
        /// </summary>
        [FieldGuid("6393da9f-9b1d-4a78-8022-ec108652ce5b")]
        HurricaneSeismicAnchor = 2,
        /// <summary>
        /// Hurricane gusset angle.
        /// </summary>
        HurricaneGussetAngle = 3,
        /// <summary>
        /// Girder tiedown.
        /// </summary>
        [FieldGuid("CC4D6A75-98CE-4C0A-B3C4-ED348B95942F")]
        GirderTiedown = 4,
        /// <summary>
        /// Moisture barrier plate.
        /// </summary>
        MoistureBarrierPlate = 5,
        /// <summary>
        /// Uplift girder tie.
        /// </summary>
        UpliftGirderTie = 6,
        /// <summary>
        /// Retrofit strap connector.
        /// </summary>
        RetrofitStrapConnector = 7,
        /// <summary>
        /// Masonry uplift connector.
        /// </summary>
        MasonryUpliftConnector = 8,
        /// <summary>
        /// Blocking support.
        /// </summary>
        BlockingSupport = 9,
        /// <summary>
        /// Drag strut connnector.
        /// </summary>
        DragStrutConnector = 10,
        /// <summary>
        /// Field splice kit.
        /// </summary>
        FieldSpliceKit = 11,
        /// <summary>
        /// Power nail hanger.
        /// </summary>
        PowerNailHanger = 12,
        /// <summary>
        /// Rafter tie.
        /// </summary>
        [FieldGuid("5A12F94C-B8D7-4A77-BD40-DF9CCEF8A990")]
        RafterTie = 13,
        /// <summary>
        /// Ridge rafter.
        /// </summary>
        RidgeRafter = 14,
        /// <summary>
        /// Skewed nail plate.
        /// </summary>
        SkewedNailPlate = 15,
        /// <summary>
        /// Supplementary bearing plate.
        /// </summary>
        [FieldGuid("73545318-095B-4956-83B6-8CA34AAFEE8B")]
        SupplementaryBearingPlate = 16,
        /// <summary>
        /// Truss brace and spacer.
        /// </summary>
        TrussBraceAndSpacer = 17,
        /// <summary>
        /// Truss clip.
        /// </summary>
        [FieldGuid("0B61983F-0BEB-488B-B7DF-C48313FD7F0D")]
        TrussClip = 18,
        /// <summary>
        /// Truss spacer.
        /// </summary>
        TrussSpacer = 19,
    }
}
