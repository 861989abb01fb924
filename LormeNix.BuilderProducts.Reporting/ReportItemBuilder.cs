/*
 * Fetches the fastener schedules for one product and design region and expands them into report
 * rows, one for each load record that passes the species filter. A schedule whose loads all fail
 * the filter, or that has no loads, still gives one row without load data. Every returned schedule
 * therefore appears, in the service's order. A null result from the schedule service gives null
 * here, not an empty list.
 */
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.Reporting
{
    public sealed class ReportItemBuilder : IReportItemBuilder
    {
        private readonly IFastenerScheduleService _fastenerScheduleService;

        public ReportItemBuilder(IFastenerScheduleService fastenerScheduleService)
        {
            _fastenerScheduleService = fastenerScheduleService ?? throw new ArgumentNullException(nameof(fastenerScheduleService));
        }

        public IEnumerable<ProductScheduleItem> GetProductSchedules(Guid productId, DesignRegion region, string materialSpeciesFilter)
        {
            List<ProductScheduleItem> output = null;

            FastenerScheduleRequestDTO requestDTO = new FastenerScheduleRequestDTO
            {
                ProductId = productId,
                DesignRegion = region
            };

            IEnumerable<FastenerScheduleDTO> schedules = _fastenerScheduleService.GetSchedules(requestDTO);

            if (schedules != null)
            {
                output = new List<ProductScheduleItem>();
                foreach (var scheduleDTO in schedules)
                {
                    var itemGroup = new List<ProductScheduleItem>();

                    // A blank filter passes every load. Otherwise the species must match ignoring
                    // case, so filter "spf" keeps a load whose species is "SPF".
                    foreach (var scheduleLoadDTO in scheduleDTO.ScheduleLoads.Where(x => FilterMaterialSpecies(x, materialSpeciesFilter)))
                    {
                        itemGroup.Add(new ProductScheduleItem(scheduleDTO, scheduleLoadDTO));
                    }

                    if (!itemGroup.Any())
                    {
                        itemGroup.Add(new ProductScheduleItem(scheduleDTO, scheduleLoadDTO: null));
                    }

                    output.AddRange(itemGroup);
                }
            }

            return output;
        }

        private bool FilterMaterialSpecies(ScheduleLoadDTO scheduleLoadDTO, string speciesFilter)
        {
            return string.IsNullOrWhiteSpace(speciesFilter)
                       || string.Equals(scheduleLoadDTO.MaterialSpecies, speciesFilter, StringComparison.OrdinalIgnoreCase);
        }
    }
}
