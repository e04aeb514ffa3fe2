/*
 * Lists the connector libraries found in a folder and lets the user pick one, either as a wizard
 * page or in a modal dialog. LoadTargets resolves the folder, loads each matching assembly and
 * keeps those that expose both a ConfigApi and an OutputApi class, filling the Targets collection
 * that the page binds to. Validate and EndEdit copy the selected Target's Id into the settings,
 * and IsValid requires a selection. The static ShowDialog stores its dialog so that a double-click
 * on the list can accept it.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using RenvaVel;
using IPSxCore;
using Microsoft.Win32;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public partial class TargetSelection : RenvaVel.WizardPageControl
    {
        /// <summary>
        /// Holds the most recently opened dialog. Every page instance shares it, so a double-click
        /// accepts whichever dialog ShowDialog last created.
        /// </summary>
        private static ContentDialog _dlg;

        private ConnectorDrareNoSettings Settings { get; }

        public Target Target { get; set; }

        public ObservableCollection<Target> Targets { get; set; }

        private void LoadTargets()
        {
            // The folder defaults to DrareNo under the application base directory. When the
            // machine registry key exists, its Path value replaces that default. Registry errors
            // keep the default.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DrareNo");
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey($@"SOFTWARE\BRAROZO\{SystemVariables.ApplicationName}\DrareNo"))
                {
                    if (key != null)
                    {
                        dir = (string)key.GetValue("Path");

                        key.Close();
                    }
                }
            }
            catch (Exception)
            {
                // Nothing to do here!
            }
            FileInfo[] tmpFiles;
            // If the folder cannot be read, the method returns with Targets left as it was, so the
            // list shows no entries.
            try
            {
                var d = new DirectoryInfo(dir);
                tmpFiles = d.GetFiles("drareno.*.dll");
            }
            catch (Exception)
            {
                return;
            }

            foreach (var file in tmpFiles)
            {
                if (string.Compare(@".", file.Name, StringComparison.OrdinalIgnoreCase) != 0
                    && string.Compare(@"..", file.Name, StringComparison.OrdinalIgnoreCase) != 0
                    && file.Name.StartsWith(@"drareno.", StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        bool configApi = false;
                        bool outputApi = false;

                        // Every type in the assembly is scanned. A library qualifies only if it
                        // contains a class whose full name ends in .ConfigApi and another whose
                        // full name ends in .OutputApi.
                        var the_Assembly = Assembly.LoadFrom(file.FullName);
                        var AssemblyTypes = the_Assembly.GetTypes();
                        foreach (Type t in AssemblyTypes)
                        {
                            if (t.IsClass)
                            {
                                if (t.FullName != null && t.FullName.EndsWith(".ConfigApi"))
                                {
                                    configApi = true;
                                }
                                if (t.FullName != null && t.FullName.EndsWith(".OutputApi"))
                                {
                                    outputApi = true;
                                }
                            }
                        }
                        if (configApi & outputApi)
                        {
                            string s = file.Name;
                            // Substring(8) drops the eight-character "drareno." prefix and then
                            // the ".dll" suffix is removed, so "drareno.Ftp.dll" is shown as
                            // "Ftp". Three stems are then swapped for display names, while the
                            // Target keeps the full file name as its id.
                            s = s.Substring(8);
                            s = s.Replace(".dll", "");
                            if (s.Equals(@"SkyDrive", StringComparison.InvariantCultureIgnoreCase))
                            {
                                s = @"OneDrive";
                            }
                            if (s.Equals(@"GoogleDocs", StringComparison.InvariantCultureIgnoreCase))
                            {
                                s = @"Google Drive";
                            }
                            if (s.Equals(@"WorkSite", StringComparison.InvariantCultureIgnoreCase))
                            {
                                s = @"iManage Work";
                            }
                            Targets.Add(new Target(file.Name, s));
                        }
                    }
                    catch (System.Reflection.ReflectionTypeLoadException rtle)
                    {
                        // A library whose types fail to load is skipped. The loader messages, with
                        // any fusion log, are gathered into sb.
                        var sb = new StringBuilder();
                        foreach (var ex in rtle.LoaderExceptions)
                        {
                            sb.AppendLine(ex.Message);
                            if (ex is FileNotFoundException fileNotFoundException && !string.IsNullOrEmpty(fileNotFoundException.FusionLog))
                            {
                                sb.AppendLine("Fusion Log:");
                                sb.AppendLine(fileNotFoundException.FusionLog);
                            }
                            sb.AppendLine();
                        }
                    }
                    catch (Exception e)
                    {
                        // Any other failure while loading a library is written to the console and
                        // that file is skipped, so one bad library does not stop the scan.
                        Console.WriteLine(e.ToString());
                    }
                }
            }
        }

        public TargetSelection(ConnectorDrareNoSettings settings)
        {
            // Targets must exist before LoadTargets adds to it. DataContext is set before
            // InitializeComponent so the list binds to this page's Targets and Target.
            Targets = new ObservableCollection<Target>();
            LoadTargets();
            Settings = settings;
            DataContext = this;
            InitializeComponent();
        }

        public override bool Validate()
        {
            // The copy into Settings happens only when there is both a settings object and a
            // selection. The page never refuses here; IsValid is what reports a missing selection.
            if (Settings != null && Target != null)
            {
                Settings.Target = Target.Id;
            }
            return true;
        }

        public override bool IsValid()
        {
            return (Target != null);
        }

        public override void BeginEdit()
        {
        }

        public override void EndEdit()
        {
            Validate();
        }

        public override void CancelEdit()
        {
        }

        public override bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Owner falls back to the application's main window, and the title falls back to the
        /// WizardAddOperationTargetTitle string from Babl.GetString. The result is the dialog's own
        /// ShowDialog value.
        /// </summary>
        public static bool? ShowDialog(ConnectorDrareNoSettings settings, Window owner = null, string title = null, string description = null)
        {
            if (owner == null)
                owner = Application.Current.MainWindow;
            if (string.IsNullOrEmpty(title))
                title = Babl.GetString("WizardAddOperationTargetTitle");

            _dlg = new ContentDialog(new TargetSelection(settings), title)
            {
                Owner = owner,
                Width = 400,
                Height = 400,
                ResizeMode = ResizeMode.NoResize,
                Description = description
            };

            return _dlg.ShowDialog();
        }

        private void ListTargets_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Accepting needs a selected list item and a valid page. If no dialog has been shown,
            // _dlg is null and the double-click does nothing.
            if (ListTargets.SelectedItems.Count > 0 && IsValid())
            {
                _dlg?.Accept();
            }
        }
    }

    /// <summary>
    /// Lets an implementer receive a named asynchronous result together with the Dispatcher of its
    /// own thread.
    /// </summary>
    public interface ICAsyncController
    {
        void AsyncCallback(string eventName, object result);

        Dispatcher Dispatcher { get; }
    }
}
