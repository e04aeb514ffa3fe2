/*
 * Backs an editing panel that maps a stored OutputPdfSettings object to bindable properties and
 * back. The constructor fills the choice lists and certificates, sets itself as DataContext and
 * builds the XAML controls. BeginEdit copies each stored value into a property or control and then
 * runs Refresh. EndEdit reverses each mapping and finishes with UpdateOutputParameters. Refresh
 * runs after every selection, check or password change and recomputes which controls are enabled
 * or flagged invalid. The string choices in Types and Versions must match the literals used by
 * both mapping methods, or a value will not round-trip.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using WPFLocalizeExtension.Engine;
using IPSxCore;
using RenvaVel;
using DraneTia;
using IPSxCore.Expression;

namespace IdrsProcessing
{
    public partial class OutputPdfiHQCControl : RenvaVel.EditableControl
    {
        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; OnPropertyChanged("Type"); }
        }
        /// <summary>
        /// Item source for the level choice; BeginEdit and EndEdit compare Type against these exact
        /// strings.
        /// </summary>
        private readonly ObservableCollection<string> _types = new ObservableCollection<string>();
        public ObservableCollection<string> Types
        {
            get { return _types; }
        }

        private string _version;
        public string Version
        {
            get { return _version; }
            set { _version = value; OnPropertyChanged("Version"); }
        }
        private readonly ObservableCollection<string> _versions = new ObservableCollection<string>();
        /// <summary>
        /// Version labels whose spelling must match the chains in BeginEdit, EndEdit, IsPdfa and
        /// IsPdfa3, since all of them compare raw strings.
        /// </summary>
        public ObservableCollection<string> Versions { get { return _versions; } }

        /// <summary>
        /// Scale from 1 to 9, starting at 5; BeginEdit and EndEdit map each step to one
        /// CompressionQuality value.
        /// </summary>
        private int _quality = 5;
        public int Quality
        {
            get { return _quality; }
            // Raises QualityDisplay as well, so the bound label follows the slider without its own
            // notification.
            set { _quality = value; OnPropertyChanged("Quality"); OnPropertyChanged("QualityDisplay"); }
        }
        public string QualityDisplay
        {
            get
            {
                // Values 1 to 8 each have a label; 9 and any out-of-range value fall through to
                // MaximalQuality, the same way EndEdit maps them to COMPRESSION_QUALITY_MAX.
                switch (_quality)
                {
                    case 1: return Babl.GetString("MinimalSize");
                    case 2: return Babl.GetString("VerySmallSize");
                    case 3: return Babl.GetString("SmallSize");
                    case 4: return Babl.GetString("FavorSizeOverQuality");
                    case 5: return Babl.GetString("Medium");
                    case 6: return Babl.GetString("FavorQualityOverSize");
                    case 7: return Babl.GetString("HighQuality");
                    case 8: return Babl.GetString("VeryHighQuality");
                }
                return Babl.GetString("MaximalQuality");
            }
        }

        private bool _imageOnly;
        public bool ImageOnly
        {
            get { return _imageOnly; }
            set { _imageOnly = value; OnPropertyChanged("ImageOnly"); }
        }

        private bool _createBookmarks;
        public bool CreateBookmarks
        {
            get { return _createBookmarks; }
            set { _createBookmarks = value; OnPropertyChanged("CreateBookmarks"); }
        }

        private bool exportFullOcr;
        public bool ExportFullOCR
        {
            get { return exportFullOcr; }
            set { exportFullOcr = value; OnPropertyChanged("ExportFullOCR"); }
        }

        private int _jpegQuality = 128;
        public int JpegQuality
        {
            get { return _jpegQuality; }
            set { _jpegQuality = value; OnPropertyChanged("JpegQuality"); }
        }

        /// <summary>
        /// MaxDocumentSizeDefault serves as the "no limit" sentinel here, while the stored settings
        /// use 0 for that case; BeginEdit and EndEdit convert between the two.
        /// </summary>
        private int maxFileSize = OutputSettings.MaxDocumentSizeDefault;
        public int MaxFileSize
        {
            get { return maxFileSize; }
            // Also notifies MaxFileSizeString so the shown text changes with the number.
            set { maxFileSize = value; OnPropertyChanged("MaxFileSize"); OnPropertyChanged("MaxFileSizeString"); }
        }
        public string MaxFileSizeString
        {
            get
            {
                // Example: 25 shows "25 MB", while the sentinel shows the localized "Unlimited"
                // rather than a number.
                if (MaxFileSize == OutputSettings.MaxDocumentSizeDefault)
                    return Babl.GetString("Unlimited");
                else return string.Format("{0} MB", MaxFileSize);
            }
        }

        private StringExpression _title;
        public StringExpression Title
        {
            // Created on first read so callers never get null; BeginEdit depends on this when it
            // assigns Title.Expression directly.
            get { return _title ?? (_title = new StringExpression()); }
            set { _title = value; OnPropertyChanged("Title"); }
        }
        private StringExpression _subject;
        public StringExpression Subject
        {
            get { return _subject ?? (_subject = new StringExpression()); }
            set { _subject = value; OnPropertyChanged("Subject"); }
        }
        private StringExpression _author;
        public StringExpression Author
        {
            get { return _author ?? (_author = new StringExpression()); }
            set { _author = value; OnPropertyChanged("Author"); }
        }
        private StringExpression _keywords;
        public StringExpression Keywords
        {
            get { return _keywords ?? (_keywords = new StringExpression()); }
            set { _keywords = value; OnPropertyChanged("Keywords"); }
        }

        /// <summary>
        /// Filled by settings.GetCertificates in the constructor and shown in ctlCertificate; its
        /// positions are offset by one from the index passed to SetCertificate in EndEdit.
        /// </summary>
        private ObservableCollection<string> certificates = new ObservableCollection<string>();
        public ObservableCollection<string> Certificates
        {
            get { return certificates; }
        }

        private bool _embedIndexes;
        public bool EmbedIndexes
        {
            get { return _embedIndexes; }
            set { _embedIndexes = value; OnPropertyChanged("EmbedIndexes"); }
        }
        /// <summary>
        /// Edited in place by the dialog that EditFormat opens, then stored back by EndEdit.
        /// </summary>
        private OutputIndexingXmlSettings _indexingSettings;
        public OutputIndexingXmlSettings IndexingSettings
        {
            get { return _indexingSettings; }
            set { _indexingSettings = value; OnPropertyChanged("IndexingSettings"); }
        }

        private OutputPdfSettings settings;

        public OutputPdfSettings Settings
        {
            get { return settings; }
        }

        public OutputPdfiHQCControl(OutputPdfSettings settings)
        {
            this.settings = settings;
            _types.Add("Level I");
            // The three higher levels are offered only when Feature.HasIhqc() is true; otherwise
            // "Level I" is the only choice.
            if (Feature.HasIhqc())
            {
                _types.Add("Level II_a");
                _types.Add("Level II_b");
                _types.Add("Level III");
            }
            _versions.Add("1.4");
            _versions.Add("1.4.A1a");
            _versions.Add("1.4.A1b");
            _versions.Add("1.5");
            _versions.Add("1.6");
            _versions.Add("1.7");
            _versions.Add("1.7.A2a");
            _versions.Add("1.7.A2b");
            _versions.Add("1.7.A2u");
            _versions.Add("1.7.A3a");
            _versions.Add("1.7.A3b");
            _versions.Add("1.7.A3u");
            _versions.Add("1.7.3");
            _versions.Add("1.7.5");
            _versions.Add("1.7.8");
            // The returned index is the certificate to preselect; it is applied only after
            // InitializeComponent has created ctlCertificate.
            int index = settings.GetCertificates(ref certificates);
            // Set before InitializeComponent so the XAML bindings resolve against this control's
            // properties as they are created.
            this.DataContext = this;
            InitializeComponent();
            // These combo boxes are filled in code, so this must follow InitializeComponent, which
            // creates the named fields.
            ctlPrintingAllowed.ItemsSource = settings.PrintingAllowedValues;
            ctlPrintingAllowed.SelectedIndex = settings.PrintingAllowed;
            ctlChangesAllowed.ItemsSource = settings.ChangesAllowedValues;
            ctlChangesAllowed.SelectedIndex = settings.ChangesAllowed;
            ctlCertificate.ItemsSource = certificates;
            ctlCertificate.SelectedIndex = index;
            SetCommandBindings();
        }

        private void SetCommandBindings()
        {
            // Ties the shared FormatSettings command to EditFormat, with CanEditFormat deciding
            // when it is available.
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.FormatSettings.Command, EditFormat, CanEditFormat));
        }

        private void CanEditFormat(object sender, CanExecuteRoutedEventArgs e)
        {
            // The format editor applies only while indexes are embedded; Refresh clears
            // EmbedIndexes for any version that is not PDF/A-3, which disables the command too.
            if (IndexingSettings == null || !EmbedIndexes)
            {
                e.CanExecute = false;
                return;
            }
            // Only XML and CSV formats have an editor; any other value, null included, leaves the
            // command disabled.
            switch (IndexingSettings.Format)
            {
                case "XML":
                case "CSV":
                    e.CanExecute = true;
                    break;
                default:
                    e.CanExecute = false;
                    break;
            }
        }

        private void EditFormat(object sender, RoutedEventArgs e)
        {
            PluginFactory factory;
            // If the OutputIndexingXml plugin is not registered, the command does nothing and
            // shows no message.
            if ((factory = PluginManager.GetFactory("OutputIndexingXml")) == null)
                return;
            // The plugin UI receives IndexingSettings itself, so changes made in the dialog act on
            // that object directly; EndEdit then stores the same reference in settings.
            ContentDialog dlg = new ContentDialog((UserControl)factory.CreateUserInterface(IndexingSettings, "IPSxOutputIndexingXmlControl"),
                Babl.GetString("Settings"), ScrollBarVisibility.Auto, ScrollBarVisibility.Disabled, true, true) {
                Owner = Application.Current.MainWindow,
                Width = 580,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.Height
            };
            // Modal: control returns here only once the dialog closes, and its result is not
            // checked.
            dlg.ShowDialog();
        }

        public override void BeginEdit()
        {
            ctrlLanguages.SetLanguages(
                settings.PrimaryLanguage,
                settings.SecondaryLanguage,
                settings.ThirdLanguage,
                settings.FourthLanguage);
            // Compression levels without a listed label, including a level 1, fall back to "Level
            // II_a". The Types list holds that string only when Feature.HasIhqc() is true.
            if (settings.OutputIhqcSettings.CompressionLevel == IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_0_NONE)
                Type = "Level I";
            else if (settings.OutputIhqcSettings.CompressionLevel == IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_2)
                Type = "Level II_a";
            else if (settings.OutputIhqcSettings.CompressionLevel == IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_3)
                Type = "Level II_b";
            else if (settings.OutputIhqcSettings.CompressionLevel == IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_4)
                Type = "Level III";
            else Type = "Level II_a";
            // Any version not listed here shows as "1.7", so opening and saving the panel without
            // changes rewrites such a version as PDF_VERSION17.
            if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION14)
                Version = "1.4";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION14_PDFA1A)
                Version = "1.4.A1a";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION14_PDFA1B)
                Version = "1.4.A1b";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION15)
                Version = "1.5";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION16)
                Version = "1.6";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17)
                Version = "1.7";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_PDFA2A)
                Version = "1.7.A2a";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_PDFA2B)
                Version = "1.7.A2b";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_PDFA2U)
                Version = "1.7.A2u";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_PDFA3A)
                Version = "1.7.A3a";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_PDFA3B)
                Version = "1.7.A3b";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_PDFA3U)
                Version = "1.7.A3u";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_3)
                Version = "1.7.3";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_5)
                Version = "1.7.5";
            else if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION17_8)
                Version = "1.7.8";
            else Version = "1.7";
            // This switch has no default case: a quality factor not listed keeps Quality at its
            // current value, 5 on a fresh control.
            switch (settings.OutputIhqcSettings.QualityFactor)
            {
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_MIN:
                    Quality = 1; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_VERYLOW:
                    Quality = 2; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_LOW:
                    Quality = 3; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_CVALUE:
                    Quality = 4; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_MEDIUM:
                    Quality = 5; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_LVALUE:
                    Quality = 6; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_HIGH:
                    Quality = 7; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_VERYHIGH:
                    Quality = 8; break;
                case IDRSNET.CompressionQuality.COMPRESSION_QUALITY_MAX:
                    Quality = 9; break;
            }
            // Only REFERENCE counts as bookmarks on; every other mode loads as false, and EndEdit
            // then writes NONE.
            CreateBookmarks = (settings.BookmarksMode == IPSxCore.iDRS.eBookmarksMode.REFERENCE);
            ImageOnly = settings.ImageOnly;
            ExportFullOCR = settings.ExportOcr;
            JpegQuality = settings.OutputCommonSettings.JpegQualityFactor;
            Title.Expression = settings.OutputMetaDatasSettings.Title;
            Subject.Expression = settings.OutputMetaDatasSettings.Subject;
            Author.Expression = settings.OutputMetaDatasSettings.Author;
            Keywords.Expression = settings.OutputMetaDatasSettings.Keywords;
            // A stored 0 becomes the sentinel, so MaxFileSizeString shows "Unlimited".
            MaxFileSize = settings.MaxDocumentSize == 0 ? OutputSettings.MaxDocumentSizeDefault : settings.MaxDocumentSize;
            EmbedIndexes = settings.EmbedIndexes;
            IndexingSettings = settings.PdfOutputIndexingSettings;
            // Refresh must run last so enabled states match the loaded version. It can also undo a
            // loaded value: with EmbedIndexes true and version "1.7", it sets EmbedIndexes back to
            // false.
            Refresh();
}

        public override void EndEdit()
        {
            // FirstOrDefault gives null if no PdfTypeEx has the code "ihqc".
            settings.PdfTypeEx = PdfTypeEx.All.FirstOrDefault(x => x.Code == "ihqc");
            // A _version string not listed here, null included, leaves settings.Version as it was,
            // unlike BeginEdit, which falls back to "1.7".
            if (_version == "1.4")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION14;
            else if (_version == "1.4.A1a")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION14_PDFA1A;
            else if (_version == "1.4.A1b")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION14_PDFA1B;
            else if (_version == "1.5")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION15;
            else if (_version == "1.6")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION16;
            else if (_version == "1.7")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17;
            else if (_version == "1.7.A2a")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_PDFA2A;
            else if (_version == "1.7.A2b")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_PDFA2B;
            else if (_version == "1.7.A2u")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_PDFA2U;
            else if (_version == "1.7.A3a")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_PDFA3A;
            else if (_version == "1.7.A3b")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_PDFA3B;
            else if (_version == "1.7.A3u")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_PDFA3U;
            else if (_version == "1.7.3")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_3;
            else if (_version == "1.7.5")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_5;
            else if (_version == "1.7.8")
                settings.Version = IDRSNET.PdfVersion.PDF_VERSION17_8;

            // Starts at no compression, so "Level I" and any unmatched type both save as
            // IHQC_LEVEL_0_NONE.
            IPSxCore.iDRS.eCompressionLevel level = IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_0_NONE;
            if (_type == "Level II_a")
                level = IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_2;
            if (_type == "Level II_b")
                level = IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_3;
            if (_type == "Level III")
                level = IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_4;
            // Reads settings.Version, which the chain above has just written, so the version
            // mapping must come first. Example: Level III with "1.4.A1b" is saved as
            // IHQC_LEVEL_0_NONE.
            if (settings.Version == IDRSNET.PdfVersion.PDF_VERSION14_PDFA1B || settings.Version == IDRSNET.PdfVersion.PDF_VERSION14_PDFA1A)
                level = IPSxCore.iDRS.eCompressionLevel.IHQC_LEVEL_0_NONE;
            settings.OutputIhqcSettings.CompressionLevel = level;
            IDRSNET.CompressionQuality qualityfactor;
            // Reverses the BeginEdit mapping; any value outside 1 to 8 becomes
            // COMPRESSION_QUALITY_MAX.
            switch (_quality)
            {
                case 1:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_MIN; break;
                case 2:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_VERYLOW; break;
                case 3:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_LOW; break;
                case 4:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_CVALUE; break;
                case 5:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_MEDIUM; break;
                case 6:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_LVALUE; break;
                case 7:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_HIGH; break;
                case 8:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_VERYHIGH; break;
                default:
                    qualityfactor = IDRSNET.CompressionQuality.COMPRESSION_QUALITY_MAX; break;
            }
            settings.OutputIhqcSettings.QualityFactor = qualityfactor;
            IPSxCore.iDRS.eBookmarksMode m = CreateBookmarks ?
                IPSxCore.iDRS.eBookmarksMode.REFERENCE :
                IPSxCore.iDRS.eBookmarksMode.NONE;
            settings.BookmarksMode = m;
            settings.ImageOnly = ImageOnly;
            settings.ExportOcr = ExportFullOCR;
            // The cast keeps only the low eight bits in the default unchecked context, so 300
            // would be stored as 44. The default of 128 fits.
            settings.OutputCommonSettings.JpegQualityFactor = (byte)JpegQuality;
            // Password text is copied whatever the state of the enable checkboxes.
            settings.OpenPassword = ctlOpenPassword.Text;
            settings.EditPassword = ctlEditPassword.Text;
            settings.PrintingAllowed = ctlPrintingAllowed.SelectedIndex;
            settings.ChangesAllowed = ctlChangesAllowed.SelectedIndex;
            // The list position is lowered by one before it is stored. Example: selecting the
            // third entry (index 2) passes 1.
            settings.SetCertificate(ctlCertificate.SelectedIndex - 1);
            // Metadata goes through SetOption under "MetaDatas.*" keys, while BeginEdit reads it
            // from OutputMetaDatasSettings.
            settings.SetOption("MetaDatas.Title", Title.Expression);
            settings.SetOption("MetaDatas.Subject", Subject.Expression);
            settings.SetOption("MetaDatas.Author", Author.Expression);
            settings.SetOption("MetaDatas.Keywords", Keywords.Expression);
            settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
            settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
            settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
            settings.FourthLanguage = ctrlLanguages.FourthLanguage;
            // Reverses the conversion in BeginEdit: the sentinel is stored as 0. A size the user
            // typed that equals the sentinel is stored as 0 as well.
            settings.MaxDocumentSize = MaxFileSize == OutputSettings.MaxDocumentSizeDefault ? 0 : MaxFileSize;
            settings.EmbedIndexes = EmbedIndexes;
            settings.PdfOutputIndexingSettings = IndexingSettings;
            // Called after every field has been written, so it sees the complete new state.
            settings.UpdateOutputParameters();
        }

        public override bool CanAccept()
        {
            // An enabled open password must be non-empty and differ from the edit password.
            // Example: both set to "abc" blocks accepting. Refresh marks the same cases with the
            // InvalidValue brush.
            if ((bool)OpenPasswordEnabled.IsChecked)
            {
                if (string.IsNullOrEmpty(ctlOpenPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text)
                {
                    return false;
                }
            }
            // Same rule for the edit password, so two equal non-empty passwords fail whichever box
            // is checked.
            if ((bool)EditPasswordEnabled.IsChecked)
            {
                if (string.IsNullOrEmpty(ctlEditPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text)
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsPdfa()
        {
            // PDF/A-1 and PDF/A-2 labels; PDF/A-3 labels are handled by IsPdfa3 and do not disable
            // passwords.
            return Version == "PDF/A" || Version == "1.4.A1a" || Version == "1.4.A1b" || Version == "1.7.A2a" || Version == "1.7.A2b" || Version == "1.7.A2u";
        }

        private bool IsPdfa3()
        {
            return Version == "1.7.A3a" || Version == "1.7.A3b" || Version == "1.7.A3u";
        }

        private void Refresh()
        {
            // Returns early while the password boxes are not yet created, so it does nothing until
            // InitializeComponent has set them.
            if (ctlOpenPassword == null || ctlEditPassword == null)
                return;
            // For PDF/A-1 and PDF/A-2 versions the password checkboxes are locked, and the boxes
            // and permission lists below are disabled.
            OpenPasswordEnabled.IsEnabled = !IsPdfa();
            EditPasswordEnabled.IsEnabled = !IsPdfa();
            // Enabled state comes from the settings flags combined with the version; the checkbox
            // state is not read here.
            bool openPasswordsEnabled = settings.OpenPasswordEnabled && !IsPdfa();
            bool editPasswordsEnabled = settings.EditPasswordEnabled && !IsPdfa();
            if (ctlOpenPassword != null)
                ctlOpenPassword.IsEnabled = openPasswordsEnabled;
            if (ctlEditPassword != null)
                ctlEditPassword.IsEnabled = editPasswordsEnabled;
            if (ctlChangesAllowed != null)
                ctlChangesAllowed.IsEnabled = editPasswordsEnabled;
            if (ctlPrintingAllowed != null)
                ctlPrintingAllowed.IsEnabled = editPasswordsEnabled;
            if (EnableText != null)
            {
                // Copying can be enabled only while text access is enabled and checked. Unchecked
                // also clears EnableCopy when EnableText is cleared.
                EnableText.IsEnabled = editPasswordsEnabled;
                if (EnableCopy != null)
                    EnableCopy.IsEnabled = editPasswordsEnabled && (bool)EnableText.IsChecked;
            }
            // The checks match CanAccept, so a red background marks a state that would keep
            // CanAccept false.
            ctlOpenPassword.Background = (bool)OpenPasswordEnabled.IsChecked && (string.IsNullOrEmpty(ctlOpenPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text) ? (Brush)this.FindResource("InvalidValue") : Brushes.Transparent;
            ctlEditPassword.Background = (bool)EditPasswordEnabled.IsChecked && (string.IsNullOrEmpty(ctlEditPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text) ? (Brush)this.FindResource("InvalidValue") : Brushes.Transparent;
            if (tabIndexes != null)
            {
                // Index embedding is offered only for the three PDF/A-3 versions.
                tabIndexes.IsEnabled = IsPdfa3();
            }
            if (!IsPdfa3())
                EmbedIndexes = false;
        }

        /// <summary>
        /// Each handler below reruns Refresh, so validation and enabled states follow every user
        /// change.
        /// </summary>
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Refresh();
        }

        private void Checked(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        private void Unchecked(object sender, RoutedEventArgs e)
        {
            // Clearing text access also clears copy permission, so copying is never left checked
            // while text access is off.
            if (sender == EnableText)
                EnableCopy.IsChecked = false;
            Refresh();
        }

        private void PasswordChanged(object sender, TextChangedEventArgs e)
        {
            Refresh();
        }

        private void ListIndexesFormats_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Writes the format into the stored settings object right away, not on EndEdit.
            // CanEditFormat reads IndexingSettings.Format, which after BeginEdit is the same
            // object.
            Settings.PdfOutputIndexingSettings.Format = ListIndexesFormats.SelectedItem as string;
        }
    }
}
