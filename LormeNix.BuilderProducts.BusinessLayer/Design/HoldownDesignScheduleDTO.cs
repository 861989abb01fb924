/*
 * Holds one holdown schedule row: fastener name and count, anchor diameter, tension capacity and
 * deflection. All are set once by the constructor and exposed through get-only properties.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class HoldownDesignScheduleDTO
  {
    public HoldownDesignScheduleDTO(string fastenerName, int fastenerCount, float anchorDiameter, float tensionCapacity, float deflection)
    {
      FastenerName = fastenerName;
      FastenerCount = fastenerCount;
      AnchorDiameter = anchorDiameter;
      TensionCapacity = tensionCapacity;
      Deflection = deflection;
    }

    public string FastenerName { get; }
    public int FastenerCount { get; }
    public float AnchorDiameter { get; }
    public float TensionCapacity { get; }
    public float Deflection { get; }
  }
}
