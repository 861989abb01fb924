/*
 * Settable input for a hanger design query, grouped into header, joist and load sections. The
 * header and joist materials are nullable, so either can be left unset.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class HangerDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    ////Header
    public LoadMaterial? HeaderMaterial { get; set; }
    public float HeaderThickness { get; set; }
    public float HeaderDepth { get; set; }
    public float HeaderSlope { get; set; }

    ////Joist
    public LoadMaterial? JoistMaterial { get; set; }
    public float JoistThickness { get; set; }
    public float JoistDepth { get; set; }
    public float JoistSkew { get; set; }

    ////Loads
    public float Download { get; set; }
    /// <summary>
    /// Paired with Download, just as UpliftDuration pairs with Uplift, so the two loads can carry
    /// different durations.
    /// </summary>
    public LoadDurationFactor DownloadDuration { get; set; }
    public float Uplift { get; set; }
    public LoadDurationFactor UpliftDuration { get; set; }
  }
}
