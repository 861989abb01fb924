/*
 * Copies one ScheduleLoadCompareDTO into read-only properties for display, comparing a load value
 * with a competitor's value for a wood species, load direction and load duration. The constructor
 * rejects null with ArgumentNullException and copies each value once, so later changes to the DTO
 * do not show here.
 */
using System;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    public sealed class ScheduleLoadCompareItem
    {
        #region Constructors

        public ScheduleLoadCompareItem(ScheduleLoadCompareDTO scheduleLoadCompare)
        {
            if (scheduleLoadCompare is null) throw new ArgumentNullException(nameof(scheduleLoadCompare));

            WoodSpecies = scheduleLoadCompare.WoodSpecies;
            LoadDirection = scheduleLoadCompare.LoadDirection;
            LoadDuration = scheduleLoadCompare.LoadDuration;
            LoadValue = scheduleLoadCompare.LoadValue;
            CompetitorLoadValue = scheduleLoadCompare.CompetitorLoadValue;
            LoadValueDifference = scheduleLoadCompare.LoadValueDifference;
            LoadPercentDifference = scheduleLoadCompare.LoadPercentDifference;
            Comparison = scheduleLoadCompare.Comparison;
        }

        #endregion // Constructors

        #region Public Methods

        public string WoodSpecies { get; }

        public string LoadDirection { get; }

        public string LoadDuration { get; }

        /// <summary>
        /// Both load values are nullable and pass through unchanged, while the difference and
        /// percent difference arrive already as strings; Comparison is copied as a plain int
        /// without interpretation.
        /// </summary>
        public float? LoadValue { get; }

        public float? CompetitorLoadValue { get; }

        public string LoadValueDifference { get; }

        public string LoadPercentDifference { get; }

        public int Comparison { get; }

        #endregion // Public Methods
    }
}
