using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Mobile
{
    public class ShareMyListViewModelTests
    {
        private static readonly Guid _lfh26 = Guid.Parse("c3398a9e-3e8d-4a87-935c-f464654fa066");

        private readonly ShareMyListViewModel _viewModel = TestServer.Resolve<ShareMyListViewModel>();

        [Fact]
        public void SendEmailMailsTheListWithItsAttachmentToTheRecipients()
        {
            var details = TestServer.Resolve<IProductListService>().GetProductListDetails(new ProductListRequestDTO { ProductIds = new[] { _lfh26 }, DesignRegion = DesignRegion.Canada });
            var items = new List<MyListItem> { new MyListItem(details.ProductDetails.Single(), null, 12, DateTime.Now) };
            var sent = new TaskCompletionSource<bool>();
            _viewModel.EmailSent += (s, e) => sent.SetResult(true);
            _viewModel.EmailSendFailed += (s, e) => sent.SetResult(false);
            string subject = $"{_viewModel.DefaultEmailSubject} {Guid.NewGuid():N}";

            _viewModel.SendEmail(new List<string> { "builder@vendor.example", "site@vendor.example" }, subject, "For the deck", items);

            Assert.True(sent.Task.Wait(TimeSpan.FromSeconds(30)) && sent.Task.Result);
            string mail = Directory.GetFiles(TestServer.Outbox, "*.eml").Select(File.ReadAllText).Single(x => x.Contains(subject));
            Assert.Contains("To: builder@vendor.example, site@vendor.example", mail);
            Assert.Contains("Content-Type: text/html", mail);
            Assert.Contains("For the deck", mail);
            Assert.Contains("filename=\"MyList.csv\"", mail);
        }

        [Theory]
        [InlineData("builder@vendor.example", true)]
        [InlineData("builder@vendor", false)]
        [InlineData("builder vendor@vendor.example", false)]
        [InlineData("builder.vendor.example", false)]
        public void IsValidEmailAcceptsOnlyAddressesWithUserAndDomain(string email, bool valid)
        {
            Assert.Equal(valid, _viewModel.IsValidEmail(email));
        }
    }
}
