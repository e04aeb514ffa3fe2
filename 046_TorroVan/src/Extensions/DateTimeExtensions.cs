using System;

namespace TorroVan.Extensions
{
    public static class DateTimeExtensions
    {
        public static System.DateTime UtcToLocal(this System.DateTime source, System.TimeZoneInfo localTimeZone)
        {
            return System.TimeZoneInfo.ConvertTimeFromUtc(source, localTimeZone);
        }

        public static System.DateTime LocalToUtc(this System.DateTime source, System.TimeZoneInfo localTimeZone)
        {
            // Kind is forced to Unspecified so ConvertTimeToUtc accepts the value with a custom zone; a
            // Utc-kind input is reinterpreted as wall-clock time in localTimeZone.
            return System.TimeZoneInfo.ConvertTimeToUtc(System.DateTime.SpecifyKind(source, System.DateTimeKind.Unspecified), localTimeZone);
        }
    }
}
