/*
 * Immutable description of a discoverable service, with its identity, version, display text and
 * base address.
 */
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Discovery
{
  public sealed class ServiceDTO
  {
    /// <summary>
    /// Title comes before description in the arguments. Both are strings, so swapping them compiles
    /// but stores each in the other's property.
    /// </summary>
    public ServiceDTO(string id,
                      string name,
                      string version,
                      string title,
                      string description,
                      Uri baseUrl)
    {
      Id = id;
      Name = name;
      Version = version;
      Description = description;
      Title = title;
      BaseUrl = baseUrl;
    }

    public string Id { get; }
    public string Name { get; }
    public string Version { get; }
    public string Title { get; }
    public string Description { get; }
    public Uri BaseUrl { get; }
  }
}
