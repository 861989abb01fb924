using LormeNix.BuilderProducts.Common.Attributes;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates the different hanger types.
    /// </summary>
    public enum HangerType : byte
    {
        /// <summary>
        /// No type
        /// </summary>
        [FieldGuid("E08A6CB7-F261-4173-8679-6B25A7CE6961")]
        None = 0,                       //!< No type
        /// <summary>
        /// Top mount
        /// </summary>
        [FieldGuid("7E4804DE-F577-454B-AE32-A8843CDB644A")]
        TopMount = 5,                   //!< Top mount
        /// <summary>
        /// Adjustable strap
        /// </summary>
        [FieldGuid("76D8B08B-C8B4-4F02-949E-508B3144AE0E")]
        AdjustableStrap = 6,            //!< Adjustable strap
        /// <summary>
        /// Skew + 45
        /// </summary>
        [FieldGuid("D6E9EFEC-E6B6-4515-8733-0BC7ACA7AC0A")]
        Skew45 = 7,                     //!< Skew + 45
        /// <summary>
        /// Girder
        /// </summary>
        [FieldGuid("dac29c45-c4f2-4597-8df4-37b2afa8aeb3")]
        Girder = 9,                     //!< Girder
        /// <summary>
        /// Hip / Jack
        /// </summary>
        [FieldGuid("C865E6A9-45C7-4987-AB9A-0FCC2D61EE87")]
        HipJack = 10,                   //!< Hip / Jack
        /// <summary>
        /// Power nail
        /// </summary>
        [FieldGuid("171B6A05-C4AC-47E2-9106-846931C5EF76")]
        PowerNail = 11,                  //!< Power nail
        /// <summary>
        /// Face mount
        /// </summary>
        [FieldGuid("CAA84DD9-DEFC-4DDC-9272-0D4DF1BEFDF7")]
        FaceMount = 13,                 //!< Face mount
        /// <summary>
        /// Beam purlin construction
        /// </summary>
        [FieldGuid("737AF239-C242-4802-B7DD-BC871F17B6B7")]
        BeamPurlin = 14,                //!< Beam purlin construction
        /// <summary>
        /// Bolted glulam beam
        /// </summary>
        [FieldGuid("7DE0552D-D8C8-4437-A8D6-57194FDE1883")]
        BoltedGlulamBeam = 15,          //!< Bolted glulam beam
        /// <summary>
        /// Glulam beam
        /// </summary>
        [FieldGuid("BDE11CD8-D24E-4A6F-BED0-FFA695DE04CC")]
        GlulamBeam = 16,                //!< Glulam beam
        /// <summary>
        /// Glulam saddle hanger
        /// </summary>
        [FieldGuid("90392B15-0179-4D16-BD58-D39D34041FE8")]
        GlulamSaddle = 17,              //!< Glulam saddle hanger
        /// <summary>
        /// Glulam hanger
        /// </summary>
        [FieldGuid("2F51022D-9793-4C8E-88FE-023259A69EC2")]
        Glulam = 18,                    //!< Glulam hanger
        /// <summary>
        /// Breakfast Nook
        /// </summary>
        [FieldGuid("95D2B08B-0E7C-4F77-85D4-F1CCEFA9284E")]
        BreakfastNook = 19,              //!< Breakfast Nook
        /// <summary>
        /// Concealed Stringer
        /// </summary>
        [FieldGuid("1FC9B88B-B4DB-4F8C-81B3-36DC331BCEB0")]
        ConcealedStringer = 20,          //!< Concealed Stringer
        /// <summary>
        /// Fence Rail
        /// </summary>
        [FieldGuid("2183B833-7C08-4FB9-BD1F-3C052C18A037")]
        FenceRail = 21,                  //!< Fence Rail
        /// <summary>
        /// Girder truss
        /// </summary>
        [FieldGuid("086AD55D-E79A-4267-B388-1D546B3D9E0F")]
        GirderTruss = 22,                //!< Girder truss
        /// <summary>
        /// Hinge
        /// </summary>
        [FieldGuid("2F3C0F09-3085-4511-9C8C-4EB310BC6865")]
        Hinge = 23,                      //!< Hinge
        /// <summary>
        /// Joist
        /// </summary>
        [FieldGuid("31A2C15B-A3A7-422F-A882-6C69B7E4505D")]
        Joist = 24,                      //!< Joist
        /// <summary>
        /// Masonry
        /// </summary>
        [FieldGuid("23729707-C024-4055-891B-55EA0170009C")]
        Masonry = 25,                    //!< Masonry
        /// <summary>
        /// Multipurpose joist
        /// </summary>
        [FieldGuid("80E300C2-5CD3-4425-84C4-9A4D3E684FE0")]
        MultiPurposeJoist = 26,          //!< Multipurpose joist
        /// <summary>
        /// Panel
        /// </summary>
        [FieldGuid("9E58A1B6-DD08-48E4-BA54-92373EEA71F4")]
        Panel = 27,                      //!< Panel
        /// <summary>
        /// Purlin
        /// </summary>
        [FieldGuid("2497A4A1-7BC6-455A-9A84-6A590D59CA4C")]
        Purlin = 28,                    //!< Purlin
        /// <summary>
        /// Slope and skew
        /// </summary>
        [FieldGuid("4A5B6275-9135-4CE8-B5ED-AFEE2CEC68DC")]
        SlopeAndSkew = 29,               //!< Slope and skew
        /// <summary>
        /// Slope only
        /// </summary>
        [FieldGuid("517BE1E9-4244-4B36-B4FB-6EC02113636A")]
        Slope = 30,                     //!< Slope only
        /// <summary>
        /// Undersaddle
        /// </summary>
        [FieldGuid("BB869A57-B703-4803-94D1-2F43F650F39E")]
        Undersaddle = 31,               //!< Undersaddle
        /// <summary>
        /// Variable pitch
        /// </summary>
        [FieldGuid("FD4395B7-1934-4A25-87A0-582F3FCACAC3")]
        VariablePitch = 32,             //!< Variable pitch
        /// <summary>
        /// Welded top flange
        /// </summary>
        [FieldGuid("6841375F-69AD-41FB-9D06-4B31470F5B9A")]
        WeldedTopFlange = 33,           //!< Welded top flange
    }
}
