/*
 * Editing panel for TIFF output. It shows the colour and black-and-white compressions and a coarse
 * quality value, loads them from the settings in BeginEdit, and writes all three back through
 * SetOption in EndEdit. Quality is kept in steps of 20, so the panel value and the stored 0..100
 * value differ by that factor. EndEdit depends on BeginEdit having run first; otherwise it writes
 * the default values of the dependency properties.
 */
using System.Windows;
using System.Windows.Controls;
using IdrsImage;
using RenvaVel;
using DraneTia;

namespace DraneTia
{
    /// <summary>
    /// Logique d'interaction pour OutputImageTifControl.xaml
    /// </summary>
    public partial class OutputImageTifControl : EditableControl
    {
        public static readonly DependencyProperty QualityProperty = DependencyProperty.Register("Quality", typeof(int), typeof(OutputImageTifControl));

        private OutputImageFileSettings settings;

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
        public static readonly DependencyProperty TiffColorCompressionProperty = DependencyProperty.Register("TiffColorCompression", typeof(IdrsImage.TiffCompression), typeof(OutputImageTifControl));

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
        public static readonly DependencyProperty TiffBlackAndWhiteCompressionProperty = DependencyProperty.Register("TiffBlackAndWhiteCompression", typeof(IdrsImage.TiffCompression), typeof(OutputImageTifControl));

        /// <summary>
        /// Gets or sets the default Tiff Compression
        /// </summary>
        public IdrsImage.TiffCompression TiffBlackAndWhiteCompression
        {
            get { return (IdrsImage.TiffCompression)GetValue(TiffBlackAndWhiteCompressionProperty); }
            set { SetValue(TiffBlackAndWhiteCompressionProperty, value); }
        }


        public OutputImageTifControl(OutputImageFileSettings settings)
        {
            this.settings = settings;
            this.DataContext = this;
            InitializeComponent();
        }

        public override void BeginEdit()
        {
            uint jpegQuality = 40;

            TiffColorCompression = settings.TiffColorCompression;
            TiffBlackAndWhiteCompression = settings.TiffBlackAndWhiteCompression;
            jpegQuality = settings.JpegQuality;

            // Unknown is shown as Zip for colour and G4 for black and white. Because EndEdit
            // writes the shown values, one edit stores these in place of Unknown.
            if (TiffColorCompression == IdrsImage.TiffCompression.Unknown)
                TiffColorCompression = IdrsImage.TiffCompression.Zip;
            if (TiffBlackAndWhiteCompression == IdrsImage.TiffCompression.Unknown)
                TiffBlackAndWhiteCompression = IdrsImage.TiffCompression.G4;

            // The cast applies first, then integer division: a stored 80 shows as 4.
            Quality = (int)jpegQuality / 20;

        }

        public override void EndEdit()
        {
            // SetOption lowercases these property names, so they match its tiffcolorcompression
            // and tiffblackandwhitecompression cases, where TiffCompressionHelper.Parse reads the
            // enum name back.
            settings.SetOption("TiffColorCompression", TiffColorCompression.ToString());
            settings.SetOption("TiffBlackAndWhiteCompression", TiffBlackAndWhiteCompression.ToString());

            // Step 4 stores 80; a step of 6 would give 120 and is cut to 100, which SetOption
            // accepts.
            int jpegQuality = Quality * 20;
            jpegQuality = jpegQuality < 0 ? 0 : jpegQuality;
            jpegQuality = jpegQuality > 100 ? 100 : jpegQuality;
            settings.SetOption("jpegquality", jpegQuality.ToString());
        }

    }
}
