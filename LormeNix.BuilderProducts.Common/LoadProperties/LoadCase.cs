namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    using LormeNix.BuilderProducts.Common.Attributes;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Used as the basic load case from which modified load cases are derived.
    /// </summary>
    public enum LoadCase : short
    {
        /// <summary>
        /// Basic load case with no modifications.
        /// </summary>
        [Display(Name = nameof(None))]
        None = 0,

        #region Basic load cases

        /// <summary>
        /// Gets or sets the load measured from 1 7/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 1-7/8\"")]
        [FieldFloat(1.875f)]
        EmbedmentDepth_1_875 = 1,

        /// <summary>
        /// Gets or sets the load measured from 2 3/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 2-3/8\"")]
        [FieldFloat(2.375f)]
        EmbedmentDepth_2_375 = 2,

        /// <summary>
        /// Gets or sets the load measured from 2.5" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 2-1/2\"")]
        [FieldFloat(2.5f)]
        EmbedmentDepth_2_5 = 3,

        /// <summary>
        /// Gets or sets the load measured from 2 3/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 2-3/4\"")]
        [FieldFloat(2.75f)]
        EmbedmentDepth_2_75 = 4,

        /// <summary>
        /// Gets or sets the load measured from 3 1/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 3-1/8\"")]
        [FieldFloat(3.125f)]
        EmbedmentDepth_3_125 = 5,

        /// <summary>
        /// Gets or sets the load measured from 3 3/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 3-3/8\"")]
        [FieldFloat(3.375f)]
        EmbedmentDepth_3_375 = 6,

        /// <summary>
        /// Gets or sets the load measured from 3 3/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 3-3/4\"")]
        [FieldFloat(3.75f)]
        EmbedmentDepth_3_75 = 7,

        /// <summary>
        /// Gets or sets the load measured from 4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 4\"")]
        [FieldFloat(4.0f)]
        EmbedmentDepth_4 = 8,

        /// <summary>
        /// Gets or sets the load measured from 4 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 4-1/2\"")]
        [FieldFloat(4.5f)]
        EmbedmentDepth_4_5 = 9,

        /// <summary>
        /// Gets or sets the load measured from 4 15/16" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 4-15/16\"")]
        [FieldFloat(4.9375f)]
        EmbedmentDepth_4_9375 = 10,

        /// <summary>
        /// Gets or sets the load measured from 5" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 5\"")]
        [FieldFloat(5f)]
        EmbedmentDepth_5 = 11,

        /// <summary>
        /// Gets or sets the load measured from 5 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 5-1/2\"")]
        [FieldFloat(5.5f)]
        EmbedmentDepth_5_5 = 12,

        /// <summary>
        /// Gets or sets the load measured from 5 5/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 5-5/8\"")]
        [FieldFloat(5.625f)]
        EmbedmentDepth_5_625 = 13,

        /// <summary>
        /// Gets or sets the load measured from 5 3/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 5-3/4\"")]
        [FieldFloat(5.75f)]
        EmbedmentDepth_5_75 = 14,

        /// <summary>
        /// Gets or sets the load measured from 6 3/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 6-3/8\"")]
        [FieldFloat(6.375f)]
        EmbedmentDepth_6_375 = 15,

        /// <summary>
        /// Gets or sets the load measured from 6 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 6-1/2\"")]
        [FieldFloat(6.5f)]
        EmbedmentDepth_6_5 = 16,

        /// <summary>
        /// Gets or sets the load measured from 6 3/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 6-3/4\"")]
        [FieldFloat(6.75f)]
        EmbedmentDepth_6_75 = 17,

        /// <summary>
        /// Gets or sets the load measured from 7 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 7-1/2\"")]
        [FieldFloat(7.5f)]
        EmbedmentDepth_7_5 = 18,

        /// <summary>
        /// Gets or sets the load measured from 7 3/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 7-3/4\"")]
        [FieldFloat(7.75f)]
        EmbedmentDepth_7_75 = 19,

        /// <summary>
        /// Gets or sets the load measured from 7 13/16" from the edge of a concrete member
        /// </summary>
        [Display(Name = "Embedment Depth 7-13/16\"")]
        [FieldFloat(7.8125f)]
        EmbedmentDepth_7_8125 = 20,

        /// <summary>
        /// Gets or sets the load measured from 7 7/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 7-7/8\"")]
        [FieldFloat(7.875f)]
        EmbedmentDepth_7_875 = 21,

        /// <summary>
        /// Gets or sets the load measured from 9" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 9\"")]
        [FieldFloat(9.0f)]
        EmbedmentDepth_9 = 22,

        /// <summary>
        /// Gets or sets the load measured from 9 3/8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 9-3/8\"")]
        [FieldFloat(9.375f)]
        EmbedmentDepth_9_375 = 23,

        /// <summary>
        /// Gets or sets the load measured from 10" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 10\"")]
        [FieldFloat(10f)]
        EmbedmentDepth_10 = 24,

        /// <summary>
        /// Gets or sets the load measured from 11" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 11\"")]
        [FieldFloat(11f)]
        EmbedmentDepth_11 = 25,

        /// <summary>
        /// Gets or sets the load measured from 12" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 12\"")]
        [FieldFloat(12f)]
        EmbedmentDepth_12 = 26,

        /// <summary>
        /// Gets or sets the load measured from 12 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 12-1/2\"")]
        [FieldFloat(12.5f)]
        EmbedmentDepth_12_5 = 27,

        /// <summary>
        /// Gets or sets the load measured from 13" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 13\"")]
        [FieldFloat(13f)]
        EmbedmentDepth_13 = 28,

        /// <summary>
        /// Gets or sets the load measured from 15" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 15\"")]
        [FieldFloat(15f)]
        EmbedmentDepth_15 = 29,

        /// <summary>
        /// Gets or sets the load measured from 20" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 20\"")]
        [FieldFloat(20f)]
        EmbedmentDepth_20 = 30,

        /// <summary>
        /// Gets or sets the load measured from 25" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 25\"")]
        [FieldFloat(25f)]
        EmbedmentDepth_25 = 31,

        /// <summary>
        /// Gets or sets the load measured from 1 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Length of Bolt in Vertical Member 1-1/2\"")]
        [FieldFloat(1.5f)]
        LengthBoltVerticalMember_1_5 = 32,

        /// <summary>
        /// Gets or sets the load measured from 3" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Length of Bolt in Vertical Member 3\"")]
        [FieldFloat(3f)]
        LengthBoltVerticalMember_3 = 33,

        /// <summary>
        /// Gets or sets the load measured from 3 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Length of Bolt in Vertical Member 3-1/2\"")]
        [FieldFloat(3.5f)]
        LengthBoltVerticalMember_3_5 = 34,

        /// <summary>
        /// Gets or sets the load measured from 4 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Length of Bolt in Vertical Member 4-1/2\"")]
        [FieldFloat(4.5f)]
        LengthBoltVerticalMember_4_5 = 35,

        /// <summary>
        /// Gets or sets the load measured from 5 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Length of Bolt in Vertical Member 5-1/2\"")]
        [FieldFloat(5.5f)]
        LengthBoltVerticalMember_5_5 = 36,

        /// <summary>
        /// Gets or sets the load measured from 6" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 6\"")]
        [FieldFloat(6f)]
        EmbedmentDepth_6 = 37,

        /// <summary>
        /// Gets or sets Install Location to Mid Wall.
        /// </summary>
        [Display(Name = "Midwall")]
        Midwall = 38,

        /// <summary>
        /// Gets or sets Install Location to End Wall.
        /// </summary>
        [Display(Name = "End Wall")]
        EndWall = 39,

        /// <summary>
        /// Gets or sets Install Location to Corner.
        /// </summary>
        [Display(Name = "Corner")]
        Corner = 40,

        /// <summary>
        /// Gets or sets Side Member thickness to 1 1/2".
        /// </summary>
        [Display(Name = "Side Member 1-1/2\"")]
        [FieldFloat(1.5f)]
        SideMember_1_5 = 41,

        /// <summary>
        /// Gets or sets Side Member thickness to 1 3/4".
        /// </summary>
        [Display(Name = "Side Member 1-3/4\"")]
        [FieldFloat(1.75f)]
        SideMember_1_75 = 42,

        /// <summary>
        /// Gets or sets Side Member thickness to 2 1/2".
        /// </summary>
        [Display(Name = "Side Member 2-1/2\"")]
        [FieldFloat(2.5f)]
        SideMember_2_5 = 43,

        /// <summary>
        /// Gets or sets Side Member thickness to 3 1/2".
        /// </summary>
        [Display(Name = "Side Member 3-1/2\"")]
        [FieldFloat(3.5f)]
        SideMember_3_5 = 44,

        /// <summary>
        /// Gets or sets Install Location to Toenailed.
        /// </summary>
        [Display(Name = "Toenailed")]
        Toenailed = 45,

        /// <summary>
        /// Gets or sets Side Member thickness to 5 1/2".
        /// </summary>
        [Display(Name = "Side Member 5-1/2\"")]
        [FieldFloat(5.5f)]
        SideMember_5_5 = 46,

        #endregion Basic load cases

        #region Derived load cases

        /// <summary>
        /// Gets or sets Nail spacing to 1 1/2".
        /// </summary>
        [Display(Name = "Nail Spacing 1-1/2\"")]
        [FieldFloat(1.5f)]
        NailSpacing_1_5 = 47,

        /// <summary>
        /// Gets or sets Nail spacing to 1 3/4".
        /// </summary>
        [Display(Name = "Nail Spacing 1-3/4\"")]
        [FieldFloat(1.75f)]
        NailSpacing_1_75 = 48,

        /// <summary>
        /// Gets or sets Nail spacing to 2".
        /// </summary>
        [Display(Name = "Nail Spacing 2\"")]
        [FieldFloat(2f)]
        NailSpacing_2 = 49,

        /// <summary>
        /// Gets or sets Nail spacing to 3".
        /// </summary>
        [Display(Name = "Nail Spacing 3\"")]
        [FieldFloat(3f)]
        NailSpacing_3 = 50,

        /// <summary>
        /// Gets or sets Nail spacing to 3 1/2".
        /// </summary>
        [Display(Name = "Nail Spacing 3-1/2\"")]
        [FieldFloat(3.5f)]
        NailSpacing_3_5 = 51,

        /// <summary>
        /// Gets or sets Nail spacing to 4".
        /// </summary>
        [Display(Name = "Nail Spacing 4\"")]
        [FieldFloat(4f)]
        NailSpacing_4 = 52,

        /// <summary>
        /// Gets or sets Nail spacing to 5".
        /// </summary>
        [Display(Name = "Nail Spacing 5\"")]
        [FieldFloat(5f)]
        NailSpacing_5 = 53,

        /// <summary>
        /// Gets or sets Nail spacing to 6".
        /// </summary>
        [Display(Name = "Nail Spacing 6\"")]
        [FieldFloat(6f)]
        NailSpacing_6 = 54,

        /// <summary>
        /// Gets or sets Nail spacing to 7".
        /// </summary>
        [Display(Name = "Nail Spacing 7\"")]
        [FieldFloat(7f)]
        NailSpacing_7 = 55,

        /// <summary>
        /// Gets or sets Nail spacing to 8".
        /// </summary>
        [Display(Name = "Nail Spacing 8\"")]
        [FieldFloat(8f)]
        NailSpacing_8 = 56,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 6".
        /// </summary>
        [Display(Name = "End Length of 6\"")]
        [FieldFloat(6.0f)]
        EndLength_6 = 57,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 7".
        /// </summary>
        [Display(Name = "End Length of 7\"")]
        [FieldFloat(7.0f)]
        EndLength_7 = 58,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 8".
        /// </summary>
        [Display(Name = "End Length of 8\"")]
        [FieldFloat(8.0f)]
        EndLength_8 = 59,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 9".
        /// </summary>
        [Display(Name = "End Length of 9\"")]
        [FieldFloat(9.0f)]
        EndLength_9 = 60,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 11".
        /// </summary>
        [Display(Name = "End Length of 11\"")]
        [FieldFloat(11.0f)]
        EndLength_11 = 61,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 12".
        /// </summary>
        [Display(Name = "End Length of 12\"")]
        [FieldFloat(12.0f)]
        EndLength_12 = 62,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 14".
        /// </summary>
        [Display(Name = "End Length of 14\"")]
        [FieldFloat(14.0f)]
        EndLength_14 = 63,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 20".
        /// </summary>
        [Display(Name = "End Length of 20\"")]
        [FieldFloat(20.0f)]
        EndLength_20 = 64,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 23".
        /// </summary>
        [Display(Name = "End Length of 23\"")]
        [FieldFloat(23.0f)]
        EndLength_23 = 65,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 29".
        /// </summary>
        [Display(Name = "End Length of 29\"")]
        [FieldFloat(29.0f)]
        EndLength_29 = 66,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 37".
        /// </summary>
        [Display(Name = "End Length of 37\"")]
        [FieldFloat(37.0f)]
        EndLength_37 = 67,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 38".
        /// </summary>
        [Display(Name = "End Length of 38\"")]
        [FieldFloat(38.0f)]
        EndLength_38 = 68,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 45".
        /// </summary>
        [Display(Name = "End Length of 45\"")]
        [FieldFloat(45.0f)]
        EndLength_45 = 69,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 65".
        /// </summary>
        [Display(Name = "End Length of 65\"")]
        [FieldFloat(65.0f)]
        EndLength_65 = 70,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 84".
        /// </summary>
        [Display(Name = "End Length of 84\"")]
        [FieldFloat(84.0f)]
        EndLength_84 = 71,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 128".
        /// </summary>
        [Display(Name = "End Length of 128\"")]
        [FieldFloat(128.0f)]
        EndLength_128 = 72,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 166".
        /// </summary>
        [Display(Name = "End Length of 166\"")]
        [FieldFloat(166.0f)]
        EndLength_166 = 73,

        /// <summary>
        /// Sets the dimension measured as the nail length subtracted by DimCMJoist to 16".
        /// </summary>
        [Display(Name = "Clear Span of 16\"")]
        [FieldFloat(16.0f)]
        ClearSpan_16 = 74,

        /// <summary>
        /// Sets the dimension measured as the nail length subtracted by DimCMJoist to 18".
        /// </summary>
        [Display(Name = "Clear Span of 18\"")]
        [FieldFloat(18.0f)]
        ClearSpan_18 = 75,

        #endregion Derived load cases

        /// <summary>
        /// Gets or sets the load measured from 3 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 3-1/2\"")]
        [FieldFloat(3.5f)]
        EmbedmentDepth_3_5 = 76,

        /// <summary>
        /// Gets or sets the load measured from 8" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 8\"")]
        [FieldFloat(8f)]
        EmbedmentDepth_8 = 77,

        /// <summary>
        /// Gets or sets the load measured from 17 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 17-1/2\"")]
        [FieldFloat(17.5f)]
        EmbedmentDepth_17_5 = 78,

        /// <summary>
        /// Gets or sets Side Member thickness to 3".
        /// </summary>
        [Display(Name = "Side Member 3\"")]
        [FieldFloat(3f)]
        SideMember_3 = 79,

        /// <summary>
        /// Gets or sets the load measured from 2 1/2" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Length of Bolt in Vertical Member 2-1/2\"")]
        [FieldFloat(2.5f)]
        LengthBoltVerticalMember_2_5 = 80,

        /// <summary>
        /// Gets or sets Intermediate nail spacing to 6".
        /// </summary>
        [Display(Name = "Intermediate Nail spacing of 6\"")]
        [FieldFloat(6f)]
        IntermediateNailSpacing_6 = 81,

        /// <summary>
        /// Gets or sets Intermediate nail spacing to 12".
        /// </summary>
        [Display(Name = "Intermediate Nail spacing of 12\"")]
        [FieldFloat(12.0f)]
        IntermediateNailSpacing_12 = 82,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 13".
        /// </summary>
        [Display(Name = "End Length of 13\"")]
        [FieldFloat(13.0f)]
        EndLength_13 = 83,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 15".
        /// </summary>
        [Display(Name = "End Length of 15\"")]
        [FieldFloat(15.0f)]
        EndLength_15 = 84,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 17".
        /// </summary>
        [Display(Name = "End Length of 17\"")]
        [FieldFloat(17.0f)]
        EndLength_17 = 85,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 21".
        /// </summary>
        [Display(Name = "End Length of 21\"")]
        [FieldFloat(21.0f)]
        EndLength_21 = 86,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 24".
        /// </summary>
        [Display(Name = "End Length of 24\"")]
        [FieldFloat(24.0f)]
        EndLength_24 = 87,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 28".
        /// </summary>
        [Display(Name = "End Length of 28\"")]
        [FieldFloat(28.0f)]
        EndLength_28 = 88,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 36".
        /// </summary>
        [Display(Name = "End Length of 36\"")]
        [FieldFloat(36.0f)]
        EndLength_36 = 89,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 40".
        /// </summary>
        [Display(Name = "End Length of 40\"")]
        [FieldFloat(40.0f)]
        EndLength_40 = 90,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 42".
        /// </summary>
        [Display(Name = "End Length of 42\"")]
        [FieldFloat(42.0f)]
        EndLength_42 = 91,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 47".
        /// </summary>
        [Display(Name = "End Length of 47\"")]
        [FieldFloat(47.0f)]
        EndLength_47 = 92,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 56".
        /// </summary>
        [Display(Name = "End Length of 56\"")]
        [FieldFloat(56.0f)]
        EndLength_56 = 93,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 68".
        /// </summary>
        [Display(Name = "End Length of 68\"")]
        [FieldFloat(68.0f)]
        EndLength_68 = 94,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 82".
        /// </summary>
        [Display(Name = "End Length of 82\"")]
        [FieldFloat(82.0f)]
        EndLength_82 = 95,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 92".
        /// </summary>
        [Display(Name = "End Length of 92\"")]
        [FieldFloat(92.0f)]
        EndLength_92 = 96,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 103".
        /// </summary>
        [Display(Name = "End Length of 103\"")]
        [FieldFloat(103.0f)]
        EndLength_103 = 97,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 134".
        /// </summary>
        [Display(Name = "End Length of 134\"")]
        [FieldFloat(134.0f)]
        EndLength_134 = 98,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 163".
        /// </summary>
        [Display(Name = "End Length of 163\"")]
        [FieldFloat(163.0f)]
        EndLength_163 = 99,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 184".
        /// </summary>
        [Display(Name = "End Length of 184\"")]
        [FieldFloat(184.0f)]
        EndLength_184 = 100,

        /// <summary>
        /// Sets the dimension measured from the face of the support to the edge of the supported member to 205".
        /// </summary>
        [Display(Name = "End Length of 205\"")]
        [FieldFloat(205.0f)]
        EndLength_205 = 101,

        /// <summary>
        /// Gets or sets the load measured from 3 1/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 3-1/4\"")]
        [FieldFloat(3.25f)]
        EmbedmentDepth_3_25 = 102,

        /// <summary>
        /// Gets or sets the load measured from 3" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 3\"")]
        [FieldFloat(3.0f)]
        EmbedmentDepth_3 = 103,

        /// <summary>
        /// Gets or sets the load measured from 4 1/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 4-1/4\"")]
        [FieldFloat(4.25f)]
        EmbedmentDepth_4_25 = 104,

        /// <summary>
        /// Gets or sets the load measured from 6 1/4" from the edge of a concrete member.
        /// </summary>
        [Display(Name = "Embedment Depth 6-1/4\"")]
        [FieldFloat(6.25f)]
        EmbedmentDepth_6_25 = 105,

        /// <summary>
        /// Gets or sets the load measured from 3 3/4" from the edge of the supported member.
        /// </summary>
        [Display(Name = "Edge Distance 3-3/4\"")]
        [FieldFloat(3.75f)]
        EdgeDistance_3_75 = 106,

        /// <summary>
        /// Gets or sets the load measured from 4" from the edge of the supported member.
        /// </summary>
        [Display(Name = "Edge Distance 4\"")]
        [FieldFloat(4.0f)]
        EdgeDistance_4 = 107,

        /// <summary>
        /// Gets or sets the load measured from 4 1/2" from the edge of the supported member.
        /// </summary>
        [Display(Name = "Edge Distance 4-1/2\"")]
        [FieldFloat(4.5f)]
        EdgeDistance_4_5 = 108,

        /// <summary>
        /// Gets or sets the load measured from 5" from the edge of the supported member.
        /// </summary>
        [Display(Name = "Edge Distance 5\"")]
        [FieldFloat(5.0f)]
        EdgeDistance_5 = 109,

        /// <summary>
        /// Gets or sets the load measured from 7" from the edge of the supported member.
        /// </summary>
        [Display(Name = "Edge Distance 7\"")]
        [FieldFloat(7.0f)]
        EdgeDistance_7 = 110,

        /// <summary>
        /// Gets or sets the load measured from 8" from the edge of the supported member.
        /// </summary>
        [Display(Name = "Edge Distance 8\"")]
        [FieldFloat(8.0f)]
        EdgeDistance_8 = 111,
        /// <summary>
        /// From here on, members carry no Display or FieldFloat attribute, so any lookup of those
        /// attributes must allow for their absence. Values are explicit and run from 0 to 223 with
        /// no gaps.
        /// </summary>
        Dead_Type1 = 112,
        /// <summary>
        /// These four rotations are consecutive in 90-degree steps: value = 113 + angle / 90, so
        /// Pos180 is 115.
        /// </summary>
        Wind_R_Pos0_Forward = 113,
        Wind_R_Pos90_Left = 114,
        Wind_R_Pos180_Backward = 115,
        Wind_R_Pos270_Right = 116,
        /// <summary>
        /// Only the Pos0 Epoxy variant sits here. The Pos90, Pos270 and Pos180 Epoxy variants are
        /// 130, 131 and 132, so no fixed offset maps a base member to its Epoxy variant.
        /// </summary>
        Wind_R_Pos0_Forward_Epoxy = 117,
        SeismicDesign_Pos0_Forward = 118,
        SeismicDesign_Pos0_Forward_Epoxy = 119,
        Wind_GlulamRafter_Forward = 120,
        Wind_GlulamRafter_Backward = 121,
        SeismicDesign_GlulamRafter_Forward = 122,
        /// <summary>
        /// These four share the _w_TopAxis naming with Wind_GlulamRafter_Upward_w_TopAxis, which is
        /// numbered apart from them at 138.
        /// </summary>
        IBC2009_Wind_Upward_w_TopAxis_Center_Of_Roof = 123,
        IBC2009_Wind_Downward_w_TopAxis_Center_Of_Roof = 124,
        IBC2009_Wind_Upward_w_TopAxis_Left_Eave = 125,
        IBC2009_Wind_Upward_w_TopAxis_Right_Eave = 126,
        Wind_SideWall_Forward = 127,
        Wind_K_Uplift = 128,
        Wind_ASCE716_Ultimate_Uplift_Duration_Factor = 129,
        /// <summary>
        /// The Epoxy variants are numbered in the order 90, 270, 180, unlike the base members at
        /// 114 to 116.
        /// </summary>
        Wind_R_Pos90_Left_Epoxy = 130,
        Wind_R_Pos270_Right_Epoxy = 131,
        Wind_R_Pos180_Backward_Epoxy = 132,
        Wind_ASCE716_Bending = 133,
        Wind_ASCE716_Uplift = 134,
        /// <summary>
        /// Uplift variants exist only for Pos90 and Pos270.
        /// </summary>
        Wind_R_Pos90_Left_Uplift = 135,
        Wind_R_Pos270_Right_Uplift = 136,
        /// <summary>
        /// SeismicDesign members are not contiguous: they sit at 118, 119, 122 and 137.
        /// </summary>
        SeismicDesign_Pos45_Forward = 137,
        Wind_GlulamRafter_Upward_w_TopAxis = 138,
        WindSeismic_ASCE716_Bending_125_Factored = 139,
        Long_Term_Human_Occupancy = 140,
        /// <summary>
        /// The plain and BuiltUp Clearwood members follow different orders. F1 maps from 141 to 147
        /// (+6) but F2 maps from 143 to 150 (+7), and there is no BuiltUp Uplift_NegZ.
        /// </summary>
        Clearwood_F1 = 141,
        Clearwood_F1_NegX = 142,
        Clearwood_F2 = 143,
        Clearwood_F2_NegY = 144,
        Clearwood_Uplift = 145,
        Clearwood_Uplift_NegZ = 146,
        Clearwood_BuiltUp_F1 = 147,
        Clearwood_BuiltUp_F1_NegX = 148,
        Clearwood_BuiltUp_Uplift = 149,
        Clearwood_BuiltUp_F2 = 150,
        Clearwood_BuiltUp_F2_NegY = 151,
        Calculate_Gravity = 152,
        Calculate_Gravity_Snow = 153,
        Calculate_Uplift = 154,
        Calculate_Lateral = 155,
        Dead_Live_Snow_Wind_Seismic = 156,
        /// <summary>
        /// The user-specified members (157, 166, 197 and 215) are not tied to their Type suffix by
        /// any arithmetic.
        /// </summary>
        User_Specified = 157,
        Calculate_Gravity_Type3_Type1 = 158,
        Calculate_Gravity_Type3_Type3 = 159,
        Trib_Based_Load_Type3 = 160,
        /// <summary>
        /// The Type4 members are contiguous from 161 to 166, and the Type5 members from 173 to 176.
        /// The Type number appears only in the name.
        /// </summary>
        Calculate_Building_Code_Load_Type4 = 161,
        Dead_Live_Type4 = 162,
        Dead_Live_Live_Type4 = 163,
        Dead_Live_Snow_Type4 = 164,
        Dead_Live_Applicable_Wind_Type4 = 165,
        User_Specified_Type4 = 166,
        Wind_Uplift = 167,
        Wind_Lateral_Down = 168,
        Wind_Lateral_Up = 169,
        Wind_Uplift_Lateral_Up = 170,
        Wind_Uplift_Lateral_Down = 171,
        Wind_Uplift_Neg_Pos_FT = 172,
        Dead_Live_Plus_Uplift_Type5 = 173,
        Dead_Live_Snow_Plus_Uplift_Type5 = 174,
        Dead_Live_Snow_Plus_Temp_Plus_Uplift_Type5 = 175,
        Wind_Dead_Plus_Uplift_Type5 = 176,
        /// <summary>
        /// These five base members recur in the same order as Custom_Wall_Avg (+5),
        /// Custom_Neg_Pos_Ratio (+10) and Custom_Wall_Avg_Neg_Pos_Ratio (+15): 177, 182, 187, 192.
        /// </summary>
        Calc_Seismic_Gravity_True = 177,
        Calc_Seismic_Gravity_False = 178,
        Calc_Wind_PP_True_MP_False = 179,
        Calc_Wind_PP_True_MP_True = 180,
        Calc_Wind_PP_False_MP_ALL = 181,
        Calc_Seismic_Gravity_True_Custom_Wall_Avg = 182,
        Calc_Seismic_Gravity_False_Custom_Wall_Avg = 183,
        Calc_Wind_PP_True_MP_False_Custom_Wall_Avg = 184,
        Calc_Wind_PP_True_MP_True_Custom_Wall_Avg = 185,
        Calc_Wind_PP_False_MP_ALL_Custom_Wall_Avg = 186,
        Calc_Seismic_Gravity_True_Custom_Neg_Pos_Ratio = 187,
        Calc_Seismic_Gravity_False_Custom_Neg_Pos_Ratio = 188,
        Calc_Wind_PP_True_MP_False_Custom_Neg_Pos_Ratio = 189,
        Calc_Wind_PP_True_MP_True_Custom_Neg_Pos_Ratio = 190,
        Calc_Wind_PP_False_MP_ALL_Custom_Neg_Pos_Ratio = 191,
        Calc_Seismic_Gravity_True_Custom_Wall_Avg_Neg_Pos_Ratio = 192,
        Calc_Seismic_Gravity_False_Custom_Wall_Avg_Neg_Pos_Ratio = 193,
        Calc_Wind_PP_True_MP_False_Custom_Wall_Avg_Neg_Pos_Ratio = 194,
        Calc_Wind_PP_True_MP_True_Custom_Wall_Avg_Neg_Pos_Ratio = 195,
        Calc_Wind_PP_False_MP_ALL_Custom_Wall_Avg_Neg_Pos_Ratio = 196,
        User_Specified_Type6 = 197,
        /// <summary>
        /// The PP_False_MP_True and PP_False_MP_False variants do not follow the +5 step.
        /// Calc_Wind_PP_False_MP_True is 202, yet its Custom_Wall_Avg variant is 204 and its
        /// Custom_Neg_Pos_Ratio variant is 198.
        /// </summary>
        Calc_Wind_PP_False_MP_True_Custom_Neg_Pos_Ratio = 198,
        Calc_Wind_PP_False_MP_True_Custom_Wall_Avg_Neg_Pos_Ratio = 199,
        Calc_Wind_PP_False_MP_False_Custom_Neg_Pos_Ratio = 200,
        Calc_Wind_PP_False_MP_False_Custom_Wall_Avg_Neg_Pos_Ratio = 201,
        Calc_Wind_PP_False_MP_True = 202,
        Calc_Wind_PP_False_MP_False = 203,
        Calc_Wind_PP_False_MP_True_Custom_Wall_Avg = 204,
        Calc_Wind_PP_False_MP_False_Custom_Wall_Avg = 205,
        /// <summary>
        /// The Custom_Uplift variants form a seven-member block: the original five plus
        /// PP_False_MP_True and PP_False_MP_False.
        /// </summary>
        Calc_Seismic_Gravity_True_Custom_Uplift = 206,
        Calc_Seismic_Gravity_False_Custom_Uplift = 207,
        Calc_Wind_PP_True_MP_False_Custom_Uplift = 208,
        Calc_Wind_PP_True_MP_True_Custom_Uplift = 209,
        Calc_Wind_PP_False_MP_ALL_Custom_Uplift = 210,
        Calc_Wind_PP_False_MP_True_Custom_Uplift = 211,
        Calc_Wind_PP_False_MP_False_Custom_Uplift = 212,
        Standard1_Type7 = 213,
        Standard2_Type7 = 214,
        User_Specified_Type8 = 215,
        ShearPanel_Wind = 216,
        ShearPanel_Seismic = 217,
        TensionMuComparison = 218,
        TensionPosMomentMuComparison = 219,
        TensionNegMomentMuComparison = 220,
        MomentLowerL8T = 221,
        MomentUpperL8T = 222,
        /// <summary>
        /// The next member takes 224. The enum is backed by short, so values must not exceed 32767.
        /// A repeated value would still compile, and ToString on that number could return either
        /// name.
        /// </summary>
        SumOfMomentERSP = 223,
    }
}
