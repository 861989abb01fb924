/*
 * Settable lookup key that identifies a service by name and version.
 */
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Discovery
{
  [ExcludeFromCodeCoverage]
  public sealed class ServiceInfoRequestDTO
  {
    public string Name { get; set; }
    public string Version { get; set; }
  }
}
