/*
 * Orders ScheduleLoadDTO items for display by material species, then by load duration, then by
 * load direction label.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.Schedules
{
    public sealed class ScheduleLoadDisplayComparer : Comparer<ScheduleLoadDTO>
    {
        #region Methods

        public override int Compare(ScheduleLoadDTO x, ScheduleLoadDTO y)
        {
            // The same reference, or two nulls, gives 0, and a null load sorts before any non-null
            // one. For example, species "A" against "B" returns a negative result, and the later
            // keys are skipped.
            var result = x == y ? 0 : x == null ? -1 : y == null ? 1 : string.Compare(x.MaterialSpecies, y.MaterialSpecies);

            if (result == 0 && x != null && y != null)
            {
                // LoadDuration is compared by the enum's underlying numeric value, not by its
                // name.
                result = x.LoadDuration.CompareTo(y.LoadDuration);

                if (result == 0)
                {
                    result = string.Compare(x.LoadDirectionLabel, y.LoadDirectionLabel);
                }
            }

            return result;
        }

        #endregion
    }
}
