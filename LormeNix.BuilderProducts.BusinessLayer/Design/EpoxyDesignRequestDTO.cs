/*
 * Settable input for an epoxy design query.
 */
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class EpoxyDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    /// <summary>
    /// Nullable, so a request can leave the seismic category as null instead of a default enum
    /// value.
    /// </summary>
    public SeismicDesignCategories? SeismicDesignCategories { get; set; }
    public LoadMaterial ConcreteCondition { get; set; }
    public LoadDurationFactor ConcreteCompressiveStrength { get; set; }
    /// <summary>
    /// Null leaves the anchor diameter unspecified, while a value supplies one.
    /// </summary>
    public float? AnchorDiameter { get; set; }
    public LoadDirection LoadDirection { get; set; }
    public float LoadValue { get; set; }
  }
}
