using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxDesigner.Properties;
using CyvaTixApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
    /// <summary>
    /// Logica di interazione per FormatCurrencyControl.xaml
    /// </summary>
    public partial class FormatCurrencyControl : WizardPageControl
    {
        /// <summary>
        /// The wizard.
        /// </summary>
        private WizardControl wizard;
        /// <summary>
        /// Falls back to the global formatting culture when the wizard has no field descriptor;
        /// the culture lookup after InitializeComponent and updatePatterns both dereference it.
        /// </summary>
        private IPSxCore.Culture culture;

        /// <summary>
        /// The current culture.
        /// </summary>
        public IPSxCore.Culture Culture
        {
            get { return culture; }
            set { culture = value; OnPropertyChanged("Culture"); }
        }


        /// <summary>
        /// Gets the available list of cultures.
        /// </summary>
        /// <value>
        /// The cultures.
        /// </value>
        public IEnumerable<IPSxCore.Culture> Cultures
        {
            get
            {
                if (cultures == null)
                {
                    // Built once per control and cached. Neutral cultures are filtered out because
                    // only specific cultures carry full number and currency formats. Sorted by
                    // English name for the combo box.
                    cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures).Where(ci => !ci.IsNeutralCulture).OrderBy(c => c.EnglishName).Select(ci => new IPSxCore.Culture(ci.Name, ci)).ToArray();
                }
                return cultures;
            }
        }
        /// <summary>
        /// The available cultures.
        /// </summary>
        private IPSxCore.Culture[] cultures;

        /// <summary>
        /// Gets or sets the number of digits.
        /// </summary>
        /// <value>
        /// The digits.
        /// </value>
        public int DecimalDigits
        {
            get { return decimalDigits; }
            set { decimalDigits = value; OnPropertyChanged("DecimalDigits"); }

        }
        /// <summary>
        /// the decimal digits.
        /// </summary>
        private int decimalDigits=0;

        /// <summary>
        /// Gets or sets the decimal separator.
        /// </summary>
        /// <value>
        /// The decimal separator.
        /// </value>
        public string DecimalSeparator
        {
            get { return decimalSeparator; }
            set { decimalSeparator = value; OnPropertyChanged("DecimalSeparator"); }
        }
        private string decimalSeparator = ",";

        /// <summary>
        /// Gets or sets the group separator.
        /// </summary>
        /// <value>
        /// The group separator.
        /// </value>
        public string GroupSeparator
        {
            get { return groupSeparator; }
            set { groupSeparator = value; OnPropertyChanged("GroupSeparator"); }
        }
        private string groupSeparator=".";

        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        /// <value>
        /// The symbol.
        /// </value>
        public string CurrencySymbol
        {
            get { return currencySymbol; }
            // Raises a change for "CurrencyGroupSeparator", so a binding to CurrencySymbol is not
            // refreshed from here; updatePatterns raises "CurrencySymbol" itself at its end.
            set { currencySymbol = value;OnPropertyChanged("CurrencyGroupSeparator"); }
        }
        private string currencySymbol = "";


        /// <summary>
        /// Gets the currency negative patterns.
        /// </summary>
        /// <value>
        /// The currency negative patterns.
        /// </value>
        public ObservableCollection<string> CurrencyNegativePatterns
        {
            get { return currencyNegativePatterns; }
        }
        private ObservableCollection<string> currencyNegativePatterns = new ObservableCollection<string>();


        /// <summary>
        /// Gets the negative pattern.
        /// </summary>
        /// <value>
        /// The negative pattern.
        /// </value>
        public int CurrencyNegativePattern
        {
            get { return currencyNegativePattern; }
            set { currencyNegativePattern = value; OnPropertyChanged("CurrencyNegativePattern"); }
        }
        private int currencyNegativePattern;


        /// <summary>
        /// Gets the currency positive patterns.
        /// </summary>
        /// <value>
        /// The currency positive patterns.
        /// </value>
        public ObservableCollection<string> CurrencyPositivePatterns
        {
            get { return currencyPositivePatterns; }
        }
        private ObservableCollection<string> currencyPositivePatterns = new ObservableCollection<string>();



        /// <summary>
        /// Gets the positive pattern.
        /// </summary>
        /// <value>
        /// The positive pattern.
        /// </value>
        public int CurrencyPositivePattern
        {
            get { return currencyPositivePattern; }
            set { currencyPositivePattern = value; OnPropertyChanged("CurrencyPositivePattern"); }
        }
        private int currencyPositivePattern;


        /// <summary>
        /// Updates the patterns.
        /// </summary>
        private void updatePatterns()
        {

            // Clearing the list makes the bound combo box drop its selection and can write -1 back
            // through SelectedIndex, so the index is saved first and restored after the list is
            // refilled.
            var selectedNegative = currencyNegativePattern;
            // update all the negative formats.
            currencyNegativePatterns.Clear();
            // Each pass formats -1234 with one CurrencyNegativePattern from 0 to 15, so the item
            // index equals the pattern value stored in the culture.
            for (var s = 0; s < 16; s++)
            {
                // A new CultureInfo is built on each pass so that the symbol, digits and pattern
                // set here never touch the shared culture object. The separators typed on this
                // page are not applied, so samples use the culture's own separators.
                var ci = new CultureInfo(culture.Info.LCID);
                ci.NumberFormat.CurrencySymbol = currencySymbol;
                ci.NumberFormat.CurrencyDecimalDigits = this.DecimalDigits;
                ci.NumberFormat.CurrencyNegativePattern = s;
                // With pattern 1, symbol "€" and 2 digits, an it-IT style culture gives a sample
                // like "-€ 1.234,00".
                currencyNegativePatterns.Add(string.Format(ci, "{0:C}", -1234));
            }
            OnPropertyChanged("CurrencyNegativePatterns");
            this.CurrencyNegativePattern = selectedNegative;

            var selectedPositive = currencyPositivePattern;
            // update all the positive formats.
            currencyPositivePatterns.Clear();
            // Four positive patterns (0 to 3), formatting 1234; the item index again matches the
            // pattern value.
            for (var s = 0; s < 4; s++)
            {
                var ci = new CultureInfo(culture.Info.LCID);
                ci.NumberFormat.CurrencySymbol = currencySymbol;
                ci.NumberFormat.CurrencyDecimalDigits = this.DecimalDigits;
                ci.NumberFormat.CurrencyPositivePattern = s;
                currencyPositivePatterns.Add(string.Format(ci, "{0:C}", 1234));
            }
            OnPropertyChanged("CurrencyPositivePatterns");
            this.CurrencyPositivePattern = selectedPositive;

            // update the symbol
            OnPropertyChanged("CurrencySymbol");
        }

        /// <summary>
        /// The FormatCurrencyControl class.
        /// </summary>
        /// <param name="wizard">Wizard</param>
        public FormatCurrencyControl(WizardControl wizard)
        {

            // Defaults come from the global formatting culture and are kept only when the wizard
            // has no field descriptor.
            var iCulture = new CultureInfo(IPSxGlobal.Instance.FormattingCulture.Name);

            groupSeparator = iCulture.NumberFormat.NumberGroupSeparator;
            decimalDigits = iCulture.NumberFormat.NumberDecimalDigits;
            decimalSeparator = iCulture.NumberFormat.NumberDecimalSeparator;
            currencySymbol = iCulture.NumberFormat.CurrencySymbol;
            currencyNegativePattern = iCulture.NumberFormat.CurrencyNegativePattern;
            currencyPositivePattern = iCulture.NumberFormat.CurrencyPositivePattern;

            if (wizard.FieldDescriptor != null)
            {
                if (wizard.FieldDescriptor.Culture == null)
                {
                    // A field with no culture gets one for the current project's culture code;
                    // Project.Current must be set at this point.
                    wizard.FieldDescriptor.Culture = new IPSxCore.Culture(Project.Current.Culture.Code);
                }
                // Shares the descriptor's culture object, so later changes to it on this page are
                // visible on the descriptor before Validate runs.
                culture = wizard.FieldDescriptor.Culture;
                decimalDigits = culture.DecimalDigits;
                currencySymbol = culture.CurrencySymbol;
                currencyNegativePattern = culture.CurrencyNegativePattern;
                currencyPositivePattern = culture.CurrencyPositivePattern;

            }
            else
            {
                culture = new IPSxCore.Culture(iCulture.Name, iCulture);
            }
            this.wizard = wizard;
            // DataContext is set before InitializeComponent so that the XAML bindings resolve
            // against this control from the start.
            this.DataContext = this;

            // inizializza inculture corrente
            InitializeComponent();
            // Setting SelectedItem raises cbxCulture_SelectionChanged, which fills the pattern
            // lists for the first time.
            foreach (var item in Cultures)
            {
                if(item.Code.Equals(culture.Code))
                {
                    cbxCulture.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Handle the decimal digits change.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void DecimalDigitsChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // NumericUpDown holds a double; the cast to int truncates any fraction.
            decimalDigits = (int)(sender as NumericUpDown).Value;
            updatePatterns();
        }
        /// <summary>
        /// Handle the decimal separator.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void DecimalSeparatorChanged(object sender, TextChangedEventArgs e)
        {
            decimalSeparator = (sender as TextBox).Text;
            updatePatterns();
        }

        /// <summary>
        /// Handle the group separator change.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void GroupSeparatorChanged(object sender, TextChangedEventArgs e)
        {
            groupSeparator = (sender as TextBox).Text;
            updatePatterns();
        }

        /// <summary>
        /// Handle the Currency symbol change.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void CurrencySymbolChanged(object sender, TextChangedEventArgs e)
        {
            currencySymbol = (sender as TextBox).Text;
            updatePatterns();
        }



        /// <summary>
        /// Handle the selection changed event.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void cbxCulture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The currency symbol is reset only when the code really changes (case-insensitive),
            // so a symbol the user typed survives a reselection of the same culture.
            var item = (sender as ComboBox).SelectedItem as IPSxCore.Culture;
            // se culture diverse -> updatecurrencysymbol
            if(!item.Code.Equals(culture.Code, StringComparison.InvariantCultureIgnoreCase))
            {
                this.currencySymbol = item.CurrencySymbol;
            }
            culture = item;
            updatePatterns();
        }

        /// <summary>
        /// Restituisce se è possibile l'avanzamento
        /// </summary>
        /// <returns>True se possibile, false altrimenti.</returns>
        public override bool CanNext()
        {
            // The page never reports that it can advance.
            return false;
        }

        
        /// <summary>
        /// Validate the wizard page.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            if (CyvaTixApi.Project.Current == null)
                return false;
            if (wizard.FieldDescriptor == null)
                return false;
            // save dilla selection before going next.
            wizard.FieldDescriptor.Culture = culture;
            // The chosen values are written to the culture after it is placed on the descriptor;
            // both refer to the same object.
            culture.DecimalDigits = decimalDigits;
            culture.CurrencySymbol = currencySymbol;
            culture.CurrencyNegativePattern = currencyNegativePattern;
            culture.CurrencyPositivePattern = currencyPositivePattern;

            return true;
        }
    }
}
