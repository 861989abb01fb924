/*
 * Groups manufacturer ids into fixed sets that the static constructor builds once, each id taken
 * from a ManufacturerType member through GetEnumGuid. There are three sets plus two single ids. A
 * maker can belong to more than one set, and the two single ids also appear in the sets. The
 * public methods only read these static values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
    public sealed class ManufacturerMapper
    {
        private static readonly HashSet<Guid> _lormenixManufacturers;
        private static readonly HashSet<Guid> _structuralConnectorManufacturers;
        private static readonly HashSet<Guid> _tieDownSystemManufacturers;
        /// <summary>
        /// Each of these single ids also belongs to one of the sets above: the competitor id is in
        /// the structural-connector set, and the non-proprietary id is in the tie-down set.
        /// </summary>
        private static readonly Guid _competitorManufacturer;
        private static readonly Guid _nonProprietaryManufacturer;

        static ManufacturerMapper()
        {
            _lormenixManufacturers = new HashSet<Guid>();
            _structuralConnectorManufacturers = new HashSet<Guid>();
            _tieDownSystemManufacturers = new HashSet<Guid>();

            _lormenixManufacturers.Add(ManufacturerType.LormeNix.GetEnumGuid());
            _lormenixManufacturers.Add(ManufacturerType.Zone4.GetEnumGuid());
            _lormenixManufacturers.Add(ManufacturerType.HardyFrame.GetEnumGuid());
            _lormenixManufacturers.Add(ManufacturerType.LormeNixQualiTFab.GetEnumGuid());

            _structuralConnectorManufacturers.Add(ManufacturerType.LormeNix.GetEnumGuid());
            _structuralConnectorManufacturers.Add(ManufacturerType.LormeNixQualiTFab.GetEnumGuid());
            _structuralConnectorManufacturers.Add(ManufacturerType.SST.GetEnumGuid());

            _tieDownSystemManufacturers.Add(ManufacturerType.Zone4.GetEnumGuid());
            _tieDownSystemManufacturers.Add(ManufacturerType.NonProprietary.GetEnumGuid());

            _competitorManufacturer = ManufacturerType.SST.GetEnumGuid();
            _nonProprietaryManufacturer = ManufacturerType.NonProprietary.GetEnumGuid();
        }

        public bool IsLormenixManufacturer(Guid? manufacturerId)
        {
            // A null id is looked up as Guid.Empty, so the method returns a bool instead of
            // throwing.
            return _lormenixManufacturers.Contains(manufacturerId ?? Guid.Empty);
        }

        public IEnumerable<Guid> GetLormenixManufacturers()
        {
            // Returns the static HashSet itself typed as IEnumerable, so its enumeration order is
            // not defined. A caller that casts it back and edits it would change the set for
            // everyone; the two getters below behave the same way.
            return _lormenixManufacturers;
        }

        public IEnumerable<Guid> GetStructuralConnectorManufacturers()
        {
            return _structuralConnectorManufacturers;
        }

        public IEnumerable<Guid> GetTieDownSystemManufacturers()
        {
            return _tieDownSystemManufacturers;
        }

        public Guid GetCompetitorManufacturer()
        {
            return _competitorManufacturer;
        }

        public Guid GetNonProprietaryManufacturer()
        {
            return _nonProprietaryManufacturer;
        }
    }
}
