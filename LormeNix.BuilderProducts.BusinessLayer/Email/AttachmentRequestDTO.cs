/*
 * A settable email attachment: its name and raw byte content.
 */
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Email
{
  [ExcludeFromCodeCoverage]
  public class AttachmentRequestDTO
  {
    public string Name { get; set; }
    public byte[] Content { get; set; }
  }
}
