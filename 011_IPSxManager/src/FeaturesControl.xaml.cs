/*
 * Binds three commands to a user control: activating a feature, revoking licenses and copying
 * license details. Activation and revocation each open a dialog, and after a change both go
 * through ResetWarning. ResetWarning refreshes license state, asks the user to restart, offers to
 * save and export the open project, and then starts a new process and shuts down the current one.
 * Copy writes a text summary of the program, its serial number and each feature to the clipboard.
 */
using System.Linq;

namespace IPSxManager
{
    // Interaction logic for FeaturesControl.xaml
    public partial class FeaturesControl : System.Windows.Controls.UserControl
    {
        public FeaturesControl()
        {
            InitializeComponent();

            CommandBindings.Add(new System.Windows.Input.CommandBinding(RenvaVel.Commands.ActivateFeature.Command, OnActivate, CanActivate));
            CommandBindings.Add(new System.Windows.Input.CommandBinding(RenvaVel.Commands.RevokeLicenses.Command, OnRevoke, CanRevoke));
            CommandBindings.Add(new System.Windows.Input.CommandBinding(RenvaVel.Commands.Copy.Command, OnCopy, CanCopy));
        }

        /// <summary>
        /// License warnings are reset and features updated before the restart prompt, so they stay
        /// refreshed even if the user declines. Declining returns here, with no save and no
        /// restart.
        /// </summary>
        private void ResetWarning()
        {
            // reset warning messages
            CyvaTixApi.ManagedProjectServiceSettings.Settings.ResetWarningsLicense();
            IPSxCore.UserSettings.Current.UpdateFeatures();

            if (RenvaVel.CMessageBox.Show(string.Format(WPFLocalizeExtension.Engine.Babl.GetString("RestartNewFeatures0"), IPSxCore.SystemVariables.ApplicationName), IPSxCore.SystemVariables.ApplicationName, RenvaVel.eMessageBoxButton.YesNo)
                != RenvaVel.eMessageBoxResult.Yes)
                return;

            CyvaTixApi.Project project = CyvaTixApi.Project.Current;
            // The save prompt appears only when a project is open and has changes. Yes saves it,
            // and also exports it to the service when a managed project exists. No still goes on
            // to the restart.
            if (project != null && project.HasChanges())
            {
                string title = WPFLocalizeExtension.Engine.Babl.GetString("SaveChangesTitle");
                string text = string.Format(WPFLocalizeExtension.Engine.Babl.GetString("SaveProjectChanges"), project.DisplayName);
                RenvaVel.CMessageBox dlg = new RenvaVel.CMessageBox(RenvaVel.eMessageBoxButton.YesNo, RenvaVel.eMessageBoxImage.Question, text, title, RenvaVel.eMessageBoxResult.Yes, System.Windows.Application.Current.MainWindow, null);
                dlg.ShowDialog();
                if (dlg.GetResult() == RenvaVel.eMessageBoxResult.Yes)
                {                    
                    project.Save(null, null, true, false);
                    if (CyvaTixApi.ManagedProjectServiceFacade.ManagedProject != null)
                        CyvaTixApi.ManagedProjectServiceFacade.ExportToService(CyvaTixApi.Project.Current, CyvaTixApi.ManagedProjectServiceFacade.ManagedProject, null);
                }
            }

            // restart
            var procPath = System.Diagnostics.Process.GetCurrentProcess().Modules[0].FileName;
            // Compares the last 10 characters of the running module's path with "vshost.exe".
            // Under the Visual Studio host the restart is refused and an error is shown.
            if (procPath.Substring(procPath.Length - 10).CompareTo("vshost.exe") == 0)
            {
                RenvaVel.CMessageBox.Show("Restart doesn't work if the application is launched from Visual Studio",
                    "",
                     RenvaVel.eMessageBoxButton.OK,
                     RenvaVel.eMessageBoxImage.Error,
                     RenvaVel.eMessageBoxResult.None);
            }
            else
            {               
                // Configuration and user settings are saved before the new instance starts with
                // "/restart", so it can read them. The current application then shuts down.
                ProjectManagerHelper.SaveConfiguration();
                IPSxCore.UserSettings.Save();
                System.Diagnostics.Process.Start(procPath, "/restart");
                System.Windows.Application.Current.Shutdown();
            }

        }

