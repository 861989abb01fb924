/*
 * Extension methods read attributes from the enum field named by a value's ToString text. When
 * nothing is found they fall back to Guid.Empty, float.NaN or null; GetOrder also returns null
 * when Order is unset. Display text goes through one shared DisplayStringResolver, which holds no
 * state.
 */
using LormeNix.BuilderProducts.Common.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace LormeNix.BuilderProducts.Common
{
    public static class EnumExtensions
    {
        public static Guid GetEnumGuid(this Enum enumValue)
        {
            // Values that are not a single named member, such as flag combinations, find no field
            // and get Guid.Empty.
            var value = enumValue.GetType().GetField(enumValue.ToString())?.GetCustomAttribute<FieldGuidAttribute>()?.Value;

            return value.GetValueOrDefault(Guid.Empty);
        }

        public static float GetEnumFloat(this Enum enumValue)
        {
            var value = enumValue.GetType().GetField(enumValue.ToString())?.GetCustomAttribute<FieldFloatAttribute>()?.Value;

            return value.GetValueOrDefault(float.NaN);
        }

        private static readonly DisplayStringResolver _displayStringResolver = new DisplayStringResolver();

        public static string GetEnumDisplayString(this Enum enumValue)
        {
            return _displayStringResolver.GetEnumDisplayName(enumValue);
        }

        public static int? GetEnumDisplayOrder(this Enum enumValue)
        {
            return enumValue.GetType().GetField(enumValue.ToString())?.GetCustomAttribute<DisplayAttribute>()?.GetOrder();
        }
    }
}
