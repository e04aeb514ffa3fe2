using RenvaVel;
using IPSxCore;
using IPSxDesigner.Properties;
using IPSxManager;
using CyvaTixApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Logica di interazione per FormatDateTimeControl.xaml
    /// </summary>
    public partial class FormatDateTimeControl : WizardPageControl
    {
        /// <summary>
        /// The wizard.
        /// </summary>
        private WizardControl wizard;
        /// <summary>
        /// The culture.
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
                if (cultures == null)
                {
                    // Cached after the first read; neutral cultures are excluded and the list is
                    // sorted by English name.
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
        /// Gets the numeric date patterns.
        /// </summary>
        /// <value>
        /// The date time patterns.
        /// </value>
        public ObservableCollection<string> DateTimePatterns
        {
            get { return dateTimePatterns; }
        }
        private ObservableCollection<string> dateTimePatterns = new ObservableCollection<string>();

        /// <summary>
        /// Gets or sets the selected date time pattern.
        /// </summary>
        /// <value>
        /// The date time pattern.
        /// </value>
        public string DateTimePattern
        {
            get { return dateTimePattern; }
            set { dateTimePattern = value; OnPropertyChanged("DateTimePattern"); }
        }
        private string dateTimePattern;

        /// <summary>
        /// Gets the date time sample.
        /// </summary>
        /// <value>
        /// The date time sample.
        /// </value>
        public string DateTimeSample
        {
            get { return dateTimeSample; }
            set { dateTimeSample = value; OnPropertyChanged("DateTimeSample"); }
        }
        private string dateTimeSample;

        /// <summary>
        /// Validation flag.
        /// </summary>
        private bool isValid = true;


        /// <summary>
        /// Initializes a new instance of the <see cref="FormatDateTimeControl"/> class.
        /// </summary>
        /// <param name="wizard">The wizard.</param>
        public FormatDateTimeControl(WizardControl wizard)
        {
            this.wizard = wizard;
            this.DataContext = this;

            // inizializza incullture corrente
            InitializeComponent();
            // ItemsSource is set in code because the XAML binds no pattern list for this combo
            // box.
            cbxDateTimePattern.ItemsSource = dateTimePatterns;

            if (wizard.FieldDescriptor != null)
            {
                if (wizard.FieldDescriptor.Culture == null)
                {
                    // Gives the field a culture for the current project's culture code when it has
                    // none; Project.Current must be non-null here.
                    wizard.FieldDescriptor.Culture = new IPSxCore.Culture(Project.Current.Culture.Code);
                }
                culture = wizard.FieldDescriptor.Culture;
                // Patterns are filled only when the culture has CultureInfo; otherwise the list
                // stays empty until a culture is chosen.
                if (culture.Info != null)
                {
                    updatePatterns(culture.Info);
                    // Setting Text raises DateTimePattern_TextChanged, which refreshes the sample
                    // and the validity flag.
                    cbxDateTimePattern.Text = culture.DateTimePattern;

                }
            }

            // Selecting the matching culture raises cbxCulture_SelectionChanged; its codes match,
            // so the saved pattern is kept and only the sample is refreshed.
            foreach (var item in Cultures)
            {
                if(culture != null && item.Code.Equals(culture.Code))
                {
                    cbxCulture.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the patterns.
        /// </summary>
        /// <param name="ci">Culture.</param>
        private void updatePatterns(CultureInfo ci)
        {
            DateTimePatterns.Clear();
            // Short-date ('d') patterns come first, then general short date/time ('g') patterns,
            // so index 0 is a date-only pattern.
            foreach (var item in ci.DateTimeFormat.GetAllDateTimePatterns('d'))
            {
                DateTimePatterns.Add(item);
            }
            foreach (var item in ci.DateTimeFormat.GetAllDateTimePatterns('g'))
            {
                DateTimePatterns.Add(item);
            }
        }

        /// <summary>
        /// Updates the sample.
        /// </summary>
        private void updatePatterns()
        {
            try
            {
                // The sample uses the thread's current culture, not the chosen one, so only the
                // pattern's layout is shown. A null or empty pattern formats with the default
                // general pattern.
                DateTimeSample = DateTime.Now.ToString(DateTimePattern);
                isValid = true;
            }
            catch (FormatException)
            {
                // A pattern that .NET cannot parse marks the page invalid and shows a localized
                // message in place of the sample.
                isValid = false;
                DateTimeSample = Babl.GetString("InvalidFormat");
            }
        }

        /// <summary>
        /// Handle the text changed event.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void DateTimePattern_TextChanged(object sender, TextChangedEventArgs e)
        {
            DateTimePattern = (sender as ComboBox).Text;
            updatePatterns();
        }

        /// <summary>
        /// Handle the selection changed event.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void DateTimePattern_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the list sets the selection to null; that event is skipped so the typed
            // pattern is not overwritten.
            if ((sender as ComboBox).SelectedItem != null)
            {
                DateTimePattern = (sender as ComboBox).SelectedItem as string;
                updatePatterns();
            }

        }

        /// <summary>
        /// Handle the selection changed event.
        /// </summary>
        /// <param name="sender">Control iniziatore</param>
        /// <param name="e">Valori allegati.</param>
        private void cbxCulture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = (sender as ComboBox).SelectedItem as IPSxCore.Culture;

            // Only a real culture change replaces the pattern list and picks its first entry;
            // reselecting the same culture keeps the current pattern.
            if (culture == null || !item.Code.Equals(culture.Code, StringComparison.InvariantCultureIgnoreCase))
            {
                updatePatterns(item.Info);
                if(DateTimePatterns.Count > 0)
                    cbxDateTimePattern.Text = DateTimePatterns[0];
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
            return false;
        }

        /// <summary>
        /// Gets whether the entered pattern is valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            return isValid;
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
            // Saves the editable combo box text as it stands, so a typed custom pattern is stored
            // as well as a listed one.
            culture.DateTimePattern = cbxDateTimePattern.Text;
            return true;
        }
    }
}
