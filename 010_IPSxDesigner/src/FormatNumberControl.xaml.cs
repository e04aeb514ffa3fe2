using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxManager;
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
    /// Logica di interazione per FormatNumberControl.xaml
    /// </summary>
    public partial class FormatNumberControl : WizardPageControl
    {
        /// <summary>
        /// The wizard.
        /// </summary>
        private WizardControl wizard;
        /// <summary>
        /// Falls back to the global formatting culture when the wizard has no field descriptor;
        /// the constructor's lookup and updatePatterns both use it.
        /// </summary>
        private IPSxCore.Culture culture;

        /// <summary>
        /// Gets the current culture.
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
                if(cultures==null)
                {
                    // Cached on first read; only specific cultures, ordered by English name.
                    cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures).Where(ci => !ci.IsNeutralCulture).OrderBy(c => c.EnglishName).Select(ci => new IPSxCore.Culture(ci.Name,ci)).ToArray();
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
        private int decimalDigits = 0;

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
        private string groupSeparator = ".";

     
        /// <summary>
        /// Gets the number negative patterns.
        /// </summary>
        /// <value>
        /// The number negative patterns.
        /// </value>
        public ObservableCollection<string> NumberNegativePatterns
        {
            get { return numberNegativePatterns; }
        }
        private ObservableCollection<string> numberNegativePatterns = new ObservableCollection<string>();


        /// <summary>
        /// Gets the negative pattern.
        /// </summary>
        /// <value>
        /// The negative pattern.
        /// </value>
        public int NumberNegativePattern
        {
            get { return numberNegativePattern; }
            set { numberNegativePattern = value; OnPropertyChanged("NumberNegativePattern"); }
        }
        private int numberNegativePattern;


        /// <summary>
        /// Updates the patterns.
        /// </summary>
        private void updatePatterns()
        {

            // The selected index is kept across Clear, which would otherwise make the bound combo
            // box reset NumberNegativePattern.
            var selectedNegative = numberNegativePattern;
            // update all the negative formats.
            numberNegativePatterns.Clear();
            // NumberNegativePattern runs from 0 to 4; each sample formats -1234, and the index in
            // the list equals the stored pattern value.
            for (var s = 0; s < 5; s++)
            {
                // A fresh CultureInfo per pass keeps the shared culture unchanged. Separators
                // typed here are not applied to the samples.
                var ci = new CultureInfo(culture.Info.LCID);
                ci.NumberFormat.NumberDecimalDigits = this.DecimalDigits;
                ci.NumberFormat.NumberNegativePattern = s;
                // With 2 digits and pattern 0, an it-IT style culture gives "(1.234,00)"; pattern
                // 1 gives "-1.234,00".
                numberNegativePatterns.Add(string.Format(ci, "{0:N}",-1234));
            }
            OnPropertyChanged("NumberNegativePatterns");
            this.NumberNegativePattern = selectedNegative;
        }

        /// <summary>
        /// The FormatNumberControl class.
        /// </summary>
        /// <param name="wizard">Wizard</param>
        public FormatNumberControl(WizardControl wizard)
        {
            // Fallback values from the global formatting culture, replaced by the field culture's
            // values when a descriptor exists.
            var iCulture = new CultureInfo(IPSxGlobal.Instance.FormattingCulture.Name);

            groupSeparator = iCulture.NumberFormat.NumberGroupSeparator;
            decimalDigits = iCulture.NumberFormat.NumberDecimalDigits;
            decimalSeparator = iCulture.NumberFormat.NumberDecimalSeparator;
            numberNegativePattern = iCulture.NumberFormat.NumberNegativePattern;
            culture = new IPSxCore.Culture(iCulture.Name, iCulture);

            if (wizard.FieldDescriptor != null)
            {
                if (wizard.FieldDescriptor.Culture == null)
                {
                    // A field with no culture gets the current project's culture; Project.Current
                    // must be non-null here.
                    wizard.FieldDescriptor.Culture = new IPSxCore.Culture(Project.Current.Culture.Code);
                }
                culture = wizard.FieldDescriptor.Culture;
                decimalDigits = culture.DecimalDigits;
                numberNegativePattern = culture.NumberNegativePattern;
            }

            this.wizard = wizard;
            // DataContext must be set before InitializeComponent for the initial bindings to read
            // these values.
            this.DataContext = this;


            // inizializza inculture corrente
            InitializeComponent();
            // Selecting the field's culture raises cbxCulture_SelectionChanged, which builds the
            // negative pattern list.
            foreach (var item in Cultures)
            {
                if (item.Code.Equals(culture.Code))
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
        /// Handle the selection changed event.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void cbxCulture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the currency page, nothing is reset when the culture changes; digits and
            // pattern carry over.
            culture = (sender as ComboBox).SelectedItem as IPSxCore.Culture;
            updatePatterns();
        }

        /// <summary>
        /// Restituisce se è possibile l'avanzamento
        /// </summary>
        /// <returns>True se possibile, false altrimenti.</returns>
        public override bool CanNext()
        {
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
            // Writes to the same culture object that was just placed on the descriptor.
            culture.DecimalDigits = decimalDigits;
            culture.NumberNegativePattern = numberNegativePattern;
            return true;
        }
    }
}
