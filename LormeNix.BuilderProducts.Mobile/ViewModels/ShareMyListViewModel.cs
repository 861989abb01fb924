namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using LormeNix.BuilderProducts.BusinessLayer.Email;
    using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
    using LormeNix.BuilderProducts.Mobile.ViewModels.Items;

    /// <summary>Binding for sharing the my list "cart" by email.</summary>
    public sealed class ShareMyListViewModel
    {
        private static readonly Regex _emailFormat = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        private readonly IProductListService _productListService;
        private readonly IEmailService _emailService;

        public ShareMyListViewModel(IProductListService productListService
            , IEmailService emailService)
        {
            _productListService = productListService ?? throw new ArgumentNullException(nameof(productListService));
            _emailService = emailService ?? throw new ArgumentNullException(nameof(emailService));
        }

        public event EventHandler EmailSent;
        public event EventHandler EmailSendFailed;

        /// <summary>Returns the subject a new share email starts with.</summary>
        public string DefaultEmailSubject => "My LormeNix Product List";

        public bool IsValidEmail(string email)
        {
            // Regex.IsMatch throws ArgumentNullException for null, so callers must pass a non-null
            // string.
            return _emailFormat.IsMatch(email);
        }

        public async void SendEmail(IEnumerable<string> toEmails, string subject, string message, List<MyListItem> listItems)
        {
            // The entries are copied with ToList here, so listItems is read on the calling thread
            // before the work moves off it.
            var request = new ShareListContentRequestDTO
            {
                Message = message
                , ShareListEntries = listItems.Select(x => new ShareListEntryRequestDTO
                    {
                        ProductId = x.MaterialID
                        , Quantity = x.Quantity
                    }).ToList()
            };

            // A faulted task yields false, so exceptions also raise EmailSendFailed.
            var sent = await Task.Run(() => Send(toEmails, subject, request)).ContinueWith(x => x.Exception == null ? x.Result : default);

            if (sent)
            {
                EmailSent?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                EmailSendFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        private bool Send(IEnumerable<string> toEmails, string subject, ShareListContentRequestDTO request)
        {
            var content = _productListService.GetShareListContent(request);

            // With no content, no email is attempted.
            if (content == null)
            {
                return false;
            }

            var attachment = content.ShareListAttachment;

            // The service's body is sent as HTML. The attachment is left out when the service
            // returns none.
            return _emailService.SendEmail(new SendEmailRequestDTO
            {
                ToEmails = toEmails
                , Subject = subject
                , Body = content.Body
                , IsBodyHtml = true
                , Attachments = attachment == null
                    ? null
                    : new[] { new AttachmentRequestDTO { Name = attachment.Name, Content = attachment.FileData } }
            });
        }
    }
}
