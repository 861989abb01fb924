/*
 * Settable input for a sheathing design query. It carries the design philosophy itself as an
 * input, next to region, seismic category, blocking, stud and shear values.
 */
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class SheathingDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public DesignPhilosophy DesignPhilosophy { get; set; }
    public SeismicDesignCategories SeismicDesignCategories { get; set; }
    public bool Blocked { get; set; }
    public LoadMaterial StudMaterial { get; set; }
    /// <summary>
    /// Nullable, so the sheathing material type can be left as null. The other enums fall back to
    /// their default values when unset.
    /// </summary>
    public SheathingType? SheathingMaterialType { get; set; }
    public float StudSpacing { get; set; }
    public float Shear { get; set; }
    public float OverallLength { get; set; }
  }
}
