using System.IO;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
  /// <summary>
  /// The folder a folder-based target (the extraction hot folder) writes to: typed in or picked,
  /// kept as the settings' Server; valid when the folder exists.
  /// </summary>
  public partial class BrowseControl : EditableControl
  {
    ConnectorDrareNoSettings _settings;

    public ConnectorDrareNoSettings Settings
    {
      get { return _settings; }
      set
      {
        _settings = value;
        txtFolder.Text = value?.Server ?? "";
      }
    }

    public BrowseControl()
    {
      InitializeComponent();
    }

    public BrowseControl(ConnectorDrareNoSettings settings) : this()
    {
      Settings = settings;
    }

    public void SetFocus()
    {
      txtFolder.Focus();
    }

    public override bool IsValid()
    {
      return !string.IsNullOrEmpty(txtFolder.Text) && Directory.Exists(txtFolder.Text);
    }

    void OnFolderChanged(object sender, TextChangedEventArgs e)
    {
      if (_settings != null)
        _settings.Server = txtFolder.Text;
    }

    void OnBrowse(object sender, RoutedEventArgs e)
    {
      using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = txtFolder.Text })
      {
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          txtFolder.Text = dialog.SelectedPath;
      }
    }
  }
}
