/*
 * Represents one managed or shared project as a node in the project tree. It holds the project's
 * metadata, activities, batches and batch statistics, and keeps bound views updated through
 * property-change notifications. A project is built from a designer Project, from a project XML
 * element, or by data-contract serialization. It is later refreshed from an IManagedProjectService
 * or merged from another instance through Update. Read and Write handle the project XML, and
 * ReadStatistics and WriteStatistics handle a separate Statistics element. A footprint string of
 * the activity layout is taken at construction and after each Write. HasChanges compares against
 * that footprint.
 */
#region + Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Runtime.Serialization;
using IPSxCore;
using IPSxCore.Extensions;
using Threading = System.Threading;
using System.Windows.Media;
using System.Windows;

#endregion

namespace CyvaTixApi
{
    #region Class

    /// <summary>
    /// IsReference keeps shared object identity when serialized, so the project and the parent
    /// links that point back to it round-trip as one instance instead of being duplicated.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ManagedProjectCollection))]
    [KnownType(typeof(SharedProjectCollection))]
    public sealed class ManagedProject : HierarchicalData
    {
        #region Members

        /// <summary>
        /// Holds the date the daily counter belongs to. ReadStatistics overwrites it from the saved
        /// "date" attribute and uses it to decide whether the saved DailyCounter still applies to
        /// today.
        /// </summary>
        private DateTime _dailyCounterDate = DateTime.Now;
        /// <summary>
        /// Holds the raw icon key, a file name without extension. IconPath resolves it to a file on
        /// demand, and Write stores it as the "icon" attribute.
        /// </summary>
        protected override string IconString { get; set; } = DefaultIcon;

        private const string DefaultIcon =  "cube12";
        private string _name;
        private string _sampleImage;
        private bool _invoice;
        private bool _autoCheckout;
        private string _description;
        private string _errorMessage;
        private int _batchCount ;
        private BatchCounter _fullCounter;
        private BatchCounter _dailyCounter;
        private const bool DefaultShareBatches = true;
        private const bool DefaultShareProject = false;
        private bool _shareProject;
        private int _processesPerDay;
        private int _ipm;
        private int _avgIpm;
        private int _ipd;
        private string _footprint;
        #endregion

        #region Properties

        /// <summary>The project's branches of the tree: its activities and batches (their parent is the project).</summary>
        public override System.Collections.IList Children { get; } = new System.Collections.ObjectModel.ObservableCollection<IHierarchicalData>();

        /// <summary>
        /// The tree shows the project name, so renaming through DisplayName goes through Name and
        /// raises both notifications.
        /// </summary>
        public override string DisplayName
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// The icon is chosen from application resources by IsShared. TryFindResource returns null
        /// when the key is missing, so the icon is then null instead of throwing.
        /// </summary>
        public override ImageSource Icon => IsShared ? Application.Current.TryFindResource("SharedProjectSmallImage") as ImageSource : Application.Current.TryFindResource("ProjectSmallImage") as ImageSource;

        /// <summary>
        /// The Guid is serialized as its 16-byte array under the member name "Id". The setter
        /// rebuilds it with new Guid(byte[]), which needs exactly 16 bytes.
        /// </summary>
        [DataMember(Name = "Id")]
        private byte[] IdBytes
        {
            get { return Id.ToByteArray(); }
            set { Id = new Guid(value); }
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                // Both "Name" and "DisplayName" are raised because DisplayName reads Name. A view
                // bound to either one refreshes.
                _name = value;
                OnPropertyChanged("Name");
                OnPropertyChanged("DisplayName");
            }
        }

        [DataMember]
        public Guid CreationUserId { get; set; }

        [DataMember]
        public string CreationUserName { get; set; }

        [DataMember]
        public string CreationWinUser { get; set; }

        [DataMember]
        public DateTime CreationDateTime { get; set; }

        [DataMember]
        public Guid ModificationUserId { get; set; }

        [DataMember]
        public string ModificationWinUser { get; set; }

        [DataMember]
        public DateTime ModificationDateTime { get; set; }

        [DataMember]
        public int Build { get; set; }

        [DataMember]
        public string SampleImage
        {
            get { return _sampleImage; }
            set
            {
                _sampleImage = value;
                OnPropertyChanged("SampleImage");
            }
        }

        [DataMember]
        public bool Invoice
        {
            get { return _invoice; }
            set
            {
                _invoice = value;
                OnPropertyChanged("Invoice");
            }
        }

        [DataMember]
        public bool AutoCheckout
        {
            get { return _autoCheckout; }
            set
            {
                _autoCheckout = value;
                OnPropertyChanged("AutoCheckout");
            }
        }

        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        [DataMember]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Owner is a plain auto-property and raises no change notification.
        /// </summary>
        [DataMember]
        public User Owner { get; set; }

