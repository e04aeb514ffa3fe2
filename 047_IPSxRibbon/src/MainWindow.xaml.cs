/*
 * Runs an optional overlay on MainAdornerLayer, loads an optional "VerifyLeak" plugin assembly,
 * and manages a background update thread for the ribbon main window; most of the remaining members
 * are window state fields. The overlay path goes StartAnimEaster, then a click on the overlay
 * button (OnRabClick), then HideExtraEaster, either when the sound ends or when a 2-second timer
 * fires. InitializeVerifyLeak fills PluginObjects and PluginMethods through reflection, and
 * OnVerifyLeak later looks up entries in them that must already be present. The update members
 * share wait handles with the update thread: StopAutoUpdate signals _autoUpdate, and
 * StartDataUpdate signals _dataUpdate.
 */
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using IPSxManager;
using DraneTia.Operation;
using DraneTia.Printer;
using CyvaTixApi;
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using ZoneCollection = IPSxCore.ZoneCollection;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using Image = System.Windows.Controls.Image;
using Timer = System.Timers.Timer;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using Path = System.IO.Path;
using System.Linq.Expressions;

namespace IPSxRibbon
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, CyvaTixApi.IHierarchicalDataClipBoardHost, IException
    {
        /// <summary>
        /// Win32 import that writes an int value at a given index of a window's data; GWL_USERDATA
        /// below is one such index.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr window, int index, int value);

        /// <summary>
        /// Win32 import that sets the calling thread's last-error code, for example to clear it
        /// before a call whose zero return is ambiguous.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "SetLastError")]
        private static extern void SetLastError(uint value);

        #region Easter Anim
        /// <summary>
        /// Handle of the running overlay animation; null means nothing is running, and
        /// StopAnimEaster returns early on null.
        /// </summary>
        private MyHappyEasterHandle _animEaster;
        /// <summary>
        /// Media element added to the adorner layer while the sound plays; its MediaEnded event
        /// hides the overlay.
        /// </summary>
        private MediaElement _shotEaster;
        /// <summary>
        /// One-shot System.Timers timer used when no sound file exists; it fires on a thread-pool
        /// thread, not the dispatcher.
        /// </summary>
        Timer _timerEaster;

        /// <summary>
        /// Click handler of the overlay button. It shows a banner image, plays the sound or starts
        /// a timer so the overlay clears itself later, and stops the moving animation.
        /// </summary>
        private void OnRabClick(Object sender, RoutedEventArgs e)
        {
            var pathToMp3 = Path.Combine(SystemVariables.InstallDir, "Sound", "shot.mp3");

            if (File.Exists(pathToMp3))
            {
                //Play sound
                _shotEaster = new MediaElement
                {
                    LoadedBehavior = System.Windows.Controls.MediaState.Manual,
                    Source = new Uri(pathToMp3)
                };
                MainAdornerLayer.Children.Add(_shotEaster);
                _shotEaster.Play();
                // When the sound plays, MediaEnded is the only thing that clears the overlay; no
                // timer is started on this path.
                _shotEaster.MediaEnded += OnShotEggEnded;
            }
            else
            {
                // AutoReset is false, so Elapsed fires once, 2000 ms after the click.
                _timerEaster = new Timer(2000) { AutoReset = false };
                _timerEaster.Elapsed += (object _, ElapsedEventArgs elapsed) =>
                {
                    // Runs on a pool thread; HideExtraEaster marshals itself onto the dispatcher.
                    HideExtraEaster();
                };
                _timerEaster.Start();
            }

            // The as-cast yields null if the resource is missing or is not a BitmapImage, and the
            // Image then shows nothing.
            var image = TryFindResource("EasterBannerImage") as BitmapImage;
            var imgControl = new Image { Source = image };
            MainAdornerLayer.Children.Add(imgControl);
            MainAdornerLayer.Visibility = Visibility.Visible;

            // Placement happens only for the overlay button. Example: for an 800x600 window, left
            // is 300 and top is 400. The new image has not been laid out, so its Actual sizes are
            // 0, giving a Canvas top of 250 and a left of 150.
            if (sender is Button)
            {
                var mainWin = this;
                double left = mainWin.ActualHeight / 2;
                double top = mainWin.ActualWidth / 2;
                Random rdn = new Random();
                Canvas.SetTop(imgControl, left - imgControl.ActualHeight - 50);
                Canvas.SetLeft(imgControl, top - imgControl.ActualWidth - 250);
            }

            // Stops the moving animation and restores the cursor; the banner and the sound stay
            // until HideExtraEaster runs.
            StopAnimEaster();
        }

        private void OnShotEggEnded(Object sender, RoutedEventArgs e)
        {
            HideExtraEaster();
        }
        /// <summary>
        /// Clears the overlay from any thread. The timer is disposed first, on the calling thread,
        /// so when the call is re-invoked on the dispatcher it finds _timerEaster null and skips
        /// that step.
        /// </summary>
        public void HideExtraEaster()
        {
            if (_timerEaster != null)
            {
                _timerEaster.Stop();
                _timerEaster.Dispose();
                _timerEaster = null;
            }
            // The timer's Elapsed callback reaches this from a pool thread, and UI elements may
            // only be touched on the dispatcher thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(HideExtraEaster);
                return;
            }
            MainAdornerLayer.Visibility = Visibility.Hidden;
            // Removes every child, including the banner, the media element and the button added by
            // StartAnimEaster.
            MainAdornerLayer.Children.Clear();
        }

        /// <summary>
        /// Resets any previous overlay, then puts a clickable image button on the adorner layer,
        /// starts its animation handle and swaps the window cursor.
        /// </summary>
        private void StartAnimEaster()
        {
            StopAnimEaster();
            HideExtraEaster();
            var image = TryFindResource("BunnyImage") as BitmapImage;
            var image2 = TryFindResource("BunnyBackImage") as BitmapImage;
            var image3 = TryFindResource("Egg1Image") as BitmapImage;
            Random rnd = new Random();
            // The upper bound of Next is exclusive, so this yields 1 or 2, and the back image is
            // chosen when it is 2.
            int rndImgNr = rnd.Next(1, 3);

            var imgControl = new Image { Source = image };
            if (rndImgNr == 2)
            {
                imgControl = new Image { Source = image2 };
            }
            var topImage = new Button
            {
                Style = TryFindResource("NoBorderButtonStyle") as Style,
                Content = imgControl
            };
            MainAdornerLayer.Children.Add(topImage);
            MainAdornerLayer.Visibility = Visibility.Visible;

            topImage.Click += OnRabClick;
            // Without this, the adorner layer would not receive the button's clicks.
            MainAdornerLayer.IsHitTestVisible = true;
            // The handle keeps the button so that StopAnimEaster can stop it later.
            _animEaster = new MyHappyEasterHandle(topImage);

            var curResource = System.Windows.Application.GetResourceStream(new Uri("Images/basket.cur", UriKind.Relative));
            // If the cursor resource is not found, the animation still runs with the normal
            // cursor.
            if (curResource == null)
            {
                return;
            }

            Cursor = new Cursor(curResource.Stream);
            // ForceCursor makes the window's cursor override the cursors set on child elements.
            ForceCursor = true;
        }

        /// <summary>
        /// The null check comes before the dispatcher check, so a call from another thread with
        /// nothing running returns without marshalling.
        /// </summary>
        public void StopAnimEaster()
        {
            if (_animEaster == null)
            {
                return;
            }
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(StopAnimEaster);
                return;
            }

            // Setting Cursor to null returns the window to its default cursor.
            Cursor = null;
            ForceCursor = false;
            _animEaster.Stop();
            _animEaster = null;
        }
        #endregion Easter Anim

        #region VerifyLeak
        /// <summary>
        /// Maps a plugin type's full name to a map of method name to MethodInfo.
        /// InitializeVerifyLeak calls Add and Count on this and on PluginObjects, so both must be
        /// assigned before it runs.
        /// </summary>
        private Dictionary<string, Dictionary<string, MethodInfo>> PluginMethods;
        private Dictionary<string, object> PluginObjects;

        /// <summary>
        /// Static, so it is shared by all windows. It stays true only if the DLL exists and at
        /// least one plugin class was loaded.
        /// </summary>
        public static bool VerifyLeakEnabled { get; set; }
        /// <summary>
        /// Loads VerifyLeak.dll from the VerifyLeak folder under the base directory, creates every
        /// class that implements IRibbonPlugin, records its methods whose names match the interface
        /// members, then calls Initialize on the VerifyLeak.VerifyLeak instance.
        /// </summary>
        private void InitializeVerifyLeak()
        {
            string pluginDllPath = "VerifyLeak";

            string dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VerifyLeak");
            if (File.Exists(Path.Combine(dirPath, pluginDllPath + ".dll")))
            {
                VerifyLeakEnabled = true;

                Assembly assemblyBusco = Assembly.LoadFrom(Path.Combine(dirPath, pluginDllPath + ".dll"));

                if (assemblyBusco is not null)
                {
                    // SingleOrDefault throws if the assembly defines more than one interface named
                    // IRibbonPlugin.
                    Type interfaceType = assemblyBusco.GetTypes().SingleOrDefault(t =>
                            t.IsInterface && t.Name.Equals("IRibbonPlugin"));

                    if (interfaceType is not null)
                    {
                        // Methods are matched by name only. An overloaded name makes the Add
                        // inside the loop throw ArgumentException for a duplicate key.
                        var itfMembers = interfaceType.GetMembers().Select(m => m.Name).ToList();
                        var busks = (from t in assemblyBusco.GetTypes()
                                     where t.IsClass && t.GetInterface("IRibbonPlugin") != null
                                     select t).ToList();
                        if (busks.Any())
                        {
                            foreach (var busko in busks)
                            {
                                // Activator.CreateInstance needs a public parameterless
                                // constructor, and it throws otherwise.
                                var busini = Activator.CreateInstance(busko);
                                // Keyed by full type name, so a second run of this method with the
                                // same plugin throws on the duplicate key.
                                PluginObjects.Add(busini.GetType().FullName, busini);
                                var methodInfos = busini.GetType().GetMethods()
                                    .Where(m => itfMembers.Contains(m.Name)).ToList();
                                PluginMethods.Add(busini.GetType().FullName, new Dictionary<string, MethodInfo>());
                                foreach (var methodInfo in methodInfos)
                                {
                                    PluginMethods[busini.GetType().FullName].Add(methodInfo.Name, methodInfo);
                                }
                            }
                        }
                    }
                }

                // Turns the feature off when no plugin was found, so the lookups below are not
                // reached on empty maps.
                if (PluginMethods.Count == 0 || PluginObjects.Count == 0) { VerifyLeakEnabled = false; return; }

                // Throws KeyNotFoundException if no class named VerifyLeak.VerifyLeak was loaded
                // or it has no Initialize method.
                PluginMethods["VerifyLeak.VerifyLeak"]["Initialize"].Invoke(PluginObjects["VerifyLeak.VerifyLeak"], null);
            }
        }

        /// <summary>
        /// Shows a progress window, then runs the plugin's Execute on the thread pool so the UI
        /// stays responsive. The finished task, including any exception thrown by Invoke, is passed
        /// to OnFinished.
        /// </summary>
        private void OnVerifyLeak(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            RenvaVel.IdrsProgressWindow.Show("VerifyLeak", "In Progress", null, null, 100, true, false);
            Task.Run(() => PluginMethods["VerifyLeak.VerifyLeak"]["Execute"].Invoke(PluginObjects["VerifyLeak.VerifyLeak"], null))
                    .ContinueWith(RenvaVel.IdrsProgressWindow.OnFinished);
        }
        #endregion VerifyLeak

        #region Update
        /// <summary>
        /// Auto-reset signal that StopAutoUpdate sets to wake the AutoUpdate thread and stop it.
        /// </summary>
        private readonly AutoResetEvent _autoUpdate = new AutoResetEvent(false);
        /// <summary>
        /// Manual-reset signal set by StartDataUpdate; it stays signalled until something resets
        /// it.
        /// </summary>
        private readonly ManualResetEvent _dataUpdate = new ManualResetEvent(false);
        private readonly AutoResetEvent _dataUpdateDone = new AutoResetEvent(false);
        private readonly ManualResetEvent _doProjectNavigatorUpdate = new ManualResetEvent(false);
        private Thread _updateThread;
        /// <summary>
        /// Milliseconds StopAutoUpdate waits for the update thread before aborting it.
        /// </summary>
        private const int updateTimeout = 10000;

        /// <summary>
        /// Does nothing if a thread already exists. _updater is assigned before Start, so the new
        /// thread sees it.
        /// </summary>
        public void StartAutoUpdate()
        {
            if (_updateThread != null) return;

            _updater = new ManagedProjectLocalService().ProjectManagerService.CurrentConfiguration;
            _updateThread = new Thread(AutoUpdate) { Name = "Update" };
            _updateThread.SetApartmentState(ApartmentState.STA);
            _updateThread.Start();
        }

        /// <summary>
        /// Signals the thread and waits up to 10 s for it to exit; if it does not, it is aborted.
        /// Clearing the field afterwards lets StartAutoUpdate start a fresh thread.
        /// </summary>
        private void StopAutoUpdate()
        {
            if (_updateThread == null) return;

            _autoUpdate.Set();
            if (!_updateThread.Join(updateTimeout))
            {
                _updateThread.Abort();
            }
            _updateThread = null;
        }

        /// <summary>
        /// Runs StopAutoUpdate on its own thread, so the caller does not block for up to the
        /// 10-second join.
        /// </summary>
        public void KillAutoUpdate()
        {
            Thread thread = new Thread(StopAutoUpdate) { Name = "KillUpdate" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Calls are serialized by _lockUpdateData. ConfigureAwait(false) lets the rest run on a
        /// pool thread. Any running updater work is cancelled before _dataUpdate is signalled.
        /// </summary>
        public async void StartDataUpdate()
        {
            await _lockUpdateData.WaitAsync().ConfigureAwait(false);
            _updater?.InitCancel();
            _dataUpdate.Set();
            _lockUpdateData.Release();
        }
        #endregion Update

        /// <summary>
        /// Path of a file named IPSRun in the application data folder.
        /// </summary>
        private string _runFile = SystemVariables.ApplicationDataDir + "\\IPSRun";
        private ProjectManager _updater;
        private InterprocessCounter _backgroundActivityCounter;
        private bool _isSaving = false;
        private int _batchReadyCount;

        private IList<Settings> Inputs;

        private AutomaticOptions cmdOptions;

        private IHierarchicalData lastSelectedItem;
        private CountDownControl countDownControl = null;
        private InputScanSettings scanSettings;

        private bool doPause = false;

        private ZoneCollection zones;
        private IPSxCore.Image _image;

        private EventHandler imageChanged;
        private StreamContext stream;
        Storyboard animOnClose;

        /// <summary>
        /// Index of the window's user-data slot for SetWindowLong.
        /// </summary>
        private const int GWL_USERDATA = -21;

        /// <summary>
        /// Permission flags start as false, so every action is denied until something sets them.
        /// </summary>
        private bool _importExportPermission = false;
        private bool _processPermission = false;
        private bool _manageReportingPermission = false;
        private bool _scanPermission = false;
        private bool _settingsPermission = false;
        private bool _createPermission = false;
        private bool _deletePermission = false;
        private bool _undeletePermission = false;
        private bool _splitPermission = false;
        private bool _cutPermission = false;
        private bool _copyPermission = false;
        private bool _pastePermission = false;
        private bool _mergePermission = false;
        private bool _reorderPermission = false;
        private bool _swapPermission = false;
        private bool _attachPermission = false;
        private bool _detachPermission = false;
        private bool _rotatePermission = false;
        private bool _cropPermission = false;
        private bool _fillPermission = false;
        private bool _designPermission = false;
        private bool _customizePermission = false;
        private bool _createProjectPermission = false;
        private bool _deleteProjectPermission = false;
        private bool _ManageReportingPermission = false;

        #region Images
        /// <summary>
        /// Resolved from application resources when the window is constructed; TryFindResource
        /// gives null if the key is missing.
        /// </summary>
        private ImageSource _scanIcon = (ImageSource)Application.Current.TryFindResource("ScanIcon");
        #endregion Images
        #region States
        private bool _isExpress;

        private bool _isFolder;

        private bool isScanning;
        /// <summary>
        /// Volatile, so a stop request written on one thread is seen at once by loops on other
        /// threads.
        /// </summary>
        private volatile bool isStopping;
        private bool isRescanning;
        private bool isCanonScanner;

        private Thread editThread;
        private Thread scanThread;
        private Thread postScanThread;
        private Thread processThread;

        private DataFlow processingFlow;
        private ScanFlow _scanFlow;

        private DataFlow _flow;

        private CancellationTokenSource _tokenSource = new CancellationTokenSource();

        private bool isPrinting = false;

        private bool _silentScan;

        private string selectedPrinter;

        private List<Node> nodesToProcess;
        private List<Node> emptyBatches;

        private bool _showProcessGear = false;
        private bool _isApllyingOperationStack = false;

        private IntPtr windowHandle;

        public eMessageBoxResult lastResult;

        private readonly List<Node> _captureBatches = new List<Node>();
        private DateTime _startRescan;

        private List<Node> _nodes;
        private bool _final;
        #endregion States

        /// <summary>
        /// Weak references, so entries in the history do not keep their targets alive; an index of
        /// -1 points before the first entry.
        /// </summary>
        private readonly List<WeakReference> _history = new List<WeakReference>();
        private int historyIndex = -1;
        /// <summary>
        /// Static, so the focused field is shared by every MainWindow instance.
        /// </summary>
        private static Field _focusedField;

        private IEditableObject editableObject;

        private MainWindowState _state;
        private WindowState windowState;
        HwndSource hwndSource;
        private WindowInteropHelper interop;


        private bool hasError;

        private static bool _isRunning = false;

        #region Layout

        /// <summary>
        /// Static size bounds; the maximum uses int.MaxValue in both dimensions, which leaves the
        /// size effectively unbounded.
        /// </summary>
        private static Int32Size minSize = new Int32Size(WindowMinWidth, WindowMinHeight);
        private static Int32Size maxSize = new Int32Size(int.MaxValue, int.MaxValue);
        #endregion Layout

        #region InputScan
        private static InputScanFactory twainFactory;
        #endregion InputScan

        /// <summary>
        /// Static counters starting at 0 and shared across instances.
        /// </summary>
        private static int cmdInterProcess = 0;
        private static int cmdInterProcessOld = 0;
        private Node root;
        private ManagedProjectErrorDispatcher _managedProjectErrorDispatcher;

        private System.Collections.IEnumerable _availableScanModes;
        private ObservableCollection<Control> availableInputs = new ObservableCollection<Control>();
        private ObservableCollection<Control> availableOutputs = new ObservableCollection<Control>();

        private MenuItem addProjectMenuItem = null;
        private MenuItem setAsDefaultItem = null;
        private Separator setAsDefaultSeparator = null;

        private bool _treeHasFocus;

        private RibbonTab _lastTabInDesignerMode;
        private RibbonTab _lastTabInNavigationMode;

        private Visibility speedoVisibility = Visibility.Hidden;

        private Tool lastDesignerTool;
        private string _designerPath;

        private IHierarchicalData lastOperationTreeSelection;

        private Visibility imageViewerVisibility = Visibility.Hidden;

        private bool highlighterState = false;
        private IPSxCore.Image lastImageInViewer;

        private int designerAngle = 0;

        private bool _isClosing;
        private ManagedProjectTO _lastProject;
        private bool _isInitializing;
        private bool _hasScanModule;
        private PropertyChangedEventHandler propertyChangedHandler;

        private bool isScanConfiguring;

        private bool disableUsingTree = false;

        private string lastTag = null;
        private bool isFileMenuOpened;

        private Node[] _clipboard;

        private readonly List<ManagedProjectTO> _templates = new List<ManagedProjectTO>();

        private bool isCreating;
        private bool isDeleting;

        private bool isCopy;

        private Node document;
        private int pageLast;

        private bool isRefreshing;

        private static string _destinationFolder;

        #region Easter Pr
        /// <summary>
        /// Handle, media element and timer of a second overlay, with the same roles as the Easter
        /// Anim fields above.
        /// </summary>
        private MyTrickortreatHandle _animP;
        private MediaElement _shotP;
        Timer _timerP;
        #endregion

        #region Easter
        /// <summary>
        /// Third overlay set, with the same roles as the fields above.
        /// </summary>
        private MyTartealdjoteHandle _anim;
        private MediaElement _shot;
        Timer _timer;
        #endregion Easter
    }
}
