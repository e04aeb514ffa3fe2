/*
 * Builds and loads a project. The public constructors create empty child collections. Load reads
 * the project XML from the file path, then copies project parameters and user settings into the
 * global SystemVariables, loads plugin event handlers, and saves again when an upgrade is needed
 * or the project is not safe. The rest of the file keeps the answer files for script validation
 * under the local repository, moves file references when the project path changes, validates
 * project names, and looks up page and batch definitions by name. Load relies on the file path
 * having been set first.
 */
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    /// <summary>
    /// Represents a project for IPSx
    /// </summary>
    public partial class Project : HierarchicalData, IContext, INotifyPropertyChanged
    {
        #region Variables

        #region EventHandlers

        /// <summary>
        /// Load replaces this list each time it runs, so handlers from an earlier load are dropped.
        /// It holds only the plugin handlers whose Load and Initialize both succeeded.
        /// </summary>
        public List<CsEventHandler> EventHandlers { get; private set; } = new List<CsEventHandler>();


        /// <summary>
        /// Level of log
        /// </summary>
        public LogLevel LogLevel = LogLevel.Error;

        /// <summary>
        /// Errors list
        /// </summary>
        public ObservableCollection<CompilationError> errors = new ObservableCollection<CompilationError>();

        /// <summary>
        /// Input flows
        /// </summary>
        private readonly DataFlowCollection[] flows = new DataFlowCollection[3];
        #endregion

        #region Predefined scoped variables
        
        /// <summary>
        /// Page is blank
        /// </summary>
        private BooleanVariable pageIsBlank = new BooleanVariable("Page.IsBlank", "Page", "VariablePageIsBlank");

        /// <summary>
        /// Image is blank
        /// </summary>
        private BooleanVariable imageIsBlank = new BooleanVariable("Image.IsBlank", "Image", "VariableImageIsBlank");

        /// <summary>
        /// Image fingerprint
        /// </summary>
        private StringVariable imageFingerPrint = new StringVariable("Image.Fingerprint", "Image", "VariableImageFingerPrint");

        /// <summary>
        /// Document is exported
        /// </summary>
        private BooleanVariable documentIsExported = new BooleanVariable("Document.IsExported", "Document", "VariableDocumentIsExported");

        /// <summary>
        /// Document index
        /// </summary>
        private IntegerVariable documentCounter = new IntegerVariable("Document.Counter", "Document", "VariableDocumentCounter");

        /// <summary>
        /// Document number guid
        /// </summary>
        private StringVariable documentGuid = new StringVariable("Document.GUID", "Document", "VariableDocumentGuid");

        /// <summary>
        /// Document counters
        /// </summary>
        private Dictionary<string, int> documentCounters = new Dictionary<string, int>();

        /// <summary>
        /// Document counter specified value
        /// </summary>
        private int documentCounterValue = -1;
        private bool isResetDocumentCounterOnNewBatch = true;

        private bool isStartScanAtCreationEnabled = true;

        /// <summary>
        /// Batch is exported
        /// </summary>
        private BooleanVariable batchIsExported = new BooleanVariable("Batch.IsExported", "Batch", "VariableBatchIsExported");

        /// <summary>
        /// Batch conter
        /// </summary>
        private IntegerVariable batchCounter = new IntegerVariable("Batch.Counter", "Batch", "VariableBatchCounter");

        /// <summary>
        /// Batch counters
        /// </summary>
        private Dictionary<string, int> batchCounters = new Dictionary<string, int>();
        

        /// <summary>
        /// Batch counter specified value
        /// </summary>
        private int batchCounterValue = -1;

        /// <summary>
        /// Custom variables
        /// </summary>
        public Dictionary<string, Variable> CustomVariables = new Dictionary<string, Variable>();

        /// <summary>
        /// return purchase order validity status
        /// </summary>
        private StringVariable invoicePurchaseOrderStatus = new StringVariable("Invoice.PurchaseOrderStatus", "Invoice", "VariableInvoicePurchaseOrderStatus");        

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        private Project()
        {
            // Defaults shared by both public constructors, which chain here. The scan summary
            // timeout starts at 30, and the creation stamp is taken in UTC.
            ScanSummaryTimeout = 30;
            InputTypes = new InputTypeCollection();
            CreationDateTime = DateTime.UtcNow;
            // The creating user is whoever UserData reports as current when the project object is
            // built, including when it is built only to be read from XML.
            CreationUser = UserData.Current.UserName;
            // Culture is set only when an interface culture exists. Otherwise it keeps its
            // default.
            if (IPSxGlobal.Instance.InterfaceCulture != null)
            {
                Culture = FindByCode(IPSxGlobal.Instance.InterfaceCulture.Name);
            }
            // Options starts empty, and Context gets a fresh TypesContext for each project
            // instance.
            Context = new TypesContext();
            Options = new Dictionary<string, string>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent collection</param>
        /// <param name="isNew">Files are new</param>
        public Project(ProjectCollection parent = null, bool isNew = true) : this()
        {
            // The flows array always has three slots. Each DataFlowCollection receives its own
            // slot index, 0, 1 or 2.
            for (int index = 0; index < flows.Length; index++)
            {
                flows[index] = new DataFlowCollection(index);
            }

            Parent = parent;
            Version = CurrentVersion;
            Guid = default(Guid);
            // The creation time is stamped again here, after the private constructor set it, so
            // creation and modification times come from nearly the same moment.
            CreationDateTime = DateTime.UtcNow;
            ModificationDateTime = DateTime.UtcNow;
            Properties = new ProjectProperties(this);
            Images = new ImageDefinitionCollection(this);
            Operations = new SettingsCollection("Operations", this)
            {
                DisplayName = Babl.GetString("Operations")
            };
            // These collections get this project as parent only when the matching
            // SystemVariables.Show flag is on at construction time. Otherwise they get null.
            // Changing a flag later does not rewire an existing project.
            Pages = new PageDefinitionCollection(SystemVariables.ShowPages ? this : null);
            Documents = new DocumentDefinitionCollection(this);
            Batches = new BatchDefinitionCollection(this);
            OutputTypes = new OutputTypeCollection(SystemVariables.ShowOutputs ? this : null);
            ScriptTypes = new ScriptTypeCollection(SystemVariables.ShowScripts ? this : null);
            DataSourceTypes = new DataSourceTypeCollection(SystemVariables.ShowDatasources ? this : null);
            Parameters = new ProjectParametersCollection(SystemVariables.ShowParameters ? this : null);
            ImageOperations = new ImageOperations();
            Activities = new ActivityCollection();
            // Kept so later code can tell a freshly created project from one built only to be
            // filled from XML.
            this.isNew = isNew;
        }

        /// <summary>
        /// Constructor reading the project from XML
        /// </summary>
        /// <param name="xml">XML reader</param>
        /// <param name="parent">Parent collection</param>
        public Project(XmlReader xml, ProjectCollection parent) : this(null, true)
        {
            // Read runs before Parent is assigned, so anything Read does sees a null Parent. The
            // chained constructor has already built empty collections for Read to fill.
            Read(xml, true);
            Parent = parent;
        }

        #endregion

        #region Methods

        #region Load

        /// <summary>
        /// Load project
        /// </summary>
        /// <param name="isReadingReferences">reading references</param>
        public void Load(bool isReadingReferences = true)
        {
            // The order matters here. SystemVariables is reset before reading, so parameters from
            // a previously loaded project do not carry over. Current must point to this project
            // before the parameter blocks below, because they all read through
            // Current.GetParameter.
            GlobalContext.Instance.Initialize();

            SystemVariables.Reset();
            Clear();
            Core.Context = this;
            Current = this;

            XmlReader xml = null;

            try
            {
                // filePath must already be set through FilePath or Path. XmlReader.Create throws
                // on a null path, and that exception is logged and rethrown by the catch below.
                xml = XmlReader.Create(filePath);
                xml.MoveToContent();

                // Read: 
                while (!xml.EOF)
                {
                    // Read is called until the reader hits EOF. Each call must advance the reader,
                    // otherwise this loop never ends.
                    Read(xml, isReadingReferences);
                }

                // The display name is copied only after the whole XML has been read, so it
                // reflects the loaded value.
                SystemVariables.ProjectName = DisplayName;

                // Defined on batch ?
                if (Batches == null)
                {
                    // Every batch definition flagged IsDefault overwrites the global default in
                    // turn, so the last one wins. If none is flagged, the global keeps whatever
                    // value it already had. The document block below follows the same rule.
                    IndexingTypeCollection.DefaultBatchType = TypesContext.DefaultBatchType;
                }
                else
                {
                    foreach (BatchDefinition batchDefinition in Batches)
                    {
                        if (batchDefinition.IsDefault)
                        {
                            IndexingTypeCollection.DefaultBatchType = batchDefinition.IndexingType;
                        }
                    }
                }

                // Defined on documents ?
                if (Documents == null)
                {
                    IndexingTypeCollection.DefaultDocumentType = TypesContext.DefaultDocumentType;
                }
                else
                {
                    foreach (DocumentDefinition documentDefinition in Documents)
                    {
                        if (documentDefinition.IsDefault)
                        {
                            IndexingTypeCollection.DefaultDocumentType = documentDefinition.IndexingType;
                        }
                    }
                }

                // value and number are reused by the following blocks. A block writes a
                // SystemVariables entry only when its source is present. When it is absent, the
                // value left by Reset at the start stays in place.
                string value;
                int number;

                // binarize smoothing
                value = UserSettings.Current.BinarizationSmoothing ?? Current.GetParameter("BinarizationSmoothing");
                // For binarization smoothing the user setting wins: the project parameter is
                // consulted only when the user setting is null. Only the exact string "Yes" gives
                // true, so "yes" or "True" gives false.
                if (value != null)
                {
                    SystemVariables.BinarizationSmoothing = value == "Yes";
                }

                // binarize threshold
                value = UserSettings.Current.BinarizationThreshold ?? Current.GetParameter("BinarizationThreshold");
                // A threshold that is missing or not an integer leaves the value from Reset
                // unchanged. For example, "128" sets 128, while "12.8" is ignored.
                if (value != null && int.TryParse(value, out number))
                {
                    SystemVariables.BinarizationThreshold = number;
                }

                // Valider après contrôles (Scan)
                if (UserSettings.Current.ScanAfterValidation.HasValue)
                {
                    // The opposite order from binarization: the user setting is applied first, and
                    // the project parameter then overwrites it when present, so the project wins.
                    // For example, user true with parameter "No" ends as false, and user true with
                    // no parameter stays true. The following blocks up to
                    // EnableDragAndDropOnFields repeat this pattern.
                    SystemVariables.ScanAfterValidation = UserSettings.Current.ScanAfterValidation.Value;
                }
                value = Current.GetParameter("ScanAfterValidation");
                if (value != null)
                {
                    SystemVariables.ScanAfterValidation = value == "Yes";
                }

                // Évaluation des index stricte
                if (UserSettings.Current.StrictIndexEvaluation.HasValue)
                {
                    SystemVariables.StrictIndexEvaluation = UserSettings.Current.StrictIndexEvaluation.Value;
                }
                value = Current.GetParameter("StrictIndexEvaluation");
                if (value != null)
                {
                    SystemVariables.StrictIndexEvaluation = value == "Yes";
                }

                // Validation des index stricte
                if (UserSettings.Current.StrictIndexValidation.HasValue)
                {
                    SystemVariables.StrictIndexValidation = UserSettings.Current.StrictIndexValidation.Value;
                }
                value = Current.GetParameter("StrictIndexValidation");
                if (value != null)
                {
                    SystemVariables.StrictIndexValidation = value == "Yes";
                }

                // Split / merge directly in the viewer.
                if (UserSettings.Current.AllowSplitMergeInViewer.HasValue)
                {
                    SystemVariables.AllowSplitMergeInViewer = UserSettings.Current.AllowSplitMergeInViewer.Value;
                }
                value = Current.GetParameter("AllowSplitMergeInViewer");
                if (value != null)
                {
                    SystemVariables.AllowSplitMergeInViewer = value == "Yes";
                }

                // Show operations in the navigation Scheme. (non global parameter)
                if (UserSettings.Current.ShowOperationsInNavigation.HasValue)
                {
                    SystemVariables.ShowOperationsInNavigation = UserSettings.Current.ShowOperationsInNavigation.Value;
                }
                value = Current.GetParameter("ShowOperationsInNavigation");
                if (value != null)
                {
                    SystemVariables.ShowOperationsInNavigation = value == "Yes";
                }

                // Fast mode (DIS effectué après la dernière page pour libérer le poste)
                if (UserSettings.Current.FastMode.HasValue)
                {
                    SystemVariables.FastMode = UserSettings.Current.FastMode.Value;
                }
                value = Current.GetParameter("FastMode");
                if (value != null)
                {
                    SystemVariables.FastMode = value == "Yes";
                }

                // Rafraîchissement du panel de champs
                if (UserSettings.Current.FieldsPanelRefresh.HasValue)
                {
                    SystemVariables.FieldsPanelRefresh = UserSettings.Current.FieldsPanelRefresh.Value;
                }
                value = Current.GetParameter("FieldsPanelRefresh");
                if (value != null)
                {
                    SystemVariables.FieldsPanelRefresh = value == "Yes";
                }

                //Lecture progressives (streaming) des miniatures.
                if (UserSettings.Current.StreamThumbnails.HasValue)
                {
                    SystemVariables.StreamThumbnails = UserSettings.Current.StreamThumbnails.Value;
                }
                value = Current.GetParameter("StreamThumbnails");
                if (value != null)
                {
                    SystemVariables.StreamThumbnails = value == "Yes";
                }

                // Rendu progressif des miniatures
                if (UserSettings.Current.ThumbnailsRendering.HasValue)
                {
                    SystemVariables.ThumbnailsRendering = UserSettings.Current.ThumbnailsRendering.Value;
                }
                value = Current.GetParameter("ThumbnailsRendering");
                if (value != null)
                {
                    SystemVariables.ThumbnailsRendering = value == "Yes";
                }

                // Désactiver les miniatures (non global parameter)
                if (UserSettings.Current.NoThumbnails.HasValue)
                {
                    SystemVariables.NoThumbnails = UserSettings.Current.NoThumbnails.Value;
                }
                value = Current.GetParameter("NoThumbnails");
                if (value != null)
                {
                    SystemVariables.NoThumbnails = value == "Yes";
                }

                // Désactiver le rafraichissement dans le mode design (non global parameter)
                if (UserSettings.Current.DisableRefactorInDesign.HasValue)
                {
                    SystemVariables.DisableRefactorInDesign = UserSettings.Current.DisableRefactorInDesign.Value;
                }
                value = Current.GetParameter("DisableRefactorInDesign");
                if (value != null)
                {
                    SystemVariables.DisableRefactorInDesign = value == "Yes";
                }

                // paramètre force une lecture des idr pour la thumb. (non global parameter)
                if (UserSettings.Current.DirectLoadIdrs.HasValue)
                {
                    SystemVariables.DirectLoadIdrs = UserSettings.Current.DirectLoadIdrs.Value;
                }
                value = Current.GetParameter("DirectLoadIdrs");
                if (value != null)
                {
                    SystemVariables.DirectLoadIdrs = value == "Yes";
                }

                // Compresser l’image des PIPs en Tiff group IV (non global parameter)
                if (UserSettings.Current.CompressImageInPip.HasValue)
                {
                    // The user setting and parameter are named CompressImageInPip, but the value
                    // lands in CompressTiffInPip. Search by both names when tracing this flag.
                    SystemVariables.CompressTiffInPip = UserSettings.Current.CompressImageInPip.Value;
                }
                value = Current.GetParameter("CompressImageInPip");
                if (value != null)
                {
                    SystemVariables.CompressTiffInPip = value == "Yes";
                }

                // Drag N drop dans les champs
                if (UserSettings.Current.EnableDragAndDropOnFields.HasValue)
                {
                    SystemVariables.EnableDragAndDropOnFields = UserSettings.Current.EnableDragAndDropOnFields.Value;
                }
                value = Current.GetParameter("EnableDragAndDropOnFields");
                if (value != null)
                {
                    SystemVariables.EnableDragAndDropOnFields = value == "Yes";
                }
                
                // Affiche les logs du kernel en debug uniquement
                value = Current.GetParameter("ShowLogs");
                if (value != null)
                {
                    SystemVariables.ShowLogs = value == "Yes";
                }

                // Import PDF annotations
                value = Current.GetParameter("ImportPdfAnnotations");
                if (value != null)
                {
                    SystemVariables.ImportPdfAnnotations = value == "Yes";
                }

                // Multi-stream extraction
                value = Current.GetParameter("DataExtractMultiStream");
                if (value != null)
                {
                    SystemVariables.DataExtractMultiStream = value == "Yes";
                }

                // Side renaming
                if (UserSettings.Current.SideName.HasValue)
                {
                    // SideName and SideIcon follow the pattern where the project parameter
                    // overwrites the user setting.
                    SystemVariables.SideName = UserSettings.Current.SideName.Value;
                }
                value = Current.GetParameter("SideName");
                if (value != null)
                {
                    SystemVariables.SideName = value == "Yes";
                }

                // Side image modification
                if (UserSettings.Current.SideIcon.HasValue)
                {
                    SystemVariables.SideIcon = UserSettings.Current.SideIcon.Value;
                }
                value = Current.GetParameter("SideIcon");
                if (value != null)
                {
                    SystemVariables.SideIcon = value == "Yes";
                }                                

                // Show Rename
                value = Current.GetParameter("ShowRename");
                // From here the flags come only from project parameters, again with exact "Yes"
                // meaning true and absence keeping the reset value.
                if (value != null)
                {
                    SystemVariables.ShowRename = value == "Yes";
                }

                // Reset batch type on batch split
                value = Current.GetParameter("ResetTypeOnSplit");
                if (value != null)
                {
                    SystemVariables.ResetTypeOnSplit = value == "Yes";
                }

                // Reset document fields on document split
                value = Current.GetParameter("ResetFieldsOnSplit");
                if (value != null)
                {
                    SystemVariables.ResetFieldsOnSplit = value == "Yes";
                }
                
                // Reset document target type on document merge
                value = Current.GetParameter("ResetTargetOnMerge");
                if (value != null)
                {
                    SystemVariables.ResetTargetOnMerge = value == "Yes";
                }

                // Finger print time out
                string fingerPrintTimeout = Current.GetParameter("FingerPrintTimeOut");
                int ms;
                if (fingerPrintTimeout != null && int.TryParse(fingerPrintTimeout, out ms))
                {
                    // The fingerprint timeout is stored as the parsed integer, with no range
                    // check. A non-numeric value leaves the reset value.
                    SystemVariables.FingerPrintTimeOut = ms;
                }

                // Finger print confidence algorithm
                string fingerPrintConfidenceAlgorithm = Current.GetParameter("FingerPrintConfidence");
                int algorithm;
                if (fingerPrintConfidenceAlgorithm != null && int.TryParse(fingerPrintConfidenceAlgorithm, out algorithm))
                {
                    SystemVariables.FingerPrintConfidence = algorithm;
                }

                // Max up time for watch dog 
                string autoCaptureMaxUpTime = Current.GetParameter("AutoCaptureMaxUpTime");
                int maxUpTime;
                if (autoCaptureMaxUpTime != null && int.TryParse(autoCaptureMaxUpTime, out maxUpTime))
                {
                    // The parsed int is cast to uint, so a negative parameter is not rejected. In
                    // the default unchecked context, -1 becomes 4294967295.
                    SystemVariables.AutoCaptureMaxUpTime = (uint)maxUpTime;
                }

                // Cache data sources
                string cacheDataSource = Current.GetParameter("CacheDataSource");
                // From CacheDataSource through CollisionHandlingAppend, each flag becomes true
                // only for "Yes" and keeps its reset value when the parameter is absent. Note that
                // the SplitCollisionHandling block reads the parameter named
                // CollisionHandlingAppend.
                if (cacheDataSource != null)
                {
                    SystemVariables.CacheDataSource = cacheDataSource == "Yes";
                }

                // SelectText
                string selectText = Current.GetParameter("SelectText");
                if (selectText != null)
                {
                    SystemVariables.SelectText = selectText == "Yes";
                }

                // Supprimer le lot après export dans temp inprogress
                string deleteInprogressBatch = Current.GetParameter("DeleteBatchOnExport");
                if(deleteInprogressBatch != null)
                {
                    SystemVariables.DeleteBatchOnExport = deleteInprogressBatch == "Yes";
                }

                // AutoSelect
                string autoSelect = Current.GetParameter("AutoSelect");
                if (autoSelect != null)
                {
                    SystemVariables.AutoSelect = autoSelect == "Yes";
                }

                // RemoveTabs
                string removeTabs = Current.GetParameter("RemoveTabs");
                if (removeTabs != null)
                {
                    SystemVariables.RemoveTabs = removeTabs == "Yes";
                }

                // AlwaysBinarize
                string alwaysBinarize = Current.GetParameter("AlwaysBinarize");
                if (alwaysBinarize != null)
                {
                    SystemVariables.AlwaysBinarize = alwaysBinarize == "Yes";
                }

                // AutoRotateAllImages
                string autoRotateAllImages = Current.GetParameter("AutoRotateAllImages");
                if (autoRotateAllImages != null)
                {
                    SystemVariables.AutoRotateAllImages = autoRotateAllImages == "Yes";
                }

                // ImageSplitMultipageSeparation
                string imageSplitMultipageSeparation = Current.GetParameter("ImageSplitMultipageSeparation");
                if (imageSplitMultipageSeparation != null)
                {
                    SystemVariables.ImageSplitMultipageSeparation = imageSplitMultipageSeparation == "Yes";
                }

                // SplitCollisionHandling
                string splitCollisionHandling = Current.GetParameter("CollisionHandlingAppend");
                if (splitCollisionHandling != null)
                {
                    SystemVariables.CollisionHandlingAppend = splitCollisionHandling == "Yes";
                }

                // PDFConverterExe
                SystemVariables.PdfConverterExe = Current.GetParameter("PDFConverterExe");

                // Backup project
                string backupProject = Current.GetParameter("BackupProject");
                string[] yesNoParameters = new string[] { "Yes", "No" };
                // When BackupProject is absent it is added to the project parameters with "No" and
                // the choices Yes/No, so a later save persists it. SystemVariables.BackupProject
                // itself is not touched in that case.
                if (backupProject != null)
                {
                    SystemVariables.BackupProject = backupProject == "Yes";
                }
                else
                {
                    Parameters.AddParameter("BackupProject", "No", yesNoParameters, true);
                }

                // InputFileTimeout
                string inputFileTimeout = Current.GetParameter("InputFileTimeout");
                int inputFileEmissionDelay = 0;
                // InputFileTimeout and Threads are copied only when they parse as integers. The
                // zero initializers are overwritten by TryParse and never reach SystemVariables on
                // failure.
                if (inputFileTimeout != null && int.TryParse(inputFileTimeout, out inputFileEmissionDelay))
                {
                    SystemVariables.InputFileTimeout = inputFileEmissionDelay;
                }

                string threads = Current.GetParameter("Threads");
                int threadCount = 0;
                if (threads != null && int.TryParse(threads, out threadCount))
                {
                    SystemVariables.Threads = threadCount;
                }

                // SkipWebVerify
                string skipWebVerify = Current.GetParameter("SkipWebVerify");
                // Like the other flags, only the exact string "Yes" enables SkipWebVerify.
                if (skipWebVerify != null)
                {
                    SystemVariables.SkipWebVerify = skipWebVerify == "Yes";
                }

                string scannerTimeout = Current.GetParameter("ScannerTimeout");
                // governing the parsing to check floating value
                int val = 0;
                // The scanner timeout is stored as the original string, but only if it parses as
                // an integer. Otherwise it falls back to "1". For example, "30" stays "30", while
                // "2.5", an empty string or a missing parameter all give "1".
                SystemVariables.ScannerTimeout = (!(string.IsNullOrEmpty(scannerTimeout)) && int.TryParse(scannerTimeout, out val)) ? scannerTimeout : "1";

                // When BigDocumentExport is "Yes", PDF output uses one thread and the memory limit
                // is fixed at 1,000,000,000. Otherwise the thread count is 0, and the limit comes
                // from the parameter or defaults to the same 1,000,000,000. ulong.Parse throws on
                // non-numeric text, which reaches the catch below and aborts the load.
                if (Current.Parameters.FindParameter("BigDocumentExport", "Yes"))
                {
                    SystemVariables.OutputDocumentPdfThreadCount = 1;
                    SystemVariables.OutputDocumentMaximumMemoryConsumption = 1000 * 1000 * 1000;
                }
                else
                {
                    SystemVariables.OutputDocumentPdfThreadCount = 0;
                    var maxRam = Current.GetParameter("OutputDocumentMaximumMemoryConsumption");
                    SystemVariables.OutputDocumentMaximumMemoryConsumption = maxRam == null
                        ? 1000 * 1000 * 1000
                        : ulong.Parse(maxRam);
                }

                string outputImageResolution = Current.GetParameter("OutputImageResolution");
                // A missing resolution gives 0. Present text must parse as a uint, or the load
                // aborts through the catch.
                SystemVariables.OutputImageResolution = outputImageResolution != null ? uint.Parse(outputImageResolution) : 0;

                // Only for this assembly name: every activity not yet authorized for the
                // supervisors group is assigned to it. The input type is cleared unless it is
                // InputFile or InputScan.
                if (SystemVariables.AssemblyName == "IPSxForXtract")
                {
                    // Activities
                    foreach (Activity activity in Activities)
                    {
                        if (!activity.IsAuthorizedFor(Group.SupervisorsId))
                        {
                            activity.AssignTo(Group.SupervisorsId);
                        }
                    }

                    // Input type 
                    if (InputType.Name != "InputFile" && InputType.Name != "InputScan")
                    {
                        InputType = null;
                    }
                }

                //Change displayname of batch and documents nodes to new names
                var batchFields = this.Children.OfType<BatchFieldsDefinition>().FirstOrDefault();
                if (batchFields != null)
                {
                    batchFields.Definition.DisplayName = "Batch";
                }

                var documentFields = this.Children.OfType<DocumentFieldsDefinition>().FirstOrDefault();
                if (documentFields != null)
                {
                    documentFields.Definition.DisplayName = "Document";
                }

                // Plugins
                EventHandlers = new List<CsEventHandler>();
                // The plugin folder is looked up under the project directory. Only subfolders
                // whose names start with "mcxxe", ignoring case, are considered, and each folder
                // name becomes the handler Target.
                string pluginDirectory = System.IO.Path.Combine(Path, "Plugins");
                if (Directory.Exists(pluginDirectory))
                {
                    var directories = new List<string>(Directory.EnumerateDirectories(pluginDirectory));

                    foreach (string dir in directories)
                    {
                        string directoryName = System.IO.Path.GetFileName(dir);
                        if (!string.IsNullOrEmpty(directoryName) && directoryName.StartsWith("mcxxe", StringComparison.InvariantCultureIgnoreCase))
                        {
                            CsEventHandler eventHandler = new CsEventHandler
                            {
                                Target = directoryName
                            };

                            // The && short-circuits, so Initialize("EN") runs only when Load
                            // returned true. A handler that fails either step is left out of the
                            // list.
                            if (eventHandler.Load() && eventHandler.Initialize("EN"))
                            {
                                EventHandlers.Add(eventHandler);
                            }
                        }
                    }
                }

                //Load Settings Counter
                ReadSettingsCounter();

                //From version 7 onwards the culture is always global.
                SetCultureAsGlobal();

                // Refresh
                Refresh();
            }
            catch (Exception ex)    // Invalid or erroneous XML file 
            {
                // Any failure while reading or applying parameters is logged and rethrown. The
                // finally still closes the reader, and the save and footprint below are skipped.
                Log.TraceException(ex);
                throw;
            }
            finally
            {
                if (xml != null)
                {
                    xml.Close();
                }
            }
            // Save if version or safe
            if (Upgrade || !Safe)
            {
                // This runs after the finally has closed the reader, so the project file is no
                // longer held open for reading when it is saved.
                Save(null, null, true, false);
            }

            //Log project summary
            TakeFootprint();

        }

        /// <summary>
        /// Returns true when there are no script types, or when every child that is a ScriptType is
        /// user validated. Children of other types are ignored. One unvalidated script makes the
        /// result false.
        /// </summary>
        public bool ScriptsValidated()
        {
            bool valid = true;
            if (ScriptTypes?.Children != null)
            {
                foreach (var child in ScriptTypes.Children)
                {
                    if (!(child is ScriptType sct))
                    {
                        continue;
                    }

                    if (!sct.IsUserValidated)
                    {
                        sct.IsUserValidated = false;
                        valid = false;
                    }
                }
            }

            return valid;
        }



        /// <summary>
        /// Checks only that the answer file exists, at the repository path plus
        /// LocalProjects\Projects\&lt;projectId&gt;.scripts. For example, projectId "p1" gives
        /// ...\LocalProjects\Projects\p1.scripts.
        /// </summary>
        public bool ScriptAnswered(string projectId)
        {
            return File.Exists(
                System.IO.Path.Combine(
                    SystemVariables.DefaultRepositoryPath
                    , @"LocalProjects\Projects"
                    , projectId + ".scripts"
                    )
                );
        }

        /// <summary>
        /// Same check as ScriptAnswered, but under LocalProjects\SharedProjects.
        /// </summary>
        public bool SharedScriptAnswered(string projectId)
        {
            return File.Exists(
                System.IO.Path.Combine(
                    SystemVariables.DefaultRepositoryPath
                    , @"LocalProjects\SharedProjects"
                    , projectId + ".scripts"
                    )
                );
        }

        /// <summary>
        /// Returns the stored answer parsed with bool.TryParse, which accepts "True" or "False" in
        /// any case, as written by ScriptsWriteResponse. A missing file or any other text gives
        /// false, so false alone does not show whether an answer exists. ScriptAnswered tells those
        /// cases apart.
        /// </summary>
        public bool ScriptResponse(string projectId)
        {
            var lScriptPath =
                System.IO.Path.Combine(
                    SystemVariables.DefaultRepositoryPath
                    , @"LocalProjects\Projects"
                    , projectId + ".scripts"
                    );

            bool lResponse;
            if (File.Exists(lScriptPath)
                && bool.TryParse(
                    File.ReadAllText(lScriptPath),
                    out lResponse
                    )
                )
            {
                return lResponse;
            }
            return false;
        }        

        /// <summary>
        /// Same as ScriptResponse, but reads from LocalProjects\SharedProjects.
        /// </summary>
        public bool SharedScriptResponse(string projectId)
        {
            var lScriptPath =
                System.IO.Path.Combine(
                    SystemVariables.DefaultRepositoryPath
                    , @"LocalProjects\SharedProjects"
                    , projectId + ".scripts"
                    );

            bool lResponse;
            if (File.Exists(lScriptPath)
                && bool.TryParse(
                    File.ReadAllText(lScriptPath),
                    out lResponse
                    )
                )
            {
                return lResponse;
            }
            return false;
        }

        /// <summary>
        /// Marks every ScriptType child as user validated. Right after this, ScriptsValidated
        /// returns true until the children change. Does nothing when there are no script types.
        /// </summary>
        public void ValidateScripts()
        {
            if (ScriptTypes?.Children == null)
            {
                return;
            }

            foreach (var child in ScriptTypes.Children)
            {
                if (!(child is ScriptType sct))
                {
                    continue;
                }

                if (!sct.IsUserValidated)
                {
                    sct.IsUserValidated = true;
                }
            }
        }

        /// <summary>
        /// Overwrites the answer file with response.ToString(), which is "True" or "False".
        /// File.WriteAllText throws if the LocalProjects\Projects folder does not exist.
        /// </summary>
        public void ScriptsWriteResponse(string projectId, bool response)
        {
            File.WriteAllText(
                System.IO.Path.Combine(
                    SystemVariables.DefaultRepositoryPath
                    , @"LocalProjects\Projects"
                    , projectId + ".scripts"
                ),
                response.ToString()
            );            
        }


        /// <summary>
        /// Same as ScriptsWriteResponse, but under LocalProjects\SharedProjects.
        /// </summary>
        public void SharedScriptsWriteResponse(string projectId, bool response)
        {
            File.WriteAllText(
                System.IO.Path.Combine(
                    SystemVariables.DefaultRepositoryPath
                    , @"LocalProjects\SharedProjects"
                    , projectId + ".scripts"
                ),
                response.ToString()
            );
        }

        #endregion

        #region FilePath

        /// <summary>
        /// Path
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set
            {
                // Every assignment goes through SetFilePath, so the directory and references stay
                // in step with the file path.
                SetFilePath(value);
            }
        }

        /// <summary>
        /// Set file path
        /// </summary>
        /// <param name="value">New file path</param>
        private void SetFilePath(string value)
        {
            // The old directory is captured before filePath is overwritten. Child references are
            // moved only when an old directory existed, so the first assignment just sets the
            // paths. For example, going from C:\A\p.xml to D:\B\p.xml passes C:\A and D:\B to each
            // child.
            string oldPath = _path;

            filePath = value;
            _path = System.IO.Path.GetDirectoryName(filePath);

            if (oldPath != null)
            {
                // Fix file references
                foreach (InputType inputType in InputTypes)
                {
                    // Input types without settings are skipped. Page, document and batch
                    // definitions and the operations are always notified.
                    if (inputType.Settings != null)
                    {
                        inputType.Settings.OnProjectPathChanged(oldPath, _path);
                    }
                }

                // Only the top-level page definitions are iterated here.
                foreach (PageDefinition pageDefinition in Pages)
                {
                    pageDefinition.OnProjectPathChanged(oldPath, _path);
                }

                foreach (DocumentDefinition documentDefinition in Documents)
                {
                    documentDefinition.OnProjectPathChanged(oldPath, _path);
                }

                foreach (BatchDefinition batchDefinition in Batches)
                {
                    batchDefinition.OnProjectPathChanged(oldPath, _path);
                }

                Operations.OnProjectPathChanged(oldPath, _path);
            }

            // Both names are raised because one assignment changes both Path and FilePath.
            OnPropertyChanged("Path");
            OnPropertyChanged("FilePath");
        }

        #endregion

        #region Path

        /// <summary>
        /// Path
        /// </summary>
        public string Path
        {
            get { return _path; }
            set
            {
                // Keeps the current file name and moves it into the new directory. For example,
                // with filePath C:\A\p.xml, setting D:\B gives D:\B\p.xml and moves references
                // from C:\A to D:\B.
                SetFilePath(System.IO.Path.Combine(value, System.IO.Path.GetFileName(filePath)));
            }
        }

        /// <summary>
        /// Get project path
        /// </summary>
        /// <returns>Returns the project path or null if it does not exits</returns>
        public string GetProjectPath()
        {
            // Returns the directory derived from the file path, which is null until a file path
            // has been set.
            return Path;
        }

        /// <summary>
        /// Gets the path of the flow file from its name.
        /// </summary>
        /// <param name="file">The name of the flow file, possibly including the ".xml" extension.</param>
        /// <returns>path of the flow file if found, null if not found.</returns>
        public static string GetFlowPath(string file)
        {
            // Static, so it resolves against the directory given by SystemVariables.GetProjectDir
            // rather than this instance's Path.
            return SystemVariables.FindFlow(SystemVariables.GetProjectDir(), file);
        }

        /// <summary>
        /// Gets the full path of a flow file from its name.
        /// </summary>
        /// <param name="file">The name of the flow file, possibly including the ".xml" extension.</param>
        /// <returns>path of the flow file if found, null if not found.</returns>
        public static string GetConfigPath(string file)
        {
            // A null or empty name is returned unchanged. An unresolved flow returns the lookup
            // result as is. Only a found flow path is passed on to FindConfig.
            if (string.IsNullOrEmpty(file))
            {
                return file;
            }

            string xmlPath = GetFlowPath(file);

            if (!string.IsNullOrEmpty(xmlPath))
            {
                return SystemVariables.FindConfig(xmlPath);
            }

            return xmlPath;
        }

        #endregion

        #region Names

        /// <summary>
        /// Checks whether a project name is valid
        /// </summary>
        /// <param name="name">Project name</param>
        /// <param name="errorMessage">Error message or null when the name is valid</param>
        /// <returns>True if the name is valid</returns>
        public static bool IsValidName(string name, out string errorMessage)
        {
            // The checks run in order and stop at the first failure. The project service is
            // queried only when the name passes the local checks. For example, " Proj" fails the
            // whitespace check, and "..." becomes empty once the dots are removed.
            errorMessage = null;

            if (string.IsNullOrEmpty(name))
            {
                errorMessage = Babl.GetString("ProjectNameError");
            }
            else if (char.IsWhiteSpace(name.First()) || char.IsWhiteSpace(name.Last()))
            {
                errorMessage = Babl.GetString("ProjectNameInvalidCharacter");
            }
            else if (string.IsNullOrEmpty(name.Replace(".", "")))
            {
                errorMessage = Babl.GetString("InvalidValueError");
            }
            else
            {
                List<ManagedProjectTO> projects = ManagedProjectServiceFacade.GetAllProjects();
                // The duplicate test ignores case, so "proj" clashes with an existing "Proj". A
                // null list from the service counts as no clash.
                if (projects != null && projects.Any(project => string.Equals(project.Name, name, StringComparison.InvariantCultureIgnoreCase)))
                {
                    errorMessage = Babl.GetString("ProjectNameExists");
                }
            }

            return errorMessage == null;
        }

        /// <summary>
        /// Gets a page definition name that is not used yet
        /// </summary>
        /// <param name="prefix">Name prefix</param>
        /// <returns>Unique page definition name</returns>
        public string GetUniquePageDefinitionName(string prefix = null)
        {
            // Tries the bare prefix first, then prefix1, prefix2 and so on. For example, if "Page"
            // and "Page1" exist, the result is "Page2". The lookup ignores case and searches
            // nested pages too.
            int index = 1;

            if (prefix == null)
            {
                prefix = Babl.GetString("Page");
            }

            string name = prefix;
            while (FindPageDefinition(name) != null)
            {
                name = string.Format("{0}{1}", prefix, index++);
            }

            return name;
        }

        #endregion

        #region Page definitions

        /// <summary>
        /// Gets the page definitions
        /// </summary>
        /// <param name="pages">Page definitions list</param>
        public void GetPages(ref List<PageDefinition> pages)
        {
            // Collects each top-level definition followed by its direct child pages. Pages nested
            // deeper than that are not added.
            foreach (PageDefinition pageDefinition in Pages)
            {
                GetPages(ref pages, pageDefinition);
            }
        }

        /// <summary>
        /// Gets a page definition and its child pages
        /// </summary>
        /// <param name="pages">Page definitions list</param>
        /// <param name="parent">Parent page definition</param>
        public void GetPages(ref List<PageDefinition> pages, PageDefinition parent)
        {
            pages.Add(parent);

            foreach (PageDefinition pageDefinition in parent.Pages)
            {
                pages.Add(pageDefinition);
            }
        }

        /// <summary>
        /// Finds a page definition by name
        /// </summary>
        /// <param name="name">Page definition name</param>
        /// <returns>Page definition or null</returns>
        public PageDefinition FindPageDefinition(string name)
        {
            return FindPageDefinition(Pages, name);
        }

        /// <summary>
        /// Finds a page definition by name in a collection and its children
        /// </summary>
        /// <param name="pages">Page definitions</param>
        /// <param name="name">Page definition name</param>
        /// <returns>Page definition or null</returns>
        private PageDefinition FindPageDefinition(PageDefinitionCollection pages, string name)
        {
            // Searches the whole level before descending, so a top-level match wins over a nested
            // page with the same name. Pages with a null DisplayName never match, and a null
            // collection yields null.
            if (pages == null)
            {
                return null;
            }

            foreach (PageDefinition pageDefinition in pages)
            {
                if (pageDefinition.DisplayName != null && pageDefinition.DisplayName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return pageDefinition;
                }
            }

            foreach (PageDefinition pageDefinition in pages)
            {
                PageDefinition found = FindPageDefinition(pageDefinition.Pages, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        #endregion

        #region Batch definitions

        /// <summary>
        /// Finds a batch definition by name
        /// </summary>
        /// <param name="name">Batch definition name</param>
        /// <returns>Batch definition or null</returns>
        public BatchDefinition FindBatchDefinition(string name)
        {
            // Returns the first batch definition whose display name matches ignoring case, or null
            // when none does.
            return Batches.FirstOrDefault(batch => batch.DisplayName != null && batch.DisplayName.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        #endregion

        #region SpeedometerLocation

        /// <summary>
        /// Speedometer location: 
        /// </summary>
        private int _speedometerLocation = 2;

        #endregion

        #region SpeedometerSize

        /// <summary>
        /// Speedometer size
        /// </summary>
        private int _speedometerSize = 2;

        #endregion

        #region Icon
        private string _icon = "cube12";
        #endregion

        #endregion
    }
}
