using System;

namespace SpecTools.Types
{
    /// <summary>
    /// A class to represent an optional Date
    /// </summary>
    public class OptionalDateTime
    {
        /// <summary>
        /// Left at default(DateTime) when built with the parameterless constructor.
        /// </summary>
        public DateTime DateTime;
        public OptionalDateTime()
        {
        }
        /// <summary>
        /// Month and day ranges are checked by DateTime; an impossible date throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public OptionalDateTime(int year, int month, int day)
        {
            this.DateTime = new DateTime(year, month, day);
        }
    }
}