        [DataMember]
        public ActivityCollection Activities { get; set; }

        /// <summary>
        /// Returns the first activity flagged as capture, or null if none. Activities must not be
        /// null, as it would be after the protected constructor.
        /// </summary>
        public Activity Capture
        {
            get
            {
                return Activities.FirstOrDefault(activity => activity.IsCapture);
            }
        }

        public Activity Validation
        {
            get
            {
                return Activities.FirstOrDefault(activity => activity.IsValidation);
            }
        }

        public Activity Exportation
        {
            get
            {
                return Activities.FirstOrDefault(activity => activity.IsExportation);
            }
        }

        /// <summary>
        /// Assigned in the constructors and in Read. UpdateBatchesFromService reads it without a
        /// null check.
        /// </summary>
        public BatchCollection Batches { get; set; }

        public int BatchCount
        {
            get 
            {
                return _batchCount;
            }
            set
            {
                // Skips the notification when the count is unchanged. Update assigns it on every
                // merge.
                if(_batchCount == value)
                    return;

                _batchCount = value;
                OnPropertyChanged("BatchCount");
            }
        }

        /// <summary>
        /// Only ever set to zero here, or copied from another project in Update. The live on-hold
        /// figure comes from BatchOnHold through FullCounter.
        /// </summary>
        public int BatchOnHoldCount
        {
            get;
            private set;
        }

        public int BatchOnErrorCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Display the number of Batch On hold.
        /// </summary>
        /// <remarks>Redirection of FullCounter for rétro-compatibility.</remarks>
        public int BatchOnHold => FullCounter[BatchStatus.OnHold];


        /// <summary>
        /// Display the number of Batch with Errors.
        /// </summary>
        /// <remarks>Redirection of FullCounter for rétro-compatibility.</remarks>
        public int BatchOnError => FullCounter[BatchStatus.OnError];

        /// <summary>
        /// Display the number of Batch successfully processed.
        /// </summary>
        /// <remarks>Redirection of FullCounter for rétro-compatibility.</remarks>
        public int BatchProcessed => FullCounter[BatchStatus.Processed];

        /// <summary>
        /// The getter creates the counter lazily. The setter copies only the OnError, OnHold and
        /// Processed entries from the given counter into the existing instance and keeps that
        /// instance. Each entry raises the notification of its matching Batch* property only when
        /// the value differs. For example, if the current OnHold is 3 and the incoming value is 5,
        /// it is set to 5 and "BatchOnHold" is raised, while unchanged entries stay silent.
        /// </summary>
        public BatchCounter FullCounter
        {
            get { return _fullCounter ?? (_fullCounter = new BatchCounter()); }
            set
            {
                //Counter have never been initialized
                if (_fullCounter == null) return;

                if (_fullCounter[BatchStatus.OnError] != value[BatchStatus.OnError])
                {
                    _fullCounter[BatchStatus.OnError] = value[BatchStatus.OnError];
                    OnPropertyChanged("BatchOnError");
                }

                if (_fullCounter[BatchStatus.OnHold] != value[BatchStatus.OnHold])
                {
                    _fullCounter[BatchStatus.OnHold] = value[BatchStatus.OnHold];
                    OnPropertyChanged("BatchOnHold");
                }

                if (_fullCounter[BatchStatus.Processed] != value[BatchStatus.Processed])
                {
                    _fullCounter[BatchStatus.Processed] = value[BatchStatus.Processed];
                    OnPropertyChanged("BatchProcessed");
                }
            }
        }

        /// <summary>
        /// Unlike FullCounter, assignment here replaces the instance outright and raises no
        /// notification.
        /// </summary>
        public BatchCounter DailyCounter
        {
            get { return _dailyCounter ?? (_dailyCounter = new BatchCounter()); }
            set { _dailyCounter = value; }
        }

        /// <summary>
        /// Every status change is counted in both the daily and the full counters, so the two
        /// always move together between calls to UpdateStatistics.
        /// </summary>
        public void Increment(BatchStatus status)
        {
            DailyCounter[status]++;
            FullCounter[status]++;
        }

        /// <summary>
        /// Used to retrieve the daily or the project counter
        /// This is mandatory due to decouple the daily implementation from the 
        /// full implementation of the batch counter.
        /// </summary>
        /// <param name="today"></param>
        /// <returns></returns>
        public BatchCounter GetBatchCounter(bool today = false)
        {
            // With the default argument false, the project-lifetime counter is returned. Passing
            // true gives today's counter.
            if (!today)
            {
                return FullCounter;
            }
            
            return DailyCounter;
        }

