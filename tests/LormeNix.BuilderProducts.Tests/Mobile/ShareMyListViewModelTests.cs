/*
 * Checks which address forms the share view model accepts.
 */
using LormeNix.BuilderProducts.Mobile.ViewModels;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Mobile
{
    public class ShareMyListViewModelTests
    {
        /// <summary>
        /// xUnit makes a new test-class instance for each case, so the view model is resolved from
        /// the test server once per case.
        /// </summary>
        private readonly ShareMyListViewModel _viewModel = TestServer.Resolve<ShareMyListViewModel>();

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
