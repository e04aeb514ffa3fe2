using System;
using System.Text;
using System.Text.RegularExpressions;

namespace IPSxCore.Extensions
{
    /// <summary>How string.Truncate shortens a text.</summary>
    [Flags]
    public enum TruncateOptions
    {
        None = 0,
        /// <summary>Cut after a whole word, not inside one.</summary>
        FinishWord = 1,
        /// <summary>End a shortened text with "...".</summary>
        IncludeEllipsis = 2,
        /// <summary>Trim the spaces at both ends first.</summary>
        TrimWhitespace = 4,
    }
}

namespace IPSxCore.Extensions
{
    public static class Strings
    {
        /// <summary>True when the text holds value, compared as comparison says.</summary>
        public static bool Contains(this string text, string value, StringComparison comparison)
        {
            return text != null && text.IndexOf(value, comparison) >= 0;
        }

        /// <summary>The first length characters (the whole text when shorter; "" for a negative length).</summary>
        public static string Left(this string text, int length)
        {
            if (text == null)
                return null;
            if (length <= 0)
                return "";
            return length >= text.Length ? text : text.Substring(0, length);
        }

        /// <summary>The text up to its first line break.</summary>
        public static string FirstLine(this string text)
        {
            if (text == null)
                return null;
            int end = text.IndexOfAny(new[] { '\r', '\n' });
            return end < 0 ? text : text.Substring(0, end);
        }

        /// <summary>
        /// The text cut to at most maxLength characters (the ellipsis included). FinishWord cuts
        /// at the last space within the limit when there is one.
        /// </summary>
        public static string Truncate(this string text, int maxLength, TruncateOptions options)
        {
            if (text == null)
                return null;
            if (options.HasFlag(TruncateOptions.TrimWhitespace))
                text = text.Trim();
            if (text.Length <= maxLength)
                return text;
            var ellipsis = options.HasFlag(TruncateOptions.IncludeEllipsis) ? "..." : "";
            int length = Math.Max(0, maxLength - ellipsis.Length);
            var cut = text.Substring(0, length);
            if (options.HasFlag(TruncateOptions.FinishWord) && length < text.Length && !char.IsWhiteSpace(text[length]))
            {
                int space = cut.LastIndexOf(' ');
                if (space > 0)
                    cut = cut.Substring(0, space);
            }
            if (options.HasFlag(TruncateOptions.TrimWhitespace))
                cut = cut.TrimEnd();
            return cut + ellipsis;
        }

        /// <summary>
        /// The regular expression of a file wildcard ("*.tif;doc?.pdf": * any characters, ? one,
        /// ';' or ',' between alternatives), matching whole names.
        /// </summary>
        public static Regex WildcardToRegex(this string wildcard, RegexOptions options)
        {
            var pattern = new StringBuilder("^(?:");
            var parts = (wildcard ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0)
                    pattern.Append('|');
                pattern.Append(Regex.Escape(parts[i].Trim()).Replace(@"\*", ".*").Replace(@"\?", "."));
            }
            pattern.Append(")$");
            return new Regex(pattern.ToString(), options);
        }
    }

    public static class Numbers
    {
        /// <summary>The value brought within [min, max].</summary>
        public static int Clamp(this int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>The value rounded to the nearest integer (halves away from zero).</summary>
        public static int ToInt(this double value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static int ToInt(this double? value)
        {
            return value.HasValue ? value.Value.ToInt() : 0;
        }
    }

    /// <summary>Dates as the user reads them.</summary>
    public static class DateExtension
    {
        /// <summary>A date (and its time unless dateOnly) in culture's short form; a value that is no date as its text.</summary>
        public static string ToString(object value, bool dateOnly, System.Globalization.CultureInfo culture)
        {
            if (value is System.DateTime date)
                return date.ToString(dateOnly ? "d" : "g", culture);
            return value?.ToString();
        }
    }
}
