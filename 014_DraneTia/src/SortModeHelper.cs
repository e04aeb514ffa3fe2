/*
 * Supplies localized sort-mode display names and turns text into SortMode values, falling back to
 * Unsorted when nothing matches.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public static class SortModeHelper
    {
        static string[] names = new[]
        {
            "Unsorted",
            "SortByName",
            "SortByCreationDate",
            "SortByModificationDate"
        };
        /// <summary>
        /// Lazily re-evaluated, so each enumeration calls Babl.GetString again for the four keys in
        /// array order.
        /// </summary>
        public static IEnumerable<string> All => names.Select(n => Babl.GetString(n));

        public static SortMode Parse(string value)
        {
            // Returned unchanged when no branch matches, for example for null or "byname".
            SortMode result = SortMode.Unsorted;

            // Comparisons ignore case under invariant culture, so "SORTEDBYNAME" selects
            // SortedByName.
            if (String.Equals(value, "Unsorted", StringComparison.InvariantCultureIgnoreCase))
            {
                result = SortMode.Unsorted;
            }
            else if (String.Equals(value, "SortedByName", StringComparison.InvariantCultureIgnoreCase))
            {
                result = SortMode.SortedByName;
            }
            else if (String.Equals(value, "SortedByCreationDate", StringComparison.InvariantCultureIgnoreCase))
            {
                result = SortMode.SortedByCreationDate;
            }
            else if (String.Equals(value, "SortedByModificationDate", StringComparison.InvariantCultureIgnoreCase))
            {
                result = SortMode.SortedByModificationDate;
            }
            return result;
        }
    }
}
