/*
 * Turns an enum value into readable text, using a member's DisplayAttribute name when one is set
 * and its ToString text otherwise. A Flags value above zero becomes a comma-separated list of
 * every nonzero member whose bits are all present.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace LormeNix.BuilderProducts.Common
{
    public sealed class DisplayStringResolver
    {
        public string GetEnumDisplayName(Enum enumValue)
        {
            if (enumValue == null)
            {
                throw new ArgumentNullException();
            }

            Type enumType = enumValue.GetType();
            string displayString = string.Empty;

            // Zero, negative and non-flags values take the single-name path. Composite members
            // count too: with A=1, B=2 and AB=3, the value 3 yields "A, B, AB". Convert.ToInt32
            // throws OverflowException for values outside the int range.
            if (enumType.IsDefined(typeof(FlagsAttribute), false) && Convert.ToInt32(enumValue) > 0)
            {
                displayString = string.Join(", ", Enum.GetValues(enumType).Cast<Enum>().Where(x => Convert.ToInt32(x) > 0 && enumValue.HasFlag(x)).Select(x => GetDisplayString(enumType, x)));
            }
            else
            {
                displayString = GetDisplayString(enumType, enumValue);
            }

            return displayString;
        }

        private string GetDisplayString(Type enumType, Enum enumValue)
        {
            string displayString = enumType.GetField(enumValue.ToString(), BindingFlags.Public | BindingFlags.Static)?.GetCustomAttribute<DisplayAttribute>()?.GetName();

            if (string.IsNullOrWhiteSpace(displayString))
            {
                displayString = enumValue.ToString();
            }

            return displayString;
        }
    }
}
