/*
 * Immutable row comparing one load value with a competitor's load value for a single wood species,
 * load direction and load duration.
 */
using LormeNix.BuilderProducts.Common.LoadProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
  public sealed class ScheduleLoadCompareDTO
  {
    /// <summary>
    /// Direction and duration each arrive twice, as display strings and as enums, and the
    /// differences arrive as preformatted strings. Nothing here checks that the text and the enums
    /// agree, or recomputes the differences from the two load values.
    /// </summary>
    public ScheduleLoadCompareDTO(string woodSpecies, LoadMaterial loadMaterial, string loadDirection, LoadDirection loadDirectionType, string loadDuration, LoadDurationFactor loadDurationFactor, float? loadValue, float? competitorLoadValue, string loadValueDifference, string loadPercentDifference, int comparison)
    {
      WoodSpecies = woodSpecies;
      LoadMaterial = loadMaterial;
      LoadDirection = loadDirection;
      LoadDirectionType = loadDirectionType;
      LoadDuration = loadDuration;
      LoadDurationFactor = loadDurationFactor;
      LoadValue = loadValue;
      CompetitorLoadValue = competitorLoadValue;
      LoadValueDifference = loadValueDifference;
      LoadPercentDifference = loadPercentDifference;
      Comparison = comparison;
    }

    public string WoodSpecies { get; }
    public LoadMaterial LoadMaterial { get; }
    public string LoadDirection { get; }
    public LoadDirection LoadDirectionType { get; }
    public string LoadDuration { get; }
    public LoadDurationFactor LoadDurationFactor { get; }
    /// <summary>
    /// Both load values are nullable, so a row can exist where either side has no value.
    /// </summary>
    public float? LoadValue { get; }
    public float? CompetitorLoadValue { get; }
    public string LoadValueDifference { get; }
    public string LoadPercentDifference { get; }
    public int Comparison { get; }
  }
}
