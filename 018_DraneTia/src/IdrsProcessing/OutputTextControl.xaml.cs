/*
 * Lets the user edit an OutputTextSettings object. Layout and Layouts here carry a character
 * encoding rather than a page layout, chosen from UTF8 and UTF16. The edit cycle matches the
 * PowerPoint control: BeginEdit loads languages, encoding and the OCR flag from the settings, and
 * EndEdit stores them back before calling UpdateOutputParameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WPFLocalizeExtension.Engine;
using IDRSNET;
using RenvaVel;
using DraneTia;

namespace IdrsProcessing
{
    public partial class OutputTextControl : EditableControl
    {
        /// <summary>
        /// Selected encoding paired with its display text; only the Key reaches the settings in
        /// EndEdit.
        /// </summary>
        private KeyValuePair<CharacterEncoding, string> _layout;

        public KeyValuePair<CharacterEncoding, string> Layout
        {
            get => _layout;
            set
            {
                _layout = value;
                OnPropertyChanged("Layout");
            }
        }

        private ObservableCollection<KeyValuePair<global::IDRSNET.CharacterEncoding, string>> _layouts = new ObservableCollection<KeyValuePair<global::IDRSNET.CharacterEncoding, string>>();
        public ObservableCollection<KeyValuePair<CharacterEncoding, string>> Layouts => _layouts;

        bool exportFullOcr;
        public bool ExportFullOCR
        {
            get => exportFullOcr; set
            {
                exportFullOcr = value;
                OnPropertyChanged("ExportFullOCR");
            }
        }

        OutputTextSettings settings;

        public OutputTextControl(OutputTextSettings settings)
        {
            this.settings = settings;

            // The display text is the literal encoding name, and each encoding appears once.
            Layouts.Add(new KeyValuePair<CharacterEncoding, string>(CharacterEncoding.UTF8, "UTF8"));
            Layouts.Add(new KeyValuePair<CharacterEncoding, string>(CharacterEncoding.UTF16, "UTF16"));

            // Bindings need this control as their source before InitializeComponent builds them.
            this.DataContext = this;
            InitializeComponent();
        }

        public override void BeginEdit()
        {
            // The array order maps to primary, secondary, third and fourth language.
            ctrlLanguages.SetLanguages(new int[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });
            // First throws if settings.CharacterEncoding is neither UTF8 nor UTF16.
            Layout = Layouts.First(l => l.Key == settings.CharacterEncoding);
            ExportFullOCR = settings.ExportOcr;
        }

        public override void EndEdit()
        {
            // Until BeginEdit has run, Layout is the default pair, so this would store the default
            // CharacterEncoding value.
            settings.CharacterEncoding = Layout.Key;
            settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
            settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
            settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
            settings.FourthLanguage = ctrlLanguages.FourthLanguage;
            settings.ExportOcr = ExportFullOCR;
            // Runs last so it sees the encoding, all four languages and the OCR flag just written.
            settings.UpdateOutputParameters();
        }
    }
}
