/*
 * Runs one console operation (a plugin run, a one-shot or looping capture, a validation, or an
 * export) against a managed project and its batches held by a project service. Each public entry
 * point except Exec first calls GlobalInit, then loads the project. Validate and Export then
 * follow one batch life cycle: lock, check out, mark InProgress, work, check in, set the final
 * status, unlock. Messages gathered in _batchComments ride along with the next activity update,
 * which clears them once it succeeds. AutoCapture waits on signal files through a
 * FileSystemWatcher and an AutoResetEvent. Node-insert and batch-close events, passed through
 * _closingBatch and _currentManagedBatch, decide when a scanned batch is created and when it is
 * released.
 */
using IPSx.Api;
using IPSxCore;
using DraneTia;
using CyvaTixApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WPFLocalizeExtension.Engine;
using Image = IPSxCore.Image;
using ExecutionContext = CyvaTixApi.ExecutionContext;
using Exceptions = IPSxCore.Exceptions;

namespace IPSxConsole
{
	/// <summary>
	/// Also serves as the IEventListener whose OnEvent(string, object) reports batch-close events
	/// during scanning. Its fields are shared by every method here for the length of a single entry
	/// point's run.
	/// </summary>
	class Launcher : ConsoleApplication, IEventListener
	{
		/// <summary>
		/// Directory watched for signal files by AutoCapture; it is created there if it does not
		/// exist yet.
		/// </summary>
		private string _signalDir = null;
		/// <summary>
		/// Signal file that AutoCapture deletes at the end of each scan and again on exit. Deleting
		/// it lets the next creation raise a new Created event.
		/// </summary>
		private string _startSignal = null;
		/// <summary>
		/// Signal file touched once AutoCapture is ready to scan. If it disappears while the
		/// process runs, watcher_OnChanged marks the batch as failed and exits.
		/// </summary>
		private string _upSignal = null;
		/// <summary>
		/// Log switch file the project service writes to. After each scan its content is copied to
		/// the per-process log and the file is truncated.
		/// </summary>
		private string _tempLogPath = null;

		#region Batch completion log.
		/// <summary>
		/// Messages gathered during one batch step. ToString joins them with "; ", so ["A", "B"]
		/// gives "A; B" and an empty collection gives an empty string.
		/// </summary>
		class BatchComments : Collection<string>
		{
			public override string ToString()
			{
				bool bFirst = true;
				string comment = string.Empty;

				foreach (var e in this)
				{
					if (bFirst) bFirst = false;
					else comment += "; ";

					comment += e;
				}

				return comment;
			}
		}
		/// <summary>
		/// Shared by all batch steps. Anything added before an UpdateActivity call becomes that
		/// update's comment, and the collection is only cleared when an update succeeds or has
		/// nothing to change.
		/// </summary>
		BatchComments _batchComments = new BatchComments();
		#endregion

		#region Locked activities.
		/// <summary>
		/// Serializes ReleaseBatch and SetBatchOnError. The latter runs on the watcher's thread and
		/// can overlap a release on the scanning thread.
		/// </summary>
		private readonly object _releaseLock = new object();
		/// <summary>
		/// Initialized and switched on when a batch starts (OnNodeEvent, DoExport). Each exit path
		/// of ReleaseBatch, SetBatchOnError and DoExport switches it off again.
		/// </summary>
		InterprocessCounter _backgroundActivityCounter = new InterprocessCounter();
		#endregion

		#region Sharing signal.
		/// <summary>
		/// Auto-reset, so each signal-file creation releases exactly one wait in AutoCapture's
		/// loop.
		/// </summary>
		AutoResetEvent _signal = new AutoResetEvent(false);
		#endregion

		/// <summary>
		/// Loads system settings, waits for localized resources, starts the engine, and runs the
		/// plugin named by name on path. Returns false when resources stay unreadable or no factory
		/// matches the name; other exceptions are logged and rethrown.
		/// </summary>
		public bool Exec(string path, string name)
		{
			SystemVariables.ApplicationKey = Path.Combine("SOFTWARE", SystemVariables.Company, SystemVariables.ApplicationName, "ProjectManager");
			SystemVariables.Load();

			int retries = 10;
			string error = "";
			// Timestamped file stem for this run's diagnostic files. Different suffixes are
			// appended for the resource failure, the late-success marker and the exception log.
			string logBase = Path.Combine(SystemVariables.TempDir, "Logs", string.Format("IPSxConsole.exec_{0:yyyyMMdd-HHmmss}", DateTime.Now));
			Directory.CreateDirectory(Path.GetDirectoryName(logBase));

			// Wait until the localized resources can be read.
			while (retries > 0)
			{
				// Up to ten attempts 500 ms apart, so about five seconds in total. Only
				// Win32Exception is retried; any other exception leaves Exec at once.
				try
				{
					Babl.GetString("Ok");
					break;
				}
				catch (Win32Exception ex)
				{
					error = ex.Message;
				}

				retries--;
				Thread.Sleep(500);
			}

			// Reached with zero only when all ten attempts threw. The last error message is kept
			// in the file.
			if (retries < 1)
			{
				File.WriteAllText(logBase + "_Win32Exception.log", error);
				return false;
			}

			// A marker records a late success by the retries left. For example, failing twice and
			// succeeding on the third try leaves 8 and creates "_ok.8".
			if (retries < 10)
				FileIO.Touch(string.Format("{0}_ok.{1}", logBase, retries));

			try
			{
				Safenet2.Create(null);
				PluginManager.Application = this;
				Manager.CheckIdrsDlls();
				Manager.CheckIdrsResources();
				Manager.Start(false, Modules.All, true);
				PluginManager.Load("DraneTia.Output.dll");

				// A missing factory yields false. Otherwise a new instance is created with a null
				// argument and its Execute result is returned.
				var factory = PluginManager.GetFactory(name);
				return factory != null && factory.GetInstance(null).Execute(path);
			}
			catch (Exception ex)
			{
				error = ex.Message + "\n" + ex.StackTrace;
				File.WriteAllText(logBase + ".log", error);
				throw;
			}
		}

		/// <summary>
		/// Wraps the event in a ScriptEventArg and calls the "OnEvent" script function on
		/// Core.Context, ignoring its result. Does nothing when no context is set; Execute may have
		/// replaced the context with the project.
		/// </summary>
		private void OnEvent(ScriptEvent eventType)
		{
			var args = new List<object>();
			var eventArg = new ScriptEventArg();
			eventArg.eventType = eventType;
			args.Add(eventArg);

			if (Core.Context != null)
				Core.Context.Evaluate("OnEvent", args, out object result);
		}

		/// <summary>
		/// Joins the messages of the project's compilation errors with "; ", the same way
		/// BatchComments.ToString does.
		/// </summary>
		private string GetCompilationErrors(Project project)
		{
			bool bFirst = true;
			string errors = string.Empty;

			foreach (var e in project.Errors)
			{
				if (bFirst)
					bFirst = false;
				else
					errors += "; ";

				errors += e.Message;
			}

			return errors;
		}

		/// <summary>
		/// Marks the managed project as failed with the given message and writes it to the service
		/// log. Quietly does nothing when either the local service or the managed project is
		/// missing.
		/// </summary>
		private void SetProjectError(string error)
		{
			var service = ManagedProjectServiceFacade.LocalService;
			if (service == null)
				return;

			var project = ManagedProjectServiceFacade.ManagedProject;
			if (project == null)
				return;

			service.SetManagedProjectError(project.Id, error);
			service.Log(error, project.DisplayName, null, null, null);
		}

