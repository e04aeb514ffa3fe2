/*
 * Asks which items to include in an export and records the answer in the static ExportOptions.
 * ShowDialog builds the control from an ExportUiOptions, which decides which checkboxes are
 * visible and whether the prompt is OK/Cancel or Yes/No, then shows it through CMessageBox. When
 * the affirmative button is chosen, the checkbox states are copied into Options; otherwise Options
 * keeps its previous values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;

namespace IPSxManager
{
    public class ExportOptions
    {
        public bool Project { get; set; }
        public bool Cache { get; set; }
        public LogType Log { get; set; }
    }

    public class ExportUiOptions
    {
        public bool ShowProject { get; set; }
        public bool ShowCache { get; set; }
        public bool ShowLog { get; set; }
        public string Description { get; set; }
        public bool Question { get; set; }
    }

    public partial class ExportDialog : EditableControl
	{
		/// <summary>
		/// Shared by every dialog and written only by ShowDialog on acceptance, so callers should
		/// read it right after a true return.
		/// </summary>
		public static ExportOptions Options = new ExportOptions();
	    public ExportUiOptions _uiOptions = null;
	    public ExportDialog(ExportUiOptions uiOptions)
		{
            _uiOptions = uiOptions;
			DataContext = this;
			InitializeComponent();
            if(! string.IsNullOrEmpty(_uiOptions.Description))
            {
                DescriptionCtrl.Visibility = Visibility.Visible;
                DescriptionCtrl.Text = _uiOptions.Description;
            }
            else DescriptionCtrl.Visibility = Visibility.Collapsed;
            // Showing the project box also requires SystemVariables.ShowExportProject, but it is
            // pre-checked from ShowProject alone, so a hidden yet checked box still sets
            // Options.Project to true on acceptance.
            ProjectCtrl.Visibility = (_uiOptions.ShowProject && SystemVariables.ShowExportProject) ? Visibility.Visible : Visibility.Collapsed;
            CacheCtrl.Visibility = _uiOptions.ShowCache ? Visibility.Visible : Visibility.Collapsed;
            LogCtrl.Visibility = _uiOptions.ShowLog ? Visibility.Visible : Visibility.Collapsed;
            ProjectCtrl.IsChecked = _uiOptions.ShowProject;
		}

		public static bool ShowDialog(Window owner, ExportUiOptions uiOptions, string title,
            string description = null, eMessageBoxImage icon = eMessageBoxImage.Question)
		{
            Theme.Apply("RibbonLightStyle", -0.3f);
            var d = new ExportDialog(uiOptions);
            var buttonType = eMessageBoxButton.OKCancel;
            var defaultResult = eMessageBoxResult.OK;
            var trueResult = eMessageBoxResult.OK;
            // Question mode uses Yes/No with No as the default, and Yes becomes the accepting
            // result.
            if (uiOptions.Question)
            {
                buttonType = eMessageBoxButton.YesNo;
                defaultResult = eMessageBoxResult.No;
                trueResult = eMessageBoxResult.Yes;
            }
			var result = CMessageBox.Show(d, null, owner, description, false, title, buttonType, icon, defaultResult);
			if (result == trueResult)
			{
                Options.Project = d.ProjectCtrl.IsChecked.Value;
                Options.Cache = d.CacheCtrl.IsChecked.Value;
				// Logging is all or nothing: a checked box maps to LogType.All and an unchecked
				// one to LogType.None.
				Options.Log = d.LogCtrl.IsChecked.Value ? LogType.All : LogType.None;

				return true;
			}

			return false;
		}

        private void ExportDialog_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(CacheCtrl);
        }

        public override bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Besides allowing acceptance, this keeps the cache option tied to the project option when
        /// both are shown: unchecking project disables and clears cache. It always returns true.
        /// </summary>
        public override bool CanAccept()
        {
            if (_uiOptions.ShowProject && _uiOptions.ShowCache)
            {
                if(ProjectCtrl.IsChecked == false)
                {
                    CacheCtrl.IsEnabled = false;
                    CacheCtrl.IsChecked = false;
                }
                else
                {
                    CacheCtrl.IsEnabled = true;
                }
            }
            return true;
        }

	    /// <summary>
	    /// Callback signature that takes only the owner window.
	    /// </summary>
	    public delegate void ExportDiagData(Window owner);
    }
}
