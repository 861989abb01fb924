using LormeNix.BuilderProducts.Common.LoadProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.Schedules
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ScheduleLoadDTO
    {
        #region Constructors

        /// <summary>
        /// The supportType argument lands in SupportType. The names differ, so match by position,
        /// not by name, when mapping.
        /// </summary>
        public ScheduleLoadDTO(float value, LoadDurationFactor loadDuration, LoadDirection loadDirection, string materialSpecies, string loadDirectionLabel, LoadValueType supportType)
        {
            Value = value;
            LoadDuration = loadDuration;
            LoadDirection = loadDirection;
            MaterialSpecies = materialSpecies;
            LoadDirectionLabel = loadDirectionLabel;
            SupportType = supportType;
        }

        #endregion

        #region Properties

        public LoadDurationFactor LoadDuration { get; }

        public LoadDirection LoadDirection { get; }

        /// <summary>
        /// LoadDirectionLabel is stored beside LoadDirection and never checked against it.
        /// ScheduleLoadDisplayComparer sorts by the label.
        /// </summary>
        public string LoadDirectionLabel { get; }

        public float Value { get; }

        public string MaterialSpecies { get; }

        public LoadValueType SupportType { get; }

        #endregion
    }
}
