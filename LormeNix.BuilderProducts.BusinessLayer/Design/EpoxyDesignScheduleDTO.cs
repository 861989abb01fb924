/*
 * Holds one row of an epoxy schedule: an anchor diameter and an embedment depth with their load
 * capacity, fixed at construction in get-only properties.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class EpoxyDesignScheduleDTO
  {
    public EpoxyDesignScheduleDTO(float anchorDiameter, float embedmentDepth, float loadCapacity)
    {
      AnchorDiameter = anchorDiameter;
      EmbedmentDepth = embedmentDepth;
      LoadCapacity = loadCapacity;
    }
    public float AnchorDiameter { get; }
    public float EmbedmentDepth { get; }
    public float LoadCapacity { get; }
  }
}
