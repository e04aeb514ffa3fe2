using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    public static class BablExtensions
    {
        /// <summary>The localized text of the key (Babl.GetString).</summary>
        public static string GetString(this string key) => Babl.GetString(key);
    }
}
