/*
 * Byte-backed list of designer categories, with None at zero and the rest numbered in declaration
 * order, so reordering members changes their values; Display names give spaced labels.
 */
using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
	public enum DesignerType : byte
	{
		#region Enumeration Members
		None = 0,

		[Display(Name = "Anchor Bolts")]
		AnchorBolts,

		[Display(Name = "Embedded Anchors")]
		EmbeddedAnchors,

		Epoxies,

		[Display(Name = "Foundation Straps")]
		FoundationStraps,

		Hangers,

		Holdowns,

        [Display(Name = "Mechanical Anchors")]
        MechanicalAnchors,

        [Display(Name = "Shear Connectors")]
        ShearConnectors,

        Sheathing,

        Straps,

		[Display(Name = "Toenailed Fasteners")]
		ToenailedFasteners,
        #endregion
    }
}
