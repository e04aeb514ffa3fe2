/*
 * Edits an output type's archive options (encryption and password, one archive per batch or per
 * document, and whether indexes are embedded) by copying them from ArchiveSettings into the XAML
 * controls in BeginEdit and writing the controls back in EndEdit. The constructor keeps the output
 * type's Archive and Checksum objects and binds the control to itself, which lets the XAML reach
 * these properties. A routed FormatSettings command opens the indexing plugin's own settings
 * dialog. That command is enabled only for XML or CSV indexing while index embedding is on.
 * Password and confirmation are compared on each change, and IsValid reports the last comparison.
 */
namespace IPSxDesigner;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DraneTia;
using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

public partial class ArchiveSettingsControl : EditableControl
{
    /// <summary>
    /// Written only by ValidatePassword, so IsValid returns true until a password change has been
    /// compared.
    /// </summary>
    private bool _hasError;

    private OutputIndexingXmlSettings _indexingSettings;

    /// <summary>
    /// Static cache behind InvalidBrush, created on first use and shared by every instance.
    /// </summary>
    private static SolidColorBrush invalidBrush;

    public OutputArchive ArchiveSettings { get; }

    public OutputChecksum ChecksumSettings { get; }

    public OutputIndexingXmlSettings IndexingSettings
    {
        get => this._indexingSettings;
        // Raising PropertyChanged lets bindings see the indexing settings object that BeginEdit
        // assigns.
        set
        {
            this._indexingSettings = value;
            OnPropertyChanged("IndexingSettings");
        }
    }

    public ArchiveSettingsControl(OutputType outputType)
    {
        this.ArchiveSettings = outputType.Archive;
        this.ChecksumSettings = outputType.Checksum;
        this.DataContext = this;
        InitializeComponent();

        SetCommandBindings();
    }

    private void SetCommandBindings()
    {
        // EditFormat runs the command, and CanEditFormat decides whether it is enabled.
        CommandBindings.Add(new System.Windows.Input.CommandBinding(RenvaVel.Commands.FormatSettings.Command, this.EditFormat, this.CanEditFormat));
    }

    private void CanEditFormat(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
        // Without indexing settings, or with embedding turned off, format editing is disabled
        // whatever the format is.
        if (this.IndexingSettings == null || !ArchiveSettings.ArchiveIndexes)
        {
            e.CanExecute = false;
            return;
        }

        // Format names are compared case-sensitively, so "xml" would leave the command disabled.
        switch (this.IndexingSettings.Format)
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
        // If no factory is registered under this name, no dialog opens.
        PluginFactory factory = PluginManager.GetFactory("OutputIndexingXml");
        if (factory is null)
        {
            return;
        }

        // The plugin UI is created for the current IndexingSettings object.
        var indexingUI = (UserControl)factory.CreateUserInterface(this.IndexingSettings, "IPSxOutputIndexingXmlControl");
        var router = new ContentDialog(indexingUI, Babl.GetString("Settings"), System.Windows.Controls.ScrollBarVisibility.Auto, System.Windows.Controls.ScrollBarVisibility.Disabled, commit: true, ok: true, cancel: true, allowRef: false, returnKey: null, isDesignerCommitDialog: true);

        // The dialog is owned by the main window, with a fixed width of 580 and a height that
        // follows its content; ShowDialog blocks until it closes.
        router.Owner = Application.Current.MainWindow;
        router.Width = 580;
        router.ResizeMode = ResizeMode.NoResize;
        router.SizeToContent = SizeToContent.Height;
        router.ShowDialog();
    }

    public override void BeginEdit()
    {
        this.ctlEncrypted.IsChecked = this.ArchiveSettings.Encrypted;
        this.PasswordBox.Password = this.ArchiveSettings.Password;
        this.ConfirmBox.Password = this.ArchiveSettings.Password;
        this.ctlPerBatch.IsChecked = this.ArchiveSettings.PerBatch;
        // Per batch and per document are the two values of one flag, so exactly one of them is
        // checked.
        this.ctlPerDocument.IsChecked = !this.ArchiveSettings.PerBatch;
        this.ctlEmbedIndexes.IsChecked = this.ArchiveSettings.ArchiveIndexes;
        if (this.ArchiveSettings.ArchiveIndexingSettings is not null)
        {
            this.IndexingSettings = this.ArchiveSettings.ArchiveIndexingSettings;
            // Indexing follows the archive's per-batch choice and does not offer its own
            // one-file-per-batch option.
            this.IndexingSettings.AllowOneFilePerBatch = false;
            this.IndexingSettings.OneFilePerBatch = this.ArchiveSettings.PerBatch;
        }
    }

    public override void EndEdit()
    {
        // GetValueOrDefault turns an indeterminate (null) checkbox into false.
        this.ArchiveSettings.Encrypted = this.ctlEncrypted.IsChecked.GetValueOrDefault();
        // The password is kept only while encryption is on; otherwise an empty string is stored.
        this.ArchiveSettings.Password = this.ArchiveSettings.Encrypted ? PasswordBox.Password : string.Empty;
        this.ArchiveSettings.PerBatch = this.ctlPerBatch.IsChecked.GetValueOrDefault();
        this.ArchiveSettings.ArchiveIndexes = ctlEmbedIndexes.IsChecked.GetValueOrDefault();
        // Indexing settings are written back only if the archive already had some, and
        // OneFilePerBatch is resynced in case the per-batch choice changed during editing.
        if (this.ArchiveSettings.ArchiveIndexingSettings is not null)
        {
            this.ArchiveSettings.ArchiveIndexingSettings = this.IndexingSettings;
            this.ArchiveSettings.ArchiveIndexingSettings.OneFilePerBatch = this.ArchiveSettings.PerBatch;
            this.ArchiveSettings.ArchiveIndexes = ctlEmbedIndexes.IsChecked.GetValueOrDefault();
        }
    }

    private void PasswordChanged(object sender, RoutedEventArgs e)
    {
        this.ValidatePassword();
    }

    private void ValidatePassword()
    {
        // The code assumes a mismatch first and clears the flag only after a match. It also resets
        // the confirm box's styling, so an earlier error marking disappears once the two passwords
        // agree.
        this._hasError = true;

        ConfirmBox.Background = null;
        ConfirmBox.ToolTip = null;
        // The ordinal comparison matches character by character and is case-sensitive. Two empty
        // boxes count as matching.
        if (string.CompareOrdinal(PasswordBox.Password, ConfirmBox.Password) != 0)
        {
            ConfirmBox.Background = InvalidBrush;
            ConfirmBox.ToolTip = Babl.GetString("PasswordsMustMatch");
            return;
        }

        this._hasError = false;
    }

    private static SolidColorBrush InvalidBrush => invalidBrush ??= new SolidColorBrush(Color.FromRgb(255, 147, 147));

    public override bool IsValid()
    {
        return !this._hasError;
    }

    private void CtlEncrypted_OnUnchecked(object sender, RoutedEventArgs e)
    {
        // Both boxes are emptied, so turning encryption back on starts with no password.
        if (!this.ctlEncrypted.IsChecked.GetValueOrDefault())
        {
            this.PasswordBox.Password = string.Empty;
            this.ConfirmBox.Password = string.Empty;
        }
    }
}
