/*
 * Builds zip archives of managed projects and of log folders, lets the user choose where to save
 * them, and handles the designer project tree's add, remove and selection events and the ending of
 * pending edits. Exports take a CancellationToken and report to IdrsProgressWindow when an
 * instance exists. Each builder writes into a temp file and returns its path, and deletes that
 * file if it returns early or throws after the archive was created. EndExport then moves the file
 * to the chosen place or deletes it. Two look-alike animation sets (pumpkin and zombie) share
 * MainAdornerLayer, so hiding either one clears the whole layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using NLog;
using RenvaVel;
using IPSxCore;
using Image = System.Windows.Controls.Image;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using IPSxCore.Exceptions;
using System.ComponentModel;
using IPSxDesigner;
using IPSxManager;
using System.IO.Compression;

namespace IPSxRibbon
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, IApplication, IProgressListener, IException, IHierarchicalDataClipBoardHost
    {
        #region Easter egg
        /// <summary>
        /// Writes diagnostic text into a new timestamped folder under the temp directory and
        /// returns that folder. It returns null when systeminfo, msinfo32 or the expected
        /// system.nfo fails. The order matters: the StreamWriter block must be closed before the
        /// CLR line and the redirected systeminfo output are appended to the same system.txt.
        /// </summary>
        private string DumpInfo(CancellationToken token)
        {
            bool gui = IdrsProgressWindow.Instance != null;
            var dir = SystemVariables.TempDir;
            // The name has one-second resolution, so two calls in the same second share a folder,
            // and since the writer opens with append true they add to the same system.txt.
            var directory = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmss"));
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            string fileName = Path.Combine(directory, "system.txt");

            if (gui)
            { IdrsProgressWindow.Instance.SetCaption(Babl.GetString("Features")); }

            // The true argument appends instead of overwriting, which matters only when the folder
            // already existed.
            using (var stream = new StreamWriter(fileName, true))
            {
                stream.WriteLine(SystemVariables.ApplicationName);
                stream.WriteLine("{0} {1}", Babl.GetString("ProgramVersion"), SystemVariables.ApplicationVersion);
                if (Feature.IsTrial)
                {
                    stream.WriteLine(Feature.TrialTitle);
                }
                stream.WriteLine("{0} {1}", Babl.GetString("SerialNumber"), Safenet2.Instance.SerialNumber);
                stream.WriteLine();
                if (Safenet2.Instance.Features != null)
                {
                    // Writes one line per feature: code, name, volume info only for volume
                    // features, then the id in parentheses.
                    foreach (var feature in Safenet2.Instance.Features)
                    {
                        string code = feature.ActivationCode;
                        if (string.IsNullOrEmpty(code))
                        {
                            // The {0,36} format right-aligns the text in a 36-character field, so
                            // "UNKNOWN" (7 characters) gets 29 leading spaces.
                            code = string.Format("{0,36}", "UNKNOWN");
                        }

                        if (feature.IsVolume)
                            stream.WriteLine("{0} - {1} {2} ({3})", code, feature.Name, feature.VolumeInfo, feature.SafenetId);
                        else
                            stream.WriteLine("{0} - {1} ({2})", code, feature.Name, feature.SafenetId);
                    }
                    stream.WriteLine();
                }
            }
            if (gui)
            {
                IdrsProgressWindow.Instance.SetCaption(Babl.GetString("SystemInfo"));
            }
            // Written after the using block has closed, because File.AppendAllText and the later
            // redirection need the file free.
            File.AppendAllText(fileName, "Current .NET CLR version: " + Environment.Version + Environment.NewLine);
            var exe = Path.Combine(Environment.SystemDirectory, "systeminfo.exe");
            // The command goes through cmd.exe /C so that the >> redirection appends systeminfo's
            // output to system.txt. The target path is quoted; the exe path is not.
            bool result = GetExeOutput("cmd.exe", "/C " + exe + " >> \"" + fileName + "\"", directory, token);
            if (result)
            {
                // fileName now holds a bare relative name. msinfo32 runs with the dump folder as
                // its working directory, so /nfo system.nfo is written there, and nfoPath points
                // at the same file.
                fileName = "system.nfo";
                var nfoPath = Path.Combine(directory, fileName);
                // An older system.nfo is removed so the File.Exists check below reflects only this
                // run.
                if (File.Exists(nfoPath)) File.Delete(nfoPath);
                exe = Path.Combine(Environment.SystemDirectory, "msinfo32.exe");
                result = GetExeOutput(exe, "/nfo " + fileName, directory, token);
                if (result)
                {
                    // The tool's success alone is not enough; the call counts as successful only
                    // if the .nfo file really exists.
                    result = File.Exists(nfoPath);
                }
                if (gui)
                {
                    // BeginInvoke queues Show on the window's dispatcher without waiting for it.
                    Dispatcher.BeginInvoke(new Action(() => { IdrsProgressWindow.Instance.Show(); }));
                }
            }


            if (result)
                return directory;
            return null;
        }
        #endregion
        #region import/export
        /// <summary>
        /// Closes the currently open managed project, opens each requested project in turn and
        /// stores its Projects folder under the project name. With cache set, it also stores the
        /// cache folder under name\.appdata and the project's Batches folder under
        /// name\.programdata. The result is the temp zip path, or null if any project fails to
        /// open. The finally block always reopens the project that was open before and tries to
        /// unlock it.
        /// </summary>
        private static string DoExportProjects(ManagedProjectTO[] projects, bool cache, CancellationToken token)
        {
            bool cleanup = true;
            // The temp file becomes the archive and is what the method returns.
            var file = Path.GetTempFileName();
            ManagedProject currentProject = null;
            ZipStorer zip = null;
            try
            {
                // The open project is remembered and closed first, because the loop opens and
                // closes each exported project through the same facade.
                if (ManagedProjectServiceFacade.ProjectOpen)
                {
                    currentProject = ManagedProjectServiceFacade.ManagedProject;
                    ManagedProjectServiceFacade.CloseManagedProject();
                }

                zip = ZipStorer.Create(file);
                if (IdrsProgressWindow.Instance != null)
                {
                    IdrsProgressWindow.Instance.SetTitle(Babl.GetString("ExportingProjects"));
                }

                foreach (var project in projects)
                {
                    string name = project.Name;
                    if (IdrsProgressWindow.Instance != null)
                    {
                        IdrsProgressWindow.Instance.SetCaption(name);
                    }

                    if (!ManagedProjectServiceFacade.OpenManagedProject(project.Id, name, false))
                    {
                        // Returning here leaves cleanup true, so finally closes and deletes the
                        // partial archive and restores the earlier project.
                        return null;
                    }
                    // If Project.Current still shows another name after opening, the project is
                    // loaded synchronously before its files are read.
                    if (Project.Current != null && Project.Current.DisplayName != name)
                    {
                        ManagedProjectServiceFacade.LoadManagedProject().RunSynchronously();
                    }
                    string source = Path.Combine(SystemVariables.GetDataDir(), "Projects", name);
                    // Entries go under the project name, so a file Projects\A\x.xml is stored as
                    // A\x.xml.
                    StoreFiles(source, name, zip, token);
     
                    // A cancellation throws OperationCanceledException, which skips cleanup =
                    // false; finally then deletes the partial zip and restores the previous
                    // project.
                    token.ThrowIfCancellationRequested();

                    if (cache)
                    {
                        source = SystemVariables.GetCacheDirectory(name);
                        if (Directory.Exists(source))
                        {
                            StoreFiles(source, Path.Combine(name, ".appdata"), zip, token);
                        }
                        token.ThrowIfCancellationRequested();
                        // The batches folder is keyed by the project id, not by its name.
                        source = Path.Combine(SystemVariables.DefaultRepositoryPath, "LocalProjects", "Batches", project.Id.ToString());
                        if (Directory.Exists(source))
                        {
                            StoreFiles(source, Path.Combine(name, ".programdata"), zip, token);
                        }
                        token.ThrowIfCancellationRequested();
                    }
                    // A log entry is written against the project before it is closed; the next
                    // loop iteration opens the next project.
                    ManagedProjectServiceFacade.Log(Babl.GetString("Exported"), ManagedProjectServiceFacade.ManagedProject, null);
                    ManagedProjectServiceFacade.CloseManagedProject();
                    token.ThrowIfCancellationRequested();
                }
                // Reached only after every project was stored, so only a complete archive survives
                // the finally block.
                cleanup = false;
                return file;
            }
            finally
            {
                if (zip != null)
                {
                    zip.Close();
                    if (cleanup)
                        FileIO.TryDelete(file);
                }
                if (currentProject != null)
                {
                    ManagedProjectServiceFacade.OpenManagedProject(currentProject.Id, currentProject.Name, false);
                    ManagedProjectServiceFacade.TryUnlockManagedProject(currentProject, false);
                }
            }
        }

        /// <summary>
        /// Gathers service logs from two repository folders, XtractFS logs, and the application log
        /// folder into one temp zip. With extended set it also adds DumpInfo's output. The result
        /// is the zip path, or null if the dump fails, in which case the partial zip is deleted.
        /// </summary>
        private string DoExportLogs(bool extended, CancellationToken token)
        {
            bool cleanup = true;
            var file = Path.GetTempFileName();
            ZipStorer zip = null;
            try
            {
                if (IdrsProgressWindow.Instance != null)
                {
                    IdrsProgressWindow.Instance.SetTitle(Babl.GetString("ExportingLogs"));
                }

                zip = ZipStorer.Create(file);
                string source = Path.Combine(SystemVariables.DefaultRepositoryPath, "LocalProjects", "Logs");
                if (Directory.Exists(source))
                {
                    // Both service log folders use the same Service prefix, so their files end up
                    // in one archive folder.
                    StoreFiles(source, "Service", zip, token);
                }
                source = Path.Combine(SystemVariables.DefaultRepositoryPath, "Temp", "Logs");
                if (Directory.Exists(source))
                {
                    StoreFiles(source, "Service", zip, token);
                }

                source = XtractFS.Instance.LogsXFSPath;
                if (Directory.Exists(source))
                {
                    StoreFiles(source, "XtractFS", zip, token);
                }

                // Tracing is paused while Log.LogDir is copied and resumed right after the copy.
                Log.StopTracing();
                StoreFiles(Log.LogDir, "Application", zip, token);
                Log.StartTracing();

                if (extended)
                {
                    token.ThrowIfCancellationRequested();
                    var directory = DumpInfo(token);
                    // Returning with cleanup still true makes finally delete the archive built so
                    // far.
                    if (String.IsNullOrEmpty(directory))
                        return null;

                    if (Directory.Exists(directory))
                    {
                        StoreFiles(directory, "System", zip, token);
                        // The dump folder is only a staging area; it is deleted once its files are
                        // in the archive.
                        Directory.Delete(directory, true);
                    }
                }

                cleanup = false;
                return file;
            }
            finally
            {
                if (zip != null)
                {
                    zip.Close();
                    if (cleanup)
                        FileIO.TryDelete(file);
                }
            }
        }

        /// <summary>
        /// Offers a save dialog for a finished temp export and moves it to the chosen path. If the
        /// user cancels, the temp file is deleted. A null, empty or missing temp path, as returned
        /// by a failed export, does nothing.
        /// </summary>
        private static void EndExport(string tempFileName, string fileName)
        {
            if (string.IsNullOrEmpty(tempFileName))
                return;

            if (!File.Exists(tempFileName))
                return;

            var dlg = new Microsoft.Win32.SaveFileDialog();
            string titleExport = "";
            // TryGetString is tried first; if it leaves an empty title, GetString supplies it.
            Babl.TryGetString("ExportSimple", out titleExport);
            dlg.Title = String.IsNullOrEmpty(titleExport) ? Babl.GetString("ExportSimple") : titleExport;
            dlg.FileName = fileName;
            dlg.DefaultExt = ".zip";
            dlg.Filter = Babl.GetString("ZipFiles") + "|*.zip";

            // _destinationFolder remembers the last save folder across exports; the Desktop is
            // used when it is unset or the folder no longer exists.
            var folder = !string.IsNullOrEmpty(_destinationFolder) && Directory.Exists(_destinationFolder) ? _destinationFolder : Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            dlg.InitialDirectory = folder;

            if (dlg.ShowDialog() == true)
            {
                string file = dlg.FileName;
                // The folder is stored before the move, so it is remembered even if TryMove does
                // not succeed.
                _destinationFolder = Path.GetDirectoryName(file);
                FileIO.TryMove(tempFileName, file, true, true);
            }
            else
            {
                FileIO.TryDelete(tempFileName);
            }
        }

        /// <summary>
        /// Starts the recursive copy with source as both the current folder and the root to strip
        /// from paths. IOException is rethrown as UserException with the same message.
        /// </summary>
        private static void StoreFiles(string source, string name, ZipStorer zip, CancellationToken token)
        {
            try
            {
                StoreFiles(source, source, name, zip, token);
            }
            catch (IOException ioex)
            {
                // forzo una UserException per emettere il messaggio di errore all'utente in quanto
                // provato durante eseguimento di alcuni test funzionali incrociati con antivirus di
                // terze parti (es: Avast) in grado di bloccare l'accesso ai file impedendo di
                // proseguire nell'esecuzione
                throw new UserException(ioex.Message, ioex.InnerException);
            }
        }


            /// <summary>
            /// Adds every file under source to the archive uncompressed (Store) with an empty
            /// comment, then recurses into each subfolder with the same radical. Empty folders
            /// produce no entry. For example, radical C:\D\A, file C:\D\A\s\x.txt and name A give
            /// relativePath s\x.txt and entry A\s\x.txt.
            /// </summary>
            private static void StoreFiles(string source, string radical, string name, ZipStorer zip, CancellationToken token)
        {
            foreach (var file in Directory.EnumerateFiles(source))
            {
                string relativePath = file.Replace(radical, string.Empty).TrimStart('\\');
                string path = Path.Combine(name, relativePath);
                zip.AddFile(ZipStorer.Compression.Store, file, path, string.Empty);
                // Cancellation is checked after each file, so a large tree stops within one file
                // of the request.
                token.ThrowIfCancellationRequested();
            }
            foreach (var directory in Directory.EnumerateDirectories(source))
            {
                StoreFiles(directory, radical, name, zip, token);
            }
        }

        /// <summary>
        /// Plays Sound\shot.mp3 from the install folder if it exists and hides the layer when
        /// playback ends; otherwise a one-shot 2-second timer hides it. It adds the ExplodeImage 50
        /// units left of and above the clicked button's canvas position, then stops the running
        /// animation.
        /// </summary>
        private void OnPumpkinClick(object sender, RoutedEventArgs e)
        {
            string sound = Path.Combine(SystemVariables.InstallDir, "Sound", "shot.mp3");
            if (File.Exists(sound))
            {
                _shotP = new MediaElement { LoadedBehavior = MediaState.Manual, Source = new Uri(sound) };
                MainAdornerLayer.Children.Add(_shotP);
                _shotP.Play();
                _shotP.MediaEnded += OnShotPumpkinEnded;
            }
            else
            {
                _timerP = new System.Timers.Timer(2000)
                {
                    AutoReset = false
                };
                // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
                // HideExtraP checks dispatcher access.
                _timerP.Elapsed += (_, elapsed) =>
                {
                    HideExtraP();
                };
                _timerP.Start();
            }
            var bloodR = TryFindResource("ExplodeImage") as BitmapImage;
            var bloodI = new Image { Source = bloodR };
            MainAdornerLayer.Children.Add(bloodI);
            MainAdornerLayer.Visibility = Visibility.Visible;
            var button = sender as Button;
            if (button != null)
            {
                var leftP = System.Windows.Controls.Canvas.GetLeft(button);
                var topP = System.Windows.Controls.Canvas.GetTop(button);
                // Canvas.GetLeft returns NaN when the button has no Left set, and the offset keeps
                // NaN.
                System.Windows.Controls.Canvas.SetLeft(bloodI, leftP - 50);
                System.Windows.Controls.Canvas.SetTop(bloodI, topP - 50);
            }

            StopAnimP();
        }

        private void OnShotPumpkinEnded(object sender, RoutedEventArgs e)
        {
            HideExtraP();
        }

        /// <summary>
        /// Stops and disposes the timer on the calling thread, then re-enters on the UI thread,
        /// where _timerP is already null. It hides the layer and removes all of its children,
        /// including media elements and buttons.
        /// </summary>
        public void HideExtraP()
        {
            if (_timerP != null)
            {
                _timerP.Stop();
                _timerP.Dispose();
                _timerP = null;
            }
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(HideExtraP));
                return;
            }
            MainAdornerLayer.Visibility = Visibility.Hidden;
            MainAdornerLayer.Children.Clear();
        }

        private void StartAnimP()
        {
            // Both calls clear any earlier run first, so only one pumpkin button and handle exist
            // at a time.
            StopAnimP();
            HideExtraP();
            var resourceImageP = TryFindResource("PumpkinImage") as BitmapImage;
            var imageP = new Image { Source = resourceImageP };
            var exitP = new Button { Style = TryFindResource("NoBorderButtonStyle") as Style, Content = imageP };
            MainAdornerLayer.Children.Add(exitP);
            MainAdornerLayer.Visibility = Visibility.Visible;
            exitP.Click += OnPumpkinClick;
            MainAdornerLayer.IsHitTestVisible = true;
            // The button is handed to MyTrickortreatHandle and kept in _animP so StopAnimP can
            // stop it later.
            _animP = new MyTrickortreatHandle(exitP);

            var resourcePumpkin = System.Windows.Application.GetResourceStream(new Uri("Images/visorH.cur", UriKind.Relative));
            if (resourcePumpkin == null)
            {
                return;
            }
            // The cursor is changed only when the cursor resource is found; ForceCursor makes it
            // apply over child elements as well.
            Cursor = new Cursor(resourcePumpkin.Stream);
            ForceCursor = true;
        }

        /// <summary>
        /// Does nothing when no animation runs; otherwise it restores the default cursor and stops
        /// and drops the handle on the UI thread.
        /// </summary>
        public void StopAnimP()
        {
            if (_animP == null)
            {
                return;
            }
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(StopAnimP));
            }
            else
            {
                Cursor = null;
                ForceCursor = false;
                _animP.Stop();
                _animP = null;
            }
        }

        /// <summary>
        /// Same flow as OnPumpkinClick, but it waits 1 second when there is no sound file, uses
        /// BloodImage offset by 150, and calls StopAnim.
        /// </summary>
        private void OnZombieClick(object sender, RoutedEventArgs e)
        {
            string sound = Path.Combine(SystemVariables.InstallDir, "Sound", "shot.mp3");
            if (File.Exists(sound))
            {
                _shot = new MediaElement { LoadedBehavior = MediaState.Manual, Source = new Uri(sound) };
                MainAdornerLayer.Children.Add(_shot);
                _shot.Play();
                _shot.MediaEnded += OnShotEnded;
            }
            else
            {
                _timer = new System.Timers.Timer(1000)
                {
                    AutoReset = false
                };
                _timer.Elapsed += (_, elapsed) =>
                {
                    HideExtra();
                };
                _timer.Start();
            }
            var bloodR = TryFindResource("BloodImage") as BitmapImage;
            var bloodI = new Image { Source = bloodR };
            MainAdornerLayer.Children.Add(bloodI);
            MainAdornerLayer.Visibility = Visibility.Visible;
            var button = sender as Button;
            if (button != null)
            {
                var left = System.Windows.Controls.Canvas.GetLeft(button);
                var top = System.Windows.Controls.Canvas.GetTop(button);
                System.Windows.Controls.Canvas.SetLeft(bloodI, left - 150);
                System.Windows.Controls.Canvas.SetTop(bloodI, top - 150);
            }

            StopAnim();
        }

        private void OnShotEnded(object sender, RoutedEventArgs e)
        {
            HideExtra();
        }

        /// <summary>
        /// Same as HideExtraP for _timer. Both methods clear the shared MainAdornerLayer, so either
        /// one removes the other set's elements too.
        /// </summary>
        public void HideExtra()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(HideExtra));
                return;
            }
            MainAdornerLayer.Visibility = Visibility.Hidden;
            MainAdornerLayer.Children.Clear();
        }

        private void StartAnim()
        {
            StopAnim();
            HideExtra();
            var resourceImage = TryFindResource("ZombieImage") as BitmapImage;
            var image = new Image { Source = resourceImage };
            var exit = new Button { Style = TryFindResource("NoBorderButtonStyle") as Style, Content = image };
            MainAdornerLayer.Children.Add(exit);
            MainAdornerLayer.Visibility = Visibility.Visible;
            exit.Click += OnZombieClick;
            MainAdornerLayer.IsHitTestVisible = true;
            // _anim holds the MyTartealdjoteHandle wrapping the button so StopAnim can stop it.
            _anim = new MyTartealdjoteHandle(exit);

            var resource = System.Windows.Application.GetResourceStream(new Uri("Images/visor.cur", UriKind.Relative));
            if (resource == null)
            {
                return;
            }
            Cursor = new Cursor(resource.Stream);
            ForceCursor = true;
        }

        /// <summary>
        /// Counterpart of StopAnimP for _anim, marshalled to the UI thread when called from
        /// elsewhere.
        /// </summary>
        public void StopAnim()
        {
            if (_anim == null)
            {
                return;
            }
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(StopAnim));
            }
            else
            {
                Cursor = null;
                ForceCursor = false;
                _anim.Stop();
                _anim = null;
            }
        }
        #endregion

        #region properties grid designer

        /// <summary>
        /// Only in design mode: when the tree becomes visible, or hides with nothing selected, it
        /// resumes editing on any pending editable object. It then reselects lastSelectedItem, or
        /// else the current project's Properties, which are also marked IsSelected.
        /// </summary>
        private void OnProjectTreeVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsInDesignMode)
                return;

            // Hiding the tree while an item is selected leaves selection and edit state untouched.
            if ((bool)e.NewValue == false && lastSelectedItem != null)
            {
                return;
            }

            if (editableObject != null)
            {
                editableObject.BeginEdit();
            }

            if (lastSelectedItem != null)
                Select(lastSelectedItem);
            else
            {
                if (Project.Current != null)
                {
                    Select(Project.Current.Properties);
                    Project.Current.Properties.IsSelected = true;
                }
            }
        }


        /// <summary>
        /// Takes the tree's first selected item before adding, so First() throws if nothing is
        /// selected. It refactors the project and, when an item was added, registers an undo change
        /// that remembers the earlier selection.
        /// </summary>
        private void AddElements(IHierarchicalData data)
        {
            var selected = IPSxDesigner.DesignerHelper.ProjectTree.Tree.SelectedItems.First();
            var added = IPSxDesigner.DesignerHelper.Add(data);
            Project.Current.Refactor();
            if (added != null)
            {
                var change = new AddHierarchicalChange(added) { SelectedItem = selected };
                change.UndoEvent += UndoAddHierarchical;
                change.RedoEvent += RedoAddHierarchical;
                UndoManager.Add(change);
            }


            // If the tree already selected the new item, Select is called directly with true;
            // otherwise the tree is asked to select it.
            if (IPSxDesigner.DesignerHelper.ProjectTree.Tree.SelectedItems.First() == added)
                Select(added, true);
            else if (added != null)
                IPSxDesigner.DesignerHelper.SelectItem(added);
        }

        /// <summary>
        /// Undoing an add brings back the item that was selected before the add.
        /// </summary>
        private static void UndoAddHierarchical(object sender, ContainerEventArgs e)
        {
            var change = sender as AddHierarchicalChange;
            if (change == null)
                return;

            IPSxDesigner.DesignerHelper.SelectItem(change.SelectedItem as IHierarchicalData);
        }

        private static void RedoAddHierarchical(object sender, ContainerEventArgs e)
        {
            // nothing to do
        }

        /// <summary>
        /// Removal goes straight to DesignerHelper.Remove; no change is added to UndoManager here.
        /// </summary>
        private void RemoveElements(IHierarchicalData data)
        {
            IPSxDesigner.DesignerHelper.Remove(data);
        }

        private void Tree_OnRemoveObject(object sender, RoutedEventContainerArgs<IHierarchicalData> e)
        {
            RemoveElements(e.InnerObject);
        }

        private void Tree_OnAddObject(object sender, RoutedEventContainerArgs<IHierarchicalData> e)
        {
            AddElements(e.InnerObject);
        }

        /// <summary>
        /// Needs at least one added item; it then shows btnAdd. It forwards each added item to
        /// Select only when the tree still has a selection; items that are not IHierarchicalData
        /// reach Select as null.
        /// </summary>
        private void Tree_SelectionsChanged(object sender, SelectionsChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;

            var data = e.AddedItems[0];

            btnAdd.Visibility = Visibility.Visible;
            if (e.SelectedItems.Count == 0) 
                return;

            foreach (var el in e.AddedItems)
            {
                Select(el as IHierarchicalData);
            }
        }
        #endregion

        #region select item
        /// <summary>
        /// Switches to the Designer state before selecting, so the tree selection is made in the
        /// designer view.
        /// </summary>
        public void SelectItem(object item)
        {
            SetState(MainWindowState.Designer);
            IPSxDesigner.DesignerHelper.ProjectTree.Tree.SelectItem(item as IPSxCore.IHierarchicalData);
        }
        #endregion

        #region lost focus control check
        /// <summary>
        /// Commits a valid EditableControl or any non-EditableControl object, and clears
        /// editableObject in both cases. An invalid EditableControl is cancelled and
        /// lastSelectedItem reselected, except a FieldsetUI, which stays pending with
        /// editableObject unchanged.
        /// </summary>
        private void EndEdit()
        {
            if (editableObject == null)
                return;

            var editableControl = editableObject as EditableControl;

            if (editableControl != null && editableControl.IsValid())
            {
                editableObject.EndEdit();
                editableObject = null;
            }
            else if (editableControl != null)
            {//the control is editable but not valid ( property values are not valid regarding algos )
                if (!(editableObject is FieldsetUI)) //this is a bypass because EditableControl are now not Valid, but when I save the not standard key the Rules are false (problem only with Fields)


                {
                    editableObject.CancelEdit();
                    editableObject = null;
                    IPSxDesigner.DesignerHelper.SelectItem(lastSelectedItem);
                }
            }
            else
            {
                editableObject.EndEdit();
                editableObject = null;
            }
        }
        #endregion
    }
}
