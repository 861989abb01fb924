using System.ComponentModel.DataAnnotations;
using LormeNix.BuilderProducts.Common.Attributes;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates categories of structural material.
    /// </summary>
    public enum MaterialCategoryType
    {
        /// <summary>
        /// None
        /// </summary>
        [FieldGuid("00000000-0000-0000-0000-000000000000")]
        None = 0,
        /// <summary>
        /// Hangers and other fasteners
        /// </summary>
        [FieldGuid("f57e166e-7f5a-43ad-acc3-dfabff4d02b2")]
        Hangers = 1,
        /// <summary>
        /// Fasteners
        /// </summary>
        [FieldGuid("a5b97b51-53f7-49f5-9bbb-90a37793c819")]
        Fasteners = 2,
        /// <summary>
        /// Truss and rafter tiedowns
        /// </summary>
        [Display(Name = "Truss and Rafter Tiedowns")]
        [FieldGuid("263a6dcc-710e-4a70-bb6b-b29076979fdc")]
        TrussAndRafterTiedowns = 3,
        /// <summary>
        /// Angles
        /// </summary>
        [FieldGuid("bb2f00ef-b434-47eb-ada6-271ee8696a4d")]
        Angles = 4,
        /// <summary>
        /// Holdowns
        /// </summary>
        [FieldGuid("447f3bfe-64de-443d-aa51-91395a47f7ae")]
        Holdowns = 5,             //!< Holdowns
        /// <summary>
        /// Concrete and masonry
        /// </summary>
        [Display(Name = "Concrete and Masonry")]
        [FieldGuid("08302695-8b64-437d-8135-59f29b10d1c9")]
        ConcreteAndMasonry = 6,
        /// <summary>
        /// Caps and bases
        /// </summary>
        [Display(Name = "Caps and Bases")]
        [FieldGuid("aa70fce6-8f56-478e-b573-bb955d59a22b")]
        CapsAndBases = 7,
        /// <summary>
        /// Maniple rectangular-shaped engineered wood product members
        /// </summary>
        [FieldGuid("d92c9f76-7657-4a8d-9acb-46765294fa4e")]
        RectangularEWP = 8,
        /// <summary>
        /// Maniple I-shaped engineered wood product members
        /// </summary>
        [FieldGuid("fb4910f9-fae9-4f1d-8ecf-b2b56bf67f9b")]
        IShapeEWP = 9,
        /// <summary>
        /// Maniple dimensional lumber members
        /// </summary>
        [FieldGuid("ec33b14b-d53f-46a8-80e4-22b378ce4a63")]
        Lumber = 10,
        /// <summary>
        /// Cinch nuts
        /// </summary>
        [Display(Name = "Cinch Nuts")]
        [FieldGuid("CDCE58F4-3A11-439A-966F-746500F6F449")]
        CinchNuts = 11,
        /// <summary>
        /// Plate washers
        /// </summary>
        [Display(Name = "Plate Washers")]
        [FieldGuid("7375FFAA-AC09-459E-9916-1E422BD86813")]
        PlateWashers = 12,
        /// <summary>
        /// Straps
        /// </summary>
        [FieldGuid("8F875D10-87D2-4329-9A3D-B0BEF83040B2")]
        Straps = 13,
        /// <summary>
        /// Wall tiedowns
        /// </summary>
        [FieldGuid("82e86d7f-1e76-4a2c-9485-cd07389d1d78")]
        WallTies = 14,
        /// <summary>
        /// Wall strips
        /// </summary>
        [FieldGuid("209dbb80-ff49-48b4-aa51-d4fa7c2cac7f")]
        [Display(Name = "Wall Strip Bracing")]
        WallBracing = 15,
        /// <summary>
        /// General hardware
        /// </summary>
        [Display(Name = "General Hardware")]
        [FieldGuid("bd100de9-2306-49b9-a6e0-ea03ef4f46a0")]
        GeneralHardware = 16,
        /// <summary>
        /// Adjustable steel column products
        /// </summary>
        [FieldGuid("E7B45DF7-4EC9-42F3-8E3A-D7B486AC6B7A")]
        [Display(Name = "Adjustable Steel Column Products")]
        CapAndPost = 17,
        /// <summary>
        /// Rigid Frames
        /// </summary>
        [FieldGuid("8B449345-2AF0-4881-93E2-62753437B811")]
        [Display(Name = "Moment Frames")]
        MomentFrames = 18,
        /// <summary>
        /// Shear panels
        /// </summary>
        [FieldGuid("66142727-9342-45B5-9659-162D42E48F25")]
        [Display(Name = "Shear Panels")]
        ShearPanels = 19,
        /// <summary>
        /// Threaded rods
        /// </summary>
        [FieldGuid("77AA35EE-F6E1-475B-846C-4289E9FA608B")]
        [Display(Name = "Threaded Rods")]
        ThreadedRods = 20,
        /// <summary>
        /// Nuts
        /// </summary>
        [FieldGuid("932FD03D-94F9-43BA-864B-1EB6EA073299")]
        [Display(Name = "Nuts")]
        Nuts = 21,
        /// <summary>
        /// Rod Couplers
        /// </summary>
        [FieldGuid("01C9BA9F-1439-4270-B9C9-20C5A0494521")]
        [Display(Name = "Rod Couplers")]
        RodCouplers = 22,
        /// <summary>
        /// Washers
        /// </summary>
        [FieldGuid("A92BBB2B-C647-4310-9648-BF5AFB994BDC")]
        [Display(Name = "Washers")]
        Washers = 23,
    }
}
