// Stand-in for WPFLocalizeExtension (a localisation library; Babl is the string lookup the callers use).
// The string tables are not among the sources, so no key has a text: GetString answers the key itself.
using System.Globalization;

namespace WPFLocalizeExtension.Engine
{
    public class Babl
    {
        public static Babl Instance { get; } = new Babl();

        /// <summary>The culture texts are looked up in.</summary>
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;

        /// <summary>The text of the key in Culture; false and null where there is none (no table ships).</summary>
        public static bool TryGetString(string key, out string value)
        {
            value = null;
            return false;
        }

        /// <summary>The text of the key, or the key itself where it has no text.</summary>
        public static string GetString(string key)
        {
            return TryGetString(key, out string value) ? value : key;
        }
    }
}
