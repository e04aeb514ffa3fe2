using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace IPSxCore
{
    /// <summary>A language of the user interface: a culture chosen by its neutral culture (the user's language setting).</summary>
    public class Language : Culture
    {
        public Language(CultureInfo culture)
            : base(culture.Name, culture)
        {
        }

        public CultureInfo Culture => Info;
    }

    public static partial class Languages
    {
        /// <summary>
        /// The interface's languages: English and each language whose translated resources sit beside the program
        /// (a folder named after its culture).
        /// </summary>
        public static List<Language> Singleton { get; } = new[] { "en" }
            .Concat(Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory).Select(Path.GetFileName)
                .Where(n => CultureInfo.GetCultures(CultureTypes.NeutralCultures).Any(c => c.Name == n && n.Length > 0)))
            .Distinct().Select(n => new Language(CultureInfo.GetCultureInfo(n))).ToList();

        /// <summary>The index in Singleton of the culture's language; -1 when it is not one of them.</summary>
        public static int Find(CultureInfo culture) => Singleton.FindIndex(l => l.Culture.TwoLetterISOLanguageName == culture.TwoLetterISOLanguageName);
    }
}
