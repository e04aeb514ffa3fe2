/*
 * Provides the editing panel for PDF output settings: it copies an OutputPdfSettings object into
 * bindable properties, lets the user change them, and writes them back. BeginEdit loads values
 * from settings, turns stored codes and enums into the display strings used by the combo boxes,
 * and then calls Refresh. Refresh keeps dependent options in line with the chosen type and version
 * whenever a selection, check box or password changes. EndEdit maps the strings back, reads
 * password and permission controls directly, and finishes with UpdateOutputParameters. CanAccept
 * decides whether the password choices can be accepted.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using IdrsProcessing;
using IDRSNET;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using IPSxCore.iDRS;
using DraneTia;
using WPFLocalizeExtension.Engine;

namespace IdrsProcessing
{
    /// <summary>
    /// Logique d'interaction pour OutputPdfControl.xaml
    /// </summary>
    public partial class OutputPdfControl: EditableControl
    {
        /// <summary>
        /// Fixed display strings for the type and version combo boxes, filled once in the
        /// constructor; BeginEdit, EndEdit and Refresh compare against these exact strings, so
        /// renaming one means changing every comparison too.
        /// </summary>
        ObservableCollection<string> types = new ObservableCollection<string>();
        ObservableCollection<string> versions = new ObservableCollection<string>();

        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; OnPropertyChanged("Type"); }
        }
        public ObservableCollection<string> Types { get { return types; } }

        private string version;
        public string Version
        {
            get { return version; }
            set { version = value; OnPropertyChanged("Version"); }
        }
        public ObservableCollection<string> Versions { get { return versions; } }
        
        private bool createBookmarks;
        public bool CreateBookmarks
        {
            get { return createBookmarks; }
            set { createBookmarks = value; OnPropertyChanged("CreateBookmarks"); }
        }

        private bool jpeg2000Compression;
        public bool JPEG2000Compression
        {
            get { return jpeg2000Compression; }
            set { jpeg2000Compression = value; OnPropertyChanged("JPEG2000Compression"); }
        }

        private bool embedFonts;
        public bool EmbedFonts
        {
            get { return embedFonts; }
            set { embedFonts = value; OnPropertyChanged("EmbedFonts"); }
        }

        private bool exportFullOcr;
        public bool ExportFullOCR
        {
            get { return exportFullOcr; }
            set { exportFullOcr = value; OnPropertyChanged("ExportFullOCR"); }
        }

        /// <summary>
        /// Starts at 128 until BeginEdit loads the stored quality factor.
        /// </summary>
        private int jpegQuality = 128;
        public int JpegQuality
        {
            get { return jpegQuality; }
            set { jpegQuality = value; OnPropertyChanged("JpegQuality"); }
        }

        /// <summary>
        /// The default value doubles as the "no limit" marker: BeginEdit turns a stored 0 into it,
        /// and EndEdit turns it back into 0.
        /// </summary>
        private int maxFileSize = OutputSettings.MaxDocumentSizeDefault;

        public int MaxFileSize
        {
            get { return maxFileSize; }
            set {
                maxFileSize = value;
                OnPropertyChanged(nameof(MaxFileSize));
                OnPropertyChanged(nameof(MaxFileSizeString));
            }
        }

        /// <summary>
        /// Read-only text for the size display, refreshed by the MaxFileSize setter. With
        /// MaxFileSize 50 it gives "50 MB"; with the default marker it gives the localized
        /// "Unlimited" string.
        /// </summary>
        public string MaxFileSizeString
        {
            get { return MaxFileSize != OutputSettings.MaxDocumentSizeDefault ? string.Format("{0} MB",MaxFileSize) : Babl.GetString("Unlimited"); }
        }

        StringExpression title;
        public StringExpression Title
        {
            // Created lazily so BeginEdit can assign Title.Expression without checking for null;
            // the same applies to Subject, Author and Keywords.
            get { return title ?? (title = new StringExpression()); }
            set { title = value; OnPropertyChanged("Title"); }
        }

        StringExpression subject;
        public StringExpression Subject
        {
            get { return subject ?? (subject = new StringExpression()); }
            set { subject = value; OnPropertyChanged("Subject"); }
        }

        StringExpression author;
        public StringExpression Author
        {
            get { return author ?? (author = new StringExpression()); }
            set { author = value; OnPropertyChanged("Author"); }
        }

        StringExpression keywords;
        public StringExpression Keywords
        {
            get { return keywords ?? (keywords = new StringExpression()); }
            set { keywords = value; OnPropertyChanged("Keywords"); }
        }

        /// <summary>
        /// Filled by settings.GetCertificates in the constructor and used as the certificate
        /// combo's item source.
        /// </summary>
        ObservableCollection<string> certificates = new ObservableCollection<string>();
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

        private OutputIndexingXmlSettings _indexingSettings;
        public OutputIndexingXmlSettings IndexingSettings
        {
            get { return _indexingSettings; }
            set { _indexingSettings = value; OnPropertyChanged("IndexingSettings"); }
        }

        OutputPdfSettings settings;

        public OutputPdfSettings Settings
        {
            get { return settings; }
        }

        public OutputPdfControl(OutputPdfSettings settings)
        {
            // The type and version lists must be filled before InitializeComponent runs so the
            // bound combo boxes already have their items.
            this.settings = settings;
            
            types.Add("Image");
            types.Add("ImageText");
            types.Add("TextImage");
            types.Add("Text");

            versions.Add("1.4");
            versions.Add("1.4.A1a");
            versions.Add("1.4.A1b");
            versions.Add("1.5");
            versions.Add("1.6");
            versions.Add("1.7");
            versions.Add("1.7.A2a");
            versions.Add("1.7.A2b");
            versions.Add("1.7.A2u");
            versions.Add("1.7.A3a");
            versions.Add("1.7.A3b");
            versions.Add("1.7.A3u");
            versions.Add("1.7.3");
            versions.Add("1.7.5");
            versions.Add("1.7.8");

            // GetCertificates fills the list passed by reference and returns the position to
            // preselect, which is applied after the controls exist.
            var index = settings.GetCertificates(ref certificates);
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this control as soon as they load.
            DataContext = this;
            
            InitializeComponent();

            // The permission combos hold plain indexes: the stored integer selects the entry, and
            // EndEdit saves SelectedIndex back.
            ctlPrintingAllowed.ItemsSource = settings.PrintingAllowedValues;
            ctlPrintingAllowed.SelectedIndex = settings.PrintingAllowed;

            ctlChangesAllowed.ItemsSource = settings.ChangesAllowedValues;
            ctlChangesAllowed.SelectedIndex = settings.ChangesAllowed;

            ctlCertificate.ItemsSource = certificates;
            ctlCertificate.SelectedIndex = index;

            SetCommandBindings();
        }

        #region Commands

        /// <summary>
        /// Connects the FormatSettings command to this control, so any element that raises it runs
        /// EditFormat, and CanEditFormat decides whether that element is enabled.
        /// </summary>
        void SetCommandBindings()
        {
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(
                Commands.FormatSettings.Command, new System.Windows.Input.ExecutedRoutedEventHandler(EditFormat), new System.Windows.Input.CanExecuteRoutedEventHandler(CanEditFormat)));
        }

        /// <summary>
        /// The command is available only when indexing settings exist, embedding is switched on and
        /// the format is "XML" or "CSV"; for any other format, including null, it is disabled.
        /// </summary>
        private void CanEditFormat(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (IndexingSettings == null || !EmbedIndexes)
            {
                e.CanExecute = false;
                return;
            }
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
            // The editor comes from the plugin registered as "OutputIndexingXml"; if no such
            // factory exists the command does nothing.
            var factory = PluginManager.GetFactory("OutputIndexingXml");
            if (factory == null)
                return;


            // The current IndexingSettings object is handed to the plugin's editor, and the dialog
            // result is not checked afterward.
            var child = (UserControl)factory.CreateUserInterface(IndexingSettings, "IPSxOutputIndexingXmlControl");
            var container = new ContentDialog(child, Babl.GetString("Settings"), System.Windows.Controls.ScrollBarVisibility.Auto, System.Windows.Controls.ScrollBarVisibility.Disabled, true, true, true, false, null, true)
            {
                Owner = Application.Current.MainWindow,
                Width = 580,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.Height
            };

            container.ShowDialog();
        }

        #endregion

        #region EditableControl implementation

        public override void BeginEdit()
        {
            // Four language slots are passed in a fixed order, primary to fourth, and EndEdit
            // reads them back in the same order.
            ctrlLanguages.SetLanguages(new int[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });

            // Stored type codes become display names; "image_fast_text" also shows as "ImageText",
            // so saving it again stores "imagetext". Any code not listed falls back to
            // "TextImage".
            if (settings.PdfTypeEx.Code == "text") 
                Type = "Text";
            else if (settings.PdfTypeEx.Code == "image") 
                Type = "Image";
            else if (settings.PdfTypeEx.Code == "imagetext") 
                Type = "ImageText";
            else if (settings.PdfTypeEx.Code == "image_fast_text") 
                Type = "ImageText";
            else
                Type = "TextImage";

            // Each enum value maps to the version string that EndEdit maps back to the same value;
            // an unlisted value shows as "1.7".
            if (settings.Version == PdfVersion.Version_14) Version = "1.4";
            else if (settings.Version == PdfVersion.Version_14_A1_B) Version = "1.4.A1a";
            else if (settings.Version == PdfVersion.Version_14_A1_2) Version = "1.4.A1b";
            else if (settings.Version == PdfVersion.Version_15) Version = "1.5";
            else if (settings.Version == PdfVersion.Version_16) Version = "1.6";
            else if (settings.Version == PdfVersion.Version_17) Version = "1.7";
            else if (settings.Version == PdfVersion.Version_17_A2_A) Version = "1.7.A2a";
            else if (settings.Version == PdfVersion.Version_17_A2_B) Version = "1.7.A2b";
            else if (settings.Version == PdfVersion.Version_17_A2_U) Version = "1.7.A2u";
            else if (settings.Version == PdfVersion.Version_17_A3_A) Version = "1.7.A3a";
            else if (settings.Version == PdfVersion.Version_17_A3_B) Version = "1.7.A3b";
            else if (settings.Version == PdfVersion.Version_17_A3_U) Version = "1.7.A3u";
            else if (settings.Version == PdfVersion.Version_17_3) Version = "1.7.3";
            else if (settings.Version == PdfVersion.Version_17_5) Version = "1.7.5";
            else if (settings.Version == PdfVersion.Version_17_8) Version = "1.7.8";
            else Version = "1.7";

            CreateBookmarks = settings.BookmarksMode == eBookmarksMode.BOOKMARK_MODE_TOC;
            EmbedFonts = settings.EmbedFont;
            ExportFullOCR = settings.ExportOcr;
            JpegQuality = settings.OutputCommonSettings.JpegQualityFactor;
            JPEG2000Compression = settings.UseJpeg2000;
            Title.Expression = settings.OutputMetaDatasSettings.Title;
            Subject.Expression = settings.OutputMetaDatasSettings.Subject;
            Author.Expression = settings.OutputMetaDatasSettings.Author;
            Keywords.Expression = settings.OutputMetaDatasSettings.Keywords;
            // A stored size of 0 means no limit and is shown as the default marker.
            MaxFileSize = settings.MaxDocumentSize == 0 ? OutputSettings.MaxDocumentSizeDefault : settings.MaxDocumentSize;

            EmbedIndexes = settings.EmbedIndexes;
            IndexingSettings = settings.PdfOutputIndexingSettings;

            // Refresh runs after every property is loaded because it may override values, for
            // example forcing EmbedFonts on for the PDF/A versions in IsPdfa.
            Refresh();
        }

        public override void EndEdit()
        {
            // Starts as "image" so that an unrecognized type string still produces a code.
            string pdf_type_ex = "image";
            if (type == "Image")
                pdf_type_ex = "image";
            else if (type == "ImageText")
                pdf_type_ex = "imagetext";
            else if (type == "TextImage")
                pdf_type_ex = "textimage";
            else if (type == "Text")
                pdf_type_ex = "text";

            // FirstOrDefault yields null when no PdfTypeEx entry has the code.
            settings.PdfTypeEx = PdfTypeEx.All.FirstOrDefault(x => x.Code == pdf_type_ex);

            // A version string matching none of these leaves settings.Version at its previous
            // value.
            if (version == "1.4") settings.Version = PdfVersion.Version_14;
            else if (version == "1.4.A1a") settings.Version = PdfVersion.Version_14_A1_B;
            else if (version == "1.4.A1b") settings.Version = PdfVersion.Version_14_A1_2;
            else if (version == "1.5") settings.Version = PdfVersion.Version_15;
            else if (version == "1.6") settings.Version = PdfVersion.Version_16;
            else if (version == "1.7") settings.Version = PdfVersion.Version_17;
            else if (version == "1.7.A2a") settings.Version = PdfVersion.Version_17_A2_A;
            else if (version == "1.7.A2b") settings.Version = PdfVersion.Version_17_A2_B;
            else if (version == "1.7.A2u") settings.Version = PdfVersion.Version_17_A2_U;
            else if (version == "1.7.A3a") settings.Version = PdfVersion.Version_17_A3_A;
            else if (version == "1.7.A3b") settings.Version = PdfVersion.Version_17_A3_B;
            else if (version == "1.7.A3u") settings.Version = PdfVersion.Version_17_A3_U;
            else if (version == "1.7.3") settings.Version = PdfVersion.Version_17_3;
            else if (version == "1.7.5") settings.Version = PdfVersion.Version_17_5;
            else if (version == "1.7.8") settings.Version = PdfVersion.Version_17_8;

            eBookmarksMode bookmarks_mode = CreateBookmarks ? eBookmarksMode.BOOKMARK_MODE_TOC : eBookmarksMode.BOOKMARK_MODE_NONE;
            settings.BookmarksMode = bookmarks_mode;
            settings.EmbedFont = EmbedFonts;
            settings.ExportOcr = ExportFullOCR;
            settings.UseJpeg2000 = JPEG2000Compression;
            // The same quality number feeds both the JPEG2000 value and the JPEG factor. The byte
            // cast keeps only the low 8 bits: 128 stays 128, while 300 would become 44.
            settings.J2kCompressionValue = JpegQuality;
            settings.OutputCommonSettings.JpegQualityFactor = (byte)JpegQuality;
            // Passwords and permissions come straight from the controls rather than from bound
            // properties, and are saved whether or not their check boxes are ticked.
            settings.OpenPassword = ctlOpenPassword.Text;
            settings.EditPassword = ctlEditPassword.Text;
            settings.PrintingAllowed = ctlPrintingAllowed.SelectedIndex;
            settings.ChangesAllowed = ctlChangesAllowed.SelectedIndex;
            // One is subtracted from the combo position, so position 0 is passed as -1 and
            // position 1 as certificate 0.
            settings.SetCertificate(ctlCertificate.SelectedIndex - 1);
            settings.SetOption("MetaDatas.Title", Title.Expression);
            settings.SetOption("MetaDatas.Subject", Subject.Expression);
            settings.SetOption("MetaDatas.Author", Author.Expression);
            settings.SetOption("MetaDatas.Keywords", Keywords.Expression);
            settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
            settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
            settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
            settings.FourthLanguage = ctrlLanguages.FourthLanguage;
            // The default marker is stored back as 0, the reverse of BeginEdit.
            settings.MaxDocumentSize = MaxFileSize == OutputSettings.MaxDocumentSizeDefault ? 0 : MaxFileSize;

            settings.EmbedIndexes = EmbedIndexes;
            settings.PdfOutputIndexingSettings = IndexingSettings;

            // Called last, after every field above has been assigned.
            settings.UpdateOutputParameters();
        }

        /// <summary>
        /// For each password box that is ticked, the password must be non-empty and differ from the
        /// other password. For example, open "a" with edit "a" fails, while open "a" with an empty,
        /// unticked edit password passes.
        /// </summary>
        public override bool CanAccept()
        {
            if (OpenPasswordEnabled.IsChecked.Value == true)
            {
                if (string.IsNullOrEmpty(ctlOpenPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text)
                    return false;
            }
            if (EditPasswordEnabled.IsChecked.Value == true)
            {
                if (string.IsNullOrEmpty(ctlEditPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the version strings treated as PDF/A here; the A3 variants are handled separately
        /// by IsPdfa3.
        /// </summary>
        private bool IsPdfa()
        {
            return Version == "PDF/A" || Version == "1.4.A1a" || Version == "1.4.A1b" || Version == "1.7.A2a" || Version == "1.7.A2b" || Version == "1.7.A2u";
        }

        private bool IsPdfa3()
        {
            return Version == "1.7.A3a" || Version == "1.7.A3b" || Version == "1.7.A3u";
        }

        /// <summary>
        /// Event handlers wired in XAML can run while InitializeComponent is still assigning the
        /// named fields, so this returns early until both password boxes exist.
        /// </summary>
        private void Refresh()
        {
            if (ctlOpenPassword == null || ctlEditPassword == null)
                return;

            // JPEG2000 is offered only for versions outside the IsPdfa list, other than "1.4", and
            // for types that include images.
            ctlJPEG2000Compression.IsEnabled = !IsPdfa() && Version != "1.4" && Type != "Text";

            lblJpegQuality.IsEnabled = Type != "Text";
            txtJpegQuality.IsEnabled = Type != "Text";
            sldJpegQuality.IsEnabled = Type != "Text";
            // Font embedding is a choice only for text-bearing types outside the IsPdfa list.
            ctlEmbedFonts.IsEnabled = !IsPdfa() && (Type == "Text" || Type == "TextImage");

            // Enabled states are set first, and values behind disabled controls are then cleared,
            // so a saved setting never keeps an option the user can no longer see.
            if (!ctlCreateBookmarks.IsEnabled)
                CreateBookmarks = false;

            if (!ctlJPEG2000Compression.IsEnabled)
                JPEG2000Compression = false;

            // In the IsPdfa versions fonts are always embedded, even though the check box is
            // disabled.
            if (IsPdfa())
                EmbedFonts = true;
            else if (!ctlEmbedFonts.IsEnabled)
                EmbedFonts = false;

            OpenPasswordEnabled.IsEnabled = !IsPdfa();
            EditPasswordEnabled.IsEnabled = !IsPdfa();

            // Whether the password fields can be edited depends on the stored settings flags, not
            // on the on-screen check boxes, and the IsPdfa versions turn them off.
            bool open_password_enabled = settings.OpenPasswordEnabled && !IsPdfa();
            bool edit_password_enabled = settings.EditPasswordEnabled && !IsPdfa();

            if (ctlOpenPassword != null) ctlOpenPassword.IsEnabled = open_password_enabled;
            if (ctlEditPassword != null) ctlEditPassword.IsEnabled = edit_password_enabled;
            if (ctlChangesAllowed != null) ctlChangesAllowed.IsEnabled = edit_password_enabled;
            if (ctlPrintingAllowed != null) ctlPrintingAllowed.IsEnabled = edit_password_enabled;

            if (EnableText != null)
            {
                EnableText.IsEnabled = edit_password_enabled;
                // Copy permission can only be enabled while text permission is both enabled and
                // checked.
                if (EnableCopy != null)
                    EnableCopy.IsEnabled = edit_password_enabled && EnableText.IsChecked.Value;
            }

            // Each ticked password box turns red through the "InvalidValue" resource under the
            // same rule CanAccept applies, so the colour shows why Accept is refused.
            ctlOpenPassword.Background = OpenPasswordEnabled.IsChecked.Value && (string.IsNullOrEmpty(ctlOpenPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text) ? (System.Windows.Media.Brush)FindResource("InvalidValue") : System.Windows.Media.Brushes.Transparent;
            ctlEditPassword.Background = EditPasswordEnabled.IsChecked.Value && (string.IsNullOrEmpty(ctlEditPassword.Text) || ctlOpenPassword.Text == ctlEditPassword.Text) ? (System.Windows.Media.Brush)FindResource("InvalidValue") : System.Windows.Media.Brushes.Transparent;

            // Index embedding is offered only for the three A3 versions; switching to any other
            // version also clears EmbedIndexes.
            if (tabIndexes != null)
                tabIndexes.IsEnabled = IsPdfa3();

            if (!IsPdfa3())
                EmbedIndexes = false;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Every selection change, check and password edit reruns Refresh so dependent controls
        /// follow immediately.
        /// </summary>
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Refresh();
        }

        private void Checked(object sender, RoutedEventArgs e)
        {
            this.Refresh();
        }

        private void Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking text permission also clears copy permission before Refresh disables the
            // copy box.
            if (sender == EnableText)
            {
                EnableCopy.IsChecked = false;
            }
            this.Refresh();
        }

        private void PasswordChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.Refresh();
        }

        private void ListIndexesFormats_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Writes the chosen format straight into the settings object instead of waiting for
            // EndEdit. A selected item that is not a string becomes null.
            Settings.PdfOutputIndexingSettings.Format = ListIndexesFormats.SelectedItem as string;
        }

        #endregion
    }
}
