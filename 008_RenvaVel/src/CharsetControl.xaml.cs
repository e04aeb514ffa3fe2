/*
 * Edits the charset fields of an OcrSettings in a modal ContentDialog. BeginEdit snapshots
 * Charset, IsCustomCharset and UnrecognizedCharacter, and CancelEdit writes that snapshot back, so
 * BeginEdit must run first for a cancel to restore anything.
 */
using IPSxCore;
using System.Windows;
using System.Windows.Controls;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for CharsetControl.xaml
    /// </summary>
    public partial class CharsetControl : EditableControl
    {
        /// <summary>
        /// Snapshot taken by BeginEdit and restored by CancelEdit; these stay at their defaults
        /// until BeginEdit runs with non-null settings.
        /// </summary>
        private bool _isCustom;
        private string _backup;
        private string _unrecognized;

        public CharsetControl(OcrSettings settings)
        {
            DataContext = settings;
            InitializeComponent();
            // InvalidCharacter binds to CaptureOptions, not to the settings; it is set after
            // InitializeComponent because the element exists only then.
            InvalidCharacter.DataContext = settings.CaptureOptions;
        }

        public OcrSettings OcrSettings => DataContext as OcrSettings;

        private void OnReset(object sender, RoutedEventArgs e)
        {
            var settings = OcrSettings;
            // Sets Charset to null; a later CancelEdit still restores the value that BeginEdit
            // saved.
            if (settings != null) settings.Charset = null;
        }

        public override void BeginEdit()
        {
            var settings = OcrSettings;
            if (settings == null) return;

            _backup = settings.Charset;
            _isCustom = settings.IsCustomCharset;
            _unrecognized = settings.UnrecognizedCharacter;
        }

        public override void CancelEdit()
        {
            var settings = OcrSettings;
            if (settings == null) return;

            settings.Charset = _backup;
            settings.IsCustomCharset = _isCustom;
            settings.UnrecognizedCharacter = _unrecognized;
        }

        public static bool? ShowDialog(OcrSettings settings, string title = "", Window owner = null)
        {
            // A null or empty title falls back to the localized "CharSet" string.
            if (string.IsNullOrEmpty(title)) title = WPFLocalizeExtension.Engine.Babl.GetString("CharSet");

            return new ContentDialog(new CharsetControl(settings), title)
            {
                Owner = owner, WindowStartupLocation = WindowStartupLocation.CenterOwner
                , SizeToContent = SizeToContent.WidthAndHeight
            }.ShowDialog();
        }
    }
}
