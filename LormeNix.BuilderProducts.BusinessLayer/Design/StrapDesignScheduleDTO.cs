/*
 * Holds one strap schedule row: tension capacity, clear span, end length, strap length, and the
 * fastener name and count.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class StrapDesignScheduleDTO
  {
    /// <summary>
    /// The three lengths are stored separately as given. strapLength is not computed from clearSpan
    /// and endLength here, so callers must keep them consistent.
    /// </summary>
    public StrapDesignScheduleDTO(float tensionCapacity,
                                  float clearSpan,
                                  float endLength,
                                  float strapLength,
                                  string fastenerName,
                                  int fastenerCount)
    {
      TensionCapacity = tensionCapacity;
      ClearSpan = clearSpan;
      EndLength = endLength;
      StrapLength = strapLength;
      FastenerName = fastenerName;
      FastenerCount = fastenerCount;
    }

    public float TensionCapacity { get; }
    public float ClearSpan { get; }
    public float EndLength { get; }
    public float StrapLength { get; }
    public string FastenerName { get; }
    public int FastenerCount { get; }
  }
}
