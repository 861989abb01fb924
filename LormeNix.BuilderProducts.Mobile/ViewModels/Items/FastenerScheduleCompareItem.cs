/*
 * Compares a fastener schedule with a competitor's. Every load difference is kept in one list, and
 * the subset matching a wood species in another. The constructor fills the full list and then runs
 * the species filter, so LoadDifferences is populated before first use. Later filter calls rebuild
 * the displayed list in place from the full one.
 */
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
  public sealed class FastenerScheduleCompareItem
  {
    readonly string _scheduleName;
    readonly string _fastenerDetails;
    readonly string _competitorFastenerDetails;
    readonly List<ScheduleLoadCompareItem> _allLoadDifferences = new List<ScheduleLoadCompareItem>();
    readonly List<ScheduleLoadCompareItem> _displayedLoadDifferences = new List<ScheduleLoadCompareItem>();

    public FastenerScheduleCompareItem(FastenerScheduleCompareDTO fastenerScheduleCompare, string speciesFilter)
    {
      if (fastenerScheduleCompare == null)
      {
        throw new ArgumentNullException(nameof(fastenerScheduleCompare));
      }

      _scheduleName = fastenerScheduleCompare.ScheduleName;
      _fastenerDetails = fastenerScheduleCompare.FastenerDetails;
      _competitorFastenerDetails = fastenerScheduleCompare.CompetitorFastenerDetails;
      _allLoadDifferences.AddRange(fastenerScheduleCompare.LoadDifferences.Select(f => new ScheduleLoadCompareItem(f)));

      FilterLoadComparisonsBySpecies(speciesFilter);
    }

    public string ScheduleName => _scheduleName;
    public string FastenerDetails => _fastenerDetails;
    public string CompetitorFastenerDetails => _competitorFastenerDetails;
    /// <summary>
    /// Returns the displayed list itself, so a reference held by a caller sees its contents change
    /// after each filter call.
    /// </summary>
    public IEnumerable<ScheduleLoadCompareItem> LoadDifferences => _displayedLoadDifferences;

    public void FilterLoadComparisonsBySpecies(string speciesName = null)
    {
      _displayedLoadDifferences.Clear();
      foreach(ScheduleLoadCompareItem item in _allLoadDifferences)
      {
        // A null, empty or whitespace filter skips the test, so every item is shown.
        if(!string.IsNullOrWhiteSpace(speciesName))
        {
          // Matches whole space-separated words, ignoring case: "Spruce Pine Fir" matches filter
          // "pine", but filter "Fir" does not match "Fir-Larch".
          bool matchesSpecies = item.WoodSpecies.Split(' ').Any(x => string.Equals(x, speciesName, StringComparison.OrdinalIgnoreCase));
          if(!matchesSpecies)
          {
            continue;
          }
        }
        _displayedLoadDifferences.Add(item);
      }
    }
  }
}
