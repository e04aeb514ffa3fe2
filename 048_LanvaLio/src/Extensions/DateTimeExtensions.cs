using System;

namespace LanvaLio.Extensions
{
    /// <summary>
    /// Extension methods for the System.DateTime class.
    /// </summary>
    internal static class DateTimeExtensions
    {
        /// <summary>
        /// Converts a UTC datetime into a datetime specific to the provided local time-zone.
        /// </summary>
        /// <param name="source">Source datetime to convert.</param>
        /// <param name="localTimeZone">The local time zone which the current time should match.</param>
        /// <returns>The datetime
        /// </returns>
        public static DateTime UtcToLocal(this DateTime source, TimeZoneInfo localTimeZone)
        {
            // ConvertTimeFromUtc throws ArgumentException when source.Kind is Local, so callers
            // must pass a Utc or Unspecified value; Unspecified is read as UTC.
            return TimeZoneInfo.ConvertTimeFromUtc(source, localTimeZone);
        }

        /// <summary>
        /// Converts a datetime specific to the provided local time-zone into a UTC datetime.
        /// </summary>
        /// <param name="source">Source datetime to convert.</param>
        /// <param name="localTimeZone">The local time zone which the current time should match.</param>
        /// <returns>The UTC datetime.</returns>
        public static DateTime LocalToUtc(this DateTime source, TimeZoneInfo localTimeZone)
        {
            // Forcing Kind to Unspecified makes ConvertTimeToUtc read the value as a time in
            // localTimeZone, whichever zone that is.
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(source, DateTimeKind.Unspecified), localTimeZone);
        }
    }
}
