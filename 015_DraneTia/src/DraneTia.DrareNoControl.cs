/*
 * Manages the export configuration file for a connector. It lists the project's XML files that
 * contain a config element, creates a new config through a target dialog, browses for and copies
 * outside files into the project, and runs the library's interactive setup on the chosen file.
 * Every change of file goes through Settings.ConfigFile and Settings.Target, followed by
 * UpdateConfigFiles and UpdateControls to refresh the combo box and the Setup button. Setup starts
 * library tracing, so each caller stops it in a finally block.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using Microsoft.Win32;
using WPFLocalizeExtension.Engine;

using System.Linq;
using IPSxCore;
using CyvaTixApi;
using DrareNo;

namespace DraneTia
{
    /// <summary> Interaction logic for ConnectorDrareNoControl.xaml </summary>
    public partial class ConnectorDrareNoControl : UserControl
    {
        private ConnectorDrareNoSettings settings;

        /// <summary>
        /// Appended directly after the config-file pattern in OnBrowseFile's dialog filter string.
        /// </summary>
        public static string Filter
        {
            get => Babl.GetString( "FileFilterConfig" );
        }

        public ConnectorDrareNoSettings Settings
        {
            get => settings;
        }

        public ObservableCollection<string> ConfigFiles = new ObservableCollection<string>();

        public ConnectorDrareNoControl(ConnectorDrareNoSettings settings)
        {
            this.settings = settings;
            DataContext = this;

            InitializeComponent();

            // The Setup button needs both a config file name and a target that can be read from
            // it.
            btnSetup.IsEnabled = !string.IsNullOrEmpty( settings?.ConfigFile ) && !string.IsNullOrEmpty( settings?.GetTarget() );

            UpdateConfigFiles();
            UpdateControls();
        }

        /// <summary>
        /// Scans the file as an XML fragment and returns true on the first element named config, in
        /// any letter case. A file that cannot be opened or parsed returns false, because every
        /// exception is swallowed.
        /// </summary>
        private bool CheckConfigFile(string path)
        {
            bool success = false;

            try
            {
                var readerSettings = new XmlReaderSettings()
                {
                    ConformanceLevel = ConformanceLevel.Fragment,
                    IgnoreWhitespace = true,
                    IgnoreComments = true
                };

                var reader = XmlReader.Create(path, readerSettings);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element &&
                        string.Compare(reader.Name, "config", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        success = true;
                        break;
                    }
                }
                reader.Close();
            }
            catch { }

            return success;
        }

        private void UpdateConfigFiles()
        {
            var sel = Settings.ConfigFile;
            // The list is cleared before the project check, so with no current project the combo
            // box is left with no entries.
            ConfigFiles.Clear();
            if (Project.Current == null) return;

            FileInfo[] files;
            try
            {
                DirectoryInfo dir = new DirectoryInfo( Project.Current.GetProjectPath() );
                files = dir?.GetFiles( "*.xml" );
            }
            catch { return; }

            foreach ( FileInfo file in files )
            {
                if ( string.Compare( ".", file.Name, StringComparison.OrdinalIgnoreCase ) != 0 )
                   if ( string.Compare( "..", file.Name, StringComparison.OrdinalIgnoreCase ) != 0 )
                      if ( CheckConfigFile( file.FullName ) ) ConfigFiles.Add( file.Name );
            }

            cbxConfigFiles.ItemsSource = ConfigFiles;
            cbxConfigFiles.Text = sel;
            // If Settings.ConfigFile changed while the items and text were being assigned, the
            // earlier name is put back and the target is read again for it.
            if (Settings.ConfigFile != sel)
            {
                Settings.ConfigFile = sel;
                Settings.Target = Settings.GetTarget();
            }
        }

        private bool Setup(string path)
        {
            // Maps the application log level to the library's trace level: Error gives 1, Debug
            // gives 2, and any other level gives 3.
            int loglevel = (
                Log.LogLevel == IPSxCore.LogLevel.Error ? 1 :
                (Log.LogLevel == IPSxCore.LogLevel.Debug ? 2 : 3) );

            // Tracing stays active after this method returns; the callers stop it.
            DrareNo.Logger.StartTracing(SystemVariables.ApplicationName, System.Diagnostics.SourceLevels.All, Path.Combine( SystemVariables.TempDir, "Logs" ), "DrareNo.log", "setup", loglevel);

            var output = new DrareNo.Api.Output();
            // The base directory is passed on only when it is set and exists on disk.
            if ( !string.IsNullOrEmpty( Settings.BaseDirectory ) )
            {
                if ( Directory.Exists( Settings.BaseDirectory ) )
                {
                    output.SetParameter( "baseDirectory", Settings.BaseDirectory );
                }
            }

            output.Load( Settings.Target );

            output.Initialize( path, "", "" );

            if ( Project.Current != null )
            {
                foreach ( var batchDef in Project.Current.Batches )
                {
                    // The Batch Type and Name fields are added again for every batch definition,
                    // before that batch's own fields.
                    output.AddField( "Batch", "Type" );
                    output.AddField( "Batch", "Name" );
                    output.AddField( batchDef.DisplayName, "Name" );

                    if ( batchDef.IndexingType.Fields.Count > 0 )
                    {
                        foreach ( var fieldDef in batchDef.IndexingType.Fields )
                        {
                            output.AddField( batchDef.DisplayName, fieldDef.DisplayName );
                        }
                    }
                    else
                    {
                        // A definition with no indexing fields is still registered, by its display
                        // name alone.
                        output.AddField( batchDef.DisplayName );
                    }
                }

                foreach ( var docDef in Project.Current.Documents )
                {
                    output.AddField( "Document", "Type" );
                    output.AddField( "Document", "Name" );
                    output.AddField( docDef.DisplayName, "Name" );

                    if ( docDef.IndexingType.Fields.Count > 0 )
                    {
                        foreach ( var fieldDef in docDef.IndexingType.Fields )
                        {
                            output.AddField( docDef.DisplayName, fieldDef.DisplayName );
                        }
                    }
                    else
                    {
                        output.AddField( docDef.DisplayName );
                    }
                }
            }

            // The result of the library's setup decides whether the caller keeps or records the
            // file.
            return output.Setup();
        }

        private void OnSetup(object sender, RoutedEventArgs e)
        {
            try
            {
                var readerSettings = new XmlReaderSettings()
                {
                    ConformanceLevel = ConformanceLevel.Fragment,
                    IgnoreWhitespace = true,
                    IgnoreComments = true
                };

                string tempFile = null;
                // With no config file, the in-memory config data is written to a UTF-16 temp file,
                // after being generated with WriteConfig(null) if it is still empty.
                if (string.IsNullOrEmpty(Settings.ConfigFile))
                {
                    if (string.IsNullOrEmpty(Settings.ConfigData))
                    {
                        Settings.ConfigData = Settings.WriteConfig( null );
                    }

                    tempFile = Path.GetTempFileName();
                    File.WriteAllText(tempFile, Settings.ConfigData, Encoding.Unicode);
                }

                var configFile = string.IsNullOrEmpty(tempFile) ? Settings.GetConfigFile() : tempFile;

                // serach for config/type
                var reader = XmlReader.Create(configFile, readerSettings);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element &&
                        string.Compare(reader.Name, "config", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Settings.Target = reader.GetAttribute("target");
                        break;
                    }
                }
                reader.Close();

                // hack - errors at runtime when config contains <type>
                // com.saperion.SaperionRuntimeException: com.saperion.ImplictException: There are more internal data beans than implicit indexing fields, see XInfo.INTERNAL_DATA_ID 
                XDocument doc = XDocument.Load(configFile);
                    // When the config comes from the project, the file is rewritten in place
                    // without its type elements.
                    doc.Descendants("type").Select(node => node).ToList().ForEach(x => x.Remove());
                    doc.Save(configFile);

                // write settings

                if (!Setup(configFile))
                {
                    Logger.StopTracing(SystemVariables.ApplicationName);
                    return;
                }

                // A project file needs no copying, so the method returns here and only the finally
                // block runs.
                if (string.IsNullOrEmpty(tempFile))
                {
                    return;
                }

                // copy temp file into project folder.
                if (Project.Current != null)
                {
                    configFile = Project.Current.GetProjectPath();

                    // alphanumeric?
                    var filename = Settings.GetTargetName(Settings.Target);
                    var name = filename + ".xml";

                    var index = 1;
                    // Finds a free name by adding a counter. For example, if Target.xml exists,
                    // the next candidates are Target1.xml, then Target2.xml.
                    while (File.Exists(Path.Combine(configFile, name)))
                    {
                        name = string.Format("{0}{1}.xml", filename, index);
                        index++;
                    }

                    File.Copy(tempFile, Path.Combine(configFile, name));
                    Settings.ConfigFile = name;
                }

                // The temp file is deleted even when there is no project, in which case
                // Settings.ConfigFile is not set.
                FileIO.TryDelete(tempFile);
                return;
            }
            catch (XmlException ex)
            {
                // XML parse errors are ignored silently; other exceptions are only written to the
                // console.
                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine( ex.ToString() );
                return;
            }
            finally
            {
                Logger.StopTracing( SystemVariables.ApplicationName );
            }
        }

        private void OnCreate(object sender, RoutedEventArgs e)
        {
            // Only a confirmed dialog continues, and the dialog is expected to have set
            // Settings.Target.
            if (TargetSelection.ShowDialog( Settings ) != true) return;

            var project = Project.Current;
            if (project == null) return;

            // alphanumeric?
            var filename = Settings.GetTargetName( Settings.Target );
            var name = filename + ".xml";

            var index = 1;
            while (File.Exists(Path.Combine( project.GetProjectPath(), name )))
            {
                name = string.Format("{0}{1}.xml", filename, index);
                index++;
            }

            try
            {
                // Setup writes the new file straight into the project folder, and the name is
                // recorded only when it succeeds.
                if (Setup( Path.Combine( project.GetProjectPath(), name )))
                {
                    Settings.ConfigFile = name;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine( ex.ToString() );
            }
            finally
            {
                Logger.StopTracing( SystemVariables.ApplicationName );
            }

            // The enablement check and both refresh calls run even when setup failed or threw.
            btnSetup.IsEnabled = !string.IsNullOrEmpty( Settings?.ConfigFile ) && !string.IsNullOrEmpty( Settings?.GetTarget() );
            UpdateConfigFiles();
            UpdateControls();
        }

        private void OnBrowseFile(object sender, RoutedEventArgs e)
        {
            var selectedFile = Settings.ConfigFile;

            // initial directory
            string directory = null;
            string filter = null;

            // local or project directory?
            bool project = true;
            bool extertion = true;

            if (!string.IsNullOrEmpty( selectedFile ))
            {
                directory = Path.GetDirectoryName( selectedFile );
                // The dialog starts in the stored directory only if the stored name has a
                // directory part that exists; otherwise the dialog's default location is used.
                project = string.IsNullOrEmpty( directory ) || !Directory.Exists( directory );

                // filename
                selectedFile = Path.GetFileName( selectedFile );

                // filter
                if (selectedFile.Contains( '*' ))
                {
                    filter = selectedFile;
                    extertion = false;
                }
            }

            var openFileDialog = new OpenFileDialog
            {
                Title = Babl.GetString( "SelectConfig" ),
                Multiselect = false,
                RestoreDirectory = true
            };

            if (!project) openFileDialog.InitialDirectory = directory;
            openFileDialog.FileName = selectedFile;
			
            // filter
            if (extertion) filter = "*.xml;*.ini";
            var filters = filter.Split(';');
            // The default extension comes from the first pattern. For example, "*.xml;*.ini" gives
            // ".xml".
            if (filters.Length > 0) openFileDialog.DefaultExt = Path.GetExtension( filters[0] );
            openFileDialog.Filter = Babl.GetString( "ConfigFiles" ) + "|" + filter + Filter;

            if (openFileDialog.ShowDialog() != true) return;

            var atx = openFileDialog.FileName;
            var project_ = Project.Current;
            if (project_ != null)
            {
                // new file name
                var index = 1;
                string name = Path.GetFileName( atx );
                // The chosen file is copied into the project under a free name. For example, if
                // a.xml exists, it becomes a1.xml, then a2.xml.
                while (File.Exists( Path.Combine( project_.GetProjectPath(), name ) ))
                {
                    name = string.Format( "{0}{1}{2}", Path.GetFileNameWithoutExtension( atx ), index++, Path.GetExtension( atx ) );
                }

                // copy file to project directory
                var path = Path.Combine( project_.GetProjectPath(), name );
                File.Copy( atx, path );

                // scale settings - use file in project
                if (path.StartsWith( project_.GetProjectPath(), StringComparison.InvariantCultureIgnoreCase ))
                {
                    // The project path and the following separator are stripped, so the settings
                    // store a name relative to the project.
                    path = path.Substring( project_.GetProjectPath().Length + 1 );
                }
                // Without a current project, the chosen file is neither copied nor recorded.
                Settings.ConfigFile = path;
                Settings.Target = Settings.GetTarget();
            }

            UpdateConfigFiles();
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Unlike the constructor and OnCreate, this checks the stored Target instead of
            // calling GetTarget again.
            btnSetup.IsEnabled = !string.IsNullOrEmpty( Settings?.ConfigFile ) && !string.IsNullOrEmpty( Settings.Target );
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection stores a null config file, and the target is then read again
            // from it.
            Settings.ConfigFile = cbxConfigFiles.SelectedItem as string;
            Settings.Target = Settings.GetTarget();
            UpdateControls();
        }
    }
}
