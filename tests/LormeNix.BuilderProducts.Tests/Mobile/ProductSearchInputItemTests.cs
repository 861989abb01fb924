/*
 * Tests for the search input item that turns the request's group, subgroup and sort into option
 * lists and selected indexes. They check that picking a group by index writes it back to the
 * request and resets the subgroup, and that some enum values are never offered.
 */
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Mobile
{
    public class ProductSearchInputItemTests
    {
        [Fact]
        public void ChangingTheGroupResetsTheSubgroup()
        {
            var request = new ProductSearchRequestDTO { SelectedConnectorGroup = ConnectorGroup.Hangers, SelectedConnectorSubgroup = ConnectorSubgroup.HangerTopMountHangers };
            var item = new ProductSearchInputItem(request);
            // The initial subgroup index comes from the request's subgroup.
            Assert.Equal("Top Mount Hangers", item.ConnectorSubgroupOptions.ElementAt(item.SelectedConnectorSubgroupOption));

            // The group is chosen by its position in the option list, the same way a spinner would
            // set it.
            item.SelectedConnectorGroupOption = item.ConnectorGroupOptions.ToList().IndexOf("Plated Truss");

            Assert.Equal(ConnectorGroup.PlatedTruss, request.SelectedConnectorGroup);
            Assert.Null(request.SelectedConnectorSubgroup);
            // The subgroup goes back to index 0 and is cleared in the request, and the
            // hangers-only subgroup is no longer offered.
            Assert.Equal(0, item.SelectedConnectorSubgroupOption);
            Assert.DoesNotContain("Top Mount Hangers", item.ConnectorSubgroupOptions);
        }

        [Fact]
        public void OptionListsHideTheGroupsAndSortsNotShownToTheUser()
        {
            var item = new ProductSearchInputItem(new ProductSearchRequestDTO());

            // An empty request offers "All" as its first group.
            Assert.Equal("All", item.ConnectorGroupOptions.First());
            Assert.DoesNotContain("None", item.ConnectorGroupOptions);
            Assert.DoesNotContain("Unknown", item.ConnectorGroupOptions);
            Assert.DoesNotContain("InspectionClips", item.ConnectorGroupOptions);
            Assert.DoesNotContain("Available", item.SortByOptions);
        }
    }
}
