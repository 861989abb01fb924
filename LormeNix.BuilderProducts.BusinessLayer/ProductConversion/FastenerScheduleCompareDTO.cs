/*
 * Immutable comparison of one schedule's fastener details against a competitor's, with a row for
 * each load difference.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
  public sealed class FastenerScheduleCompareDTO
  {
    public FastenerScheduleCompareDTO(string scheduleName, string fastenerDetails, string competitorFastenerDetails, IEnumerable<ScheduleLoadCompareDTO> loadDifferences)
    {
      ScheduleName = scheduleName;
      FastenerDetails = fastenerDetails;
      CompetitorFastenerDetails = competitorFastenerDetails;
      // A null list becomes an empty sequence, so LoadDifferences is never null. Enumerable is
      // named in full because the file has no System.Linq import.
      LoadDifferences = loadDifferences ?? System.Linq.Enumerable.Empty<ScheduleLoadCompareDTO>();
    }

    public string ScheduleName { get; }
    public string FastenerDetails { get; }
    public string CompetitorFastenerDetails { get; }
    public IEnumerable<ScheduleLoadCompareDTO> LoadDifferences { get; }
  }
}
