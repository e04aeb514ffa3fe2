/*
 * Edits the settings for iHQC-type XPS output: OCR languages, a nine-step quality scale, full OCR
 * export and bookmark creation. BeginEdit copies the stored OutputXpsSettings into the control's
 * bound properties and the language picker. EndEdit writes them back, maps the scale to a
 * CompressionQuality, fixes the compression level and then calls UpdateOutputParameters. The
 * control is its own DataContext, so each property setter raises change notifications that refresh
 * the view.
 */
using System.Linq;
using System.Windows;
using RenvaVel;
using IDRSNET;
using DraneTia;
using WPFLocalizeExtension.Engine;
using System.Diagnostics.CodeAnalysis;

namespace IdrsProcessing
{
    public partial class OutputXpsiHQCControl : EditableControl
    {
        /// <summary>
        /// Scale from 1 (smallest file) to 9 (best quality). It starts at 5, the Normal setting,
        /// and keeps its current value if BeginEdit meets a quality factor it does not map.
        /// </summary>
        int quality = 5;
        bool exportFullOcr;
        bool createBookmarks;
        OutputXpsSettings settings;

        public int Quality
        {
            get
            {
                return quality;
            }
            set
            {
                this.quality = value;
                // QualityDisplay is computed from quality, so its notification is raised here too,
                // which refreshes the shown label.
                OnPropertyChanged("Quality");
                OnPropertyChanged("QualityDisplay");
            }
        }

        public string QualityDisplay 
        {
            get
            {
                // Any value outside 1 to 8, including 9, shows the MaximalQuality text.
                switch (quality)
                {
                    case 1:
                        return Babl.GetString("MinimalSize");
                    case 2:
                        return Babl.GetString("VerySmallSize"); 
                    case 3:
                        return Babl.GetString("SmallSize"); 
                    case 4:
                        return Babl.GetString("FavorSizeOverQuality");
                    case 5:
                        return Babl.GetString("Medium");
                    case 6:
                        return Babl.GetString("FavorQualityOverSize");
                    case 7:
                        return Babl.GetString("HighQuality");
                    case 8:
                        return Babl.GetString("VeryHighQuality");
                    default:
                        return Babl.GetString("MaximalQuality");
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public OutputXpsiHQCControl(OutputXpsSettings settings) 
        {
            this.settings = settings;

            DataContext = this;
            InitializeComponent();
        }

        public bool ExportFullOCR
        {
            get { return exportFullOcr; }
            set { exportFullOcr = value; OnPropertyChanged("ExportFullOCR"); }
        }

        public bool CreateBookmarks
        {
            get { return createBookmarks; }
            set { createBookmarks = value; OnPropertyChanged("CreateBookmarks"); }
        }

        public override void BeginEdit()
        {
            // Passes the four stored languages in order from primary to fourth; EndEdit reads them
            // back from the same picker.
            ctrlLanguages.SetLanguages(new[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });

            // The scale is not in enum order. VerySmall97 sits between VerySmall and Small at 2,
            // and VeryHighQuality97 sits below VeryHighQuality at 8. EndEdit uses the inverse
            // mapping, so 2 becomes VerySmall97, which reloads as 2 again.
            switch (settings.OutputIhqcSettings.QualityFactor)
            {
                case CompressionQuality.VerySmall:
                    Quality = 1;
                    break;
                case CompressionQuality.Small:
                    Quality = 3;
                    break;
                case CompressionQuality.VerySmall97:
                    Quality = 2;
                    break;
                case CompressionQuality.FavorSizeOverQuality:
                    Quality = 4;
                    break;
                case CompressionQuality.Normal:
                    Quality = 5;
                    break;
                case CompressionQuality.FavorQualityOverSize:
                    Quality = 6;
                    break;
                case CompressionQuality.HighQuality:
                    Quality = 7;
                    break;
                case CompressionQuality.VeryHighQuality:
                    Quality = 9;
                    break;
                case CompressionQuality.VeryHighQuality97:
                    Quality = 8;
                    break;
            }

            // Assigned through the property setters, so the bound checkboxes update.
            ExportFullOCR = settings.ExportOcr;
            CreateBookmarks = settings.CreateBookmark;
        }

        public override void EndEdit()
        {
            // Picks the first XPS type whose code is "ihqc", or null if there is none.
            settings.XpsType = XpsType.All.FirstOrDefault(x => x.Code == "ihqc");

            // The compression level is set to ecLossyLight on every save, whatever it was before.
            settings.OutputIhqcSettings.CompressionLevel = IPSxCore.iDRS.eCompressionLevel.ecLossyLight;
            switch (quality)
            {
                case 1:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.VerySmall;
                    break;
                case 3:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.Small;
                    break;
                case 2:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.VerySmall97;
                    break;
                case 4:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.FavorSizeOverQuality;
                    break;
                case 5:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.Normal;
                    break;
                case 6:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.FavorQualityOverSize;
                    break;
                case 7:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.HighQuality;
                    break;
                case 9:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.VeryHighQuality;
                    break;
                case 8:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.VeryHighQuality97;
                    break;
                // Values outside 1 to 9 are saved as VeryHighQuality97, the same as 8.
                default:
                    settings.OutputIhqcSettings.QualityFactor = CompressionQuality.VeryHighQuality97;
                    break;
            }

            settings.CreateBookmark = CreateBookmarks;
            settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
            settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
            settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
            settings.FourthLanguage = ctrlLanguages.FourthLanguage;
            settings.ExportOcr = ExportFullOCR;
            // Called after every field has been assigned, so it works from the complete new
            // settings.
            settings.UpdateOutputParameters();
        }
    }
}
