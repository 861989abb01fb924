/*
 * Holds an immutable snapshot of one ScheduleLoadDTO for display. The constructor rejects null
 * with ArgumentNullException and copies the duration factor, direction, direction label, value,
 * material species and support type into readonly fields, which getter-only properties then
 * expose. Because the values are copied at construction, later edits to the DTO are not reflected.
 */
using System;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Common.LoadProperties;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    public sealed class ScheduleLoadItem
    {
        #region Private Fields

        private readonly LoadDurationFactor _loadDurationFactor;
        private readonly LoadDirection _loadDirection;
        private readonly string _loadDirectionLabel;
        private readonly float _value;
        private readonly string _materialSpecies;
        private readonly LoadValueType _supportType;

        #endregion  // Private Fields

        #region Public API

        public ScheduleLoadItem(ScheduleLoadDTO scheduleLoadDTO)
        {
            if (scheduleLoadDTO is null) throw new ArgumentNullException(nameof(scheduleLoadDTO));

            // The DTO's LoadDuration is a LoadDurationFactor and is exposed again under the name
            // LoadDuration.
            _loadDurationFactor = scheduleLoadDTO.LoadDuration;
            _loadDirection = scheduleLoadDTO.LoadDirection;
            _loadDirectionLabel = scheduleLoadDTO.LoadDirectionLabel;
            _value = scheduleLoadDTO.Value;
            _materialSpecies = scheduleLoadDTO.MaterialSpecies;
            // SupportType is typed as LoadValueType, both in the DTO and in the property exposed
            // here.
            _supportType = scheduleLoadDTO.SupportType;
        }

        public LoadDurationFactor LoadDuration => _loadDurationFactor;

        public LoadDirection LoadDirection => _loadDirection;

        public string LoadDirectionLabel => _loadDirectionLabel;

        public float Value => _value;

        public string MaterialSpecies => _materialSpecies;

        public LoadValueType SupportType => _supportType;

        #endregion // Public API
    }
}