        private void OnActivate(object o, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            bool? retval = new RenvaVel.ContentDialog(new RenvaVel.ActivateControl(), WPFLocalizeExtension.Engine.Babl.GetString("Activation"))
            {
                Icon = System.Windows.Application.Current.MainWindow.Icon,
                SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
            }.ShowDialog();

            // ShowDialog returns a nullable bool, and only an explicit true goes on to
            // ResetWarning. False, or closing the dialog, changes nothing.
            if (retval != true)
                return;

            ResetWarning();          
        }

        private void CanActivate(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnRevoke(object o, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var control = new RenvaVel.RevokeControl();

            // The dialog takes its icon from the main window, so without one the command does
            // nothing.
            if (System.Windows.Application.Current.MainWindow == null)
                return;

            new RenvaVel.ContentDialog(control, WPFLocalizeExtension.Engine.Babl.GetString("Revocation"))
            {
                Icon = System.Windows.Application.Current.MainWindow.Icon,
                SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
            }.ShowDialog();

            // The restart flow depends on whether the revoke control reports an update, not on the
            // dialog result.
            if (control.Updated)
                ResetWarning();
        }

        private void CanRevoke(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Revoke is enabled only when a feature list exists and holds at least one entry.
            e.CanExecute = IPSxCore.Safenet2.Instance.Features != null && IPSxCore.Safenet2.Instance.Features.Any();
        }

        /// <summary>
        /// Output order: application name, version line, optional trial title, serial number line,
        /// a blank line, then one line per feature.
        /// </summary>
        private void OnCopy(object o, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(IPSxCore.SystemVariables.ApplicationName);
            sb.AppendFormat("{0} {1}", WPFLocalizeExtension.Engine.Babl.GetString("ProgramVersion"),
                IPSxCore.SystemVariables.ApplicationVersion);
            sb.AppendLine();
            if (IPSxCore.Feature.IsTrial)
                sb.AppendLine(IPSxCore.Feature.TrialTitle);
            sb.AppendFormat("{0} {1}", WPFLocalizeExtension.Engine.Babl.GetString("SerialNumber"), IPSxCore.Safenet2.Instance.SerialNumber);
            sb.AppendLine();
            sb.AppendLine();

            foreach (var f in IPSxCore.Safenet2.Instance.Features)
            {
                string code = f.ActivationCode;
                // A missing activation code is replaced by "UNKNOWN" right-aligned in a
                // 36-character field.
                if (string.IsNullOrEmpty(code))
                    code = string.Format("{0,36}", "UNKNOWN");

                // There are four layouts. Volume features add VolumeInfo. When Eid is present, it
                // follows "Activation Code:" and the code follows "AID:". Otherwise OldStyle
                // decides which of the two labels the code gets. SafenetId always ends the line in
                // parentheses.
                if (f.IsVolume)
                    if (!string.IsNullOrEmpty(f.Eid))
                        sb.AppendFormat("Activation Code: {0} - AID: {1} - {2} {3} ({4})", f.Eid, code, f.Name, f.VolumeInfo, f.SafenetId);
                    else
                        sb.AppendFormat(f.OldStyle ? "Activation Code: {0} - {1} {2} ({3})" : "AID: {0} - {1} {2} ({3})", code, f.Name, f.VolumeInfo, f.SafenetId);
                else
                    if (!string.IsNullOrEmpty(f.Eid))
                        sb.AppendFormat("Activation Code: {0} - AID: {1} - {2} ({3})", f.Eid, code, f.Name, f.SafenetId);
                    else
                        sb.AppendFormat(f.OldStyle ? "Activation Code: {0} - {1} ({2})" : "AID: {0} - {1} ({2})", code, f.Name, f.SafenetId);
                sb.AppendLine();
            }

            // Replaces whatever text the clipboard held.
            System.Windows.Clipboard.SetText(sb.ToString());
        }

        private void CanCopy(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Uses the same test as CanRevoke, which also keeps the feature loop in OnCopy from
            // running on a null list.
            e.CanExecute = IPSxCore.Safenet2.Instance.Features != null && IPSxCore.Safenet2.Instance.Features.Any();
        }

    }
}
