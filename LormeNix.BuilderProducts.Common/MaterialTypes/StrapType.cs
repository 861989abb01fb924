using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Different types of strap for Wall Tiedowns
    /// </summary>
    public enum StrapType : byte
    {
        /// <summary>
        /// No Strap Type.
        /// </summary>
        [Display(Name = "None")]
        None,                           //!< No Strap Type.
        /// <summary>
        /// Architectural.
        /// </summary>
        [Display(Name = "Architectural")]
        Architectural,                  //!< Architectural.
        /// <summary>
        /// Strap Tie.
        /// </summary>
        [Display(Name = "Strap Tie")]
        StrapTie,                       //!< Strap Tie.
        /// <summary>
        /// Coiled Strapping.
        /// </summary>
        [Display(Name = "Coiled Strapping")]
        CoiledStrapping,                //!< Coiled Strapping.
        /// <summary>
        /// Header Hanger.
        /// </summary>
        [Display(Name = "Header Hanger")]
        HeaderHanger,                   //!< Header Hanger.
        /// <summary>
        /// Twist Strap.
        /// </summary>
        [Display(Name = "Twist Strap")]
        TwistStrap,                     //!< Twist Strap.
        /// <summary>
        /// Masonry Strap.
        /// </summary>
        [Display(Name = "Masonry Strap")]
        MasonryStrap,                   //!< Masonry Strap.
        /// <summary>
        /// Connector Strap
        /// </summary>
        [Display(Name = "Connector Strap")]
        ConnectorStrap,                 //!< Connector Strap
        /// <summary>
        /// Strap
        /// </summary>
        [Display(Name = "Strap")]       
        Strap,                          //!< Strap.
        /// <summary>
        /// Knee Brace.
        /// </summary>
        [Display(Name = "Knee Brace")]
        KneeBrace,                      //!< Knee Brace.
        /// <summary>
        /// Laterial Joist Connector.
        /// </summary>
        [Display(Name = "Laterial Joist Connector")]
        LaterialJoistConnector,         //!< Laterial Joist Connector.       
        /// <summary>
        /// Girder Tiedown.
        /// </summary>
        [Display(Name = "Girder Tiedown")]
        GirderTiedown,                  //!< Girder Tiedown.
        /// <summary>
        /// Pre-Bent Strap.
        /// </summary>
        [Display(Name = "Pre-Bent Strap")]
        PreBentStrap,                   //!< Pre-Bent Strap.
        /// <summary>
        /// Permanent Wood Foundation Strap.
        /// </summary>
        [Display(Name = "Permanent Wood Foundation Strap")]
        PermanentWoodFoundationStrap,   //!< Permanent Wood Foundation Strap.
        /// <summary>
        /// Stud Plate Tie.
        /// </summary>
        [Display(Name = "Stud Plate Tie")]
        StudPlateTie,                   //!< Stud Plate Tie.
        /// <summary>
        /// Rafter Tie.
        /// </summary>
        [Display(Name = "Rafter Tie")]
        RafterTie,                       //!< Rafter Tie.
        /// <summary>
        /// Compression Tension Strap.
        /// </summary>
        [Display(Name = "Compression Tension Strap")]
        CompressionTensionStrap,        //!< Compression Tension Strap.
        /// <summary>
        /// Hurricane Gusset Angle.
        /// </summary>
        [Display(Name = "Hurricane Gusset Angle")]
        HurricaneGussetAngle,
    }

}
