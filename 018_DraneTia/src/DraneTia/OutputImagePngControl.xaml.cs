/*
 * Editing panel for the quality option used by PNG output, shown on a coarse scale. BeginEdit
 * shows the stored JPEG quality divided by 20, and EndEdit multiplies by 20, clamps the result to
 * 0..100 and writes it through SetOption.
 */
using System.Windows;
using System.Windows.Controls;
using IdrsImage;
using RenvaVel;
using DraneTia;

namespace DraneTia
{
    /// <summary>
    /// Logique d'interaction pour OutputImagePngControl.xaml
    /// </summary>
    public partial class OutputImagePngControl : EditableControl
    {
        public static readonly DependencyProperty QualityProperty = DependencyProperty.Register("Quality", typeof(int), typeof(OutputImagePngControl));

        private OutputImageFileSettings settings;

        /// <summary>
        /// Gets or sets Quality
        /// </summary>
        public int Quality
        {
            get { return (int)GetValue(QualityProperty); }
            set { SetValue(QualityProperty, value); }
        }

        public OutputImagePngControl(OutputImageFileSettings settings)
        {
            this.settings = settings;
            this.DataContext = this;
            InitializeComponent();
        }

        public override void BeginEdit()
        {
            uint jpegQuality = 40;

            jpegQuality = settings.JpegQuality;
            // The cast applies first, then integer division: a stored 80 shows as 4, and 75 shows
            // as 3.
            Quality = (int)jpegQuality / 20;

        }

        public override void EndEdit()
        {
            // Scaling back yields only multiples of 20, e.g. step 3 stores 60; any step above 5 is
            // cut to 100.
            int jpegQuality = Quality * 20;
            jpegQuality = jpegQuality < 0 ? 0 : jpegQuality;
            jpegQuality = jpegQuality > 100 ? 100 : jpegQuality;
            settings.SetOption("jpegquality", jpegQuality.ToString());
        }
    }
}
