using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace LanvaLio.Extensions
{
    /// <summary>
    /// Extension methods for the Enum class.
    /// </summary>
    public static class EnumExtensions
    {
        //Used as a core value to convert Enum Values into real values.
        private static readonly NumberFormatInfo NumberFormatter = new NumberFormatInfo
        {
            NumberDecimalSeparator = "."
        };

        /// <summary>
        /// Gets the EnumMember value of the enum.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="value">The enum instance.</param>
        /// <returns>The value of the EnumMember attribute.</returns>
        public static T ToEnumMemberValue<T>(this Enum value)
        {
            Type type = value.GetType();
            // GetField returns null for a value that is not a named member, such as a combined
            // flag or an out-of-range cast, and the call then throws NullReferenceException.
            object[] memInfo = type.GetField(value.ToString()).GetCustomAttributes(typeof(EnumMemberAttribute), false);

            if (!memInfo.Any())
            {
                throw new InvalidOperationException($"Enum \"{value.GetType()}\" doesn't have any \"EnumMember\" attribute on the enum value \"{value}\".");
            }

            if (memInfo.Count() > 1)
            {
                throw new InvalidOperationException($"Enum \"{value.GetType()}\" have multiple \"EnumMember\" attributes on the enum value \"{value}\".");
            }

            // The fixed "." separator makes a numeric EnumMember string such as "1.5" convert to
            // 1.5 under any thread culture.
            return (T)Convert.ChangeType(((EnumMemberAttribute)memInfo.Single()).Value, typeof(T), EnumExtensions.NumberFormatter);
        }

        /// <summary>
        /// Parses a string value of an EnumMember.
        /// </summary>
        /// <typeparam name="TV">The type of the value.</typeparam>
        /// <param name="value">The value to parse.</param>
        /// <param name="enumType">The enum type.</param>
        /// <returns>The parsed enum, or if not found throws an exception.</returns>
        /// <exception cref="InvalidOperationException">The enum doesn't have the given value.</exception>
        public static object ParseEnumMemberValue<TV>(this object value, Type enumType)
        {
            if (value == null)
            {
                throw new ArgumentException("A null value can't be converted to an enum value.");
            }

            // Each candidate runs ToEnumMemberValue, so any member with zero or several EnumMember
            // attributes throws here even when it is not the match.
            var enumValues = enumType
                .GetEnumValues()
                .Cast<Enum>()
                .Where(e => value.Equals(e.ToEnumMemberValue<TV>()));

            if (!enumValues.Any())
            {
                throw new InvalidOperationException($"Enum \"{value.GetType()}\" doesn't have any \"EnumMember\" attribute with the same value \"{value}\".");
            }

            // The query is lazy and is run again by Any, Count and Single, repeating the
            // reflection each time.
            if (enumValues.Count() > 1)
            {
                throw new InvalidOperationException($"Enum \"{value.GetType()}\" have multiple \"EnumMember\" attributes with the same value \"{value}\".");
            }

            return enumValues.Single();
        }

        /// <summary>
        /// Checks whether all enum values have the EnumMember attribute set,
        /// and if those attributes have unique values.
        /// </summary>
        /// <param name="enumType">The enum type to check.</param>
        /// <returns>True if the enum is valid, false if not.</returns>
        public static bool HasValidEnumMemberAttributes(this Type enumType)
        {
            var enumAttributes = enumType
                .GetEnumValues()
                .Cast<Enum>()
                .Select(ev => ev.GetType().GetField(ev.ToString()).GetCustomAttributes(typeof(EnumMemberAttribute), false));

            // Are there any enums without the EnumMember attribute.
            if (enumAttributes.All(av => av.Count() == 1))
            {
                // Are there any similar enum values.
                return !enumAttributes
                            .Select(av => av.SingleOrDefault())
                            .GroupBy(v => v)
                            .Where(g => g.Count() > 1)
                            .Any();
            }

            return false;
        }
    }
}
