/*
 * Converts between print-scaling names and PrintScaling values: All yields each name passed
 * through Babl.GetString, while Parse matches text against the raw names or the enum member names,
 * not the strings from All.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    using IPSxCore;
    public static class PrintScalingHelper
    {
        private static string[] names =
        {
            "ActualSize",
            "FitPage",
            "ActualPixel"
        };

        public static IEnumerable<string> All
        {
            get
            {
                return (from n in names
                        select Babl.GetString(n));
            }
        }

        public static PrintScaling Parse(string value)
        {
            int index = 0;
            foreach (var v in names)
            {
                // Position in names is cast to the enum, so "fitpage" at position 1 matches
                // case-insensitively and returns (PrintScaling)1.
                if (string.Equals(v, value, StringComparison.InvariantCultureIgnoreCase) || string.Equals(((PrintScaling)index).ToString(), value, StringComparison.InvariantCultureIgnoreCase))
                    return (PrintScaling)index;
                index++;
            }

            // Unmatched or null input falls back to ActualSize rather than throwing.
            return PrintScaling.ActualSize;
        }
    }
}