		/// <summary>
		/// Writes the gathered comments to the log with the batch's current activity and status.
		/// Unlike UpdateActivity, it does not clear _batchComments.
		/// </summary>
		private void BatchLog(ManagedBatch batch)
		{
			if (batch == null)
				return;

			var service = ManagedProjectServiceFacade.LocalService;
			if (service == null)
				return;

			var project = ManagedProjectServiceFacade.ManagedProject;
			if (project == null)
				return;

			service.Log(_batchComments.ToString(), project.DisplayName, batch.DisplayName, batch.CurrentActivity.LocalizedName, batch.CurrentActivityStatusDisplayName);
		}

		/// <summary>
		/// Returns false for a null batch or a missing service. An unchanged status that is not
		/// advancing succeeds without contacting the service. Otherwise it sends the update with
		/// the joined comments and logs it. On an exception it appends an error comment, logs it,
		/// returns false and keeps the comments.
		/// </summary>
		private bool UpdateActivity(ManagedBatch batch, ActivityStatus status, bool nextActivity = false)
		{
			var failed = false;
			var error = string.Empty;

			if (batch == null)
				return false;

			var service = ManagedProjectServiceFacade.LocalService;

			if (service == null)
				return false;

			try
			{
				var previousStatus = batch.CurrentActivityStatus;

				if (!nextActivity && previousStatus == status)
				{
					_batchComments.Clear();
					return true;
				}

				// While a capture activity is still Pending, an empty log line is written first,
				// so the journal records the pending state before the update changes it.
				if (batch.CurrentActivity.IsCapture && previousStatus == ActivityStatus.Pending)
				{
					service.Log(string.Empty, Project.Current.DisplayName, batch.DisplayName, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);
				}

				// Comments are captured once, so the update and its log line carry the same text.
				var comments = _batchComments.ToString();
				service.UpdateManagedBatch(batch, status, ProjectManager.CurrentUser.Id, comments, nextActivity);

				// No log for activity update if status not changed.
				if (nextActivity || previousStatus != status)
				{
					service.Log(comments, Project.Current.DisplayName, batch.DisplayName, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);
				}
			}
			catch (Exception ex)
			{
				failed = true;
				error = ex.Message;
			}

			// The comments are kept here, so a caller's later update or log still includes this
			// failure.
			if (failed)
			{
				_batchComments.Add(Babl.GetString("ActivityUpdateError") + " (" + error + ")");
				service.Log(_batchComments.ToString(), Project.Current.DisplayName, batch.DisplayName, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);
				return false;
			}

			_batchComments.Clear();
			return true;
		}