        private bool _shareBatches = DefaultShareBatches;

        [DataMember]
        public bool ShareBatches
        {
            // A shared project never reports shared batches, whatever was stored. The stored flag
            // is kept and comes back if IsShared becomes false.
            get { return !IsShared && _shareBatches; }
            set
            {
                _shareBatches = value;
                OnPropertyChanged("ShareBatches");
            }
        }

        [DataMember]
        public string IconPath
        {
            // Resolves the icon key to a file. It tries the custom icon location first and the
            // large icon set second. If the key is empty, or neither lookup finds it, the same two
            // lookups are repeated with DefaultIcon. The result can still be null or empty if even
            // the default is not found.
            get
            {
                string iconPath;
                if (!string.IsNullOrEmpty(IconString))
                {
                    iconPath = SystemVariables.FindProjectCustomIcon(IconString);
                    if (string.IsNullOrEmpty(iconPath))
                        iconPath = SystemVariables.FindProjectLargeIcon(IconString);
                }
                else
                {
                    iconPath = SystemVariables.FindProjectCustomIcon(DefaultIcon);
                    if (string.IsNullOrEmpty(iconPath))
                        iconPath = SystemVariables.FindProjectLargeIcon(DefaultIcon);
                }


                if (string.IsNullOrEmpty(iconPath))
                {
                    iconPath = SystemVariables.FindProjectCustomIcon(DefaultIcon);
                    if (string.IsNullOrEmpty(iconPath))
                        iconPath = SystemVariables.FindProjectLargeIcon(DefaultIcon);
                }

                return iconPath;
            }
            // The setter stores the raw key, not a path. Callers pass a name such as the file name
            // without extension, which the getter then resolves.
            set
            {
                IconString = value;
                OnPropertyChanged("IconPath");
            }
        }

        [DataMember]
        public bool ShareProject
        {
            get { return _shareProject; }
            set
            {
                _shareProject = value;
                OnPropertyChanged("ShareProject");
            }
        }


        [DataMember]
        public bool IsShared { get; set; }

        /// <summary>
        /// The four statistic setters raise a notification only on a real change. ReadStatistics
        /// writes the backing fields directly, so loading from XML notifies nothing.
        /// </summary>
        public int ProcessesPerDay
        {
            get => _processesPerDay;
            set
            {
                if (_processesPerDay == value)
                {
                    return;
                }

                _processesPerDay = value;
                OnPropertyChanged("ProcessesPerDay");
            }
        }

        public int Ipm
        {
            get => _ipm;
            set
            {
                if (_ipm == value)
                {
                    return;
                }

                _ipm = value;
                OnPropertyChanged("Ipm");
            }
        }

        public int AvgIpm
        {
            get => _avgIpm;
            set
            {
                if (_avgIpm == value)
                {
                    return;
                }

                _avgIpm = value;
                OnPropertyChanged("AvgIpm");
            }
        }

        public int Ipd
        {
            get => _ipd;
            set
            {
                if (_ipd == value)
                {
                    return;
                }

                _ipd = value;
                OnPropertyChanged("Ipd");
            }
        }

        public Activity[] UpdateActivitiesFromService()
        {
            // Uses the service currently published by ManagedProjectServiceFacade. It returns null
            // when there is none.
            return UpdateActivitiesFromService(ManagedProjectServiceFacade.CurrentService);
        }

        public Activity[] UpdateActivitiesFromService(IManagedProjectService service)
        {
            // Returns null without touching the project when there is no service or the service
            // returns no collection.
            ActivityCollection activities = service?.GetActivityCollection(Id);
            
            if (activities == null) return null;
            // Swaps the collection under a monitor on this project, waiting at most 30,000 ms. If
            // the lock is not obtained in time, nothing changes and null is returned.
            if (Threading.Monitor.TryEnter(this, 30000))
            {
                try
                {
                    // The old collection's parent is cleared before the new one is attached, so
                    // the project stops referring to activities it no longer owns.
                    Activities.Parent = null;
                    activities.Parent = this;
                    Activities = activities;
                    return activities.ToArray();
                }
                finally
                {
                    Threading.Monitor.Exit(this);
                }
            }
            return null;
        }

        public ManagedBatch[] UpdateBatchesFromService()
        {
            return UpdateBatchesFromService(ManagedProjectServiceFacade.CurrentService);
        }

