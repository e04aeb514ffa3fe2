using System.Globalization;

namespace IPSxCore
{
    /// <summary>
    /// A culture with its own, editable number and date formats (a field's or a project's
    /// format): Info is a writable copy of the .NET culture named Code.
    /// </summary>
    public class Culture
    {
        public Culture(string code)
            : this(code, null)
        {
        }

        public Culture(string code, CultureInfo info)
        {
            Code = code;
            Info = (CultureInfo)(info ?? (string.IsNullOrEmpty(code) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(code))).Clone();
        }

        /// <summary>The culture name ("fr-FR").</summary>
        public string Code { get; }

        public CultureInfo Info { get; }

        public int DecimalDigits
        {
            get => Info.NumberFormat.NumberDecimalDigits;
            set
            {
                Info.NumberFormat.NumberDecimalDigits = value;
                Info.NumberFormat.CurrencyDecimalDigits = value;
                Info.NumberFormat.PercentDecimalDigits = value;
            }
        }

        public int NumberNegativePattern
        {
            get => Info.NumberFormat.NumberNegativePattern;
            set => Info.NumberFormat.NumberNegativePattern = value;
        }

        public int CurrencyNegativePattern
        {
            get => Info.NumberFormat.CurrencyNegativePattern;
            set => Info.NumberFormat.CurrencyNegativePattern = value;
        }

        public int CurrencyPositivePattern
        {
            get => Info.NumberFormat.CurrencyPositivePattern;
            set => Info.NumberFormat.CurrencyPositivePattern = value;
        }

        public string CurrencySymbol
        {
            get => Info.NumberFormat.CurrencySymbol;
            set => Info.NumberFormat.CurrencySymbol = value;
        }

        /// <summary>The date format: the short date pattern of Info.</summary>
        public string DateTimePattern
        {
            get => Info.DateTimeFormat.ShortDatePattern;
            set => Info.DateTimeFormat.ShortDatePattern = value;
        }

        /// <summary>The user's own culture (the one set in the system, not the interface's).</summary>
        public static CultureInfo GetUserDefaultCulture()
        {
            return CultureInfo.CurrentCulture;
        }

        public override string ToString() => Info.DisplayName;
    }
}

namespace IPSxCore
{
    /// <summary>The languages of the user interface.</summary>
    public static partial class Languages
    {
        /// <summary>The culture of a language code ("En", "fr-FR").</summary>
        public static System.Globalization.CultureInfo GetCulture(string code) => System.Globalization.CultureInfo.GetCultureInfo(code);

        /// <summary>The code of the language of the two-letter (or culture) code given ("FR" gives "fr").</summary>
        public static string Find(string code) => System.Globalization.CultureInfo.GetCultureInfo(code).TwoLetterISOLanguageName;

        /// <summary>The recognition language of the culture (IdrsLanguage's numbers).</summary>
        public static int GetIdrsLanguage(System.Globalization.CultureInfo culture) => IdrsLanguage.Language.CultureToLanguage(culture);
    }
}
