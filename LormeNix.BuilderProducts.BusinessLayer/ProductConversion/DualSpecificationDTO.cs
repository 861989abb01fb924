using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class DualSpecificationDTO
    {
        #region Constructors

        public DualSpecificationDTO(Guid conversionProductId, ConnectorDTO connector, CompetitorConnectorDTO competitorConnector, IEnumerable<FastenerScheduleCompareDTO> scheduleComparisons)
        {
            ConversionProductId = conversionProductId;
            Connector = connector;
            CompetitorConnector = competitorConnector;
            // Only the comparison list is defaulted to empty. Connector and CompetitorConnector
            // are stored as passed and can be null, so readers must check them.
            ScheduleComparisons = scheduleComparisons ?? Enumerable.Empty<FastenerScheduleCompareDTO>();
        }

        #endregion

        #region Properties

        public Guid ConversionProductId { get; }

        public ConnectorDTO Connector { get; }

        public CompetitorConnectorDTO CompetitorConnector { get; }

        public IEnumerable<FastenerScheduleCompareDTO> ScheduleComparisons { get; }

        #endregion
    }
}
