/*
 * Provides a wizard page with no input checks: Next, CanNext, IsValid and Validate all return
 * true. It keeps the wizard and an optional settings collection, and it serves as its own
 * DataContext for the XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;

using RenvaVel;

using IPSxCore;

namespace IPSxDesigner
{
    /// <summary>
    ///     Interaction logic for ImageProcessingControl.xaml
    /// </summary>
    public partial class ImageProcessingControl : WizardPageControl
    {
        readonly WizardControl _wizard;

        private SettingsCollection settingsCollection;
        /// <summary>
        /// When the caller omits settingsCollection, it defaults to null.
        /// </summary>
        public ImageProcessingControl(WizardControl wizard, SettingsCollection settingsCollection = null)
        {
            _wizard = wizard;
            this.settingsCollection = settingsCollection;
            DataContext = this;

            InitializeComponent();
        }

        public override bool Next()
        {
            return true;
        }

        public override bool CanNext()
        {
            return true;
        }

        public override bool IsValid()
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }
}
