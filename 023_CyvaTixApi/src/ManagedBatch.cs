namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml;
    using IPSxCore;
    using IPSxCore.Extensions;

    /// <summary>
    /// API batch class.
    /// </summary>
    [DataContract(IsReference = true), KnownType(typeof(BatchCollection)), KnownType(typeof(UserCollection))]
    public sealed class ManagedBatch : HierarchicalData, IComparable<ManagedBatch>
    {
        /// <summary>This is an interior flag value to filter manual activities.</summary>
        private static bool filterManualOnly;

        /// <summary>This is an interior flag value to filter by checked in batches.</summary>
        private static bool filterCheckedInOnly;

        /// <summary>This is an interior flag value to filter by authorized activities.</summary>
        private static bool filterAuthorizedOnly;
        
        /// <summary>This is a special file extension used to indicate some content state.</summary>
        public const string ContentStateFilter = ".cs";

        /// <summary>This is a special file extension used to indicate batch current action.</summary>
        public const string ActivityFilter = ".ac";

        /// <summary>The batch name.</summary>
        private string name;

        /// <summary>The batch short description.</summary>
        private string description;

        /// <summary>The batch share flag.</summary>
        private bool _share = true;

        /// <summary>The batch content state.</summary>
        private ContentState _contentState = ContentState.Complete;

        /// <summary>The current owner user.</summary>
        private User owner;

        /// <summary>The internal deleted flag.</summary>
        private bool isDeleted;

        /// <summary>
        /// The auto checkout flag.
        /// </summary>
        private bool _autoCheckout;

        /// <summary>
        /// The batch culture name.
        /// </summary>
        private string _batchCulture;

        /// <summary>
        /// Gets the batch culture.
        /// </summary>
        public CultureInfo BatchCulture => CultureInfo.GetCultureInfo(this._batchCulture ?? "en");

        /// <summary>
        /// Gets or sets the substitute id.
        /// </summary>
        [DataMember]
        public Guid SubstituteId { get; set; } = Guid.Empty;

        /// <summary>
        /// Gets the last mod timestamp (UTC Format).
        /// </summary>
        public long LastMod { get; private set; }
        
        /// <summary>
        /// Sets the last mod timestamp (UTC Format).
        /// </summary>
        /// <param name="lastMod">The new last mod value (UTC Format).</param>
        public void SetLastMod(long lastMod)
        {
            this.LastMod = lastMod;
        }
        
        #region Item
        /// <summary>
        /// Gets or sets the display name (name) on the tree.
        /// </summary>
        public override string DisplayName
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this item can be moved.
        /// </summary>
        public override bool IsMovable => false;

        /// <summary>
        /// Gets the item icon.
        /// </summary>
        public override ImageSource Icon => Application.Current.TryFindResource("BatchSmallImage") as ImageSource;

        /// <summary>
        /// Compares this instance with other.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>The comparison integer value.</returns>
        public int CompareTo(ManagedBatch other)
        {
            return string.Compare(this.DisplayName, other.DisplayName, StringComparison.Ordinal);
        }
        #endregion Item

        /// <summary>
        /// Gets or sets the manipulation completion value.
        /// </summary>
        [DataMember]
        public int CompletionValue { get; set; }
        
        /// <summary>
        /// Gets the manipulation completion max value.
        /// </summary>
        [DataMember]
        public int CompletionMax { get; private set; }
        
        /// <summary>
        /// Gets the batch size.
        /// </summary>
        [DataMember]
        public long Size { get; set; }

        /// <summary>
        /// Gets the batch image count.
        /// </summary>
        [DataMember]
        public int ImageCount { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether this BatchBase is checked out.
        /// </summary>
        public bool CheckedOut => this.Owner != null;

        /// <summary>
        /// Gets a value indicating whether this BatchBase is checked in.
        /// </summary>
        public bool CheckedIn => this.Owner == null;

        /// <summary>
        /// Gets a value indicating whether this batch available (owner null).
        /// </summary>
        public bool Available
        {
            get
            {
                // A batch is unavailable while its last step is Started, or while the current
                // activity is authorized for the service and not in error, regardless of the
                // owner. CurrentActivity can be null when the log is empty or names an unknown
                // activity, and then it is treated as not authorized for the service.
                if (this.CurrentActivityStatus == ActivityStatus.Started || (this.CurrentActivity?.IsServiceAuthorized == true && !this.IsOnError))
                {
                    return false;
                }

                return this.Owner == null;
            }
        }
        
        /// <summary>
        /// Gets or sets public byte[] IdBytes { get; set; } used for serialization.
        /// </summary>
        [DataMember(Name = "Id")]
        private byte[] IdBytes { get => this.Id.ToByteArray(); set => this.Id = new Guid(value); }

        /// <summary>
        /// Gets or sets the batch name.
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (this.name == value)
                {
                    return;
                }

                this.name = value;
                this.OnPropertyChanged("Name");
                this.OnPropertyChanged("DisplayName");                
            }
        }

        /// <summary>
        /// Gets or sets the short description.
        /// </summary>
        [DataMember]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (this.description == value)
                {
                    return;
                }

                this.description = value;
                this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the version reference.
        /// </summary>
        [DataMember]
        public Guid VersionRef { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        [DataMember]
        public User Owner
        {
            get
            {
                return this.owner;
            }

            set
            {
                if (this.owner == value)
                {
                    return;
                }

                this.owner = value;
                if (this.owner != null && !string.IsNullOrEmpty(this.owner.Language))
                {
                    // The batch culture follows the language of the latest non-null owner and is
                    // kept when the owner is cleared; with no language ever set, BatchCulture
                    // falls back to "en".
                    this._batchCulture = this.owner.Language;
                }
                
                this.OnPropertyChanged("Available");
            }
        }

        /// <summary>
        /// Gets the name of the owner.
        /// </summary>
        public string OwnerName
        {
            get
            {
                if (this.Owner != null)
                {
                    return this.Owner.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying if a batch should be checked out automatically. This setting is only valid for projects with AutoCheckoutBatches checked.
        /// </summary>
        [DataMember]
        public bool AutoCheckout { get => this._autoCheckout; set => this._autoCheckout = value; }

        /// <summary>
        /// Gets or sets batch share.
        /// </summary>
        [DataMember]
        public bool Share { get => this._share; set => this._share = value; }

        /// <summary>
        /// Gets or sets the batch content state.
        /// </summary>
        [DataMember]
        public ContentState ContentState { get => this._contentState; set => this._contentState = value; }
        
        /// <summary>
        /// Sets the project reference.
        /// </summary>
        /// <param name="project">The project reference.</param>
        public void SetProjectRef(ManagedProject project)
        {
            this.ProjectRef = project;
        }
        
        /// <summary>
        /// Gets the owner project.
        /// </summary>
        [DataMember]
        public ManagedProject ProjectRef { get; private set; }
        
        /// <summary>
        /// Gets the project display name.
        /// </summary>
        public string ProjectDisplayName => this.ProjectRef == null ? string.Empty : this.ProjectRef.DisplayName;
        
        /// <summary>
        /// Gets the batch activity status.
        /// </summary>
        public string BatchActivityStatus => this.CurrentActivityName + this.CurrentActivityStatusName;

        /// <summary>
        /// Gets the project activities collection.
        /// </summary>
        public ActivityCollection ProjectActivities => this.ProjectRef.Activities;

        /// <summary>
        /// Gets or sets the activity log.
        /// </summary>
        [DataMember]
        public List<HistoryLogEntry> HistoryLog { get; set; }

        /// <summary>
        /// Gets the activity log enumerator.
        /// </summary>
        public IEnumerable<HistoryLogEntry> HistoryLogEnumerator => new List<HistoryLogEntry>(this.HistoryLog);

        /// <summary>
        /// Gets the last activity record.
        /// </summary>
        public Activity CurrentActivity
        {
            get
            {
                // The current activity is the one referenced by the last log entry; it is null
                // when the log is empty or that id is not among the project activities.
                HistoryLogEntry last = this.HistoryLog.LastOrDefault();
                if (last == null)
                {
                    return null;
                }

                Guid lastId = last.ActivityRef;
                foreach (Activity activity in this.ProjectActivities)
                {
                    if (activity.Id.Equals(lastId))
                    {
                        return activity;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the activity name.
        /// </summary>
        public string CurrentActivityName
        {
            get
            {
                Activity last = this.CurrentActivity;
                return last != null ? last.Name : string.Empty;
            }
        }

        /// <summary>
        /// Gets the current activity display (translated) name.
        /// </summary>
        public string CurrentActivityLocalizedName
        {
            get
            {
                if (this.CurrentActivity == null)
                {
                    return string.Empty;
                }

                if (WPFLocalizeExtension.Engine.Babl.TryGetString("Activity" + this.CurrentActivity.Name, out string result))
                {
                    return result;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the activity start time.
        /// </summary>
        public DateTime CurrentActivityStart
        {
            get
            {
                HistoryLogEntry last = this.HistoryLog.LastOrDefault();
                return last?.Start ?? DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets the activity status.
        /// </summary>
        public ActivityStatus CurrentActivityStatus
        {
            get
            {
                var last = this.HistoryLog.LastOrDefault();
                return last?.Status ?? ActivityStatus.None;
            }
        }

        /// <summary>
        /// Gets the activity status name.
        /// </summary>
        public string CurrentActivityStatusName => this.CurrentActivityStatus.ToString();

        /// <summary>
        /// Gets the current activity status display (translated) name.
        /// </summary>
        public string CurrentActivityStatusDisplayName
        {
            get
            {
                if (WPFLocalizeExtension.Engine.Babl.TryGetString("ActivityStatus" + this.CurrentActivityStatusName, out string result))
                {
                    return result;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a log comment is visible.
        /// </summary>
        public Visibility CurrentActivityCommentIsVisible => this.CurrentActivityStatus == ActivityStatus.InError ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Gets the activity user.
        /// </summary>
        public string CurrentActivityStatusUserName
        {
            get
            {
                var last = this.HistoryLog.LastOrDefault();
                if (last == null)
                {
                    return string.Empty;
                }

                return last.UserName;
            }
        }

        /// <summary>
        /// Gets the activity status comment.
        /// </summary>
        public string CurrentActivityStatusComment
        {
            get
            {
                var last = this.HistoryLog.LastOrDefault();
                if (last == null)
                {
                    return string.Empty;
                }

                return last.Comment;
            }
        }

        /// <summary>
        /// Gets the activity status error.
        /// </summary>
        public string CurrentActivityStatusError
        {
            get
            {
                var last = this.HistoryLog.LastOrDefault();
                if (last == null || !this.IsOnError)
                {
                    return string.Empty;
                }

                return last.Comment;
            }
        }

        /// <summary>Gets a value indicating whether the batch is complete.</summary>
        public bool IsComplete => this.ContentState == ContentState.Complete;

        /// <summary>Gets a value indicating whether the batch is empty.</summary>
        public bool IsEmpty => this.ContentState == ContentState.Empty;

        /// <summary>Gets a value indicating whether the batch is requested.</summary>
        public bool IsRequested => this.ContentState == ContentState.Requested;

        /// <summary>Gets a value indicating whether the batch is failed.</summary>
        public bool IsFailed => this.ContentState == ContentState.Failed;

        /// <summary>
        /// Gets or sets a value indicating whether this batch is locally deleted.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return this.isDeleted;
            }

            set
            {
                if (this.isDeleted == value)
                {
                    return;
                }

                this.isDeleted = value;
                this.OnPropertyChanged("IsDeleted");
            }
        }
        
        #region Serialization
        /// <summary>
        /// Creates a new instance of the <see cref="ManagedBatch"/> class reading data from xml..
        /// </summary>
        /// <param name="xml">The xml reader.</param>
        /// <param name="project">Project parent.</param>
        public ManagedBatch(XmlReader xml, ManagedProject project)
        {
            this.Owner = null;
            this.ProjectRef = null;
            this.CompletionMax = 0;
            this.CompletionValue = 0;
            this.LastMod = 0;
            this.Read(xml, project);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ManagedBatch"/> class reading data from database.
        /// </summary>
        /// <param name="connectionString">DB connections string.</param>
        /// <param name="reader">DB reader.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="project">Project parent.</param>
        public ManagedBatch(string connectionString, OdbcDataReader reader, BatchCollection parent, ManagedProject project)
        {
            this.Owner = null;
            this.CompletionMax = 0;
            this.CompletionValue = 0;
            this.LastMod = 0;
            this.Read(connectionString, reader, project);
            this.Parent = parent;
            this.ProjectRef = project;
        }

        /// <summary>
        /// Updates a batch with other batch values (merge).
        /// </summary>
        /// <param name="other">Object to copy the properties from.</param>
        public void Update(ManagedBatch other)
        {
            // Merge rule: scalar fields are copied outright, but the history is only extended with
            // the other batch's entries beyond this batch's count; entries at existing positions
            // are kept even if they differ.
            this.Id = other.Id;
            this.SubstituteId = other.SubstituteId;
            this.Name = other.Name;
            this.Description = other.Description;
            this.VersionRef = other.VersionRef;
            this.AutoCheckout = other.AutoCheckout;
            this.ContentState = other.ContentState;
            this.Share = other.Share;
            this.Size = other.Size;
            this.ImageCount = other.ImageCount;

            // For example, with 4 local entries and 6 in other, other's entries 5 and 6 are
            // appended; if other has fewer entries, nothing changes.
            int count = this.HistoryLog.Count;
            int i = 0;
            bool activityChanged = false;
            var oldLast = this.HistoryLog.LastOrDefault();
            foreach (var hl in other.HistoryLog)
            {
                i++;
                if (i > count)
                {
                    this.HistoryLog.Add(hl);
                }
            }

            var newLast = this.HistoryLog.LastOrDefault();
            if (newLast != null)
            {
                if (oldLast == null)
                {
                    activityChanged = true;
                }
                else
                {
                    // Change notifications for the current activity fire only when the last entry
                    // differs by IsEqualSimple, which is a cheaper comparison than full equality.
                    activityChanged = !newLast.IsEqualSimple(oldLast);
                }
            }

            if (activityChanged)
            {
                this.OnPropertyChanged("CurrentActivityLocalizedName");
                this.OnPropertyChanged("CurrentActivityStatusDisplayName");
                this.OnPropertyChanged("CurrentActivityStart");
                this.OnPropertyChanged("CurrentActivityStatusUserName");
                this.OnPropertyChanged("CurrentActivityStatusError");
                this.OnPropertyChanged("BatchActivityStatus");
                this.OnPropertyChanged("Available");
                this.OnPropertyChanged("IsOnError");
            }

            // Owner is assigned after the history merge so the Available notification from the
            // Owner setter sees the updated log.
            this.Owner = other.Owner;
            this.CompletionMax = other.CompletionMax;
            this.CompletionValue = other.CompletionValue;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ManagedBatch"/> class.
        /// </summary>
        /// <param name="name">The batch name.</param>
        /// <param name="description">The batch short description.</param>
        /// <param name="id">The batch ID.</param>
        /// <param name="project">Project parent.</param>
        /// <param name="config">Manager parent.</param>
        /// <param name="contentState">The content state.</param>
        public ManagedBatch(string name, string description, Guid id, ManagedProject project, ProjectManager config, ContentState contentState = ContentState.Complete)
        {
            this.Owner = null;
            this.CompletionMax = 0;
            this.CompletionValue = 0;
            this.LastMod = 0;

            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.SubstituteId = Guid.Empty;
            this.AutoCheckout = false;
            this.ContentState = contentState;
            this.Share = true;
            this.Size = 0;
            this.ImageCount = 0;
            // The batch is added to the project's collection before ProjectRef and HistoryLog are
            // set, so anything reacting to the add sees a batch without a log.
            project.Batches.AddBatch(this);
            this.ProjectRef = project;

            // First log entry
            this.HistoryLog = new List<HistoryLogEntry>
            {
                // Capture
                new HistoryLogEntry(project.Activities[0], ProjectManager.CurrentUser.Id, DateTime.Now, ActivityStatus.Ready, "ActivityStatusReady")
            };

            // Creating a batch immediately persists it, to the database or to a file under the
            // batch mutex.
            this.Write(config);
        }
        #endregion Serialization

        /// <summary>
        /// Writes a batch to XML or Db according to the application configuration.
        /// </summary>
        /// <param name="config">The configuration. A BaseProject.</param>
        public void Write(ProjectManager config)
        {
            // In database mode the batch row is deleted and reinserted, and only log entries
            // beyond those already stored are appended; no marker files are written and LastMod is
            // not updated on this path.
            if (config.UseDb)
            {
                using (var connection = new OdbcConnection(config.ConnectionString))
                {
                    connection.Open();
                    var cmd = connection.CreateCommand();

                    // Delete batch
                    cmd.CommandText = "delete from batches where guid=?";
                    // Guids are stored as their 36-character string form, for example
                    // "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".
                    cmd.Parameters.Add("@guid", OdbcType.Char, 36).Value = this.Id.ToString();
                    cmd.ExecuteNonQuery();

                    // Insert new activity logs
                    long count = this.HistoryLog.Count;
                    long dbLogCounter = 0;
                    cmd.Parameters.Clear();
                    cmd.CommandText = "select count(*) from logs where batch_guid=?";
                    cmd.Parameters.Add("@batch_guid", OdbcType.Char, 36).Value = this.Id.ToString();
                    var countLogResult = cmd.ExecuteScalar();
                    if (countLogResult != null)
                    {
                        // The unboxing cast to long requires the driver to return count(*) as a
                        // 64-bit integer; a driver that returns another integer type makes this
                        // cast throw.
                        dbLogCounter = (long)countLogResult;
                    }

                    // For example, with 5 entries in memory and 3 rows stored, entries at indexes
                    // 3 and 4 are inserted; if the database already holds more rows than memory,
                    // nothing is inserted.
                    if (count > dbLogCounter)
                    {
                        for (long i = dbLogCounter; i < count; i++)
                        {
                            var log = this.HistoryLog[(int)i];
                            cmd.Parameters.Clear();
                            cmd.CommandText = "insert into logs (batch_guid, activity_guid, user_guid, user_name, start_date, status, comment_text) values(?, ?, ?, ?, ?, ?, ?)";
                            cmd.Parameters.Add("@batch_guid", OdbcType.Char, 36).Value = this.Id.ToString();
                            cmd.Parameters.Add("@activity_guid", OdbcType.Char, 36).Value = log.ActivityRef.ToString();
                            cmd.Parameters.Add("@user_guid", OdbcType.Char, 36).Value = log.UserRef.ToString();
                            cmd.Parameters.Add("@user_name", OdbcType.VarChar, 100).Value = log.UserName;
                            cmd.Parameters.Add("@start_date", OdbcType.DateTime).Value = log.Start;
                            cmd.Parameters.Add("@status", OdbcType.VarChar, 100).Value = log.Status.ToString();
                            cmd.Parameters.Add("@comment_text", OdbcType.VarChar, 1000).Value = log.Comment;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Insert batch
                    cmd.Parameters.Clear();
                    // Content state, share, size and image count are not stored in the batches
                    // table, so a batch read back from the database gets them from their field
                    // defaults.
                    cmd.CommandText = "insert into batches (guid, project_guid, substitute_guid, version_guid, name, description, autocheckout) values (?, ?, ?, ?, ?, ?, ?)";
                    cmd.Parameters.Add("@guid", OdbcType.Char, 36).Value = this.Id.ToString();
                    cmd.Parameters.Add("@project_guid", OdbcType.Char, 36).Value = this.ProjectRef.Id.ToString();
                    cmd.Parameters.Add("@substitute_guid", OdbcType.Char, 36).Value = this.SubstituteId.ToString();
                    cmd.Parameters.Add("@version_guid", OdbcType.Char, 36).Value = this.VersionRef.ToString();
                    cmd.Parameters.Add("@name", OdbcType.VarChar, 100).Value = this.Name;
                    cmd.Parameters.Add("@description", OdbcType.VarChar, 1000).Value = this.Description;
                    // Auto checkout is stored as a single character, 'T' or 'F'; Read maps only
                    // 'T' to true.
                    cmd.Parameters.Add("@autocheckout", OdbcType.Char, 1).Value = this.AutoCheckout ? 'T' : 'F';
                    cmd.ExecuteNonQuery();
                }

                return;
            }

            string fileName = string.Format("{0}.ipmx", this.Id);
            string path = Path.Combine(config.RepositoryPath, "Batches", ProjectRef.Id.ToString(), fileName);

            // Acquire a system wide mutex and write the file safely.
            string sguid = this.Id.ToString().ToLower();
            string mutexId = string.Format("Global\\{0}", sguid);
            var accessControl = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            var securitySettings = new MutexSecurity();
            securitySettings.AddAccessRule(accessControl);
            // The mutex name is derived from the lowercased batch id under the Global namespace,
            // so every process on the machine writing this batch serializes on the same lock. The
            // access rule grants full control to everyone so processes running under different
            // accounts can open the same named mutex.
            using (var _ = new Mutex(false, mutexId, out bool createdNew, securitySettings))
            {
                var _mutex = _;
                var hasHandle = false;
                try
                {
                    try
                    {
                        // We use WaitOne with timeout to protect against a dropped handle.
                        hasHandle = _mutex.WaitOne(30000, false);
                        if (!hasHandle)
                        {
                            throw new TimeoutException("Timeout waiting exclusive mutex");
                        }
                    }
                    catch (AbandonedMutexException)
                    {
                        // The mutex was abandoned in another process, it will still get acquired.
                        hasHandle = true;
                    }

                    XmlWriter xml = null;
                    // Up to 10 attempts with a 50 ms pause after each failure, so a busy or
                    // read-only file is retried for roughly half a second before the last
                    // exception is rethrown to the caller.
                    for (int i = 0; i < 10; i++)
                    {
                        try
                        {
                            // Creates the target directory when it is missing and waits if the
                            // file is busy, before the XmlWriter opens the path.
                            FileIO.PrepareWrite(path, IPSxCore.CopyFlags.CreatePath | IPSxCore.CopyFlags.SleepIfBusy, 0);
                            xml = XmlWriter.Create(path, Xml.Settings);
                            this.Write(xml);
                            // The writer must be closed before the access control is applied and
                            // before the last write time is read; otherwise the file is still open
                            // and its timestamp may not yet reflect the content.
                            xml.Close();
                            // Grants full control to everyone on the batch file so other accounts
                            // sharing the repository can later rewrite it.
                            FileSecurity fs = new FileSecurity();
                            SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                            var acl = new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow);
                            fs.AddAccessRule(acl);
                            // Windows rights only (Mono has no file ACLs to set).
                            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                                File.SetAccessControl(path, fs);

                            // Remember last mod.
                            this.LastMod = File.GetLastWriteTimeUtc(path).ToFileTimeUtc();

                            // Also signals
                            this.WriteSignal(config);
                            return;
                        }
                        catch (Exception ex)
                        {
                            // Sometimes stuff happens, and we are busy, or having readonly problems.
                            IPSxCore.Log.TraceWarning(ex.ToString());
                            Thread.Sleep(50);
                            // On the tenth failure the exception propagates; the finally blocks
                            // still dispose the writer and release the mutex.
                            if (i == 9)
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            // Disposing a writer already closed on the success path has no further
                            // effect; this mainly covers the case where Write threw before Close.
                            xml?.Dispose();
                        }
                    }
                }
                finally
                {
                    // Make sure the Mutex has been released before disposing it (or an exception is thrown)
                    if (hasHandle)
                    {
                        _mutex.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Reads batch from connection string. Also reads activity log records. Does not set parent.
        /// </summary>
        /// <param name="connectionString">DB connections string.</param>
        /// <param name="batchReader">DB reader.</param>
        /// <param name="project">Project owner.</param>
        public void Read(string connectionString, OdbcDataReader batchReader, ManagedProject project)
        {
            // Guid.Parse throws on a malformed or null value, so a bad row makes the whole read
            // fail rather than yielding a partial batch.
            this.Id = Guid.Parse(batchReader.GetString(batchReader.GetOrdinal("guid")));
            this.Name = batchReader.GetString(batchReader.GetOrdinal("name"));
            this.Description = batchReader.GetString(batchReader.GetOrdinal("description"));
            this.SubstituteId = Guid.Parse(batchReader.GetString(batchReader.GetOrdinal("substitute_guid")));
            this.VersionRef = Guid.Parse(batchReader.GetString(batchReader.GetOrdinal("version_guid")));
            this.AutoCheckout = batchReader.GetChar(batchReader.GetOrdinal("autocheckout")) == 'T' ? true : false;
            // The log is replaced, not merged, and entries are added in the order the driver
            // returns them, since the query has no order clause.
            this.HistoryLog = new List<HistoryLogEntry>();
            using (var connection = new OdbcConnection(connectionString))
            {
                connection.Open();
                var cmd = connection.CreateCommand();
                cmd.CommandText = "select activity_guid, user_guid, user_name, start_date, status, comment_text from logs where batch_guid=?";
                cmd.Parameters.Add("@batch_guid", OdbcType.Char, 36).Value = this.Id.ToString();
                using (OdbcDataReader activityReader = cmd.ExecuteReader())
                {
                    if (!activityReader.HasRows)
                    {
                        // With no log rows the batch keeps an empty HistoryLog, so CurrentActivity
                        // is null and CanExport, CanSubmit and CanDiscard all return false.
                        return;
                    }

                    while (activityReader.Read())
                    {
                        this.HistoryLog.Add(new HistoryLogEntry(activityReader, project));
                    }
                }
            }
        }

        /// <summary>
        /// Read the ManagedBatch class from Xml.
        /// </summary>
        /// <param name="xml">The Xml.</param>
        /// <param name="project">Project owner.</param>
        public void Read(XmlReader xml, ManagedProject project)
        {
            // Missing or blank attributes leave the current values untouched, so a file written by
            // an older format keeps constructor defaults for those fields.
            string attr = xml.GetAttribute("guid");
            if (!string.IsNullOrWhiteSpace(attr))
            {
                this.Id = Guid.Parse(attr);
            }

            attr = xml.GetAttribute("substituteId");
            if (!string.IsNullOrWhiteSpace(attr))
            {
                this.SubstituteId = Guid.Parse(attr);
            }

            attr = xml.GetAttribute("name");
            if (!string.IsNullOrWhiteSpace(attr))
            {
                this.Name = attr;
            }

            attr = xml.GetAttribute("versionRef");
            if (!string.IsNullOrWhiteSpace(attr))
            {
                this.VersionRef = Guid.Parse(attr);
            }

            attr = xml.GetAttribute("size");
            // A missing or unparseable size leaves Size as it was rather than failing the read.
            if (long.TryParse(attr, out long size))
            {
                this.Size = size;
            }

            attr = xml.GetAttribute("batchCulture");
            if (!string.IsNullOrEmpty(attr))
            {
                this._batchCulture = attr;
            }

            attr = xml.GetAttribute("imageCount");
            if (int.TryParse(attr, out int imageCount))
            {
                this.ImageCount = imageCount;
            }

            // Older versions don't have AutoCheckout
            SerializeHelpers.Attribute(xml, "autoCheckout", out this._autoCheckout, false);

            // Older versions don't have Share
            SerializeHelpers.Attribute(xml, "share", out this._share, true);

            this.HistoryLog = new List<HistoryLogEntry>();
            // Walks the subtree starting at the current Batch element and stops when the reader
            // returns to the starting depth or the document ends, so the reader is left just past
            // this batch.
            int depth = xml.Depth;
            do
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    if (xml.Name.Equals("Description", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // ReadElementContentAsString already moves the reader past the element,
                        // and the following Read in the loop condition advances once more, which
                        // can skip a sibling node directly after it.
                        this.Description = xml.ReadElementContentAsString();
                    }
                    else if (xml.Name.Equals("HistoryLogEntry", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.HistoryLog.Add(new HistoryLogEntry(xml, project));
                    }
                }
            }
            while (xml.Read() && xml.Depth > depth);
        }

        /// <summary>
        /// Writes XML data.
        /// </summary>
        /// <param name="xml">The XML writer.</param>
        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Batch");
            xml.WriteAttributeString("guid", this.Id.ToString());
            xml.WriteAttributeString("substituteId", this.SubstituteId.ToString());
            xml.WriteAttributeString("name", this.Name);
            xml.WriteAttributeString("versionRef", this.VersionRef.ToString());
            xml.WriteAttributeString("autoCheckout", this.AutoCheckout.ToString());
            xml.WriteAttributeString("share", this.Share.ToString());
            xml.WriteAttributeString("size", this.Size.ToString());
            xml.WriteAttributeString("imageCount", this.ImageCount.ToString());
            // When no culture has been set this value is null; WriteAttributeString writes it as
            // an empty attribute, which Read then ignores.
            xml.WriteAttributeString("batchCulture", this._batchCulture);
            // Description is written as an element before the history log when it is set.
            if (this.Description != null)
            {
                xml.WriteElementString("Description", this.Description);
            }

            xml.WriteStartElement("HistoryLog");
            foreach (var activityLog in this.HistoryLog)
            {
                activityLog.Write(xml);
            }

            xml.WriteEndElement();
            xml.WriteEndElement();
        }
        
        /// <summary>
        /// Logs a batch activity.
        /// </summary>
        /// <param name="activity">The activity to log.</param>
        /// <param name="status">The activity status (started - ended - pending - error).</param>
        /// <param name="userId">The responsible user guid.</param>
        /// <param name="comment">An optional comment.</param>
        public void Log(Activity activity, ActivityStatus status, Guid userId, string comment)
        {
            if (activity == null)
            {
                return;
            }

            var hl = new HistoryLogEntry(activity, userId, DateTime.Now, status, comment);
            var o = this.HistoryLog.LastOrDefault();
            if (o != null)
            {
                // A step equal by IsEqualSimple to the last one is not appended, so repeated
                // status reports do not grow the history.
                if (hl.IsEqualSimple(o))
                {
                    return;
                }
            }

            this.HistoryLog.Add(hl);
            this.OnPropertyChanged("HistoryLogEnumerator");
            this.OnPropertyChanged("CurrentActivityStart");
            this.OnPropertyChanged("CurrentActivityLocalizedName");
            this.OnPropertyChanged("CurrentActivityStatusDisplayName");
            this.OnPropertyChanged("CurrentActivityStatusUserName");
            this.OnPropertyChanged("CurrentActivityStatusError");
            this.OnPropertyChanged("BatchActivityStatus");
        }

        /// <summary>
        /// Sets the completion value.
        /// </summary>
        /// <param name="line">The line containing the completion value.</param>
        public void SetCompletion(string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return;
            }

            // Expects "value/max", for example "12/40" gives CompletionValue 12 and CompletionMax
            // 40; any other shape, including a parse failure in either part, leaves both values
            // unchanged.
            string[] channels = line.Split('/');
            if (channels.Length != 2)
            {
                return;
            }

            if (!int.TryParse(channels[0], out int val))
            {
                return;
            }

            if (!int.TryParse(channels[1], out int max))
            {
                return;
            }

            this.CompletionValue = val;
            this.CompletionMax = max;
        }

        /// <summary>Gets the next activity in line.</summary>
        public Activity NextActivity => this.ProjectActivities.NextActivity(this.CurrentActivity);

        /// <summary>Gets a value indicating whether a batch can be exported.</summary>
        public bool CanExport()
        {
            Activity activity = this.CurrentActivity;
            if (activity == null)
            {
                return false;
            }

            // From capture, or from a completed step that is not export, the check looks at the
            // next activity; otherwise it looks at the current one.
            if (this.CurrentActivity.IsCapture)
            {
                activity = this.NextActivity;
            }
            else if (this.CurrentActivityStatus == ActivityStatus.Completed && !this.CurrentActivity.IsExportation)
            {
                activity = this.NextActivity;
            }

            if (activity == null)
            {
                return false;
            }

            // A validation step in the way must be manual and authorized, and then the step after
            // it is checked. Another validation after that is not skipped, and a null result from
            // NextActivity would throw here.
            if (activity.IsValidation)
            {
                if (activity.IsAutomatic || !activity.IsAuthorized)
                {
                    return false;
                }

                activity = this.ProjectActivities.NextActivity(activity);
            }

            if (activity.IsExportation)
            {
                if (activity.IsAutomatic || !activity.IsAuthorized)
                {
                    return false;
                }

                // These project checks apply only when a current project exists; without one, only
                // the activity flags decide.
                if (Project.Current != null && !Project.Current.CanExport)
                {
                    return false;
                }
                
                if (Project.Current != null && (Project.Current.OutputTypes == null || Project.Current.OutputTypes.Count < 1))
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>Gets a value indicating whether a batch can be submitted (send to svc, complete).</summary>
        public bool CanSubmit()
        {
            Activity activity = this.CurrentActivity;
            if (activity == null)
            {
                return false;
            }

            // Unlike CanExport, any Completed status moves on to the next activity, including a
            // completed export.
            if (this.CurrentActivity.IsCapture || this.CurrentActivityStatus == ActivityStatus.Completed)
            {
                activity = this.NextActivity;
            }

            if (activity == null)
            {
                return false;
            }

            if (activity.IsValidation)
            {
                if (activity.IsAutomatic || !activity.IsAuthorized)
                {
                    // An automatic or unauthorized validation step means the batch is handed to
                    // the service, so it can be submitted.
                    return true;
                }

                activity = this.ProjectActivities.NextActivity(activity);
            }

            // Submission is possible only when the export step is automatic or not authorized,
            // which is the exact opposite of the export rules in CanExport.
            return activity.IsExportation && (activity.IsAutomatic || !activity.IsAuthorized);
        }

        /// <summary>Gets a value indicating whether the batch can be discarded.</summary>
        public bool CanDiscard()
        {
            if (this.CurrentActivity == null)
            {
                return false;
            }

            // A batch still in capture, or one whose export has completed, cannot be discarded;
            // any other known step can be.
            if (this.CurrentActivity.IsCapture)
            {
                return false;
            }

            if (this.CurrentActivity.IsExportation && this.CurrentActivityStatus == ActivityStatus.Completed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set the batch list filter.
        /// </summary>
        /// <param name="manualOnly">Set a filter for manual only.</param>
        /// <param name="authorizedOnly">Set a filter for authorized by client agent only.</param>
        /// <param name="checkedInOnly">Set a filter for checked in batches only.</param>
        public static void SetFilter(bool manualOnly, bool authorizedOnly, bool checkedInOnly)
        {
            // The filter is static, so it applies to every batch instance at once; bound items
            // will not refresh until IsFiltered or FilterVisibility is re-evaluated.
            filterAuthorizedOnly = authorizedOnly;
            filterManualOnly = manualOnly;
            filterCheckedInOnly = checkedInOnly;
        }

        /// <summary>
        /// Gets a value indicating whether this batch is filtered.
        /// </summary>
        public bool IsFiltered
        {
            get
            {
                // A batch with no resolvable current activity counts as neither automatic nor
                // authorized for these filters.
                if (filterManualOnly && this.CurrentActivity?.IsAutomatic == true)
                {
                    return true;
                }

                if (filterAuthorizedOnly && this.CurrentActivity?.IsAuthorized != true)
                {
                    return true;
                }

                if (filterCheckedInOnly && !this.CheckedIn)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets visibility according to filtering!
        /// </summary>
        public Visibility FilterVisibility => !this.IsFiltered ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Gets a value indicating whether this batch is at ready status.
        /// </summary>
        public bool IsReady => this.CurrentActivityStatus == ActivityStatus.Ready;

        /// <summary>
        /// Gets a value indicating whether this batch is at on error status.
        /// </summary>
        public bool IsOnError => this.CurrentActivityStatus == ActivityStatus.InError;
        #region Signaling
            /// <summary>
            /// Gets current batch content state.
            /// </summary>
            /// <param name="config">The configuration. A ProjectManager.</param>
            /// <returns>The batch content state.</returns>
            public ContentState ReadContentState(ProjectManager config)
            {
                // The content marker file is named "<id>.cs.<State>"; its last extension is parsed
                // as a ContentState name, ignoring case.
                string filter = this.Id.ToString() + ContentStateFilter + ".*";
                string projectPath = Path.Combine(config.RepositoryPath, "Batches", this.ProjectRef.Id.ToString());
                if (!Directory.Exists(projectPath))
                {
                    return this.ContentState;
                }

                string[] contentFiles = Directory.GetFiles(projectPath, filter, SearchOption.TopDirectoryOnly);
                // Zero or several marker files are ambiguous, so the in-memory state is returned
                // unchanged.
                if (contentFiles.Length != 1)
                {
                    return this.ContentState;
                }

                // An unknown extension leaves the in-memory state unchanged. Enum.TryParse also
                // accepts numeric text, so a marker ending in a number maps to that value.
                if (System.Enum.TryParse(Path.GetExtension(contentFiles[0]).Replace(".", string.Empty), true, out ContentState contentState))
                {
                    this.ContentState = contentState;
                }

                return this.ContentState;
            }

            /// <summary>
            /// Writes current batch activity and content state to repository. Should be used when writing a ManagedBatch to xml.
            /// </summary>
            /// <param name="config">The configuration. A ProjectManager.</param>
            public void WriteSignal(ProjectManager config)
            {
                string projectPath = Path.Combine(config.RepositoryPath, "Batches", this.ProjectRef.Id.ToString());
                // Markers are written only when the project's batch folder already exists; this
                // method never creates it.
                if (!Directory.Exists(projectPath))
                {
                    return;
                }

                // activity
                string filter = this.Id.ToString() + ManagedBatch.ActivityFilter;
                string[] activityFiles = Directory.GetFiles(projectPath, filter + ".*", SearchOption.TopDirectoryOnly);
                // The activity marker name encodes "<id>.ac.<activity>.<status>.<imageCount>", so
                // the current state can be read from a directory listing without opening the batch
                // file.
                string newactivityFile = Path.Combine(projectPath, string.Format("{0}.{1}.{2}.{3}", filter, this.CurrentActivityName, this.CurrentActivityStatus, this.ImageCount));
                if (activityFiles.Length != 0)
                {
                    if (activityFiles.Length > 1)
                    {
                        // Only one marker may remain: every match except the first is deleted, and
                        // the first is renamed to the new name so the marker moves without a
                        // window where none exists.
                        for (int i = 1; i < activityFiles.Length; i++)
                        {
                            FileIO.Delete(activityFiles[i], true);
                        }
                    }

                    FileIO.TryRename(activityFiles[0], newactivityFile);
                }
                else
                {
                    FileIO.Touch(newactivityFile);
                }

                // content state
                filter = this.Id.ToString() + ManagedBatch.ContentStateFilter;
                activityFiles = Directory.GetFiles(projectPath, filter + ".*", SearchOption.TopDirectoryOnly);
                // The content state marker follows the same keep-one-then-rename rule with the
                // name "<id>.cs.<State>".
                newactivityFile = Path.Combine(projectPath, string.Format("{0}.{1}", filter, this._contentState));
                if (activityFiles.Length != 0)
                {
                    if (activityFiles.Length > 1)
                    {
                        for (int i = 1; i < activityFiles.Length; i++)
                        {
                            FileIO.Delete(activityFiles[i], true);
                        }
                    }

                    FileIO.TryRename(activityFiles[0], newactivityFile);
                }
                else
                {
                    FileIO.Touch(newactivityFile);
                }

                // Touches the batch file so watchers relying on its write time see a change even
                // when only the markers moved; this throws if the .ipmx file does not exist.
                File.SetLastWriteTimeUtc(Path.Combine(projectPath, string.Format("{0}.ipmx", this.Id)), DateTime.UtcNow);
            }
        #endregion
    }

    /// <summary>
    /// Content state.
    /// </summary>
    public enum ContentState
    {
        /// <summary>The content has some files, but is to be considered complete.</summary>
        Complete = 0,

        /// <summary>The content has no files, so it is considered empty.</summary>
        Empty,

        /// <summary>The content has no files, and is requested to be downloaded.</summary>
        Requested,

        /// <summary>The content has no files, and the request have failed. Report back to office.</summary>
        Failed,

        /// <summary>The batch was deleted.</summary>
        Deleted,

        /// <summary>The transfer of the content was cancelled.</summary>
        Canceled,

        // The names of the synchronisation (022), manager (011), console (007) and main window (047).
        Server = Complete,
        Service = Empty,
        Error = Failed,
        MarkForDeleting = Deleted,
        NotSet,
        AlteredServer,
        Synced
    }
}