        /// <summary>
        /// Find a list of batches in batch directory.
        /// </summary>
        /// <remarks>This useful for removing batches</remarks>
        public Guid[] BatchIds
        {
            // Copies the batch ids from a locked snapshot of Batches, so a concurrent change to
            // the collection does not disturb the enumeration. It yields an empty array when
            // Batches is null or empty.
            get
            {
                List<Guid> batchIds = new List<Guid>();
                ManagedBatch[] batches = Batches?.LockedToArray();
                if (batches != null && batches.Any())
                {
                    foreach (var batch in batches)
                    {
                        batchIds.Add(batch.Id);
                    }
                }

                return batchIds.ToArray(); ;
            }
        }

        public ManagedBatch[] UpdateBatchesFromService(IManagedProjectService service)
        {
            // A null service returns null. Otherwise a result is always produced from Batches.
            if (service == null)
                return null;

            Guid[] batchIds = service.GetBatchIds(Id);
            
            // A batch known locally but absent from the service list is detached from the tree by
            // clearing its Parent. For example, with local ids {A, B, C} and service ids {B, C,
            // D}, only A is detached.
            foreach (Guid batchIdToRemove in BatchIds.Except(batchIds))
            {
                //Find the batch in the current batches
                ManagedBatch batchToRemove = Batches.FirstOrDefault(b => b.Id == batchIdToRemove);
                // And remove it to the hierarchy
                if (batchToRemove != null)
                    batchToRemove.Parent = null; 
            }

            foreach (Guid batchId in batchIds)
            {
                service.GetManagedBatch(Id, batchId);
            }

            return Batches.ToArray();
        }

        public string LocalPath
        {
            // Places a project's files under the local repository in the "Projects" or
            // "SharedProjects" folder, in a subfolder named after the project Guid.
            get { return Path.Combine(ProjectManager.LocalRepositoryPath,IsShared?"SharedProjects":"Projects", Id.ToString()); }
        }

        /// <summary>
        /// Rebuilds the OnError and OnHold counts from the given snapshots and carries the
        /// Processed count over unchanged from the current counters. Snapshots cannot recompute
        /// Processed. Passing null throws at the loop.
        /// </summary>
        public void UpdateStatistics(BatchSnapshot[] snapshots)
        {
            DateTime now = DateTime.Now;

            BatchCounter fullCounter = new BatchCounter();
            BatchCounter dailyCounter = new BatchCounter();
            
            fullCounter[BatchStatus.Processed] = FullCounter[BatchStatus.Processed];
            dailyCounter[BatchStatus.Processed] = DailyCounter[BatchStatus.Processed];
        
            foreach (var snapshot in snapshots)
            {
                // Snapshots whose activity is not in this project's collection are ignored.
                var currentActivity = Activities[snapshot.Activity];
                var run = snapshot.Status;
                if (currentActivity == null)
                    continue;
                
                if (run == ActivityStatus.Error)
                {
                    fullCounter[BatchStatus.OnError]++;
                    // A snapshot also counts for today when less than one whole day separates its
                    // file time from now. For example, a time 5 hours ago gives Days 0 and is
                    // counted daily. A time 30 hours ago gives Days 1 and is counted only in the
                    // full counter.
                    if ((now - DateTime.FromFileTimeUtc(snapshot.Time)).Days == 0)
                            dailyCounter[BatchStatus.OnError]++;
                }
                else 
                    if (run == ActivityStatus.OnGoing && snapshot.ContentState != ContentState.Empty && !snapshot.Locked &&
                    !currentActivity.IsServiceAuthorized && !currentActivity.IsServerAuthorized && !currentActivity.IsCapture)
                {
                    fullCounter[BatchStatus.OnHold]++;
                    if ((now - DateTime.FromFileTimeUtc(snapshot.Time)).Days == 0)
                        dailyCounter[BatchStatus.OnHold]++;
                }
            }
            
            // The setter copies the three entries into the existing FullCounter and notifies each
            // change. The daily counter is replaced as a new instance.
            FullCounter = fullCounter;
            DailyCounter = dailyCounter;
        }

        /// <summary>
        /// Goes through the property setters, so each statistic that was non-zero raises its
        /// notification. The counters are reset in place.
        /// </summary>
        public void ResetStatistics()
        {
            //Daily
            ProcessesPerDay= 0;
            Ipd = 0;
            //Monthly
            Ipm = 0;
            AvgIpm = 0;
            //Counters
            DailyCounter.Reset();
            FullCounter.Reset();
        }

        #region Statistics

