/*
 * Lets the user edit an OutputPowerPointSettings object through bindable properties. The
 * constructor fills a fixed list of three slide sizes, each paired with display text. BeginEdit
 * copies the settings' four languages, slide size and OCR flag into the control. EndEdit writes
 * the edited values back and then calls UpdateOutputParameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IDRSNET;
using WPFLocalizeExtension.Engine;
using RenvaVel;
using DraneTia;

namespace IdrsProcessing
{
    public partial class OutputPowerPointControl : EditableControl
    {
        /// <summary>
        /// Holds the chosen pair: EndEdit stores only its Key, and its Value is just the text shown
        /// for it.
        /// </summary>
        KeyValuePair<SlideSize, string> _layout;
        public KeyValuePair<SlideSize, string> Layout
        {
            get => _layout;
            set
            {
                _layout = value;
                // The name passed must match the property name, or bound views will not refresh.
                OnPropertyChanged("Layout");
            }
        }

        ObservableCollection<KeyValuePair<SlideSize, string>> _layouts = new ObservableCollection<KeyValuePair<SlideSize, string>>();
        public ObservableCollection<KeyValuePair<SlideSize, string>> Layouts => _layouts;

        bool exportFullOcr;
        public bool ExportFullOCR
        {
            get => exportFullOcr; set
            {
                exportFullOcr = value;
                OnPropertyChanged("ExportFullOCR");
            }
        }

        OutputPowerPointSettings settings;

        public OutputPowerPointControl(OutputPowerPointSettings settings)
        {
            this.settings = settings;

            // Each slide size is added once, so the First lookup in BeginEdit can match at most
            // one entry.
            Layouts.Add(new KeyValuePair<SlideSize, string>(SlideSize.Standard, Babl.GetString("Standard")));
            Layouts.Add(new KeyValuePair<SlideSize, string>(SlideSize.WideScreen, Babl.GetString("WideScreen")));
            Layouts.Add(new KeyValuePair<SlideSize, string>(SlideSize.FitContent, Babl.GetString("FitContent")));

            // Set before InitializeComponent so data bindings resolve against this control's own
            // Layout, Layouts and ExportFullOCR properties.
            this.DataContext = this;
            InitializeComponent();
        }

        public override void BeginEdit()
        {
            // Languages are passed in fixed order: primary, secondary, third, fourth.
            ctrlLanguages.SetLanguages(new int[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });
            // First throws if settings.Layout is not one of the three sizes added in the
            // constructor.
            Layout = Layouts.First(l => l.Key == settings.Layout);
            ExportFullOCR = settings.ExportOcr;
        }

        public override void EndEdit()
        {
            settings.Layout = Layout.Key;
            settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
            settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
            settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
            settings.FourthLanguage = ctrlLanguages.FourthLanguage;
            settings.ExportOcr = ExportFullOCR;
            // Called only after every field is assigned, so it works from the complete new set of
            // values.
            settings.UpdateOutputParameters();
        }
    }
}
