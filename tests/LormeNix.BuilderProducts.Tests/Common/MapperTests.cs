/*
 * Checks the mapping classes that turn enum values into related values and display text. These
 * cover connector groups to their subgroups and names, load case types to load cases and back,
 * material categories to ids and classes, connection locations by category, manufacturers by Guid,
 * and direction labels that depend on the material category. Several tests walk every value of an
 * enum, so adding an enum member without extending its mapper makes them fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.Common;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using LormeNix.BuilderProducts.Common.MaterialTypes;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Common
{
    public class MapperTests
    {
        [Fact]
        public void EachConnectorGroupListsNoneFirstThenOnlyItsOwnSubgroups()
        {
            var mapper = new ConnectorGroupMapper();
            var listed = new List<ConnectorSubgroup>();

            // Unknown and InspectionClips list None alone.
            foreach (ConnectorGroup group in Enum.GetValues(typeof(ConnectorGroup)))
            {
                var subgroups = mapper.GetConnectorSubgroups(group).ToList();
                Assert.Equal(ConnectorSubgroup.None, subgroups[0]);
                // Each subgroup name begins with its group name minus any trailing s characters,
                // so Hangers owns HangerTopMountHangers.
                Assert.All(subgroups.Skip(1), s => Assert.StartsWith(group.ToString().TrimEnd('s'), s.ToString()));
                listed.AddRange(subgroups.Skip(1));
            }

            // Apart from None, every subgroup must be listed by exactly one group; sorting both
            // sides and comparing them shows that none is missing and none is listed twice.
            Assert.Equal(Enum.GetValues(typeof(ConnectorSubgroup)).Cast<ConnectorSubgroup>().Skip(1).OrderBy(s => s), listed.OrderBy(s => s));
        }

        [Fact]
        public void ConnectorGroupsAndSubgroupsShowTheirDisplayNameOrElseTheirName()
        {
            var mapper = new ConnectorGroupMapper();

            // A group with a display name shows it, so CapsAndBases becomes Caps & Bases, while
            // Hangers shows its name as it stands.
            Assert.Equal("Caps & Bases", mapper.GetConnectorGroupDisplayName(ConnectorGroup.CapsAndBases));
            Assert.Equal("Hangers", mapper.GetConnectorGroupDisplayName(ConnectorGroup.Hangers));
            Assert.Equal("Top Mount Hangers", mapper.GetConnectorSubgroupDisplayName(ConnectorSubgroup.HangerTopMountHangers));
        }

        [Fact]
        public void EveryLoadCaseOfATypeMapsBackToThatType()
        {
            var mapper = new LoadCaseTypeMapper();

            // Types below Standard are skipped. Each remaining type must have at least one load
            // case, and each of those cases must map back to that type.
            foreach (LoadCaseType type in Enum.GetValues(typeof(LoadCaseType)).Cast<LoadCaseType>().Where(t => t >= LoadCaseType.Standard))
            {
                Assert.NotEmpty(mapper.GetLoadCasesFromType(type));
                Assert.All(mapper.GetLoadCasesFromType(type), c => Assert.Equal(type, mapper.GetTypeFromLoadCase(c)));
            }
        }

        [Fact]
        public void MaterialCategoriesMapToTheirIdAndToOneClassEach()
        {
            var mapper = new MaterialCategoryMapper();
            var categories = Enum.GetValues(typeof(MaterialCategoryType)).Cast<MaterialCategoryType>().ToList();

            // Every category, the first one included, round-trips through its id.
            Assert.All(categories, c => Assert.Equal(c, mapper.GetMaterialCategoryType(mapper.GetMaterialCategoryId(c))));
            // Skip(1) leaves the first category out of the class check. Every other category must
            // map to a non-null class, and no two may share the same class.
            var classes = categories.Skip(1).Select(c => mapper.GetMaterialClassType(mapper.GetMaterialCategoryId(c))).ToList();
            Assert.DoesNotContain(null, classes);
            Assert.Equal(classes.Count, classes.Distinct().Count());
            // GetMaterialClassType also takes a category directly, and an unknown Guid gives null.
            Assert.Equal(MaterialClassType.DimensionalLumber, mapper.GetMaterialClassType(MaterialCategoryType.Lumber));
            Assert.Null(mapper.GetMaterialClassType(Guid.NewGuid()));
            Assert.Equal("Concrete and Masonry", mapper.GetDisplayName(MaterialCategoryType.ConcreteAndMasonry));
        }

        [Fact]
        public void ConnectionLocationsAreThoseOfTheCategoryOrElseAll()
        {
            var mapper = new ConnectionLocationMapper();

            // Locations of a category begin with None and hold only its own, so Hangers has
            // SupportWall but not Sill.
            var hangerLocations = mapper.GetConnectionLocations(MaterialCategoryType.Hangers).ToList();
            Assert.Equal(ConnectionLocation.None, hangerLocations[0]);
            Assert.Contains(ConnectionLocation.SupportWall, hangerLocations);
            Assert.DoesNotContain(ConnectionLocation.Sill, hangerLocations);
            // For Lumber the mapper returns every ConnectionLocation, in the order Enum.GetValues
            // gives.
            Assert.Equal(Enum.GetValues(typeof(ConnectionLocation)).Cast<ConnectionLocation>(), mapper.GetConnectionLocations(MaterialCategoryType.Lumber));
            Assert.Equal("Beam Bottom", mapper.GetConnectionLocationDisplayName(ConnectionLocation.BeamBottom));
        }

        [Fact]
        public void ManufacturersAreGroupedByTheirGuid()
        {
            var mapper = new ManufacturerMapper();

            // HardyFrame counts as a LormeNix manufacturer and SST does not, while a null Guid
            // gives false rather than throwing.
            Assert.True(mapper.IsLormenixManufacturer(ManufacturerType.HardyFrame.GetEnumGuid()));
            Assert.False(mapper.IsLormenixManufacturer(ManufacturerType.SST.GetEnumGuid()));
            Assert.False(mapper.IsLormenixManufacturer(null));
            // SST is the competitor manufacturer returned and is among the structural connector
            // makers, while tie-down systems list Zone4 then NonProprietary.
            Assert.Equal(ManufacturerType.SST.GetEnumGuid(), mapper.GetCompetitorManufacturer());
            Assert.Contains(ManufacturerType.SST.GetEnumGuid(), mapper.GetStructuralConnectorManufacturers());
            Assert.Equal(new[] { ManufacturerType.Zone4.GetEnumGuid(), ManufacturerType.NonProprietary.GetEnumGuid() }, mapper.GetTieDownSystemManufacturers());
        }

        /// <summary>
        /// The label depends on the category as well as the direction. Left_NegX reads F4 for
        /// Angles, Shear for ConcreteAndMasonry and F1 Away From Strap for truss and rafter
        /// tie-downs, while Undefined gives a dash.
        /// </summary>
        [Theory]
        [InlineData(LoadDirection.Undefined, MaterialCategoryType.Angles, "-")]
        [InlineData(LoadDirection.Left_NegX, MaterialCategoryType.Angles, "F4")]
        [InlineData(LoadDirection.Left_NegX, MaterialCategoryType.ConcreteAndMasonry, "Shear")]
        [InlineData(LoadDirection.Left_NegX, MaterialCategoryType.TrussAndRafterTiedowns, "F1 Away From Strap")]
        [InlineData(LoadDirection.Down_NegZ, MaterialCategoryType.Holdowns, "Bearing")]
        [InlineData(LoadDirection.Up_PosZ, MaterialCategoryType.Hangers, "Uplift")]
        public void DirectionLabelDependsOnTheCategory(LoadDirection direction, MaterialCategoryType category, string expected)
        {
            Assert.Equal(expected, new DirectionLabelGenerator().CreateDirectionLabel(direction, category));
        }
    }
}
