/*
 * Sets up a mail-input wizard page over the same InputFileSettings type as the file page, held as
 * its DataContext. The constructor seeds the path expression samples, extends them through
 * AddExpressions, sets both the default and the current path expression, binds the credentials
 * command and subscribes to expression changes. Path edits re-parse the include folder list, and
 * the credentials command copies login data to and from the shared dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using System.Collections.ObjectModel;

namespace DraneTia
{
    public partial class InputMailControl : WizardPageControl
    {
		/// <summary>
		/// Readonly and without an initializer, so it is null until the constructor assigns it.
		/// </summary>
		private readonly EventHandler expressionChanged;

        public InputMailControl(InputFileSettings settings)
        {
            DataContext = settings;
            InitializeComponent();

            settings.TriggerPropertyChange("HasError");

            ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>();
            samples.Add(new ExpressionSample("", "System.InputDirectory"));
            samples.Add(new ExpressionSample("", @"System.ProjectDirectory + ""\Input"""));
            Filepath.Samples = samples;
            // The list returned by AddExpressions replaces the two-sample list.
            Filepath.Samples = Filepath.Samples.AddExpressions(false, true, true, false, false);
            Filepath.DefaultValue = settings.Filepath.Expression;
            // Unlike the file page, this page also assigns the current expression from the
            // settings.
            Filepath.Expression = settings.Filepath;

            CommandBindings.Add(new CommandBinding(NetLoginCommands.SetCredentials.Command, OnSetCredentials, CanSetCredentials));

            if (expressionChanged == null)
                expressionChanged = ExpressionChanged;
            Filepath.ExpressionChanged += expressionChanged;

            UpdateControls();
        }

        private void UpdateControls()
        {
            // Returns while any of the three elements is still null.
            if (ctlArrangement == null || lblSize == null || ctlSize == null)
                return;

            lblSize.Visibility = ctlArrangement.SelectedIndex > 0 ? Visibility.Visible : Visibility.Collapsed;
            ctlSize.Visibility = ctlArrangement.SelectedIndex > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ExpressionChanged(object sender, EventArgs e)
        {
            if (Settings != null)
                Settings.ParseIncludeFolderList();
        }

        public InputFileSettings Settings { get { return DataContext as InputFileSettings; } }

        /// <summary>
        /// Settings change only when the dialog returns true.
        /// </summary>
        private void OnSetCredentials(object sender, RoutedEventArgs e)
        {
            NetLoginDialog.Username = Settings.Login;
            NetLoginDialog.Password = Settings.Password;
            if (NetLoginDialog.ShowDialog() != true)
                return;

            Settings.Login = NetLoginDialog.Username;
            Settings.Password = NetLoginDialog.Password;
        }

        private static void CanSetCredentials(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled.
            e.CanExecute = true;
        }

        private void OnArrangementChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateControls();
        }
    }
}
