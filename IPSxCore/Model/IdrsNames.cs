using System.Collections.Generic;
using System.Linq;

namespace IdrsZone
{
    /// <summary>
    /// The kinds of zones, as the engine numbers them (Zone.Type). Disabled is a zone of no kind
    /// yet (it is read, then its kind is chosen); Image asks an analysis for image areas.
    /// </summary>
    public enum ZoneType : byte
    {
        Text = 0,
        Graphic = 1,
        Table = 2,
        BarCode = 3,
        HandPrint = 4,
        PatchCode = 5,
        FingerPrint = 6,
        Anchor = 7,
        Checkmark = 8,
        CheckmarkGroup = 9,
        AnchorText = 10,
        TextFinder = 13,
        Disabled = 14,
        Image = 15,
    }

    /// <summary>The kind of print a text zone reads (OcrSettings.TextType); hand print comes after the machine fonts.</summary>
    public enum TextTypeEx
    {
        Normal = 0,
        CMC7,
        E13B,
        OCRA1Numeric,
        OCRA1EuroBanking,
        OCRA1Alphanumeric,
        OCRB1Numeric,
        OCRB1EuroBanking,
        OCRB1Alphanumeric,
        DotMatrix,
        HandPrintFree = 10,
        HandPrintBox = 11,
    }

    public static class TextTypes
    {
        /// <summary>The characters a text type reads: the digits for the numeric fonts, else any (null).</summary>
        public static string GetCharset(TextTypeEx type)
        {
            switch (type)
            {
                case TextTypeEx.E13B:
                case TextTypeEx.OCRA1Numeric:
                case TextTypeEx.OCRB1Numeric:
                    return "0123456789";
                default:
                    return null;
            }
        }
    }

    /// <summary>The names of the zone kinds (IPSxCore.ZoneHelper's) and back; an unknown name is no kind.</summary>
    public static class ZoneNames
    {
        public static string GetName(byte type) => IPSxCore.ZoneHelper.GetName(type);

        public static bool TryParse(string name, out byte type)
        {
            for (byte t = 0; t <= IPSxCore.ZoneTypes.TextFinder; t++)
            {
                if (IPSxCore.ZoneHelper.GetName(t) == name)
                {
                    type = t;
                    return true;
                }
            }
            type = 0;
            return false;
        }
    }
}

namespace IdrsLanguage
{
    /// <summary>The recognition languages offered (numbers as the OCR engine's list: 101 is none, 105 Hebrew).</summary>
    public static class Language
    {
        private static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { 0, "English" }, { 1, "French" }, { 2, "German" }, { 3, "Italian" }, { 4, "Spanish" }, { 5, "Dutch" }, { 6, "Portuguese" },
            { 7, "Swedish" }, { 8, "Danish" }, { 9, "Norwegian" }, { 10, "Finnish" }, { 11, "Polish" }, { 12, "Czech" }, { 13, "Hungarian" },
            { 14, "Romanian" }, { 15, "Turkish" }, { 40, "Russian" }, { 41, "Bulgarian" }, { 42, "Ukrainian" }, { 50, "Greek" },
            { 100, "Banking" }, { 105, "Hebrew" }, { 110, "Arabic" }, { 111, "Farsi" },
            { 120, "Japanese" }, { 121, "ChineseSimplified" }, { 122, "ChineseTraditional" }, { 123, "Korean" },
        };

        /// <summary>The recognition languages of the open project (101: none).</summary>
        public static int PrimaryLanguage { get; set; }

        public static int SecondaryLanguage { get; set; } = 101;

        public static int ThirdLanguage { get; set; } = 101;

        public static int FourthLanguage { get; set; } = 101;

        /// <summary>The language of culture's language (its English name); English when the engine has none of that name.</summary>
        public static int CultureToLanguage(System.Globalization.CultureInfo culture)
        {
            while (culture != null && !culture.IsNeutralCulture && culture.Parent != System.Globalization.CultureInfo.InvariantCulture)
                culture = culture.Parent;
            return Names.FirstOrDefault(n => n.Value == culture?.EnglishName).Key;
        }

        /// <summary>Every language that can be chosen, in the engine's order.</summary>
        public static IEnumerable<int> Functional => Names.Keys.OrderBy(k => k);

        public static string GetName(int language) => Names.TryGetValue(language, out var name) ? name : language.ToString();

        public static bool IsAsian(int language) => language >= 120 && language < 130;

        public static bool IsArabic(int language) => language >= 110 && language < 120;

        public static bool IsBanking(int language) => language == 100;

        /// <summary>The high-quality engine reads Latin-script languages only: a pair is fit for it when both are, or neither.</summary>
        public static bool IsCompatibleWithHqocr(int first, int second) => IsLatin(first) == IsLatin(second);

        private static bool IsLatin(int language) => language < 40 || IsBanking(language);
    }
}

namespace IdrsPatch
{
    /// <summary>The patch codes a patch zone looks for.</summary>
    public enum Patch
    {
        IPSx_PATCH_UNUSED = 0,
        IPSx_PATCH_ENTREE_DOCUMENT,
        IPSx_PATCH_ENTREE_LOT,
        IPSx_PATCH_SORTIE_DOCUMENT,
        IPSx_PATCH_SORTIE_LOT,
        IPSx_PATCH_ENTREE_VLIASSE,
        IPSx_PATCH_SORTIE_VLIASSE,
    }

    public static class Extension
    {
        private const string Prefix = "IPSx_PATCH_";

        /// <summary>Every patch code, for a list to choose from.</summary>
        public static IList<Patch> All { get; } = ((Patch[])System.Enum.GetValues(typeof(Patch))).ToList();

        /// <summary>The name shown (without the common prefix).</summary>
        public static string GetName(this Patch patch) => patch.ToString().Substring(Prefix.Length);

        /// <summary>The patch code of a name (with or without the prefix, or a number); unknown names give IPSx_PATCH_UNUSED.</summary>
        public static Patch TryParseType(this string name)
        {
            if (string.IsNullOrEmpty(name)) return Patch.IPSx_PATCH_UNUSED;
            if (!name.StartsWith(Prefix) && !char.IsDigit(name[0])) name = Prefix + name;
            return System.Enum.TryParse(name, out Patch patch) && System.Enum.IsDefined(typeof(Patch), patch) ? patch : Patch.IPSx_PATCH_UNUSED;
        }
    }
}
