/*
 * Turns one fastener schedule, plus at most one of its load records, into a flat report row.
 * Species, direction, load and duration are filled, and HasValidLoadData set, only when a load
 * record is given; otherwise they stay null and false.
 */
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using System;
using System.Linq;

namespace LormeNix.BuilderProducts.Reporting
{
    public sealed class ProductScheduleItem
    {
        public ProductScheduleItem(FastenerScheduleDTO fastenerScheduleDTO, ScheduleLoadDTO scheduleLoadDTO)
        {
            if (fastenerScheduleDTO == null)
            {
                throw new ArgumentNullException(nameof(fastenerScheduleDTO));
            }

            // Each fastener reads as quantity, dash, name and position, so quantity 2, name N and
            // position P give "2 - N P". The entries are joined with ", ".
            FastenerDetails = string.Join(", ", fastenerScheduleDTO.FastenerDetails.Select(x => CreateFastenerDetailsLabel(x)));
            Application = fastenerScheduleDTO.ApplicationTypeName;
            ScheduleName = fastenerScheduleDTO.ScheduleName;

            if (scheduleLoadDTO != null)
            {
                Species = scheduleLoadDTO.MaterialSpecies;
                Direction = scheduleLoadDTO.LoadDirectionLabel;
                Load = scheduleLoadDTO.Value.ToString();
                // Shows the duration's underlying number with a percent sign; an enum value of 100
                // gives "100%".
                Duration = ((byte)scheduleLoadDTO.LoadDuration).ToString() + "%";
                HasValidLoadData = true;
            }
        }

        public string FastenerDetails { get; }
        public string Application { get; }
        public string ScheduleName { get; }

        public string Species { get; }
        public string Direction { get; }
        public string Duration { get; }
        public string Load { get; }
        public bool HasValidLoadData { get; }

        private string CreateFastenerDetailsLabel(FastenerDetailDTO fastenerDetail) => $"{fastenerDetail.Quantity} - {fastenerDetail.FastenerName} {fastenerDetail.ConnectionPosition}";
    }
}