        /// <summary>
        /// Writes today's date next to the daily figures. ReadStatistics uses it to discard the
        /// daily counter on a later day. The date uses the current culture's short format, and
        /// reading parses it with the current culture.
        /// </summary>
        internal void WriteStatistics(XmlWriter xml)
        {
            DateTime now = DateTime.Now;
            xml.WriteStartElement("Statistics");

            //Attribute for daily statistics
            xml.WriteAttributeString("date", now.ToShortDateString());
            xml.WriteAttributeString("bpd", ProcessesPerDay.ToString());
            xml.WriteAttributeString("ipm", Ipm.ToString());
            xml.WriteAttributeString("avgIpm", AvgIpm.ToString());
            xml.WriteAttributeString("ipd", Ipd.ToString());

            // Each counter writes its own child element. ReadStatistics recognises the names
            // "FullCounter" and "DailyCounter" to route them back.
            FullCounter.Write(xml, "FullCounter");
            DailyCounter.Write(xml, "DailyCounter");
            xml.WriteEndElement();
        }

        /// <summary>
        /// Both counters are reset first, so a missing or malformed element leaves them at zero
        /// instead of keeping old values. Any exception is logged as a warning and swallowed,
        /// keeping whatever was parsed before it.
        /// </summary>
        internal void ReadStatistics(XmlReader xml)
        {
            DailyCounter.Reset();
            FullCounter.Reset();
            try
            {
                // If no valid "date" attribute is present, the daily data is treated as today's
                // and will be read.
                _dailyCounterDate = DateTime.Now;

                // Sets the stop depth for the loop below. When the reader starts on a non-empty
                // Statistics element at depth d, depth becomes d-1. Meeting Statistics then raises
                // it back to d, so the loop walks its children at d+1 and stops at its end tag at
                // depth d.
                var depth = xml.Depth;
                if (!xml.IsEmptyElement) depth--;
                xml.MoveToContent();
                do
                {
                    if (xml.NodeType == XmlNodeType.Element)
                    {
                        if (xml.Name.Equals("Statistics", StringComparison.InvariantCultureIgnoreCase))
                        {
                            //Date
                            string date = xml.GetAttribute("date", StringComparison.InvariantCultureIgnoreCase);
                            DateTime dt;
                            if (!string.IsNullOrEmpty(date) && DateTime.TryParse(date, out dt))
                            {
                                _dailyCounterDate = dt;
                            }

                            //Batch Processed today
                            string value = xml.GetAttribute("bpd", StringComparison.InvariantCultureIgnoreCase);
                            // Unparsable or missing numbers leave the previous field value
                            // untouched.
                            if (!string.IsNullOrEmpty(value) && int.TryParse(value, out int v))
                            {
                                _processesPerDay = v;
                            }

                            //IPM
                            value = xml.GetAttribute("ipm", StringComparison.InvariantCultureIgnoreCase);
                            if (!string.IsNullOrEmpty(value) && int.TryParse(value, out v))
                            {
                                _ipm = v;
                            }

                            //Average IPM
                            value = xml.GetAttribute("avgIpm", StringComparison.InvariantCultureIgnoreCase);
                            if (!string.IsNullOrEmpty(value) && int.TryParse(value, out v))
                            {
                                _avgIpm = v;
                            }

                            //IPD
                            value = xml.GetAttribute("ipd", StringComparison.InvariantCultureIgnoreCase);
                            if (!string.IsNullOrEmpty(value) && int.TryParse(value, out v))
                            {
                                _ipd = v;
                            }

                            depth++;
                        }

                        if (xml.Name.Equals("FullCounter", StringComparison.InvariantCultureIgnoreCase))
                        {
                            FullCounter.Read(xml);
                        }
                        else if (xml.Name.Equals("DailyCounter", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // A saved date of yesterday, compared at 10:00 today, is 34 hours old,
                            // which gives Days 1. The daily counter then stays reset. A date saved
                            // earlier today is under a day old and is loaded.
                            if ((DateTime.Now - _dailyCounterDate).Days == 0)
                            {
                                DailyCounter.Read(xml);
                            }
                        }
                    }
                } while (xml.Read() && xml.Depth > depth);
            }
            catch (Exception e) { Log.TraceWarning(e.Message); }
        }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Gives a parameterless project with empty activity and batch collections and no parent.
        /// No footprint is taken, so _footprint stays null.
        /// </summary>
        public ManagedProject()
        {
            Owner = null;
            Activities = new ActivityCollection(this);
            BatchOnErrorCount = BatchOnHoldCount = 0;
            Batches = new BatchCollection(this);
        }

        protected ManagedProject(IEnumerable<ManagedProject> parent)
        {
            
        }

        /// <summary>
        /// Reads the project from XML, then attaches it to the given collection of managed
        /// projects. Any project already there with the same Id is detached first, so the
        /// collection never holds two entries for one project.
        /// </summary>
        public ManagedProject(XmlReader xml, ManagedProjectCollection parent)
        {
            BatchOnErrorCount = BatchOnHoldCount = 0;

            if (xml != null)
            {
                Read(xml);
            }

            // Without a parent the method returns early. IsShared keeps its default and no
            // footprint is taken.
            if (parent == null) return;

            var old = parent.FirstOrDefault(m => Id == m.Id);
            if (old != null)
                old.Parent = null;

            IsShared = false;
            Parent = parent;
            // The footprint is taken only after Read, so HasChanges measures edits made after
            // loading.
            _footprint = TakeFootprint();
        }

        /// <summary>
        /// Mirrors the managed-collection constructor for shared projects and sets IsShared to
        /// true. The same replace-by-Id rule applies to the shared collection.
        /// </summary>
        public ManagedProject(XmlReader xml, SharedProjectCollection parent)
        {
            BatchOnErrorCount = BatchOnHoldCount = 0;

            if (xml != null)
            {
                Read(xml);
            }

            if (parent == null) return;
                
                var old = parent.FirstOrDefault(m => Id == m.Id);
                if (old != null)
                    old.Parent = null;
          
            IsShared = true;
            Parent = parent;
            _footprint = TakeFootprint();
        }

        /// <summary>
        /// Creates a new managed project from a designer Project with a fresh Guid. The current
        /// user is recorded as creator and modifier, while the timestamps and Windows user names
        /// are copied from the Project.
        /// </summary>
        public ManagedProject(Project project, bool shared = false)
        {
            Id = Guid.NewGuid();
            CreationUserId = ProjectManager.CurrentUser.Id;
            CreationDateTime = project.CreationDateTime;
            ModificationUserId = CreationUserId;
            ModificationWinUser = project.ModificationUser;
            CreationWinUser = project.CreationUser;
            CreationUserName = project.CreationUserName;
            ModificationDateTime = project.ModificationDateTime;
            Build = project.Build;
            _name = project.DisplayName;
            ImageDefinition imageDefinition = project.CurrentImage;
            if (imageDefinition != null)
                _sampleImage = (imageDefinition.DisplayName);
            _description = project.Description;
            _invoice = project.Invoice;
            Activities = new ActivityCollection(this);
            // Copies the designer's activities into this project's collection when there are any.
            // Otherwise it fills the collection with the defaults that ActivityCollection.Init
            // provides.
            if (project.Activities != null && project.Activities.Count > 0)
                project.Activities.Clone(this);
            else
            {
                Activities.Init();
            }
            BatchOnErrorCount = BatchOnHoldCount = 0;
            Batches = new BatchCollection(this);
            // Stores only the icon's file name without extension. For example, "icons/truck.png"
            // becomes "truck". An empty icon falls back to DefaultIcon.
            IconString = !string.IsNullOrEmpty(project.IconString) ? Path.GetFileNameWithoutExtension(project.IconString) : DefaultIcon;
            IsShared = shared;
            Parent = null;
            _footprint = TakeFootprint();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Marks the project as modified by the current user. With no Project given, the time is
        /// now in UTC. With one, the creation and modification times, the Windows user and the
        /// build are taken from it instead.
        /// </summary>
        public void Touch(Project project = null)
        {
            ModificationUserId=ProjectManager.CurrentUser.Id;
            if (project == null)
            {
                ModificationDateTime = DateTime.UtcNow;
            }
            else
            {
                CreationDateTime = project.CreationDateTime;
                ModificationDateTime = project.ModificationDateTime;
                ModificationWinUser = project.ModificationUser;
                Build = project.Build;
            }
        }

        /// <summary>
        /// Concatenates the project Id with each activity's Id and execution mode in collection
        /// order. Adding, removing or reordering activities, or changing a mode, gives a different
        /// string.
        /// </summary>
        private string TakeFootprint()
        {
            var builder = new StringBuilder();
            builder.Append(Id);
            foreach (var activity in Activities)
            {
                builder.Append(activity.Id);
                builder.Append(activity.ExecutionMode);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Reports a change when any activity reports its own changes, or when the activity layout
        /// differs from the footprint taken at load, creation or the last Write.
        /// </summary>
        public bool HasChanges()
        {
            if (Activities.Any(activity => activity.HasChanges()))
            {
                return true;
            }

            return !string.Equals(_footprint, TakeFootprint());
        }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Pulls the name, description, sample image and icon from a designer Project. Each setter
        /// runs only when the value differs, to avoid spurious notifications. A Project without a
        /// current image clears SampleImage to an empty string.
        /// </summary>
        public void UpdateFromCProject(Project project)
        {
            if (Name != project.DisplayName)
                Name = project.DisplayName;

            if (Description != project.Description)
                Description = project.Description;

            string sampleImage = String.Empty;
            ImageDefinition imageDefinition = project.CurrentImage;
            if (imageDefinition != null)
                sampleImage = (imageDefinition.DisplayName);
            if (SampleImage != sampleImage)
                SampleImage = sampleImage;

            IconPath = !string.IsNullOrEmpty(project.IconString) ? Path.GetFileNameWithoutExtension(project.IconString) : DefaultIcon;
        }

        /// <summary>
        /// Merges another instance of the same project into this one, usually a fresher copy.
        /// Scalar values are assigned only when different. FullCounter copies values and notifies,
        /// while DailyCounter takes the other instance's object.
        /// </summary>
        public void Update(ManagedProject other, OnDelete onDelete)
        {
            if (Id != other.Id)
                Id = other.Id;

            if (Name != other.Name)
                Name = other.Name;

            if (SampleImage != other.SampleImage)
                SampleImage = other.SampleImage;

            if (Invoice != other.Invoice)
                Invoice = other.Invoice;

            if (Description != other.Description)
                Description = other.Description;

            FullCounter = other.FullCounter;
            DailyCounter = other.DailyCounter;
            BatchOnErrorCount = other.BatchOnErrorCount;
            BatchOnHoldCount = other.BatchOnHoldCount;

            if (other.IconPath != IconString)
            {
                IconPath = other.IconString;
            }

            if (ShareProject != other.ShareProject)
                ShareProject = other.ShareProject;

            // Compares against the raw flag, because the ShareBatches getter already masks it for
            // shared projects.
            if (_shareBatches != other.ShareBatches)
                ShareBatches = other.ShareBatches;

            // Activity assignments are merged only when both collections have the same count,
            // pairing activities by position. When the counts differ, authorisations are left as
            // they were.
            if (Activities.Count == other.Activities.Count)
            {
                for (int i = 0; i < Activities.Count; ++i)
                {
                    Activity activity = Activities[i];
                    Activity otherActivity = other.Activities[i];
                    activity.AssignTo(otherActivity.AuthorizedGroup);
                }
            }

            // Batches missing from the other project are handed to onDelete through the batch
            // collection's update. BatchCount is then taken from the merged collection.
            Batches.Update(other.Batches, (data) => onDelete(data));

            BatchCount = Batches.Count;

            ProcessesPerDay = other.ProcessesPerDay;
            Ipm = other.Ipm;
            AvgIpm = other.AvgIpm;
            Ipd = other.Ipd;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A blank id maps to the anonymous user. Any other text must be a valid Guid, or
        /// Guid.Parse throws a FormatException.
        /// </summary>
        private static Guid GetUser(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return User.AnonymousUserId;
            else
                return Guid.Parse(id);
        }

        /// <summary>
        /// Fills the project from the attributes of its element, then walks the child elements for
        /// the description and activities. Activities and Batches are replaced by fresh empty
        /// collections first, so nothing from a previous state survives.
        /// </summary>
        private void Read(XmlReader xml)
        {
            Activities = new ActivityCollection(this);
            Batches = new BatchCollection(this);
            ModificationWinUser = xml.GetAttribute("modificationUser");
            CreationWinUser = xml.GetAttribute("creationUser");
            CreationUserName = xml.GetAttribute("creationUserName");
            string build = xml.GetAttribute("build");
            if (int.TryParse(build, out int result))
            {
                Build = result;
            }
            // Missing or unparsable booleans fall back to the given default. That is false for
            // every flag except shareBatches, which defaults to true.
            SerializeHelpers.Attribute(xml, "invoice", out bool boolResult, false);
            Invoice = boolResult;
            
            SerializeHelpers.Attribute(xml, "autoCheckout", out boolResult, false);
            AutoCheckout = boolResult;

            SerializeHelpers.Attribute(xml, "shareProject", out boolResult, false);
            ShareProject = boolResult;
            SerializeHelpers.Attribute(xml, "shareBatches", out boolResult, DefaultShareBatches);
            ShareBatches = boolResult;

            string attributeValue = xml.GetAttribute("guid");
            if (!string.IsNullOrWhiteSpace(attributeValue))
            {
                Id = Guid.Parse(attributeValue);
                // Publishes the loaded project's id to SystemVariables as a side effect of
                // reading.
                SystemVariables.ProjectId = attributeValue;
            }

            attributeValue = xml.GetAttribute("creationUserId");
            CreationUserId = GetUser(attributeValue);

            attributeValue = xml.GetAttribute("creationDateTime");
            // Dates are written in the round-trip "o" format. AdjustToUniversal turns them into
            // UTC whatever offset they carry.
            if (!string.IsNullOrWhiteSpace(attributeValue) && DateTime.TryParse(attributeValue, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out DateTime dt))
            {
                CreationDateTime = dt;
            }

            attributeValue = xml.GetAttribute("modificationUserId");
            ModificationUserId = GetUser(attributeValue);

            attributeValue = xml.GetAttribute("modificationDateTime");
            if (!string.IsNullOrWhiteSpace(attributeValue) && DateTime.TryParse(attributeValue, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out dt))
            {
                ModificationDateTime = dt;
            }

            attributeValue = xml.GetAttribute("name");
            if (!string.IsNullOrWhiteSpace(attributeValue))
            {
                //Remove unauthorized char in file name.
                foreach(var invalidChar in Path.GetInvalidFileNameChars())
                {
                    if (attributeValue.Contains(invalidChar))
                        attributeValue = attributeValue.Replace(invalidChar.ToString(), "");
                }

                Name = attributeValue;
            }

            attributeValue = xml.GetAttribute("sampleImage");
            if (!string.IsNullOrWhiteSpace(attributeValue))
            {
                SampleImage = attributeValue;
            }

            attributeValue = xml.GetAttribute("icon");

            // "icon" is the attribute Write produces. "iconPath" is read only when "icon" is
            // absent.
            if (string.IsNullOrEmpty(attributeValue))
                attributeValue = xml.GetAttribute("iconPath");

            if (!string.IsNullOrEmpty(attributeValue))
            {
                IconString = attributeValue;
            }
            Children.Clear();
            var depth = xml.Depth;
            do
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    if (xml.Name.Equals("Description", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // ReadElementContentAsString leaves the reader on the node after the
                        // description. An Activities element there is read at once, because the
                        // xml.Read() at the bottom of the loop would otherwise step past it.
                        Description = xml.ReadElementContentAsString();
                        if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Activities", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Activities.Read(xml);
                        }
                    }
                    else if (xml.Name.Equals("Activities", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (Activities == null)
                        {
                            Activities = new ActivityCollection(this);
                        }
                        Activities.Read(xml);
                    }
                }
            } while (xml.Read() && xml.Depth > depth);
           _ = new BatchCollection(this);
           // The first capture activity decides whether the watched-folder mode is enabled
           // globally. Later capture activities are ignored.
           foreach (Activity activity in Activities)
            {
                if (activity.IsCapture)
                {
                    GlobalContext.IsWatchedFolder = activity.IsAutomatic;
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the project as a ManagedProject or SharedProject element, matching what the two
        /// XML constructors expect. The icon attribute is omitted when there is no icon key.
        /// </summary>
        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement(!IsShared ?"ManagedProject" : "SharedProject");
            xml.WriteAttributeString("guid", Id.ToString());
            xml.WriteAttributeString("creationUserId", CreationUserId.ToString());
            xml.WriteAttributeString("creationUserName", CreationUserName);
            xml.WriteAttributeString("creationDateTime", CreationDateTime.ToString("o"));
            xml.WriteAttributeString("modificationUserId", ModificationUserId.ToString());
            xml.WriteAttributeString("modificationDateTime", ModificationDateTime.ToString("o"));
            xml.WriteAttributeString("modificationUser", ModificationWinUser);
            xml.WriteAttributeString("creationUser", CreationWinUser);
            xml.WriteAttributeString("build", Build.ToString());
            xml.WriteAttributeString("name", Name);
            xml.WriteAttributeString("sampleImage", SampleImage);
            xml.WriteAttributeString("invoice", Invoice.ToString());
            xml.WriteAttributeString("autoCheckout", AutoCheckout.ToString());
            xml.WriteAttributeString("shareProject", ShareProject.ToString());
            xml.WriteAttributeString("shareBatches", ShareBatches.ToString());
            if(!(string.IsNullOrEmpty(IconString)))
                xml.WriteAttributeString("icon", IconString);

            xml.WriteStartElement("Description");
            // The description goes into a CDATA section, so markup characters in it are stored
            // verbatim.
            xml.WriteCData(Description);
            xml.WriteEndElement();
            Activities.Write(xml);

            xml.WriteEndElement();
            // Taking the footprint after writing makes saved state the new baseline for
            // HasChanges.
            _footprint = TakeFootprint();
        }
        #endregion

        #region Inner Types

        /// <summary>
        /// The callback Update passes down to the batch collection merge for each item being
        /// removed.
        /// </summary>
        public delegate void OnDelete(IHierarchicalData data);

        #endregion
    }

    #endregion
}
