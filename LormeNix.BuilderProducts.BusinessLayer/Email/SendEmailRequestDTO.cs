/*
 * Settable input describing one email to send. Nothing here defaults the recipient, blind copy or
 * attachment collections to empty, so each may be null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Email
{
  [ExcludeFromCodeCoverage]
  public sealed class SendEmailRequestDTO
  {
    public string FromEmail { get; set; }
    public IEnumerable<string> ToEmails { get; set; }
    public IEnumerable<string> BccEmails { get; set; }
    public string Subject { get; set; }
    public string Body { get; set; }
    public IEnumerable<AttachmentRequestDTO> Attachments { get; set; }
    public bool IsBodyHtml { get; set; }
  }
}
