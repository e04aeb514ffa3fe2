/*
 * Offers a wizard page for choosing a field's number culture, decimal digits, separators and
 * negative-number pattern. The constructor first takes its defaults from the global formatting
 * culture. When the wizard has a field descriptor, that descriptor's culture, digits and negative
 * pattern replace the defaults. The UI handlers write edits straight into the backing fields and
 * rebuild the preview list of negative patterns. Validate hands the selected culture back to the
 * descriptor and stamps the chosen digits and negative pattern onto it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

using IPSx.Api;

using RenvaVel;

using IPSxCore;

using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    ///     Interaction logic for FormatPercentageControl.xaml
    /// </summary>
    public partial class FormatPercentageControl : WizardPageControl
    {
        /// <summary>
        /// The "," and "." initial values never reach the UI, because the constructor overwrites
        /// both from the formatting culture.
        /// </summary>
        private string decimalSeparator = ",";
        private int decimalDigits;
        private Culture culture;
        /// <summary>
        /// Built lazily by Cultures and then reused, so the combo box items and the constructor's
        /// lookup work on the same Culture instances.
        /// </summary>
        private Culture[] cultures;
        private string groupSeparator = ".";
        private int numberNegativePattern;
        /// <summary>
        /// Holds one preview string per negative pattern, and a string's index equals the pattern
        /// number it shows.
        /// </summary>
        private ObservableCollection<string> numberNegativePatterns = new ObservableCollection<string>();
        private readonly WizardControl wizard;

        /// <summary>
        /// The setter raises PropertyChanged, but the selection handler assigns the field directly,
        /// so that path sends no notification.
        /// </summary>
        public Culture Culture {
            get => culture;
            set {
                culture = value;
                this.OnPropertyChanged("Culture");
            }
        }

        public IEnumerable<Culture> Cultures {
            get {
                if (cultures == null) {
                    const CultureTypes CultureTypes = CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures;
                    // Neutral cultures are filtered out and the rest are sorted by English name,
                    // with each wrapped in a Culture keyed by its culture name.
                    cultures = CultureInfo.GetCultures(CultureTypes)
                        .Where(ci => !ci.IsNeutralCulture)
                        .OrderBy(c => c.EnglishName)
                        .Select(ci => new Culture(ci.Name, ci))
                        .ToArray();
                }

                return cultures;
            }
        }

        public int DecimalDigits {
            get => decimalDigits;
            set {
                decimalDigits = value;
                this.OnPropertyChanged("DecimalDigits");
            }
        }

        public string DecimalSeparator {
            get => decimalSeparator;
            set {
                decimalSeparator = value;
                this.OnPropertyChanged("DecimalSeparator");
            }
        }

        public string GroupSeparator {
            get => groupSeparator;
            set {
                groupSeparator = value;
                this.OnPropertyChanged("GroupSeparator");
            }
        }

        public ObservableCollection<string> NumberNegativePatterns => numberNegativePatterns;

        public int NumberNegativePattern {
            get => numberNegativePattern;
            set {
                numberNegativePattern = value;
                this.OnPropertyChanged("NumberNegativePattern");
            }
        }

        public FormatPercentageControl(WizardControl wizard)
        {
            // A fresh CultureInfo is built from the global culture's name, so its NumberFormat
            // supplies the separator, digit and pattern defaults.
            var cultureInfo = new CultureInfo(IPSxGlobal.Instance.FormattingCulture.Name);
            groupSeparator = cultureInfo.NumberFormat.NumberGroupSeparator;
            decimalDigits = cultureInfo.NumberFormat.NumberDecimalDigits;
            decimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;
            numberNegativePattern = cultureInfo.NumberFormat.NumberNegativePattern;
            culture = new Culture(cultureInfo.Name, cultureInfo);
            // A descriptor overrides only culture, digits and negative pattern, so the two
            // separators keep the global culture's values.
            if (wizard.FieldDescriptor != null) {
                if (wizard.FieldDescriptor.Culture == null) {
                    // When the descriptor has no culture, the constructor writes one to it, built
                    // from the current project's culture code.
                    wizard.FieldDescriptor.Culture = new Culture(Project.Current.Culture.Code);
                }

                culture = wizard.FieldDescriptor.Culture;
                decimalDigits = culture.DecimalDigits;
                numberNegativePattern = culture.NumberNegativePattern;
            }

            this.wizard = wizard;
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this page as it loads.
            DataContext = this;
            InitializeComponent();
            // Items are matched by Code rather than by reference, because the descriptor's Culture
            // is a separate object from the list entries.
            foreach (Culture culture in Cultures) {
                if (culture.Code.Equals(this.culture.Code)) {
                    cbxCulture.SelectedItem = culture;
                    break;
                }
            }
        }

        private void DecimalDigitsChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // NumericUpDown reports a double, and the cast truncates it, so 2.0 becomes 2.
            decimalDigits = (int)(sender as NumericUpDown).Value;
            updatePatterns();
        }

        private void DecimalSeparatorChanged(object sender, TextChangedEventArgs e)
        {
            decimalSeparator = (sender as TextBox).Text;
            updatePatterns();
        }

        private void GroupSeparatorChanged(object sender, TextChangedEventArgs e)
        {
            groupSeparator = (sender as TextBox).Text;
            updatePatterns();
        }

        private void cbxCulture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            culture = (sender as ComboBox).SelectedItem as Culture;
            updatePatterns();
        }

        /// <summary>
        /// Formats -1234 once for each negative pattern 0 to 4 under the selected culture and the
        /// current DecimalDigits; for en-US with 2 digits, pattern 0 gives (1,234.00) and pattern 1
        /// gives -1,234.00.
        /// </summary>
        private void updatePatterns()
        {
            // The chosen pattern is saved before Clear and re-assigned afterwards, so a bound
            // selector shows the same index again once the list is rebuilt.
            var pattern = numberNegativePattern;
            numberNegativePatterns.Clear();
            for (var i = 0; i < 5; i++) {
                // Each iteration builds a new CultureInfo from the LCID, and its NumberFormat can
                // be modified per pattern.
                var cultureInfo = new CultureInfo(culture.Info.LCID);
                cultureInfo.NumberFormat.NumberDecimalDigits = DecimalDigits;
                cultureInfo.NumberFormat.NumberNegativePattern = i;
                numberNegativePatterns.Add(string.Format(cultureInfo, "{0:N}", -1234));
            }

            OnPropertyChanged("NumberNegativePatterns");
            NumberNegativePattern = pattern;
        }

        public override bool CanNext()
            => false;

        public override bool Validate()
        {
            if (Project.Current == null) {
                return false;
            }

            if (wizard.FieldDescriptor == null) {
                return false;
            }

            // The descriptor receives this same Culture instance, so the two assignments that
            // follow also land on the descriptor's culture.
            wizard.FieldDescriptor.Culture = culture;
            this.culture.DecimalDigits = decimalDigits;
            this.culture.NumberNegativePattern = numberNegativePattern;
            return true;
        }
    }
}