		/// <summary>
		/// Finds the batch's folder node under the master node and uploads it. A missing node or a
		/// failed upload adds a comment and returns false, leaving the caller to set the Error
		/// status.
		/// </summary>
		private bool CheckIn(ManagedBatch batch)
		{
			var failed = false;
			var error = string.Empty;

			var service = ManagedProjectServiceFacade.LocalService;
			var project = ManagedProjectServiceFacade.ManagedProject;
			var batchNode = Node.Master.Find(batch.Id, ItemType.Folder);

			if (batchNode == null)
			{
				_batchComments.Add(Babl.GetString("BatchCreationError"));
				return false;
			}

			// Only running the task is guarded. An exception thrown while creating it propagates
			// to the caller's catch.
			Task task = service.BatchCheckIn(project, batchNode);

			try
			{
				// RunSynchronously throws if the task was already started; that exception is
				// caught and reported like any other failure.
				task.RunSynchronously();
			}
			catch (Exception ex)
			{
				failed = true;
				error = ex.Message;
			}

			if (failed)
			{
				_batchComments.Add(Babl.GetString("CheckIn") + " (" + error + ")");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Downloads the batch into the master node after emptying it, so the checked-out batch is
		/// its only content. Fails when the download throws or brings back no pages.
		/// </summary>
		private bool CheckOut(ManagedBatch batch)
		{
			var failed = false;
			var error = string.Empty;

			ManagedProjectLocalService service = ManagedProjectServiceFacade.LocalService;
			ManagedProject project = ManagedProjectServiceFacade.ManagedProject;
			Node batchNode = IPSxCore.Node.Master;

			// Leftover children would otherwise mix with the downloaded batch.
			if (batchNode.HasChildren())
				batchNode.ClearChildren();

			Task task = service.BatchCheckOut(project.Id, batch.Id, batchNode);

			try
			{
				task.RunSynchronously();
			}
			catch (Exception ex)
			{
				failed = true;
				error = ex.Message;
			}

			if (failed)
			{
				_batchComments.Add(Babl.GetString("CheckOut") + " (" + error + ")");
				return false;
			}

			// A successful download with no pages is still treated as a failure.
			if (!batchNode.HasPages())
			{
				_batchComments.Add(Babl.GetString("BatchEmptyError"));
				return false;
			}

			batchNode.TraceImage($"Checkout {batch.Name}");

			// Only an unset content state is replaced; any state already set is kept.
			if (batch.ContentState == ContentState.NotSet)
				batch.ContentState = ContentState.AlteredServer;

			return true;
		}

		/// <summary>
		/// Called from the watcher thread just before the process exits. It marks the current batch
		/// as Error and unlocks it, unless there is none or it has already been checked in.
		/// </summary>
		private void SetBatchOnError()
		{
			lock (_releaseLock)
			{
				if (this._currentManagedBatch == null || this._currentManagedBatch.CheckedIn)
					return;

				var service = ManagedProjectServiceFacade.LocalService;

				_batchComments.Add(Babl.GetString("ErrorProcessInterrupted"));

				// If the Error status cannot be recorded, the batch is still unlocked and the
				// activity counter released before returning.
				if (!UpdateActivity(this._currentManagedBatch, ActivityStatus.Error))
				{
					service.TryUnlockBatch(this._currentManagedBatch);
					this._backgroundActivityCounter.SetOff();
					return;
				}

				// An unlock failure is recorded with a second Error update; that update can
				// succeed because the status already equals Error.
				if (!service.TryUnlockBatch(this._currentManagedBatch))
				{
					_batchComments.Add(Babl.GetString("UnlockBatchError"));
					UpdateActivity(this._currentManagedBatch, ActivityStatus.Error);
				}

				this._backgroundActivityCounter.SetOff();
			}
		}

		/// <summary>
		/// Ends a batch closed during scanning. It finds the managed batch, names it, and picks the
		/// final status: Error without images, otherwise Completed, or Error if in-process
		/// validation finds invalid nodes. Then it checks in, updates and unlocks. Every path after
		/// the batch is found switches the activity counter off.
		/// </summary>
		private void ReleaseBatch(Node batchNode)
		{
			lock (_releaseLock)
			{
				var service = ManagedProjectServiceFacade.LocalService;
				var project = Project.Current;
				var batch = GetManagedBatch(batchNode);

				// This path returns before touching the activity counter.
				if (batch == null)
				{
					service.Log(Babl.GetString("NoBatchError"), project.DisplayName, batchNode.Name, string.Empty, string.Empty);
					return;
				}

				service.Log(string.Empty, project.DisplayName, batch.Name, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);

				batchNode.TraceImage($"ReleaseBatch {batchNode.Name}");

				batch.Name = batchNode.Name;
				batch.Description = "Batch created by " + Environment.MachineName;

				var newStatus = ActivityStatus.Completed;

				// Only validation in case of scan and according to level of authorization.
				if (batchNode.GetImageCount() > 0)
				{
					// Tells AutoCapture that this scan produced content, so it keeps the scan
					// directory.
					_imageScanned = true;

					var nextActivity = batch.NextActivity;
					// The batch goes through validation here only when the next activity is
					// validation, is authorized, and the project is not an invoice project.
					if (nextActivity != null && nextActivity.IsValidation && nextActivity.IsAuthorized && !project.Invoice)
					{
						// Advancing makes validation the current activity in Pending; the second
						// call moves it to InProgress. The newStatus applied after check-in then
						// ends validation rather than capture.
						var success = UpdateActivity(batch, ActivityStatus.Pending, true);
						if (success) success = UpdateActivity(batch, ActivityStatus.InProgress);

						// Failure if no more activity started for batch by limitation or update error.
						if (!success)
						{
							service.TryUnlockBatch(batch);
							this._backgroundActivityCounter.SetOff();
							return;
						}

						ValidateBatch(batchNode);
						// A batch fails when the batch node itself or any direct child is invalid
						// after ValidateBatch has refreshed their state.
						if (batchNode.IsInvalid || (batchNode.HasChildren() && batchNode.Children.Any(child => child.IsInvalid)))
						{
							_batchComments.Add(Babl.GetString("BatchValidationFailure"));
							newStatus = ActivityStatus.Error;
						}
					}
				}
				else
				{
					// A closed batch with no image ends in Error after check-in, with a comment
					// naming the scanning step.
					_batchComments.Add(string.Format(Babl.GetString("FlowExecutionError0"), Babl.GetString("Scanning")));
					newStatus = ActivityStatus.Error;
				}

				// A failed check-in is marked Error and unlocked, skipping the newStatus update.
				if (!CheckIn(batch))
				{
					UpdateActivity(batch, ActivityStatus.Error);
					service.TryUnlockBatch(batch);
					this._backgroundActivityCounter.SetOff();
					return;
				}

				if (!UpdateActivity(batch, newStatus))
				{
					service.TryUnlockBatch(batch);
					this._backgroundActivityCounter.SetOff();
					return;
				}

				// An unlock failure is recorded with an extra Error update, even after a
				// successful final status.
				if (!service.TryUnlockBatch(batch))
				{
					_batchComments.Add(Babl.GetString("UnlockBatchError"));
					UpdateActivity(batch, ActivityStatus.Error);
				}

				this._backgroundActivityCounter.SetOff();
			}
		}

		/// <summary>
		/// The last folder reported by a closeBatch or closePreviousBatch event. OnNodeEvent or the
		/// code after a scan releases it and then resets it to null.
		/// </summary>
		private Node _closingBatch = null;

		/// <summary>
		/// The batch most recently created by OnNodeEvent. It is used by SetBatchOnError and by
		/// AutoCapture's cleanup, which deletes it if it is still checked out.
		/// </summary>
		private ManagedBatch _currentManagedBatch = null;
		/// <summary>
		/// True once any released batch had images. AutoCapture resets it before each scan.
		/// </summary>
		private bool _imageScanned = false;

		/// <summary>
		/// Any event whose parameter is a Folder first clears _closingBatch, so only a close event
		/// immediately before the next node insertion is kept. Non-Folder parameters return false
		/// and leave the field as it is.
		/// </summary>
		public bool OnEvent(string name, object parameter)
		{
			var folder = parameter as Folder;
			if (folder == null)
				return false;

			_closingBatch = null;

			if (name == "closeBatch" ||
				name == "closePreviousBatch")
			{
				_closingBatch = folder.Node;
				_closingBatch?.TraceImage($"OnEvent {_closingBatch.Name}");
			}

			return true;
		}

		/// <summary>
		/// Reacts only to the insertion of Batch nodes. It starts the activity counter, creates and
		/// starts a managed batch for the new node, and only then releases any batch closed just
		/// before. The next batch therefore exists before the previous one is checked in.
		/// </summary>
		protected void OnNodeEvent(object sender, NodeEventArgs args)
		{
			var node = args.Node;

			if (node == null ||
				node.Type != ItemType.Batch ||
				args.Event != NodeEvent.Inserted)
				return;

			var service = ManagedProjectServiceFacade.LocalService;
			var project = ManagedProjectServiceFacade.ManagedProject;

			// Each new batch turns the counter on. ReleaseBatch, called for the previous batch,
			// turns it off.
			_backgroundActivityCounter.Init(SystemVariables.ActivitySemaphore);
			_backgroundActivityCounter.SetOn();

			var batch = service.CreateManagedBatchSync(node.Name, project.Id, node.Item.Guid);
			batch.Name = node.LongName;

			// Marks the new batch's current activity as InProgress as soon as it is created.
			UpdateActivity(batch, ActivityStatus.InProgress);

			this._currentManagedBatch = batch;

			// This event happens while current batch is being completed.
			if (_closingBatch == null)
				return;

			ReleaseBatch(_closingBatch);

			_closingBatch = null;
		}

		/// <summary>
		/// Runs the scanning data flow: Begin, input settings, Prepare, then RunOnce until scanning
		/// stops, End and FreeContext. Returns false when Begin or Prepare fails. Exceptions
		/// propagate to the caller.
		/// </summary>
		private bool Capture(ExecutionContext context)
		{
			GlobalContext.StartTime = DateTime.UtcNow;

			DataFlow flow = context.Flow;
			if (flow.Begin(context.Output) == false)
				return false;

			// This default is replaced below when the project input is a file input.
			flow.GlobalContext.Arrangement = Arrangement.UsedInProject;

			var settings = Project.Current.InputType.Settings as InputFileSettings;
			if (settings != null)
			{
				flow.GlobalContext.Arrangement = settings.Arrangement;
				flow.GlobalContext.MinSize = settings.MinSize;
				flow.GlobalContext.MaxSize = settings.MaxSize;
				// For example, a duplex file input gives two sides per sheet, a simplex one gives
				// one.
				flow.GlobalContext.Sides = settings.IsDuplex ? 2 : 1;
				flow.GlobalContext.Duplex = settings.IsDuplex;

				settings.Bitonal = Project.Current.BitonalInputFile;
			}

			var success = flow.Prepare(context.Input, context.Output, context.InsertPoint, context.IsRescanning, context.IsAttaching, context.Operation);
			if (success == false)
				return false;

			flow.Context.Global.ResetFeatureUsage();

			Project.Current.ReadSettingsCounter();

			// Runs at least once, then repeats while the flow still reports scanning.
			do
			{
				flow.RunOnce();
			}
			while (flow.IsScanning);

			flow.End();

			flow.FreeContext(false);

			return true;
		}

		/// <summary>
		/// Runs on the watcher thread for files that match the signal filter. A deletion only ends
		/// the process when the up signal is gone. A creation waits for the file to become usable,
		/// then releases one scan or exits with code 1.
		/// </summary>
		public void watcher_OnChanged(object sender, FileSystemEventArgs e)
		{
			if (e.ChangeType == WatcherChangeTypes.Deleted)
			{
				Log.TraceWarning("File {0} deleted", e.FullPath);

				// If signal removed while already sent from here exit the application.
				if (!File.Exists(_upSignal))
				{
					// The switch log is removed and the current batch marked as failed before
					// exiting with code 0.
					if (File.Exists(_tempLogPath)) FileIO.TryDeleteWithRetry(_tempLogPath, $"watcher_OnChanged deleted delete {_tempLogPath}");
					SetBatchOnError();

					Log.TraceWarning("Exiting...");
					Environment.Exit(0);
				}
			}
			else if (e.ChangeType == WatcherChangeTypes.Created)
			{
				const int capacity = 60000;

				// FileIO.Wait is called with a limit of 60000; a false result ends the process
				// with exit code 1.
				var success = FileIO.Wait(e.FullPath, capacity);
				if (success)
				{
					_signal.Set();
				}
				else
				{
					Log.TraceError("File {0} doesn't exist or is unaccessible", e.FullPath);
					Environment.Exit(1);
				}
			}
		}

		/// <summary>
		/// A long-running capture loop for one project. An unparsable id returns false at once.
		/// Setup errors set a project error and return false. Reaching the memory or uptime limit
		/// returns true. The finally block always removes both signal files and the switch log.
		/// </summary>
		public bool AutoCapture(string projectIdStr)
		{
			var startTime = DateTime.Now;

			if (Guid.TryParse(projectIdStr, out Guid projectId) == false) return false;

			GlobalInit();
			Analytics.RuiInitialize();

			_signalDir = TaskManager.GetSignalDir(projectId);

			// Create signal directory if not existing, even without pc name.
			if (Directory.Exists(_signalDir) == false)
			{
				Directory.CreateDirectory(_signalDir);
			}

			// Index 0 is used for both signal names and for the watcher filter.
			_startSignal = TaskManager.GetStartSignal(projectId, 0);
			_upSignal = TaskManager.GetUpSignal(projectId, 0);

			GlobalContext.TemporaryStorage = false;
			GlobalContext.Instance.IsExporting = false;
			GlobalContext.Instance.IsScanning = true;

			GlobalContext.Register(this);

			// Capture context.
			ScanningContext context = null;
			IManagedProjectService service = null;
			FileSystemWatcher fileWatcher = new FileSystemWatcher();

			// Capture process is using FileSystemWatcher to get signal.
			fileWatcher.Path = _signalDir;
			// The filter limits events to this process's signal files; the handler is attached for
			// both deletion and creation.
			fileWatcher.NotifyFilter = NotifyFilters.LastAccess | NotifyFilters.LastWrite | NotifyFilters.FileName;
			fileWatcher.Filter = TaskManager.GetSignalFilter(0);
			fileWatcher.Deleted += new FileSystemEventHandler(watcher_OnChanged);
			fileWatcher.Created += new System.IO.FileSystemEventHandler(watcher_OnChanged);

			var captured = false;
			var failed = false;
			var error = string.Empty;

			Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();

			// Per-process names: for example, process 1234 logs to "IPSxConsole-1234", with
			// "IPSxConsole-1234.s" as the live switch file.
			var loggerName = "IPSxConsole-" + currentProcess.Id.ToString();
			var loggerSwitch = loggerName + ".s";
			var logPath = Path.Combine(ManagedProjectServiceFacade.ProjectManagerService.LogDir, loggerName);
			_tempLogPath = Path.Combine(ManagedProjectServiceFacade.ProjectManagerService.LogDir, loggerSwitch);

			Project project = null;

			try
			{
				service = ManagedProjectServiceFacade.LocalService;
				service.GetClientId();

				// The service writes into the switch file, which is copied to logPath after each
				// scan and when the method ends.
				ManagedProjectServiceFacade.ProjectManagerService.SetLogFile(loggerSwitch);

				project = Load(projectId);

				if (project == null)
				{
					SetProjectError(Babl.GetString("LoadingProjectError"));
					return false;
				}

				if (!Feature.IsActivated(FeatureType.AutoCapture))
				{
					SetProjectError(string.Format(Babl.GetString("NoValidLicense0"), Babl.GetString("ActivityCapture")));
					return false;
				}

				project.GenerateDataFlow(null);

				if (project.Errors.Count > 0)
				{
					var error2 = string.Format(Babl.GetString("ProjectSettingsError0"), GetCompilationErrors(project));
					SetProjectError(error2);
					return false;
				}

				// First throws when the project has no scanning flow; the general catch turns that
				// into a project error.
				var flow = project.Scanning.First();
				Settings inputSettings = null;

				// From project inputs, disabled all but an InputFileSettings. If none, take a Connector.
				// Set default jpeg quality from project.
				if (flow != null)
				{
					// Keeps the first enabled InputFileSettings and disables every other enabled
					// input. For example, enabled inputs [A (other kind), B (file), C (file)] keep
					// B and disable A and C. Without a file input, the first enabled connector is
					// kept and the other enabled connectors are disabled.
					var list = flow.EnumerateAllInCategory("Input");

					foreach (var e in list)
					{
						if (e.IsDisabled == false)
						{
							if (inputSettings == null && e is InputFileSettings)
								inputSettings = e;
							else
								e.IsDisabled = true;
						}
					}

					if (inputSettings == null)
					{
						list = flow.EnumerateAllInCategory("Connector");

						foreach (var e in list)
						{
							if (e.IsDisabled == false)
							{
								if (inputSettings == null)
									inputSettings = e;
								else
									e.IsDisabled = true;
							}
						}
					}
				}

				if (inputSettings == null)
				{
					// No matter what message will be shown. Only one plugin suitable.
					var error3 = string.Format(Babl.GetString("ProjectSettingsError0"), Babl.GetString("NoInputError"));
					SetProjectError(error3);
					return false;
				}

				// The project's JPEG quality becomes the global image default and is also passed
				// to the chosen input.
				var jpegQuality = project.JpegQuality;
				Image.SetDefaultJpegQuality(jpegQuality);
				inputSettings.SetOption("jpegQuality", jpegQuality.ToString());

				if (inputSettings.Validate(false, out string message) == false)
				{
					var error4 = string.Format(Babl.GetString("ProjectSettingsError0"), message);
					SetProjectError(error4);
					return false;
				}

				// Send amount of memory used for journal.
				var memory = System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64 / (1024 * 1024);
				service.Log("Memory usage at start: " + memory.ToString() + " MB.", project.DisplayName);

				// Indicate that the monitor can go to step 2.
				FileIO.Touch(_upSignal);

				// Watcher events are enabled only after the up signal exists, so a deletion can't
				// be mistaken for a vanished up signal before startup finishes.
				fileWatcher.EnableRaisingEvents = true;

				// Run the application in a loop, to avoid leaks of resources.
				while (true)
				{
					// Wait for scan begin signal.
					var success = _signal.WaitOne(60000);

					if (success == false)
					{
						if (SystemVariables.AutoCaptureMaxUpTime > 0)
						{
							var span = DateTime.Now.Subtract(startTime);

							if (span.TotalMinutes > SystemVariables.AutoCaptureMaxUpTime)
							{
								service.Log("Max UpTime reached (" + SystemVariables.AutoCaptureMaxUpTime.ToString() + " minutes).", project.DisplayName);
								return true;
							}
						}

						continue;
					}

					// Each iteration scans into a new scanning context, which is stopped after the
					// scan.
					context = Node.NewScanningContext();

					OnEvent(ScriptEvent.Reset);
					_imageScanned = false;

					// Node events are handled only while this scan runs, so batch creation and
					// release happen during Capture.
					Node.NodeEventHandler += OnNodeEvent;
					ObservableCollectionEx2<Node>.IsDelayed = true;

					captured = Capture(new ExecutionContext(flow, null, Node.Master, null, false, false, false, ScanOperation.Scanning, uint.MaxValue, null));

					ObservableCollectionEx2<Node>.IsDelayed = false;
					Node.NodeEventHandler -= OnNodeEvent;

					// A close event that no later batch insertion consumed is released here, once
					// the scan has finished.
					if (_closingBatch != null)
					{
						ReleaseBatch(_closingBatch);
						_closingBatch = null;
					}

					context.Stop();
					Node.StopScanningContext(context);

					// Write session counters.
					project.WriteCounters();

					// Capture scan analytics.
					if (flow.Summary.ScannedPages > 0)
					{
						Analytics.TrackOperations(project, flow.Summary.ScannedPages);
					}

					// A scan that neither produced an image nor succeeded sets a project error and
					// ends the method with false. The finally block then removes the signals.
					if (_imageScanned == false && captured == false)
					{
						var error5 = string.Format(Babl.GetString("ProjectSettingsError0"), Babl.GetString("Scanning"));
						SetProjectError(error5);
						return captured;
					}

					Log.TraceWarning("Autocapture finished with result = {0}", captured);

					Node.Master.CleanUpChildren(true, true);

					// Without any scanned image the context's directory is deleted; otherwise it
					// is left in place.
					if (_imageScanned == false)
					{
						Log.TraceInformation("Autocapture - deleting " + context.DirectoryName);
						FileIO.TryDeleteDirectory(context.DirectoryName, "*.*");
					}

					// Indicates the end of the scan operation.
					OnEvent(ScriptEvent.CleanUp);

					// Clean up some static variables.
					flow.GlobalContext.ResetSummary();
					// Clears global variables before the next loop iteration.
					GlobalContext.Instance.ClearVariables();
					GlobalContext.Instance.SetSystemVariables(null);

					var stop = false;
					// Refresh is needed so PrivateMemorySize64 reports the current value rather
					// than the one cached when the process object was created.
					currentProcess.Refresh();
					var memory2 = currentProcess.PrivateMemorySize64 / (1024 * 1024);

					if (memory2 > 2 * memory)
					{
						service.Log("Memory limit exceeded (" + memory2.ToString() + " MB allocated > 2 X " + memory.ToString() + " MB start memory).", project.DisplayName);
						stop = true;
					}

					if (SystemVariables.AutoCaptureMaxUpTime > 0)
					{
						var span = DateTime.Now.Subtract(startTime);

						if (span.TotalMinutes > SystemVariables.AutoCaptureMaxUpTime)
						{
							service.Log("Max UpTime reached (" + SystemVariables.AutoCaptureMaxUpTime.ToString() + " minutes).", project.DisplayName);
							stop = true;
						}
					}

					// Copy log data to dedicated log file
					try
					{
						var info = new FileInfo(_tempLogPath);

						if (info.Length > 0)
						{
							File.Copy(_tempLogPath, logPath, true);
							File.WriteAllText(_tempLogPath, "");
						}
					}
					catch (Exception ex)
					{
						Log.TraceException(ex);
					}

					// Events are off while the start signal is deleted, so this deletion raises no
					// handler call. Deleting it lets the next creation signal a new scan.
					fileWatcher.EnableRaisingEvents = false;

					var appSuccess = FileIO.TryDeleteWithRetry(_startSignal, $"Autocapture end scan activity delete {_startSignal}");
					if (appSuccess == false)
					{
						Log.TraceWarning("Unable to delete {0}", _startSignal);
					}

					fileWatcher.EnableRaisingEvents = true;

					if (stop)
						break;
				}

				return true;
			}
			catch (DirectoryNotFoundException dnf)
			{
				error = dnf.Message;
				Log.TraceException(dnf);
			}
			catch (UnauthorizedAccessException ue)
			{
				error = ue.Message;
				Log.TraceException(ue);
			}
			catch (System.Security.SecurityException se)
			{
				error = se.Message;
				Log.TraceException(se);
			}
			catch (DriveNotFoundException dnf)
			{
				error = dnf.Message;
				Log.TraceException(dnf);
			}
			catch (IOException ie)
			{
				error = ie.Message;
				Log.TraceException(ie);
			}
			catch (Exceptions.UserException ue)
			{
				failed = true;

				if (ue.InnerException != null)
				{
					var ex = ue.InnerException;
					if (ex is UnauthorizedAccessException || ex is DirectoryNotFoundException || ex is FileNotFoundException)
						failed = false;
				}

				error = ue.Message;
				Log.TraceException(ue);
			}
			catch (Exception e)
			{
				failed = true;
				error = e.Message;
				Log.TraceException(e);
			}
			finally
			{
				if (context != null)
					Node.StopScanningContext(context);

				Analytics.RuiShutdown();

				fileWatcher.EnableRaisingEvents = false;

				var appSuccess = FileIO.TryDeleteWithRetry(_startSignal, $"Autocapture Finally delete {_startSignal}");
				if (appSuccess == false)
				{
					Log.TraceWarning("Unable to delete {0}", _startSignal);
				}

				appSuccess = FileIO.TryDeleteWithRetry(_upSignal, $"Autocapture Finally delete {_upSignal}");
				if (appSuccess == false)
				{
					Log.TraceWarning("Unable to delete {0}", _upSignal);
				}

				// Only when an error message was caught: it reports the error, releases any batch
				// that was still closing, and deletes a current batch still checked out.
				if (service != null && string.IsNullOrEmpty(error) == false)
				{
					error = error.TrimEnd('\r', '\n');

					// Log text shall be put into field. Project in error if capture failed.
					if (failed)
					{
						SetProjectError(error);
					}
					else
					{
						service.Log(error, project != null ? project.DisplayName : projectIdStr, null, Babl.GetString("ActivityCapture"), Babl.GetString("ActivityStatusOnError"));
					}

					if (_closingBatch != null)
					{
						ReleaseBatch(_closingBatch);
					}

					// Batch is still checked out. Remove from repository.
					if (_currentManagedBatch != null && _currentManagedBatch.CheckedOut)
					{
						Delete(_currentManagedBatch);
					}
				}

				// The last switch-log content is kept in the dedicated log, then the switch file
				// is deleted; failures are only traced.
				try
				{
					var info = new FileInfo(_tempLogPath);

					if (info.Length > 0)
					{
						File.Copy(_tempLogPath, logPath, true);
					}

					File.Delete(_tempLogPath);
				}
				catch (Exception ex)
				{
					Log.TraceException(ex);
				}
			}

			// Reached only after one of the catches, since every path that completes the try
			// returns inside it. It returns the last scan's result, or false.
			return captured;
		}

		/// <summary>
		/// One-shot capture into the current scanning context. An unparsable project id leaves
		/// Guid.Empty for Load. Afterwards, each batch left under the master node is checked in,
		/// given its status and unlocked, and in the finally block the context directory is
		/// deleted.
		/// </summary>
		public bool Capture(string projectIdStr)
		{
			Guid.TryParse(projectIdStr, out Guid projectId);

			GlobalInit();

			GlobalContext.TemporaryStorage = false;
			GlobalContext.Instance.IsExporting = false;

			var context = Node.CurrentScanningContext;

			IManagedProjectService service = null;
			var success = false;
			var failed = false;
			var error = string.Empty;

			try
			{
				// The node-event handler creates a managed batch for each inserted batch node
				// during the scan below.
				Node.NodeEventHandler += OnNodeEvent;

				service = ManagedProjectServiceFacade.LocalService;
				service.GetClientId();

				var currentProcess = System.Diagnostics.Process.GetCurrentProcess();

				ManagedProjectServiceFacade.ProjectManagerService.SetLogFile("IPSxConsole-" + currentProcess.Id.ToString());

				var project = Load(projectId);

				if (project == null)
				{
					SetProjectError(Babl.GetString("LoadingProjectError"));
					return false;
				}

				project.GenerateDataFlow(null);

				if (project.Errors.Count > 0)
				{
					var error2 = string.Format(Babl.GetString("ProjectSettingsError0"), GetCompilationErrors(project));
					SetProjectError(error2);
					return false;
				}

				var flow = project.Scanning.First();
				Settings inputSettings = null;

				// From project inputs, disabled all but an InputFileSettings. If none, take a Connector.
				if (flow != null)
				{
					var list = flow.EnumerateAllInCategory("Input");

					foreach (var e in list)
					{
						if (e.IsDisabled == false)
						{
							if (inputSettings == null && e is InputFileSettings)
								inputSettings = e;
							else
								e.IsDisabled = true;
						}
					}

					if (inputSettings == null)
					{
						list = flow.EnumerateAllInCategory("Connector");

						foreach (var e in list)
						{
							if (e.IsDisabled == false)
							{
								if (inputSettings == null)
									inputSettings = e;
								else
									e.IsDisabled = true;
							}
						}
					}
				}

				if (inputSettings == null)
				{
					// No matter what message will be shown. Only one plugin suitable.
					var error3 = string.Format(Babl.GetString("ProjectSettingsError0"), Babl.GetString("NoInputError"));
					SetProjectError(error3);
					return false;
				}

				var jpegQuality = project.JpegQuality;
				Image.SetDefaultJpegQuality(jpegQuality);
				inputSettings.SetOption("jpegQuality", jpegQuality.ToString());

				if (inputSettings.Validate(false, out string message) == false)
				{
					var error4 = string.Format(Babl.GetString("ProjectSettingsError0"), message);
					SetProjectError(error4);
					return false;
				}

				ObservableCollectionEx2<Node>.IsDelayed = true;

				success = Capture(new ExecutionContext(flow, null, Node.Master, null, false, false, false, ScanOperation.Scanning, uint.MaxValue, null));

				ObservableCollectionEx2<Node>.IsDelayed = false;

				context.Stop();

				// Batch processing goes on only when the context is not empty and the master node
				// has children. Otherwise the capture result is returned at once, with a project
				// error if the capture failed.
				var empty = !context.IsEmpty;
				if (Node.Master.Children == null || Node.Master.Children.Count == 0) empty = false;

				if (empty == false)
				{
					// Unlockable project error as scan produced no image, no batch..
					if (success == false)
					{
						var error5 = string.Format(Babl.GetString("ProjectSettingsError0"), Babl.GetString("Scanning"));
						SetProjectError(error5);
					}

					return success;
				}

				// Each child of the master node is treated as a batch. A batch that fails lookup,
				// check-in or status update is skipped with a log entry or an Error status, and
				// processing continues with the next one.
				var batches = Node.Master.Children.ToArray();

				if (batches.Length > 0)
				{
					foreach (var node in batches)
					{
						var batch = GetManagedBatch(node);

						if (batch == null)
						{
							service.Log(Babl.GetString("NoBatchError"), project.DisplayName, node.Name, string.Empty, string.Empty);
							continue;
						}

						// Localized comments for this batch use the batch's own culture.
						Babl.Instance.Culture = batch.BatchCulture;
						batch.Name = node.Name;
						batch.Description = "Batch created by " + Environment.MachineName;

						var checkin = CheckIn(batch);
						if (!checkin)
						{
							UpdateActivity(batch, ActivityStatus.Error);
							service.TryUnlockBatch(batch);
							continue;
						}

						// A failed capture still checks each batch in, but marks it Error with a
						// flow-execution comment.
						if (success == false)
						{
							_batchComments.Add(string.Format(Babl.GetString("FlowExecutionError0"), Babl.GetString("Scanning")));

							var updated = UpdateActivity(batch, ActivityStatus.Error);
							if (!updated)
							{
								service.TryUnlockBatch(batch);
								continue;
							}
						}
						else
						{
							BatchLog(batch);
						}

						// An unlock failure adds a comment and an extra Error update.
						if (!service.TryUnlockBatch(batch))
						{
							_batchComments.Add(Babl.GetString("UnlockBatchError"));
							UpdateActivity(batch, ActivityStatus.Error);
						}
					}
				}

				OnEvent(ScriptEvent.CleanUp);
			}
			catch (Exception e)
			{
				// Any exception becomes a project error prefixed with the loading-error text after
				// the finally block has run.
				failed = true;
				error = e.Message;
			}
			finally
			{
				Node.StopScanningContext(context);
				FileIO.TryDeleteDirectory(context.DirectoryName, "*.*");
			}

			if (failed && service != null)
			{
				SetProjectError(Babl.GetString("LoadingProjectError") + " (" + error + ")");
			}

			return success;
		}

		/// <summary>
		/// Marks the batch's activity Completed, deletes every child of the master node from
		/// storage, then deletes the managed batch on the service. A failed delete is logged with a
		/// comment and returns false.
		/// </summary>
		private bool Delete(ManagedBatch batch)
		{
			var service = ManagedProjectServiceFacade.LocalService;

			bool failed = false;
			string error = string.Empty;

			UpdateActivity(batch, ActivityStatus.Completed);

			var batchNode = Node.Master;

			// Remove pages from temporary storage
			if (batchNode.ChildCount > 0)
			{
				// The children are copied to an array before deletion, so removing nodes does not
				// change the sequence being iterated.
				foreach (var child in batchNode.Children.ToArray())
				{
					child.Delete(true);
				}

				batchNode.ClearChildren();
			}

			try
			{
				service.DeleteManagedBatch(batch.Id).RunSynchronously();
			}
			catch (Exception e)
			{
				failed = true;
				error = e.Message;
			}

			if (!failed)
				return true;

			_batchComments.Add(Babl.GetString("BatchDelete") + " (" + error + ")");
			BatchLog(batch);

			return false;
		}

		/// <summary>
		/// Exports the checked-out batch. batchDeleted becomes true only when the export succeeded
		/// and the deletion that follows also succeeded. Each path out of this method switches the
		/// activity counter off.
		/// </summary>
		private bool DoExport(ManagedBatch batch, out bool batchDeleted)
		{
			batchDeleted = false;

			_backgroundActivityCounter.Init(SystemVariables.ActivitySemaphore);
			_backgroundActivityCounter.SetOn();

			var project = Project.Current;

			project.GenerateDataFlowForExportation(Path.GetDirectoryName(Project.Current.FilePath), true);

			if (project.Errors.Count > 0)
			{
				var error = string.Format(Babl.GetString("ProjectSettingsError0"), GetCompilationErrors(project));
				SetProjectError(error);
				_batchComments.Add(Babl.GetString("ProjectSettingsError"));
				_backgroundActivityCounter.SetOff();
				return false;
			}

			project.ReadSettingsCounter();

			var flow = project.Exportation.FirstOrDefault();

			// Firstly check connector settings.
			var enumConnector = flow.EnumerateAllInCategory("Connector");
			// The first enabled copy-file connector with an empty target path expression fails the
			// export with a project settings error.
			foreach (var e in enumConnector)
			{
				if (e.IsDisabled == false)
				{
					var copyConnector = e as ConnectorCopyFileSettings;
					if (copyConnector != null && string.IsNullOrEmpty(copyConnector.Filepath.Expression))
					{
						_batchComments.Add(Babl.GetString("ProjectSettingsError"));

						SetProjectError(_batchComments.ToString());
						_backgroundActivityCounter.SetOff();
						return false;
					}
				}
			}

			// Input is separated from connector as the first settings is supposed to be an input plugin
			var input = flow.FindByCategory("Input");
			// Without an input step, a volatile InputStorage settings object is created and
			// inserted at position 0, ahead of every other step.
			if (input == null)
			{
				var factory = PluginManager.GetFactory("InputStorage");

				if (factory == null)
				{
					_batchComments.Add(Babl.GetString("NoInputError"));
					SetProjectError(_batchComments.ToString());
					_backgroundActivityCounter.SetOff();
					return false;
				}

				input = factory.CreateSettings();

				if (input == null)
				{
					_batchComments.Add(Babl.GetString("NoInputError"));
					SetProjectError(_batchComments.ToString());
					_backgroundActivityCounter.SetOff();
					return false;
				}

				input.IsVolatile = true;
				flow.InsertPlugin(0, input);
			}

			// All results must be exported.
			input.SetOption("imageType", "All");

			var batchNode = Node.Master;
			// The exported check below needs this master-node child whose item Guid equals the
			// batch id; without such a child the check is skipped.
			var item = batchNode.Children.FirstOrDefault(b => b.Item.Guid == batch.Id);

			var context = new ExecutionContext(flow, batchNode, null, null, false, true, false, ScanOperation.Processing, uint.MaxValue, null);
			var success = false;

			try
			{
				success = Execute(context, project);
			}
			finally
			{
				// On failure, a report of the flow's global context is written to a fixed file
				// path.
				if (!success)
					flow.GlobalContext.GenerateReport("c:\\windows\\temp\\errorexport.html");

				Analytics.TrackEventNumeric("Output", SystemVariables.IsServer ? "Server" : "Service", flow.Summary.ProcessedPages);

				// A run that reports success but leaves the batch item not exported is turned into
				// a failure.
				if (success && item != null && !item.IsExported)
				{
					_batchComments.Add(Babl.GetString("BatchNotExported"));
					success = false;
				}

				// Delete batch resources from cache after exportation.
				// Batch empty at this level if exported.
				bool deleteBatch = project.DeleteBatchOnExport || SystemVariables.DeleteBatchOnExport;
				if (success && deleteBatch)
				{
					success = Delete(batch);
					batchDeleted = success;
				}

				// Release temp space.
				_backgroundActivityCounter.SetOff();
			}

			// Write session counters.
			project.WriteCounters();

			return success;
		}

		/// <summary>
		/// Prepares the process for a background run: install directory as current directory,
		/// cultures taken from the UI culture, server or service mode chosen by application name,
		/// user, repository type and log level for that mode, then engine start and loading of all
		/// plugins.
		/// </summary>
		private void GlobalInit()
		{
			Directory.SetCurrentDirectory(SystemVariables.InstallDir);

			GlobalContext.BackgroundProcessing = true;
			var culture = Thread.CurrentThread.CurrentUICulture;
			Babl.Instance.Culture = culture;
			OcrSettings.DefaultLanguage = Languages.GetIdrsLanguage(culture);
			IPSxGlobal.Instance.InterfaceCulture = culture;
			IPSxGlobal.Instance.ParsingCulture = culture;
			IPSxGlobal.Instance.FormattingCulture = culture;

			// A case-insensitive match with one fixed application name selects server mode; any
			// other name selects service mode.
			if (string.Equals(SystemVariables.ApplicationName, "IRISPowerscan 12 Server", StringComparison.InvariantCultureIgnoreCase))
				SystemVariables.IsServer = true;
			else
				SystemVariables.IsService = true;

			SystemVariables.IsSharedData = true;

			Safenet2.Create(null);

			Core.Context = new Context();
			PluginManager.Application = this;

			Log.Initialize();

			// Server mode uses the server user with a local repository and the log level from the
			// configuration; service mode uses the automatic user with the service repository.
			if (SystemVariables.IsServer)
			{
				ProjectManager.CurrentUser = User.ServerUser;
				ManagedProjectServiceFacade.ReposType = ReposType.Local;
				Log.LogLevel = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.LogLevel;
			}
			else if (SystemVariables.IsService)
			{
				ProjectManager.CurrentUser = User.AutomaticUser;
				ManagedProjectServiceFacade.ReposType = ReposType.Service;
				Log.LogLevel = ManagedProjectServiceSettings.Settings.ServiceLogLevel;
			}

			ConnectorMail.IsPegasusMode = true;

			SystemVariables.Load();

			Manager.CheckIdrsDlls();
			Manager.CheckIdrsResources();
			Manager.Start(false, Modules.All, true);
			PluginManager.LoadAll();

			GlobalContext.AutoCreateBatch = true;
			GlobalContext.AutoCreateDocument = false;
		}

		/// <summary>
		/// Returns the first Batch node under the master node. When there is none, it adds an
		/// empty-batch comment and returns null.
		/// </summary>
		private Node getBatch()
		{
			Node master = Node.Master;

			if (master.HasChildren())
			{
				var mux = master.Find(ItemType.Batch);
				if (mux != null)
					return mux;
			}

			_batchComments.Add(Babl.GetString("BatchEmptyError"));
			return null;
		}

		// For invoices, the validation is restricted to file type.
		private bool Validate(ref ActivityStatus activityStatus)
		{
			var batch = getBatch();

			if (batch == null)
				return false;

			activityStatus = XtractFS.Instance.Validate(batch, out string errorId);

			if (activityStatus == ActivityStatus.Error)
			{
				if (Babl.TryGetString(errorId, out string localized))
					errorId = localized;

				_batchComments.Add(Babl.GetString("BatchValidationFailure") + " (" + errorId + ")");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Ignores nodes that are not batches. It refreshes the node's validity, validates each
		/// child's item, then the batch's own item.
		/// </summary>
		private void ValidateBatch(Node node)
		{
			if (node.Type != ItemType.Batch)
				return;

			node.UpdateValidity();

			if (node.HasChildren())
			{
				foreach (var child in node.Children)
				{
					child.Item.Validate(false);
				}
			}

			node.Item.Validate(false);
		}

		/// <summary>
		/// A batch fails when the batch node or any direct child is invalid after ValidateBatch.
		/// </summary>
		private bool Validate()
		{
			var batch = getBatch();

			if (batch == null)
				return false;

			ValidateBatch(batch);

			if (batch.IsInvalid || (batch.HasChildren() && batch.Children.Any(child => child.IsInvalid)))
			{
				_batchComments.Add(Babl.GetString("BatchValidationFailure"));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Deletes the context's directory only when no file remains at any depth below it;
		/// otherwise it is left and a trace is written.
		/// </summary>
		private void CleanupCache(ScanningContext context)
		{
			if (context == null)
				return;

			var path = context.DirectoryName;

			if (!Directory.Exists(path))
				return;

			var info = new DirectoryInfo(path);

			if (info.GetFiles("*", SearchOption.AllDirectories).Length > 0)
			{
				Log.TraceInformation("Cleaning up cache directory - still contains files, leaving");
				return;
			}

			Log.TraceInformation("Cleaning up cache directory - removing empty directory " + path);

			FileIO.TryDeleteDirectory(path, "*.*");
		}

		/// <summary>
		/// Validates one batch. It must be Pending or InProgress, and is then locked, checked out,
		/// set to InProgress and validated. An invoice batch still InProgress keeps its state on
		/// the service without check-in; any other batch is checked in. The result is false when
		/// validation or any later step fails.
		/// </summary>
		public bool Validate(string projectIdStr, string batchIdStr)
		{
			Guid.TryParse(projectIdStr, out Guid projectId);
			Guid.TryParse(batchIdStr, out Guid batchId);

			GlobalInit();

			GlobalContext.Instance.IsExporting = true;

			IManagedProjectService service = null;
			var success = false;
			var failed = false;
			var error = string.Empty;
			ScanningContext context = null;

			try
			{
				service = ManagedProjectServiceFacade.LocalService;
				service.GetClientId();

				var currentProcess = System.Diagnostics.Process.GetCurrentProcess();

				ManagedProjectServiceFacade.ProjectManagerService.SetLogFile("IPSxConsole-" + currentProcess.Id.ToString());

				var project = Load(projectId);

				if (project == null)
				{
					SetProjectError(Babl.GetString("LoadingProjectError"));
					return false;
				}

				context = Node.NewScanningContext();

				var managedBatch = service.GetManagedBatch(projectId, batchId);

				if (managedBatch == null)
				{
					service.Log(Babl.GetString("NoBatchError"), project.DisplayName, batchIdStr);
					return false;
				}

				Babl.Instance.Culture = managedBatch.BatchCulture;

				if (managedBatch.CurrentActivityStatus != ActivityStatus.Pending &&
					managedBatch.CurrentActivityStatus != ActivityStatus.InProgress)
				{
					service.Log(Babl.GetString("BatchNotReady"), project.DisplayName, batchIdStr);
					return false;
				}

				// A lock failure adds a comment and logs it; nothing has been changed on the batch
				// yet.
				if (!service.TryLockBatch(managedBatch))
				{
					_batchComments.Add(Babl.GetString("LockBatchError"));
					BatchLog(managedBatch);
					return false;
				}

				if (!CheckOut(managedBatch))
				{
					UpdateActivity(managedBatch, ActivityStatus.Error);
					service.TryUnlockBatch(managedBatch);
					return false;
				}

				// For a batch that is already InProgress, this update makes no service call and
				// succeeds.
				if (!UpdateActivity(managedBatch, ActivityStatus.InProgress))
				{
					service.TryUnlockBatch(managedBatch);
					return false;
				}

				var activityStatus = ActivityStatus.Completed;

				// Only this branch can produce InProgress, which the invoice branch below depends
				// on.
				if (project.Invoice && SystemVariables.IsService)
				{
					// Validate against type. Idrs validation status depends on type for non OCR documents.
					success = Validate(ref activityStatus);
				}
				else
				{
					success = Validate();
				}

				if (!success)
				{
					activityStatus = ActivityStatus.Error;
				}

				// Invoice and to wait for primary extraction from shared project.
				if (managedBatch.ProjectRef != null && managedBatch.ProjectRef.Invoice && activityStatus == ActivityStatus.InProgress)
				{
					// Release temp space depending on local batch validation status.
					var item = Node.Master.Find(managedBatch.Id, ItemType.Folder);
					// Null-conditional access leaves batchContext null when the folder or its item
					// is missing, and then no directory is deleted.
					ScanningContext batchContext = item?.Item?.ScanningContext;

					if (batchContext != null)
					{
						var path = batchContext.DirectoryName;

						if (Directory.Exists(path))
						{
							Log.TraceInformation("Validation still in progress - deleting " + path);
							FileIO.TryDeleteDirectory(path, "*.*");
						}
					}

					service.SaveManagedBatchState(managedBatch);
				}
				else
				{
					// On a check-in failure the batch is marked Error and unlocked.
					var checkin = CheckIn(managedBatch);
					if (!checkin)
					{
						UpdateActivity(managedBatch, ActivityStatus.Error);
						service.TryUnlockBatch(managedBatch);
						return false;
					}
				}

				// When the status is still InProgress, this update makes no service call and only
				// clears the comments.
				if (!UpdateActivity(managedBatch, activityStatus))
				{
					service.TryUnlockBatch(managedBatch);
					return false;
				}

				if (!service.TryUnlockBatch(managedBatch))
				{
					_batchComments.Add(Babl.GetString("UnlockBatchError"));
					UpdateActivity(managedBatch, ActivityStatus.Error);
					return false;
				}
			}
			catch (Exception e)
			{
				failed = true;
				error = e.Message;
			}
			finally
			{
				CleanupCache(context);
			}

			if (failed && service != null)
			{
				SetProjectError(Babl.GetString("LoadingProjectError") + " (" + error + ")");
			}

			return success;
		}

		/// <summary>
		/// Exports one Pending batch: lock, check out, set InProgress, raise BatchCompleted, then
		/// export. A batch deleted by the export is neither checked in nor unlocked. Otherwise it
		/// is checked in, given Completed or Error and unlocked, and PersistentData is raised.
		/// </summary>
		public bool Export(string projectIdStr, string batchIdStr)
		{
			Guid.TryParse(projectIdStr, out Guid projectId);
			Guid.TryParse(batchIdStr, out Guid batchId);

			GlobalInit();

			Analytics.RuiInitialize();

			GlobalContext.Instance.IsExporting = true;

			IManagedProjectService service = null;
			var success = false;
			var failed = false;
			var error = string.Empty;
			ScanningContext context = null;

			try
			{
				service = ManagedProjectServiceFacade.LocalService;
				service.GetClientId();

				var currentProcess = System.Diagnostics.Process.GetCurrentProcess();

				ManagedProjectServiceFacade.ProjectManagerService.SetLogFile("IPSxConsole-" + currentProcess.Id.ToString());

				var project = Load(projectId);

				if (project == null)
				{
					SetProjectError(Babl.GetString("LoadingProjectError"));
					return false;
				}

				GlobalContext.Instance.ResetExportFlag = project.ResetExportFlag;

				context = Node.NewScanningContext();

				var managedBatch = service.GetManagedBatch(projectId, batchId);

				if (managedBatch == null)
				{
					service.Log(Babl.GetString("NoBatchError"), project.DisplayName, batchIdStr);
					return false;
				}

				Babl.Instance.Culture = managedBatch.BatchCulture;

				if (managedBatch.CurrentActivityStatus != ActivityStatus.Pending)
				{
					service.Log(Babl.GetString("BatchNotReady"), project.DisplayName, batchIdStr);
					return false;
				}

				if (!service.TryLockBatch(managedBatch))
				{
					_batchComments.Add(Babl.GetString("LockBatchError"));
					BatchLog(managedBatch);
					return false;
				}

				if (!CheckOut(managedBatch))
				{
					UpdateActivity(managedBatch, ActivityStatus.Error);
					service.TryUnlockBatch(managedBatch);
					return false;
				}

				if (!UpdateActivity(managedBatch, ActivityStatus.InProgress))
				{
					service.TryUnlockBatch(managedBatch);
					return false;
				}

				var activityStatus = ActivityStatus.Completed;

				OnEvent(ScriptEvent.BatchCompleted);

				success = DoExport(managedBatch, out bool batchDeleted);
				if (!success)
				{
					activityStatus = ActivityStatus.Error;
				}

				// A deleted batch counts as success; DoExport only reports deletion after a
				// successful export.
				if (batchDeleted)
				{
					success = true;
				}
				else
				{
					var checkin = CheckIn(managedBatch);
					if (!checkin)
					{
						UpdateActivity(managedBatch, ActivityStatus.Error);
						service.TryUnlockBatch(managedBatch);
						return false;
					}

					if (!UpdateActivity(managedBatch, activityStatus))
					{
						service.TryUnlockBatch(managedBatch);
						return false;
					}

					if (!service.TryUnlockBatch(managedBatch))
					{
						_batchComments.Add(Babl.GetString("UnlockBatchError"));
						UpdateActivity(managedBatch, ActivityStatus.Error);
						return false;
					}
				}

				OnEvent(ScriptEvent.PersistentData);
			}
			catch (Exception e)
			{
				failed = true;
				error = e.Message;
			}
			finally
			{
				CleanupCache(context);
				Analytics.RuiShutdown();
			}

			if (failed && service != null)
			{
				SetProjectError(Babl.GetString("LoadingProjectError") + " (" + error + ")");
			}

			return success;
		}

		/// <summary>
		/// Returns new settings from the plugin factory registered under name, or null when there
		/// is no such factory.
		/// </summary>
		private Settings Create(string name)
		{
			var factory = PluginManager.GetFactory(name);

			if (factory != null)
				return factory.CreateSettings();

			return null;
		}

		/// <summary>
		/// Runs a processing flow. It makes the project the script context after Prepare, so later
		/// OnEvent script calls evaluate against it. An exception becomes an error comment and a
		/// false result; failures of Begin or Prepare return false without a comment. FreeContext
		/// runs in every case.
		/// </summary>
		private bool Execute(ExecutionContext context, Project project = null)
		{
			bool failed = false;
			var error = string.Empty;

			var flow = context.Flow;

			try
			{
				var success = flow.Begin(context.Output);
				if (!success)
					return false;

				success = flow.Prepare(context.Input, context.Output, context.InsertPoint, context.IsRescanning, context.IsAttaching, context.Operation);
				if (!success)
					return false;

				Core.Context = project;

				do
				{
					flow.RunOnce();
				}
				while (flow.IsScanning);

				flow.End();
			}
			catch (Exception e)
			{
				error = e.Message;
				failed = true;
			}
			finally
			{
				// The steps are freed, the run failed or not (the copies an output type's operations drew on are deleted).
				flow.FreeContext(false);
			}

			if (failed)
			{
				_batchComments.Add(Babl.GetString("Error") + " (" + error + ")");
				return false;
			}

			return true;
		}
	}
}
