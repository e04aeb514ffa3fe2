/*
 * Editing panel for the JPEG quality alone. BeginEdit copies the stored quality into the bound
 * Quality property one to one, and EndEdit clamps it and writes it back through SetOption.
 */
using System.Windows;
using System.Windows.Controls;
using IdrsImage;
using RenvaVel;
using DraneTia;

namespace DraneTia
{
    /// <summary>
    /// Logique d'interaction pour OutputImageJpgControl.xaml
    /// </summary>
    public partial class OutputImageJpgControl : EditableControl
    {
        public static readonly DependencyProperty QualityProperty = DependencyProperty.Register("Quality", typeof(int), typeof(OutputImageJpgControl));

        private OutputImageFileSettings settings;

        /// <summary>
        /// Gets or sets Quality
        /// </summary>
        public int Quality
        {
            get { return (int)GetValue(QualityProperty); }
            set { SetValue(QualityProperty, value); }
        }

        public OutputImageJpgControl(OutputImageFileSettings settings)
        {
            this.settings = settings;
            // The control is its own DataContext, so the XAML binds to Quality directly.
            this.DataContext = this;
            InitializeComponent();
        }

        public override void BeginEdit()
        {
            uint jpegQuality = settings.JpegQuality;
            Quality = (int)jpegQuality;

        }

        public override void EndEdit()
        {
            // Clamped to 0..100, the range SetOption accepts, so the value is always taken: -5
            // gives 0 and 130 gives 100.
            int jpegQuality = Quality;
            jpegQuality = jpegQuality < 0 ? 0 : jpegQuality;
            jpegQuality = jpegQuality > 100 ? 100 : jpegQuality;
            settings.SetOption("jpegquality", jpegQuality.ToString());
        }
    }
}
