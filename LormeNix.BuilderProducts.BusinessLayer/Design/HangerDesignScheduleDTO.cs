/*
 * Holds one hanger schedule row: the fastener name and count for the header top, the header face
 * and the joist, plus the download and uplift capacities for that layout.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class HangerDesignScheduleDTO
  {
    /// <summary>
    /// Takes eight positional arguments, including three string-then-int fastener pairs. Swapping
    /// two pairs still compiles, so callers must keep the header top, header face, joist order.
    /// </summary>
    public HangerDesignScheduleDTO(string headerTopFastenerName, int headerTopFastenerCount, string headerFaceFastenerName, int headerFaceFastenerCount, string joistFastenerName, int joistFastenerCount, float downloadCapacity, float upliftCapacity)
    {
      HeaderTopFastenerName = headerTopFastenerName;
      HeaderTopFastenerCount = headerTopFastenerCount;
      HeaderFaceFastenerName = headerFaceFastenerName;
      HeaderFaceFastenerCount = headerFaceFastenerCount;
      JoistFastenerName = joistFastenerName;
      JoistFastenerCount = joistFastenerCount;
      DownloadCapacity = downloadCapacity;
      UpliftCapacity = upliftCapacity;
    }

    public string HeaderTopFastenerName { get; }
    public int HeaderTopFastenerCount { get; }
    public string HeaderFaceFastenerName { get; }
    public int HeaderFaceFastenerCount { get; }
    public string JoistFastenerName { get; }
    public int JoistFastenerCount { get; }
    public float DownloadCapacity { get; }
    public float UpliftCapacity { get; }
  }
}
