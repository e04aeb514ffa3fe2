/*
 * Editing panel for the advanced image output settings. BeginEdit loads the colour and
 * black-and-white TIFF compressions and the JPEG quality from the settings object into dependency
 * properties, and EndEdit writes them back through SetOption as text. Quality is shown on a coarse
 * scale where each step stands for 20 points of the stored 0..100 value. EndEdit depends on
 * BeginEdit having run first; otherwise it writes the dependency properties' default values.
 */
using System.Windows;
using System.Windows.Controls;
using IdrsImage;
using RenvaVel;
using DraneTia;

namespace DraneTia
{
    /// <summary>
    /// Logique d'interaction pour AdvancedOutputImageFileControl.xaml
    /// </summary>
    public partial class AdvancedOutputImageFileControl : EditableControl
    {
        public static readonly DependencyProperty QualityProperty = DependencyProperty.Register("Quality", typeof(int), typeof(AdvancedOutputImageFileControl));

        private AdvancedOutputImageFileSettings settings;

        /// <summary>
        /// Gets or sets Quality
        /// </summary>
        public int Quality
        {
            get { return (int)GetValue(QualityProperty); }
            set { SetValue(QualityProperty, value); }
        }

        /// <summary>
        /// Set Gets the default Tiff Compression
        /// </summary>
        public static readonly DependencyProperty TiffColorCompressionProperty = DependencyProperty.Register("TiffColorCompression", typeof(IdrsImage.TiffCompression), typeof(AdvancedOutputImageFileControl));

        /// <summary>
        /// Gets or sets the default Tiff Compression
        /// </summary>
        public IdrsImage.TiffCompression TiffColorCompression
        {
            get { return (IdrsImage.TiffCompression)GetValue(TiffColorCompressionProperty); }
            set { SetValue(TiffColorCompressionProperty, value); }
        }

        /// <summary>
        /// Set Gets the default Tiff Compression
        /// </summary>
        public static readonly DependencyProperty TiffBlackAndWhiteCompressionProperty = DependencyProperty.Register("TiffBlackAndWhiteCompression", typeof(IdrsImage.TiffCompression), typeof(AdvancedOutputImageFileControl));

        /// <summary>
        /// Gets or sets the default Tiff Compression
        /// </summary>
        public IdrsImage.TiffCompression TiffBlackAndWhiteCompression
        {
            get { return (IdrsImage.TiffCompression)GetValue(TiffBlackAndWhiteCompressionProperty); }
            set { SetValue(TiffBlackAndWhiteCompressionProperty, value); }
        }


        public AdvancedOutputImageFileControl(AdvancedOutputImageFileSettings settings)
        {
            this.settings = settings;
            // Making the control its own DataContext before InitializeComponent lets the XAML bind
            // straight to Quality and the two compression properties.
            this.DataContext = this;
            InitializeComponent();
        }

        public override void BeginEdit()
        {
            uint jpegQuality = 40;

            TiffColorCompression = settings.TiffColorCompression;
            TiffBlackAndWhiteCompression = settings.TiffBlackAndWhiteCompression;
            jpegQuality = settings.JpegQuality;

            // An Unknown compression is shown as Zip for colour and G4 for black and white.
            // Because EndEdit writes the shown values back, one edit replaces Unknown in the
            // settings.
            if (TiffColorCompression == IdrsImage.TiffCompression.Unknown)
                TiffColorCompression = IdrsImage.TiffCompression.Zip;
            if (TiffBlackAndWhiteCompression == IdrsImage.TiffCompression.Unknown)
                TiffBlackAndWhiteCompression = IdrsImage.TiffCompression.G4;

            // The cast applies before the division, so this is integer division of the stored
            // quality: 80 becomes 4, and 90 also becomes 4.
            Quality = (int)jpegQuality / 20;

        }

        public override void EndEdit()
        {
            settings.SetOption("TiffColorCompression", TiffColorCompression.ToString());
            settings.SetOption("TiffBlackAndWhiteCompression", TiffBlackAndWhiteCompression.ToString());

            // The step is scaled back and clamped to 0..100: step 4 gives 80, step 6 would give
            // 120 and is cut to 100, and a negative step gives 0.
            int jpegQuality = Quality * 20;
            jpegQuality = jpegQuality < 0 ? 0 : jpegQuality;
            jpegQuality = jpegQuality > 100 ? 100 : jpegQuality;
            settings.SetOption("jpegquality", jpegQuality.ToString());
        }
    }

}
