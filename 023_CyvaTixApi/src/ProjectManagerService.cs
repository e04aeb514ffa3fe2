/*
 * Serves a project repository to clients over HTTP and MTOM service contracts. Either constructor
 * sets CurrentConfiguration, from a local repository folder or by download from a remote service,
 * and every later call reads it. Most public operations first pass the caller's token through
 * CheckToken, then forward to that ProjectManager or work on files under its repository path.
 * Processes that share the repository coordinate through named Global mutexes: one per batch or
 * project id, one per small text file (client id, stats, errors, locks), plus listing and log
 * mutexes. Batch and project locks are ".lock" files beside their folders, or database rows, read
 * and written through LockData. Log lines are appended to a "current" file that is rotated by size
 * and pruned by age and total size.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using Thread = System.Threading.Thread;
using System.Threading.Tasks;
using IPSxCore;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using System.Net;
using Engine = WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
	/// <summary>
	/// Implements both the HTTP and the MTOM service contracts, so one instance and its state
	/// answer requests from either binding.
	/// </summary>
	public class ProjectManagerService : IProjectServiceHttp, IProjectServiceMtom
	{
		/// <summary>
		/// Set only by OpenLocalConfiguration or OpenRemoteConfiguration; CheckToken dereferences
		/// it, so every token-checked call needs one of them to have run first.
		/// </summary>
		public ProjectManager CurrentConfiguration { get; private set; }

		/// <summary>
		/// Holds the project last returned by GetManagedProject; SaveConfiguration passes it on,
		/// and DeleteManagedProject clears it when that project is removed.
		/// </summary>
		private ManagedProject CurrentManagedProject { get; set; }
		/// <summary>
		/// Holds the project last returned by GetSharedProject, and is cleared by
		/// DeleteSharedProject when that project is removed.
		/// </summary>
		private ManagedProject CurrentSharedProject { get; set; }
		/// <summary>
		/// Full path of the active log file, set by SetLogFile; it stays empty until a local
		/// configuration has been opened.
		/// </summary>
		private string _logPath = String.Empty;
		public string LogDir { get; private set; } = String.Empty;
		/// <summary>
		/// These three limits are defaults that OpenLocalConfiguration replaces with service
		/// settings; a remote configuration keeps them as they are.
		/// </summary>
		private long _logMaxMb = 100;
		private int _logMaxDays = 7;
		/// <summary>
		/// Minimum time between two pruning passes in CleanupLog; 720 minutes is 12 hours.
		/// </summary>
		private int _logCleanupMinutes = 720;
		/// <summary>
		/// MinValue makes the first CleanupLog call run at once, because the elapsed time from it
		/// is always above the threshold.
		/// </summary>
		private DateTime _lastLogCleanup = DateTime.MinValue;
		/// <summary>
		/// RotateLog moves about this many bytes of the oldest lines into an archive file once the
		/// current file has grown past this size plus LogMinSize: 128 KiB + 8 KiB = 139264 bytes.
		/// </summary>
		private const int DefaultLogSize = 128 * 1024;
		private const int LogMinSize = 8 * 1024;
		public ProjectManagerService(string repositoryPath)
		{
			OpenLocalConfiguration(repositoryPath);
		}

		public ProjectManagerService(ProjectManagerRemoteService remoteService)
		{
			OpenRemoteConfiguration(remoteService);
		}

		/// <summary>
		/// Creates the file empty when it is missing and FileIO.TryWrite allows it. It returns
		/// false only when the file is missing and cannot be written, yet _logPath is already set
		/// to the new name even then.
		/// </summary>
		public bool SetLogFile(string filename)
		{
			_logPath = Path.Combine(LogDir, filename);
			if (File.Exists(_logPath)) return true;
			if (FileIO.TryWrite(_logPath)) File.WriteAllText(_logPath, "");
			else return false;
			return true;
		}

		/// <summary>
		/// Walks the log folder newest file first and keeps files while their running total fits
		/// the size budget. Any file older than _logMaxDays, or one that would push the total past
		/// the budget, is deleted. Example with a 100 MB budget and files of 60, 50 and 10 MB,
		/// newest first: 60 is kept, 60+50 exceeds the budget so the 50 MB file is deleted, and 10
		/// is kept for a total of 70. The "current" file is counted like any other.
		/// </summary>
		private void TruncateLog()
		{
			if (!Directory.Exists(LogDir)) return;
			var dir = new DirectoryInfo(LogDir);
			var files = dir.GetFiles().OrderByDescending(l => l.LastWriteTime);
			var sizeTotal = 0L;
			var now = DateTime.Now;
			foreach (var file in files)
			{
				var deleteByAge = (now - file.LastWriteTime).TotalDays > _logMaxDays;
				// The budget is in bytes: 100 MB gives 100 * 1024 * 1024 = 104857600. Deleted
				// files are not added to the running total.
				var deleteBySize = sizeTotal + file.Length > (_logMaxMb * 1024 * 1024);
				if (deleteByAge || deleteBySize) file.Delete();
				else sizeTotal += file.Length;
			}
		}

		/// <summary>
		/// Splits the current log once it is large enough. The oldest lines, up to about
		/// DefaultLogSize bytes, go to a new file named by the local time to the second. Whatever
		/// follows is buffered in memory and written back over "current", so "current" always holds
		/// the newest entries.
		/// </summary>
		private void RotateLog()
		{
			if (!File.Exists(_logPath)) return;
			var curLength = new FileInfo(_logPath).Length;
			// Example: a 100 KiB file returns here. A 140 KiB file rotates, moving about 128 KiB
			// into the archive and leaving about 12 KiB in current.
			if (curLength < LogMinSize + DefaultLogSize) return;
			// new log file
			var logNew = Path.Combine(
				LogDir,
				DateTime.Now.ToString("yyyyMMdd-HHmmss", System.Globalization.CultureInfo.InvariantCulture));
			using (var restOfData = new MemoryStream())
			{
				// read old log file
				using (var stream = new FileStream(_logPath, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					if (stream.Length > 0)
					{
						using (var reader = new StreamReader(stream))
						{
							using (var writer = new StreamWriter(logNew))
							{
								// AutoFlush makes BaseStream.Length reflect every line written,
								// which the loop condition depends on. The last line copied may
								// carry the archive slightly past 128 KiB.
								writer.AutoFlush = true;
								while (writer.BaseStream.Length < DefaultLogSize)
								{
									var entry = reader.ReadLine();
									// A blank line ends the archive part early. That blank line is
									// consumed and does not appear in either file, and the lines
									// after it go to the remainder.
									if (string.IsNullOrEmpty(entry)) break;
									writer.WriteLine(entry);
								}
							}
							// This writer is flushed and left undisposed, because disposing a
							// StreamWriter closes its stream, and restOfData must stay open until
							// it is copied back.
							var tempWriter = new StreamWriter(restOfData);
							string line;
							while ((line = reader.ReadLine()) != null) tempWriter.WriteLine(line);
							tempWriter.Flush();
						}
					}
				}
				// copy rest of data on top of empty 
				if (!restOfData.CanSeek || restOfData.Length <= 0) return;
				// Truncate empties the current file before the remainder is written. The method
				// reaches this point only when the remainder holds data, so an empty remainder
				// leaves the current file untouched.
				using (var newStream = new FileStream(_logPath, FileMode.Truncate, FileAccess.Write, FileShare.None))
				{
					// Writing left the memory stream positioned at its end, so it is rewound
					// before CopyTo.
					restOfData.Seek(0, SeekOrigin.Begin);
					restOfData.CopyTo(newStream);
				}
			}
		}

		/// <summary>
		/// Runs at most once per _logCleanupMinutes. It takes the same machine-wide mutex name that
		/// Log(string[]) uses, so pruning never overlaps an append or rotation done by another
		/// process on the same repository type.
		/// </summary>
		public void CleanupLog()
		{
			if ((DateTime.Now - _lastLogCleanup).TotalMinutes < _logCleanupMinutes) return;
			var mutexLogName = (ManagedProjectServiceFacade.ReposType == ReposType.Service ?
				                    "ipsx-servicelog" :
				                    "ipsx-serverlog");
			// The "Global\" prefix places the mutex in the machine-wide namespace, so processes in
			// other sessions see the same object.
			MutexHelper.DoAction("Global\\" + mutexLogName, TruncateLog);
			// The time is recorded only after DoAction returns; if pruning throws, the next call
			// tries again instead of waiting a full interval.
			_lastLogCleanup = DateTime.Now;
		}

		/// <summary>
		/// Merges a log file that a client left in the log folder into the current log.
		/// CheckRelativePath keeps the name inside LogDir. The file is deleted only when it was
		/// read successfully, so a failed read leaves it in place for a later call.
		/// </summary>
		public void ConcatLog(Guid token, string file)
		{
			CheckToken(token);
			CheckRelativePath(file);
			var remotePath = Path.Combine(LogDir, file);
			if (!File.Exists(remotePath)) return;
			var read = FileIO.ReadAllLinesWithRetry(remotePath, out string[] entries, "ConcatLog read " + file);
			Log(entries);
			if (read) FileIO.TryDeleteWithRetry(remotePath, "ConcatLog delete " + file);
		}

		/// <summary>
		/// Builds one pipe-separated line: time, ip, user, project, batch, activity, status,
		/// message. Empty arguments still keep their separators so the columns line up; for example
		/// an empty ip yields "time||user|...". The time is rendered by DateTime's default string
		/// for the current culture.
		/// </summary>
		public void Log(Guid token, string message, string user, string ip, string project, string batch, string activity, string status)
		{
			CheckToken(token);
			var entry = DateTime.Now.ToLocalTime()
				+ "|" + ip
				+ "|" + user
				+ "|" + project
				+ "|" + batch
				+ "|" + activity
				+ "|" + status
				+ "|" + message;
			Log(new[] { entry });
		}

		/// <summary>
		/// Short form with time, ip, user, project and message; it shares the current file with the
		/// eight-field lines.
		/// </summary>
		public void Log(Guid token, string message, string user, string ip, string project)
		{
			CheckToken(token);
			var entry = DateTime.Now.ToLocalTime()
				+ "|" + ip
				+ "|" + user
				+ "|" + project
				+ "|" + message;
			Log(new[] { entry });
		}

		/// <summary>
		/// Makes up to five attempts. After each failure it traces a warning that includes the
		/// exception and sleeps 100 ms, and it stops at the first attempt that returns normally.
		/// </summary>
		private void TryRotateLog()
		{
			for (var i = 0; i < 5; i++)
				try
				{
					RotateLog();
					break;
				}
				catch (Exception e)
				{
					if (i < 5)
					{
						IPSxCore.Log.TraceWarning("TryRotateLog fail " + e);
						Thread.Sleep(100);
					}
					else IPSxCore.Log.TraceException(e);
				}
		}

		/// <summary>
		/// Each attempt reopens the file in append mode and writes the whole entries array. It uses
		/// the same five-attempt, 100 ms retry pattern as TryRotateLog.
		/// </summary>
		private void TryAppend(string[] entries)
		{
			for (var i = 0; i < 5; i++)
				try
				{
					using (var writer = File.AppendText(_logPath))
					{
						foreach (var line in entries) writer.WriteLine(line);
					}
					break;
				}
				catch (Exception e)
				{
					if (i < 5)
					{
						IPSxCore.Log.TraceWarning("TryAppend fail " + e);
						Thread.Sleep(100);
					}
					else IPSxCore.Log.TraceException(e);
				}
		}
		 
		/// <summary>
		/// Rotation and append run inside one machine-wide mutex, so no other process can rotate or
		/// write between the two steps. Because rotation runs first, new entries always land in the
		/// current file after it has been trimmed.
		/// </summary>
		private void Log(string[] entries)
		{
			var mutexLogName = (ManagedProjectServiceFacade.ReposType == ReposType.Service ?
				                    "ipsx-servicelog" :
				                    "ipsx-serverlog");
			MutexHelper.DoAction("Global\\" + mutexLogName, (e) =>
			{
				TryRotateLog();
				TryAppend(e);
			}, entries);
		}

		/// <summary>
		/// A null path falls back to ProjectManager.LocalRepositoryPath. When a remote server is in
		/// use and a remote user is connected, access control is read from the "Server" subfolder
		/// if that folder exists. If that read returns null, it is read again from the repository
		/// root. The configuration itself always loads from the repository root.
		/// </summary>
		public void OpenLocalConfiguration(string repositoryPath = null)
		{
			if (repositoryPath == null) repositoryPath = ProjectManager.LocalRepositoryPath;
			var repositoryPathEx = repositoryPath;
			var remote = ManagedProjectServiceSettings.Settings.UseRemoteServer &&
			             ManagedProjectServiceSettings.Settings.RemoteUserConnected;
			if (remote)
			{
				var remoteRepositoryPath = Path.Combine(repositoryPath, "Server");
				if (Directory.Exists(remoteRepositoryPath)) 
					repositoryPathEx = remoteRepositoryPath;
			}
			var accessControl = AccessControl.Load(repositoryPathEx, remote);
			var isAccessControlEmpty = accessControl == null;
			if (isAccessControlEmpty)
				accessControl = AccessControl.Load(repositoryPath, remote);
			CurrentConfiguration = ProjectManager.Load(repositoryPath, accessControl, true);
			// Read-only applies only in remote mode, and only when the first access-control read
			// succeeded. That read is from the "Server" subfolder, or from the root when that
			// subfolder is missing.
			if (remote && !isAccessControlEmpty) CurrentConfiguration.SetReadOnly();
			LogDir = System.IO.Path.Combine(repositoryPath, "Logs");
			// CreateDirectory does nothing when the folder already exists, so reopening a
			// configuration is harmless here.
			Directory.CreateDirectory(LogDir);
			SetLogFile("current");
			// The log limits are applied after SetLogFile; neither SetLogFile nor this method
			// prunes anything, which is left to CleanupLog.
			_logMaxMb = ManagedProjectServiceSettings.Settings.ServiceLogMaxMb;
			_logMaxDays = ManagedProjectServiceSettings.Settings.ServiceLogMaxDays;
			_logCleanupMinutes = ManagedProjectServiceSettings.Settings.ServiceLogCleanupMinutes;
		}

		/// <summary>
		/// Set only by OpenRemoteConfiguration; it stays null for a local configuration.
		/// </summary>
		public IProjectManagerRemoteService RemoteService { get; private set; }

		/// <summary>
		/// Downloads access control first, then the configuration, and attaches the first to the
		/// second; the log fields are not touched in this mode.
		/// </summary>
		public void OpenRemoteConfiguration(ProjectManagerRemoteService remoteService)
		{
			RemoteService = remoteService;
			var accessControl = AccessControl.Download(remoteService);
			CurrentConfiguration = ProjectManager.Download(remoteService);
			accessControl.Attach(CurrentConfiguration);
		}

		public void SaveConfiguration()
		{
			// The null-conditional makes this a no-op before any configuration is open. Otherwise
			// it saves together with the project last fetched by GetManagedProject, which may be
			// null.
			CurrentConfiguration?.SaveConfiguration(CurrentManagedProject);
		}

		/// <summary>
		/// Relative to the repository root. The mutex helpers derive their mutex name from this
		/// file name, lowercased.
		/// </summary>
		private const string ClientIdPath = "CurrentUser";

		/// <summary>
		/// Reads the first line of the client-id file. A five-part line, as SetClientId writes it,
		/// gives the id, and each nonblank later part overwrites a SystemVariables value as a side
		/// effect. A line with any other part count is parsed whole as the id. A missing or empty
		/// file, or an unparsable id such as "abc", yields Guid.Empty.
		/// </summary>
		public Guid GetClientId(Guid token)
		{
			CheckToken(token);
			var clientId = MutexedReadLine(GetAbsolutePath(ClientIdPath));
			if (string.IsNullOrEmpty(clientId)) return Guid.Empty;
			var idParts = clientId.Split('|');
			string sClientId;
			if (idParts.Length == 5)
			{
				sClientId = idParts[0];
				if (!string.IsNullOrWhiteSpace(idParts[1])) SystemVariables.UserProfile = idParts[1];
				if (!string.IsNullOrWhiteSpace(idParts[2])) SystemVariables.UserDocuments = idParts[2];
				if (!string.IsNullOrWhiteSpace(idParts[3])) SystemVariables.UserDataDir = idParts[3];
				if (!string.IsNullOrWhiteSpace(idParts[4])) SystemVariables.UserCultureName = idParts[4];
			}
			else sClientId = clientId;
			return !Guid.TryParse(sClientId, out var guid) ? Guid.Empty : guid;
		}

		/// <summary>
		/// With reset the file is overwritten with an empty line, so the next GetClientId returns
		/// Guid.Empty. Otherwise it writes token, profile, documents folder, data folder and
		/// culture, unless the stored entry already matches.
		/// </summary>
		public void SetClientId(Guid token, bool reset)
		{
			CheckToken(token);
			var clientIdPath = GetAbsolutePath(ClientIdPath);
			if (reset)
			{
				MutexedWriteLine(clientIdPath, string.Empty);
				return;
			}
			var userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			var userCulture = Culture.GetUserDefaultCulture();
			// GetClientId also reloads the stored profile and culture into SystemVariables, so the
			// comparison below is between the stored values and this machine's current ones.
			var currentClientId = GetClientId(token);
			if (currentClientId != Guid.Empty && currentClientId == token 
			                                  && string.Equals(SystemVariables.UserProfile, userProfile) 
			                                  && string.Equals(userCulture.Name, SystemVariables.UserCulture.Name)) 
				return;
			// The field order must match the indexes GetClientId reads: id, profile, documents,
			// data dir, culture.
			var entry = token.ToString()
			            + "|" + userProfile
			            + "|" + Environment.GetFolderPath(Environment.SpecialFolder.Personal)
			            + "|" + SystemVariables.GetDataDir()
			            + "|" + Culture.GetUserDefaultCulture().Name;
			MutexedWriteLine(clientIdPath, entry);
		}

		/// <summary>
		/// A token is a user id in the configuration. An unknown one raises a FaultException, which
		/// the service returns to the client as a fault with the localized message. A known user
		/// gets its LastUpdated stamped in UTC.
		/// </summary>
		private void CheckToken(Guid userId)
		{
			var user = CurrentConfiguration.FindUser(userId);
			if (user == null) throw new FaultException(Engine.Babl.GetString("NoUserError"));
			user.LastUpdated = DateTime.UtcNow;
		}

		/// <summary>
		/// This and the wrappers that follow only gate on the token and forward to the same-named
		/// ProjectManager operation.
		/// </summary>
		public ActivityCollection GetActivityCollection(Guid token, Guid projectId)
		{
			CheckToken(token);
			return CurrentConfiguration.LoadActivities(projectId);
		}

		public BatchCollection GetBatchCollection(Guid token, Guid projectId)
		{
			CheckToken(token);
			return CurrentConfiguration.LoadBatches(projectId);
		}

		public Guid[] GetBatchIds(Guid token, Guid projectId)
		{
			CheckToken(token);
			return CurrentConfiguration.GetBatchIds(projectId);
		}

		public BatchSnapshot[] GetBatchSnapshots(Guid token, Guid projectId)
		{
			CheckToken(token);
			return CurrentConfiguration.GetBatchSnapshots(projectId);
		}

		public ManagedBatch GetManagedBatch(Guid token, Guid projectId, Guid batchId)
		{
			CheckToken(token);
			return CurrentConfiguration.LoadBatch(projectId, batchId);
		}

		public void UnzipManagedProjects(Guid token, string zipFilePath, string targetPath)
		{
			CheckToken(token);
			CurrentConfiguration.UnzipManagedProjects(zipFilePath, targetPath);
		}

		public void UnzipSharedProjects(Guid token, string zipFilePath, string targetPath)
		{
			CheckToken(token);
			CurrentConfiguration.UnzipSharedProjects(zipFilePath, targetPath);
		}

		public void UpdateManagedProjects(Guid token)
		{
			CheckToken(token);
			CurrentConfiguration.UpdateManagedProjects(true);
		}

		public void UpdateSharedProjects(Guid token)
		{
			CheckToken(token);
			CurrentConfiguration.UpdateSharedProjects();
		}

		public void CommitProjectStats(Guid token, Guid projectId)
		{
			CheckToken(token);
			CurrentConfiguration.CommitProjectStats(projectId);
		}

		/// <summary>
		/// Refuses a client's path that is rooted or steps up with "..", so it stays inside the folder it
		/// is joined to.
		/// </summary>
		private static void CheckRelativePath(string path)
		{
			// Only a whole segment equal to ".." counts, with either slash as separator: "a/../b"
			// is refused while "a..b" passes.
			if (Path.IsPathRooted(path) || path.Split('\\', '/').Contains("..")) throw new FaultException(Engine.Babl.GetString("PathError"));
		}

		/// <summary>
		/// Null, empty or rooted names are refused before joining to the repository root. The
		/// trailing separator is trimmed so that the ".lock", ".stat" and ".error" suffixes attach
		/// to the folder name. For example "Projects\id\" gives "&lt;repo&gt;\Projects\id" and then
		/// "&lt;repo&gt;\Projects\id.lock".
		/// </summary>
		private string GetAbsolutePath(string directoryPath)
		{
			if (string.IsNullOrEmpty(directoryPath)) throw new FaultException("Error: no directory specified");
			if (Path.IsPathRooted(directoryPath))
				throw new FaultException(String.Format(Engine.Babl.GetString("RootedDirectoryError"), directoryPath));
			CheckRelativePath(directoryPath);
			var absolutePath = Path.Combine(CurrentConfiguration.RepositoryPath, directoryPath);
			return absolutePath.TrimEnd(Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Lock, stat and error files are siblings of their folder, not inside it, so deleting the
		/// folder leaves them behind; the delete methods remove them by prefix.
		/// </summary>
		private string GetLockPath(string directoryPath)
		{
			return GetAbsolutePath(directoryPath) + ".lock";
		}

		private string GetStatPath(string directoryPath)
		{
			return GetAbsolutePath(directoryPath) + ".stat";
		}

		private string GetErrorPath(string directoryPath)
		{
			return GetAbsolutePath(directoryPath) + ".error";
		}
		
		/// <summary>
		/// The ping bodies are empty; a call that returns without error shows the endpoint answers
		/// on that binding.
		/// </summary>
		public void MtomPing() { }
		public void HttpPing() { }

		/// <summary>
		/// Adapts Download to the Begin/End asynchronous pattern. The Task is the IAsyncResult, and
		/// StartNew stores state as its AsyncState. The callback receives the task once it
		/// finishes, whether it succeeded or failed.
		/// </summary>
		public IAsyncResult BeginDownload(DownloadParameters parameters,
			AsyncCallback callback, object state)
		{
			var task = Task<DownloadData>.Factory.StartNew(_ => Download(parameters), state);
			if (callback != null) task.ContinueWith((Task<DownloadData> t) => callback(t));
			return task;
		}

		/// <summary>
		/// Rejects an empty, rooted or ".."-stepping path, and a file that does not exist. It then
		/// reads the whole file into memory, so size equals the byte count. A read error is
		/// rethrown as a plain Exception carrying the full path and the original message.
		/// </summary>
		public DownloadData Download(DownloadParameters parameters)
		{
			CheckToken(parameters.token);
			if (string.IsNullOrEmpty(parameters.path)) throw new FaultException(Engine.Babl.GetString("FileRequestedError"));
			if (parameters.path.Split('\\').Contains("..")) throw new FaultException(Engine.Babl.GetString("FileRequestedError"));
			if (parameters.path.Split('/').Contains("..")) throw new FaultException(Engine.Babl.GetString("FileRequestedError"));
			if (Path.IsPathRooted(parameters.path))
				throw new FaultException(String.Format(Engine.Babl.GetString("RootedDirectoryError"), parameters.path));
			var fullPath = Path.Combine(CurrentConfiguration.RepositoryPath, parameters.path);
			if (!File.Exists(fullPath)) throw new FaultException(Engine.Babl.GetString("FileRequestedExistError"));
			try
			{
				var readBuffer = File.ReadAllBytes(fullPath);
				return new DownloadData { stream = new MemoryStream(readBuffer), size = readBuffer.Length };
			}
			catch (Exception e)
			{
				throw new Exception(String.Format(Engine.Babl.GetString("WriteFileDataError"), fullPath, e.Message));
			}
		}

		/// <summary>
		/// Result blocks until the task ends; a failure in Download reaches the caller wrapped in
		/// an AggregateException.
		/// </summary>
		public DownloadData EndDownload(IAsyncResult asyncResult)
		{
			return ((Task<DownloadData>)asyncResult).Result;
		}

		/// <summary>
		/// Applies the same path rules as Download. FileIO.PrepareWrite is called with DeleteBusy
		/// and DeleteFolder before the write, then FileMode.Create writes or overwrites the file in
		/// ProjectClient.BlockSize chunks. On Windows the file then grants Everyone full control.
		/// The finally closes the incoming stream whether the write succeeds or throws.
		/// </summary>
		public void Upload(UploadData data)
		{
			CheckToken(data.token);
			if (!data.stream.CanRead) throw new FaultException(Engine.Babl.GetString("ReadStreamDataError"));
			if (string.IsNullOrEmpty(data.path)) throw new FaultException(Engine.Babl.GetString("PathError"));
			if (data.path.Split('\\').Contains("..")) throw new FaultException(Engine.Babl.GetString("PathError"));
			if (data.path.Split('/').Contains("..")) throw new FaultException(Engine.Babl.GetString("PathError"));
			if (Path.IsPathRooted(data.path))
				throw new FaultException(String.Format(Engine.Babl.GetString("RootedParametersError"), data.path));
			var fullPath = Path.Combine(CurrentConfiguration.RepositoryPath, data.path);
			FileIO.PrepareWrite(fullPath, CopyFlags.DeleteBusy | CopyFlags.DeleteFolder);
			try
			{
				using (var writer = new FileStream(fullPath, FileMode.Create))
					data.stream.CopyTo(writer, ProjectClient.BlockSize);
				// For .NET 4 :
				var security = new FileSecurity();
				// WorldSid is the well-known Everyone group.
				var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
				security.AddAccessRule(
					new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
				// Windows rights only (Mono has no file ACLs to set).
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
					File.SetAccessControl(fullPath, security);
			}
			finally
			{
				data.stream.Close();
			}
		}

		public IAsyncResult BeginUpload(UploadData data, AsyncCallback callback, object state)
		{
			// Same Begin/End adapter as BeginDownload, around a Task with no result.
			var task = Task.Factory.StartNew(_ => Upload(data), state);
			if (callback != null) task.ContinueWith((Task t) => callback(t));
			return task;
		}

		/// <summary>
		/// GetAwaiter().GetResult() rethrows the original exception from Upload rather than an
		/// AggregateException.
		/// </summary>
		public void EndUpload(IAsyncResult asyncResult)
		{
			((Task)asyncResult).GetAwaiter().GetResult();
		}

        /// <summary>
        /// Converts each project to a ManagedProjectTO transfer object. ToArray makes the loop walk
        /// a fixed array rather than the live collection.
        /// </summary>
        public List<ManagedProjectTO> GetManagedProjectTable(Guid token)
        {
            CheckToken(token);
            var projectList = CurrentConfiguration.ManagedProjects;
			if (projectList == null) throw new FaultException(Engine.Babl.GetString("ManagedProjectListError"));
			var ret = new List<ManagedProjectTO>();
			foreach (var proj in projectList.ToArray())
				ret.Add(new ManagedProjectTO(proj, CurrentConfiguration));
			return ret;
		}

		public List<ManagedProjectTO> GetSharedProjectTable(Guid token)
        {
            CheckToken(token);
            var projectList = CurrentConfiguration.SharedProjects;
            if (projectList == null) throw new FaultException(Engine.Babl.GetString("SharedProjectListError"));
            var ret = new List<ManagedProjectTO>();
            foreach (var proj in projectList.ToArray())
				ret.Add(new ManagedProjectTO(proj, CurrentConfiguration));
			return ret;
		}

		/// <summary>
		/// For a known user it returns the stored account salt paired with a fresh value from
		/// Crypto.GenerateSalt; an unknown user gives (null, null). No token is needed, and nothing
		/// is stored.
		/// </summary>
		public (string salt, string hash) Login(string username)
		{
		    var user = CurrentConfiguration.FindUser(username, "");
            return user != null ? (user.AccountSalt, Crypto.GenerateSalt()) : (null, null);
        }

		/// <summary>
		/// Accepts a username with no domain and checks the token against the stored password
		/// through Crypto. On success it returns the result of Clone rather than the stored user
		/// object; otherwise it returns null.
		/// </summary>
		public User Authenticate(string username, string authenticationToken)
		{
            var user = CurrentConfiguration.FindUser(username, "");
			return user != null && Crypto.CheckAuthenticationToken(user.Password, authenticationToken)
				       ? (User)user.Clone()
				       : null;
		}
        
		/// <summary>
		/// Only validates the token, which also refreshes the user's LastUpdated; no session state
		/// is removed.
		/// </summary>
		public void Logout(Guid token)
        {
            CheckToken(token);
        }

		/// <summary>
		/// With load the project is read again through LoadManagedProject; otherwise it is looked
		/// up in memory. Either way it becomes CurrentManagedProject, and a missing project is a
		/// fault.
		/// </summary>
		public ManagedProject GetManagedProject(Guid token, Guid projectId, bool load)
        {
            CheckToken(token);
            CurrentManagedProject = load ? CurrentConfiguration.LoadManagedProject(projectId, CurrentConfiguration.ManagedProjects) :
				                        CurrentConfiguration.FindManagedProject(projectId);
            if (CurrentManagedProject == null) throw new FaultException(Engine.Babl.GetString("NoManagedProjectError"));
            return CurrentManagedProject;
        }

		public ManagedProject GetSharedProject(Guid token, Guid sharedProjectId, bool load)
		{
			CheckToken(token);
			CurrentSharedProject = load ? CurrentConfiguration.LoadSharedProject(sharedProjectId, CurrentConfiguration.SharedProjects) :
				                        CurrentConfiguration.FindSharedProject(sharedProjectId);
			if (CurrentSharedProject == null) throw new FaultException(Engine.Babl.GetString("NoSharedProjectError"));
			return CurrentSharedProject;
		}

		/// <summary>
		/// A separator is appended so Uri treats the base as a folder. Without it, "C:\repo\Logs"
		/// and "C:\repo\Logs\a\b.txt" would give "Logs/a/b.txt". With it they give "a/b.txt", which
		/// is unescaped, turning %20 back into a space, and converted to the platform separator:
		/// "a\b.txt" on Windows.
		/// </summary>
		public static string MakeRelativePath(string basePath, string fullPath)
		{
			if (string.IsNullOrEmpty(basePath))
				throw new ArgumentNullException("basePath");
            basePath += Path.DirectorySeparatorChar;
			if (string.IsNullOrEmpty(fullPath))
				throw new ArgumentNullException("fullPath");
			var baseUri = new Uri(basePath);
			var fullUri = new Uri(fullPath);
			return Uri.UnescapeDataString(baseUri.MakeRelativeUri(fullUri).ToString()).Replace('/', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Returns the last write time as a UTC Windows file time, in 100-ns ticks since 1601. It
		/// returns -1 for a missing file or when reading the time throws.
		/// </summary>
		public static long GetFileDateTime(string filePath)
		{
			if (File.Exists(filePath))
				try
				{
					var dateTime = File.GetLastWriteTimeUtc(filePath);
					return dateTime.ToFileTimeUtc();
				}
				catch (Exception)
				{
					return -1L;
				}
			else return -1L;
		}

		/// <summary>
		/// Returns the file's MD5 digest as lowercase hex, two characters per byte, so 32
		/// characters. A missing file or any read error gives an empty string, which FileEqualsSync
		/// treats as unknown.
		/// </summary>
		public static string ComputeFingerPrint(string filePath)
		{
			if (!File.Exists(filePath)) return string.Empty;
			try
			{
				byte[] hash;
				using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				{
					var md5 = new MD5CryptoServiceProvider();
					hash = md5.ComputeHash(fs);
				}
				if (hash.Length == 0) return string.Empty;
				var sbinary = new StringBuilder();	
				foreach (var b in hash) sbinary.Append(b.ToString("x2"));
				return sbinary.ToString();
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The path is relative to the repository root and must pass CheckRelativePath; the result
		/// is empty when the file is missing or unreadable.
		/// </summary>
		public string GetFingerPrint(Guid token, string filePath)
		{
			CheckToken(token);
			CheckRelativePath(filePath);
			return ComputeFingerPrint(Path.Combine(CurrentConfiguration.RepositoryPath, filePath));
		}

		/// <summary>
		/// Relative-path version of the static GetFileDateTime, with the same -1 results.
		/// </summary>
		public long GetFileDateTime(Guid token, string filePath)
		{
			CheckToken(token);
			CheckRelativePath(filePath);
			return GetFileDateTime(Path.Combine(CurrentConfiguration.RepositoryPath, filePath));
		}

		/// <summary>
		/// The users file is reloaded only when its write time differs from the cached one and is
		/// more than one second old, so a file still being written is picked up by a later call.
		/// For example, a file written 0.5 s before a call is skipped, and a call 2 s after the
		/// write reloads it and caches its time. Otherwise the in-memory users are returned.
		/// </summary>
		public UserCollection GetUserCollection(Guid token)
		{
			CheckToken(token);

			var changed = false;
			var localRepositoryPath = CurrentConfiguration.RepositoryPath;
			var localRepositoryUsersFilePath = Path.Combine(localRepositoryPath, "users.ipmx");

			if (string.IsNullOrEmpty(localRepositoryUsersFilePath) || !File.Exists(localRepositoryUsersFilePath))
			{
				// When the file is missing but a time was cached, changed is set, yet the reload
				// below still requires the file to exist, so the cached users are returned.
				if (CurrentConfiguration.LastUsersWriteTime != DateTime.MinValue)
					changed = true;
			}
			else
			{
                var localRepositoryData = new FileInfo(localRepositoryUsersFilePath);
                var lastTime = localRepositoryData.LastWriteTime;
				if (lastTime != CurrentConfiguration.LastUsersWriteTime &&
				    (DateTime.Now - lastTime).TotalSeconds > 1)
				{
                    CurrentConfiguration.LastUsersWriteTime = lastTime;
					changed = true;
				}
			}

			if (changed && File.Exists(localRepositoryUsersFilePath))
            {
                var access = CurrentConfiguration.AccessControl;
                access.LoadUsers(localRepositoryPath);
			}

			return CurrentConfiguration.Users;
		}

		/// <summary>
		/// Matches the name exactly and case-sensitively among the loaded users, without reloading
		/// the users file; it returns null when no user matches.
		/// </summary>
		public User GetLocalUser(Guid token, string username)
		{
			CheckToken(token);
			return CurrentConfiguration.Users.FirstOrDefault(u => u.Name == username);
		}

		/// <summary>
		/// Same refresh rule as GetUserCollection, applied to the permissions file and its cached
		/// write time.
		/// </summary>
		public PermissionCollection GetPermissionCollection(Guid token)
        {
            CheckToken(token);

			var localRepositoryPath = CurrentConfiguration.RepositoryPath;
			var localRepositoryPerFilePath = Path.Combine(localRepositoryPath, "permissions.ipmx");

			var changed = false;
			if (string.IsNullOrEmpty(localRepositoryPerFilePath) || !File.Exists(localRepositoryPerFilePath))
			{
				if (CurrentConfiguration.LastPermissionsWriteTime != DateTime.MinValue)
					changed = true;
			}
			else
			{
				var localTime = new FileInfo(localRepositoryPerFilePath);
				var lastTime = localTime.LastWriteTime;
				if (lastTime != CurrentConfiguration.LastPermissionsWriteTime &&
				    (DateTime.Now - lastTime).TotalSeconds > 1)
				{
                    CurrentConfiguration.LastPermissionsWriteTime = lastTime;
					changed = true;
				}
			}

			if (changed && File.Exists(localRepositoryPerFilePath))
            {
                var access = CurrentConfiguration.AccessControl;
                access.LoadPermissions(localRepositoryPath);
			}

			return CurrentConfiguration.Permissions;
        }

		/// <summary>
		/// Same refresh rule as GetUserCollection, applied to the groups file.
		/// </summary>
		public GroupCollection GetGroupCollection(Guid token)
		{
			CheckToken(token);

			var changed = false;
			var localRepositoryPath = CurrentConfiguration.RepositoryPath;
			var localRepositorGroupsFilePath = Path.Combine(localRepositoryPath, "groups.ipmx");
			if (string.IsNullOrEmpty(localRepositorGroupsFilePath) || !File.Exists(localRepositorGroupsFilePath))
			{
				if (CurrentConfiguration.LastGroupsWriteTime != DateTime.MinValue)
					changed = true;
			}
			else
			{
				var localTime = new FileInfo(localRepositorGroupsFilePath);
				var lastTime = localTime.LastWriteTime;
				if (lastTime != CurrentConfiguration.LastGroupsWriteTime &&
				    (DateTime.Now - lastTime).TotalSeconds > 1)
				{
                    CurrentConfiguration.LastGroupsWriteTime = lastTime;
					changed = true;
				}
			}

			if (changed && File.Exists(localRepositorGroupsFilePath))
            {
                var access = CurrentConfiguration.AccessControl;
                access.LoadGroups(localRepositoryPath);
			}

			return CurrentConfiguration.Groups;
		}

		/// <summary>
		/// Same refresh rule as GetUserCollection, applied to the recipients file.
		/// </summary>
		public RecipientCollection GetRecipientCollection(Guid token)
		{
			CheckToken(token);

			var changed = false;
			var localRepositoryPath = CurrentConfiguration.RepositoryPath;
			var localRepositoryRecFilePath = Path.Combine(localRepositoryPath, "recipients.ipmx");

			if (string.IsNullOrEmpty(localRepositoryRecFilePath) ||
			    !File.Exists(localRepositoryRecFilePath))
			{
				if (CurrentConfiguration.LastRecipientsWriteTime != DateTime.MinValue)
					changed = true;
			}
			else
			{
				var localTime = new FileInfo(localRepositoryRecFilePath);
				var lastTime = localTime.LastWriteTime;
                if (lastTime != CurrentConfiguration.LastRecipientsWriteTime &&
                    (DateTime.Now - lastTime).TotalSeconds > 1)
                {
                    CurrentConfiguration.LastRecipientsWriteTime = lastTime;
                    changed = true;
                }
            }

			if (changed && File.Exists(localRepositoryRecFilePath))
            {
                var access = CurrentConfiguration.AccessControl;
                access.LoadRecipients(localRepositoryPath);
			}

			return CurrentConfiguration.Recipients;
        }
        
		/// <summary>
		/// Returns the configuration's live collection; no transfer copy is made, unlike
		/// GetManagedProjectTable.
		/// </summary>
		public ManagedProjectCollection GetManagedProjectCollection(Guid token)
        {
            CheckToken(token);
            return CurrentConfiguration.ManagedProjects;
        }

		public SharedProjectCollection GetSharedProjectCollection(Guid token)
        {
            CheckToken(token);
            return CurrentConfiguration.SharedProjects;
        }

		/// <summary>
		/// Adds the template to the in-memory list first, then saves it through the configuration.
		/// </summary>
		public void CreateManagedProject(Guid token, ManagedProject template)
        {
            CheckToken(token);
            CurrentConfiguration.AddManagedProject(template);
            CurrentConfiguration.SaveManagedProject(template);
        }

		public void CreateSharedProject(Guid token, ManagedProject template)
        {
            CheckToken(token);
            CurrentConfiguration.AddSharedProject(template);
            CurrentConfiguration.SaveSharedProject(template);
        }

		/// <summary>
		/// Absolute project folder, under SharedProjects or Projects depending on IsShared; the
		/// counter helpers read and write beneath it.
		/// </summary>
		private string GetCounterPath(ManagedProject project)
        {
            return project.IsShared ? Path.Combine(GetAbsolutePath("SharedProjects"), project.Id.ToString()) :
				                       Path.Combine(GetAbsolutePath("Projects"), project.Id.ToString());
        }

		public void WriteCounter(Guid token, ManagedProject project, string name, int counter)
        {
            CheckToken(token);
            Project.WriteCounter(GetCounterPath(project), name, counter, "");
        }

		public int ReadCounter(Guid token, ManagedProject project, string type, out string date, IndexingType indexingType)
        {
            CheckToken(token);
            return Project.ReadCounter(GetCounterPath(project), type, out date, indexingType);
        }

        public int ReadCounter(Guid token, ManagedProject project, string type, IndexingType indexingType)
        {
            CheckToken(token);
            return Project.ReadCounter(GetCounterPath(project), type, indexingType);
        }

		/// <summary>
		/// Only the path comes from the argument; the counters written are those of the static
		/// Project.Current, and nothing happens when it is null.
		/// </summary>
		public void WriteCounters(Guid token, ManagedProject project)
        {
            CheckToken(token);
            var path = GetCounterPath(project);
            Project.Current?.WriteCounters(path);
        }

		public void WriteSettingsCounters(Guid token, ManagedProject project)
		{
			CheckToken(token);
			var path = GetCounterPath(project);
			Project.Current?.WriteSettingsCounters(path);
		}

		/// <summary>
		/// Same as WriteCounters: only the path comes from the argument, the increment is applied
		/// to Project.Current, and it is skipped when that is null.
		/// </summary>
		public void IncrementCounter(Guid token, ManagedProject project, ItemType type, string name)
        {
            CheckToken(token);
            var path = GetCounterPath(project);
            Project.Current?.IncrementCounter(path, type, name);
        }

		/// <summary>
		/// Looks the project up among managed projects, then shared ones. It takes an exclusive
		/// lock on the new batch's folder path before building the batch, so a failed lock raises a
		/// fault and no batch is created. The caller becomes the owner. The batch comment is the
		/// localized text followed by this machine's name, and the creation is reported and logged.
		/// </summary>
		public ManagedBatch CreateManagedBatch(Guid token, string batchName, Guid projectId, Guid batchId)
		{
			CheckToken(token);
			if (CurrentConfiguration.ManagedProjects.Union(CurrentConfiguration.SharedProjects) == null) 
				throw new FaultException(Engine.Babl.GetString("NoProjectsError"));
			var project = CurrentConfiguration.FindManagedProject(projectId) ??
				          CurrentConfiguration.FindSharedProject(projectId);
			if (project == null) throw new FaultException(Engine.Babl.GetString("NoProjectError"));
			var batchComment = Engine.Babl.GetString("BatchCreatedOn") + Environment.MachineName;
			var sharedPath = Path.Combine("Batches", project.Id.ToString(), batchId.ToString());
            if (!LockDirectory(token, sharedPath, true))
            {
                throw new FaultException(Engine.Babl.GetString("LockBatchError"));
            }
            var batch = new ManagedBatch(batchName, batchComment, batchId, project, CurrentConfiguration, ContentState.Complete)
            {
                Owner = GetCurrentUser(token)
            };
            Reporting.LogData(new ServerData(ActivityId.Create, project.Name, project.Id, batch.Id, batch.CurrentActivityName, batch.CurrentActivityStatusName, batch.ImageCount));
            Log(token, Engine.Babl.GetString("Create"), GetCurrentUser(token).Name, "", project.Name, batch.Name,
                batch.CurrentActivityName, batch.CurrentActivityStatusName);
            return batch;
		}

		/// <summary>
		/// Finds the batch in any project; an unknown id returns silently. On a remote-server
		/// setup, for any caller but the auto-sync user, the batch is marked Deleted, its state
		/// saved and its lock force-released. For a non-shared project the method ends there.
		/// Otherwise database rows are removed, child logs before the batch row, and then the files
		/// are deleted under mutexes.
		/// </summary>
		public void DeleteManagedBatch(Guid token, Guid batchId)
		{
			CheckToken(token);

			var projectList = CurrentConfiguration.ManagedProjects.Union(CurrentConfiguration.SharedProjects);
			if (projectList == null) throw new FaultException(Engine.Babl.GetString("NoProjectsError"));
			
			ManagedProject project = null;
			ManagedBatch batch = null;
			
			foreach (var p in projectList)
			{
				batch = p.Batches.FirstOrDefault(b => b.Id == batchId);
				if (batch != null)
				{
					project = p;
					break;
				}
			}
			// Past this point project is not null, because it is set in the same loop step that
			// finds the batch.
			if (batch == null) return;
			
			if (ManagedProjectServiceSettings.Settings.UseRemoteServer && token != User.AutoSyncUserId)
            {
                batch.ContentState = ContentState.Deleted;
                SaveManagedBatchState(token, batch);
                TryUnlockBatch(token, batch, true);
				if (!project.IsShared)
					return;
            }
            if (CurrentConfiguration.UseDb)
            {
                using (var connection = new OdbcConnection(CurrentConfiguration.ConnectionString))
                {
					connection.Open();
					var command = connection.CreateCommand();
					command.CommandText = "delete from logs where batch_guid=?";
					command.Parameters.Add("@batch_guid", OdbcType.Char, 36).Value = batchId.ToString();
					command.ExecuteNonQuery();
					command.Parameters.Clear();
					command.CommandText = "delete from batches where guid=?";
					command.Parameters.Add("@guid", OdbcType.Char, 36).Value = batchId.ToString();
					command.ExecuteNonQuery();
				}
			}

			var sharedPath = Path.Combine(CurrentConfiguration.RepositoryPath, "Batches", project.Id.ToString(), batchId.ToString());
			var remoteParent = Path.GetDirectoryName(sharedPath);
			var mutexName = batchId.ToString().ToLower();
			var mutexGlobalName = @"Global\" + mutexName;
			var mtxRights = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl, AccessControlType.Allow);
			var mtxAcl = new MutexSecurity();
			mtxAcl.AddAccessRule(mtxRights);
			
			var batchesMutexGlobalName = ManagedProjectServiceFacade.ReposType == ReposType.Service ?
				                             @"Global\ipsx-servicebatchlisting" :
				                             @"Global\ipsx-serverbatchlisting";
			
			// The per-batch mutex name is the lowercase batch id, the same name
			// LoadManagedBatchState and the lock helpers derive from the batch's lock path. The
			// listing mutex then keeps batch listings in other processes from running during the
			// delete.
			using (var mutex = new Mutex(false, mutexGlobalName, out _, mtxAcl))
			using (var listingMutex = new Mutex(false, batchesMutexGlobalName, out _, mtxAcl))
			{
				var mutexTaken = false;
				try
				{
					try
					{
						// The && means the listing mutex is awaited only after the batch mutex was
						// granted, each for up to 30 s. An AbandonedMutexException still grants
						// ownership, so the catch treats it as acquired.
						mutexTaken = mutex.WaitOne(30000, false) && listingMutex.WaitOne(30000, false);
						if (!mutexTaken) throw new TimeoutException(Engine.Babl.GetString("TimeoutMutexError"));
					}
					catch (AbandonedMutexException)
					{
						mutexTaken = true;
					}
					if (Directory.Exists(remoteParent))
					{
						// The prefix pattern catches the batch's sibling files, such as its
						// ".lock", ".stat" and ".error" files, which sit next to its folder rather
						// than inside it.
						foreach (var fileToDel in Directory.GetFiles(remoteParent, $"{batchId}*"))
						{
							if (!FileIO.TryDelete(fileToDel))
								throw new FaultException(Engine.Babl.GetString("DeleteFileError") + fileToDel);
						}
						if (!FileIO.TryDeleteDirectory(sharedPath, "*.*"))
							throw new FaultException(Engine.Babl.GetString("DeleteDirError") + sharedPath);
						// Clearing Parent detaches the batch from its project in memory once its
						// files are gone. For invoice projects a discard signal is dropped for the
						// batch through XtractFS.
						batch.Parent = null;
						if (batch.ProjectRef.Invoice) XtractFS.Instance.DropDiscardSignal(batchId);
					}
				}
				finally
				{
					if (mutexTaken)
					{
						mutex.ReleaseMutex();
						listingMutex.ReleaseMutex();
					}
				}
				// Reporting and the log line come after both mutexes are released, so this I/O is
				// not done while other processes wait on them.
				Reporting.LogData(new ServerData(ActivityId.Delete, project.Name, project.Id, batch.Id, batch.CurrentActivityName, batch.CurrentActivityStatusName, batch.ImageCount));
				Log(token, Engine.Babl.GetString("Delete"), GetCurrentUser(token).Name, "", project.Name, batch.Name, batch.CurrentActivityName,
					batch.CurrentActivityStatusName);
			}
		}

		public void SaveManagedBatchState(Guid token, ManagedBatch batch)
		{
			CheckToken(token);
			CurrentConfiguration.SaveManagedBatchState(batch);
		}

		/// <summary>
		/// Reads the content state under the batch-id mutex. That is the mutex DeleteManagedBatch
		/// and the batch lock helpers take, so the read never interleaves with those operations on
		/// the same batch. Waiting more than 30 s raises a TimeoutException.
		/// </summary>
		public ContentState LoadManagedBatchState(Guid token, ManagedBatch batch)
		{
			CheckToken(token);
			
			var mutexName = batch.Id.ToString().ToLower();
			var mutexGlobalName = @"Global\" + mutexName;

			var mtxRights = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl, AccessControlType.Allow);
			var mtxAcl = new MutexSecurity();
			mtxAcl.AddAccessRule(mtxRights);
			using (var mutex = new Mutex(false, mutexGlobalName, out bool createdNew, mtxAcl))
			{
				var mutexTaken = false;
                try
                {
                    try
                    {
                        mutexTaken = mutex.WaitOne(30000, false);
                        if (!mutexTaken) throw new TimeoutException(Engine.Babl.GetString("TimeoutMutexError"));
                    }
                    catch (AbandonedMutexException)
                    {
                        mutexTaken = true;
                    }
                    batch.ReadContentState(CurrentConfiguration);
                }
                finally
                {
                    if (mutexTaken)
                        mutex.ReleaseMutex();
                }
            }
			return batch.ContentState;
		}

		/// <summary>
		/// A batch without a project reference is ignored. Otherwise it is registered in its
		/// project's batch list, reported and written through the configuration.
		/// </summary>
		public void UpdateManagedBatch(Guid token, ManagedBatch managedBatch)
		{
			CheckToken(token);
			var project = managedBatch?.ProjectRef;
			if (project == null) return; // nothing to save
			project.Batches.AddBatch(managedBatch);
			Reporting.LogData(new ServerData(ActivityId.Update, project.Name, project.Id, managedBatch.Id, managedBatch.CurrentActivityName, managedBatch.CurrentActivityStatusName, managedBatch.ImageCount));
			managedBatch.Write(CurrentConfiguration);
		}

		/// <summary>
		/// Records a move to the named activity, which must exist in the project. With sequenced,
		/// the current activity is first logged Complete unless it already is. When the current
		/// activity is a capture and the target is an export, the activity after it is also logged
		/// Idle then Complete. A Complete status is preceded by an Idle entry: target Complete logs
		/// Idle then Complete, and any other status logs one entry.
		/// </summary>
		public void UpdateManagedBatch(Guid token, ManagedBatch managedBatch, ActivityStatus status, Guid userId, string comment, string activity, bool sequenced)
		{
			CheckToken(token);
			var project = managedBatch?.ProjectRef;
			if (project == null) return; // nothing to save
			var activ = project.Activities.GetActivity(activity);
			if (activ == null) throw new FaultException("No such activity");
			project.Batches.AddBatch(managedBatch);
			if (sequenced)
			{
				// force exit of development so export is possible
				var actDev = managedBatch.CurrentActivity;
				if (managedBatch.CurrentActivityStatus != ActivityStatus.Complete)
					managedBatch.Log(managedBatch.CurrentActivity, ActivityStatus.Complete, userId, comment);
				var actExp = project.Activities.NextActivity(actDev);
				if (actDev.IsCapture && activ.IsExportation)
				{
					managedBatch.Log(actExp, ActivityStatus.Idle, userId, comment);
					managedBatch.Log(actExp, ActivityStatus.Complete, userId, comment);
				}
			}
			if (status == ActivityStatus.Complete) managedBatch.Log(activ, ActivityStatus.Idle, userId, comment);
			managedBatch.Log(activ, status, userId, comment);
			Reporting.LogData(new ServerData(ActivityId.Update, project.Name, project.Id, managedBatch.Id, managedBatch.CurrentActivityName, managedBatch.CurrentActivityStatusName, managedBatch.ImageCount));
			managedBatch.Write(CurrentConfiguration);
		}

		/// <summary>
		/// With nextActivity the batch moves to the activity after its current one. The current
		/// activity is closed as Complete only when its status is Idle. The following activity then
		/// gets an Idle entry before a Complete status, or a single entry for any other status.
		/// Without nextActivity one entry is logged on the current activity. Nothing is reported
		/// here, unlike the other overloads.
		/// </summary>
		public void UpdateManagedBatch(Guid token, 
		                               ManagedBatch managedBatch, 
		                               ActivityStatus status, 
		                               Guid userId, 
		                               string comment, 
		                               bool nextActivity)
		{
			CheckToken(token);
			var project = managedBatch?.ProjectRef;
			if (project == null) return; // nothing to save
			var currentActivity = managedBatch.CurrentActivity;
			if (nextActivity)
			{
				var followingActivity = project.Activities.NextActivity(currentActivity);
				if (managedBatch.CurrentActivityStatus == ActivityStatus.Idle)
					managedBatch.Log(currentActivity, ActivityStatus.Complete, userId, comment);
				if (status == ActivityStatus.Complete)
					managedBatch.Log(followingActivity, ActivityStatus.Idle, userId, comment);
				managedBatch.Log(followingActivity, status, userId, comment);
			}
			else managedBatch.Log(currentActivity, status, userId, comment);
			managedBatch.Write(CurrentConfiguration);
		}

		/// <summary>
		/// Finds the project among managed and shared projects. It then takes the per-project mutex
		/// and the project listing mutex, 30 s each, with an abandoned mutex counted as acquired.
		/// Under the Projects folder it deletes the sibling files starting with the id and then the
		/// folder, and removes the project from the configuration. Any failed delete raises a fault
		/// before the project is removed.
		/// </summary>
		public void DeleteManagedProject(Guid token, Guid projectId)
		{
			CheckToken(token);
			var projectList = CurrentConfiguration.ManagedProjects.Union(CurrentConfiguration.SharedProjects);
			if (projectList == null) throw new FaultException(Engine.Babl.GetString("NoProjectsError"));
			var project = projectList.FirstOrDefault(p => p.Id == projectId);
			if (project == null) throw new FaultException(Engine.Babl.GetString("NoCurrentProjectError"));
			
			var mutexName = project.Id.ToString().ToLower();
			var mutexGlobalName = "Global\\" + mutexName;
			var mtxRights = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl, AccessControlType.Allow);
			var mtxAcl = new MutexSecurity();
			mtxAcl.AddAccessRule(mtxRights);
			using (var mutex = new Mutex(false, mutexGlobalName, out var createdNew, mtxAcl))
			using (var listingMutex = new Mutex(false, "Global\\ipsx-projectlisting", out createdNew, mtxAcl))
			{
				var mutexTaken = false;
				try
				{
					try
					{
						mutexTaken = mutex.WaitOne(30000, false) && listingMutex.WaitOne(30000, false);
						if (!mutexTaken) throw new TimeoutException(Engine.Babl.GetString("TimeoutMutexError"));
					}
					catch (AbandonedMutexException)
					{
						mutexTaken = true;
					}
					// Appending "" turns the Guid into its string form for Path.Combine.
					var localPath = Path.Combine(CurrentConfiguration.RepositoryPath, "Projects", project.Id + "");
					var localParent = Path.GetDirectoryName(localPath);
					var localFileName = project.Id + "*";
					if (Directory.Exists(localParent))
					{
						foreach (var fis in Directory.GetFiles(localParent, localFileName))
						{
							if (!FileIO.TryDelete(fis))
								throw new FaultException(Engine.Babl.GetString("DeleteFileError") + fis); 
						}

						if (!FileIO.TryDeleteDirectory(localPath, "*.*"))
							throw new FaultException(Engine.Babl.GetString("DeleteDirError") + localPath);
					}
					CurrentConfiguration.RemoveProject(project);
				}
				finally
				{
					if (mutexTaken)
					{
						mutex.ReleaseMutex();
						listingMutex.ReleaseMutex();
					}
				}
			}
			// CurrentManagedProject is cleared only when it is the project just deleted; a failed
			// delete throws before this point and keeps it.
			if (CurrentManagedProject == null) return;
			if (project.Id == CurrentManagedProject.Id) CurrentManagedProject = null;
		}

		/// <summary>
		/// Same sequence as DeleteManagedProject, restricted to shared projects, with the
		/// SharedProjects folder and the shared-project listing mutex.
		/// </summary>
		public void DeleteSharedProject(Guid token, Guid sharedProjectId)
		{
			CheckToken(token);
			var projectList = CurrentConfiguration.SharedProjects;
			if (projectList == null) throw new FaultException(Engine.Babl.GetString("NoProjectsError"));
			var project = projectList.FirstOrDefault(p => p.Id == sharedProjectId);
			if (project == null) throw new FaultException(Engine.Babl.GetString("NoCurrentProjectError"));
			
			var mutexName = project.Id.ToString().ToLower();
			var mutexGlobalName = "Global\\" + mutexName;
			var mtxRights = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl, AccessControlType.Allow);
			var mtxAcl = new MutexSecurity();
			mtxAcl.AddAccessRule(mtxRights);
			using (var mutex = new Mutex(false, mutexGlobalName, out var createdNew, mtxAcl))
			using (var listingMutex = new Mutex(false, "Global\\ipsx-sharedprojectlisting", out createdNew, mtxAcl))
            {
	            var mutexTaken = false;
	            try
	            {
		            try
		            {
			            mutexTaken = mutex.WaitOne(30000, false) && listingMutex.WaitOne(30000, false);
			            if (!mutexTaken) throw new TimeoutException(Engine.Babl.GetString("TimeoutMutexError"));
		            }
		            catch (AbandonedMutexException)
		            {
			            mutexTaken = true;
		            }
		            var localPath = Path.Combine(CurrentConfiguration.RepositoryPath, "SharedProjects", project.Id + "");
		            var localParent = Path.GetDirectoryName(localPath);
		            var localFileName = project.Id + "*";
		            if (Directory.Exists(localParent))
		            {
			            foreach (var fis in Directory.GetFiles(localParent, localFileName))
			            {
				            if (!FileIO.TryDelete(fis))
								throw new FaultException(Engine.Babl.GetString("DeleteFileError") + fis);
			            }

			            if (!FileIO.TryDeleteDirectory(localPath, "*.*"))
							throw new FaultException(Engine.Babl.GetString("DeleteDirError") + localPath);
		            }
		            CurrentConfiguration.RemoveProject(project);
	            }
	            finally
	            {
		            if (mutexTaken)
		            {
			            mutex.ReleaseMutex();
			            listingMutex.ReleaseMutex();
		            }
                }
            }
            if (CurrentSharedProject == null) return;
            if (project.Id == CurrentSharedProject.Id) CurrentSharedProject = null;
        }

        /// <summary>
        /// Compares the MD5 of a local file with that of a repository file; the token is checked
        /// inside GetFingerPrint. If either fingerprint is empty, because a file is missing or
        /// unreadable, it answers false, so UploadSync uploads when in doubt.
        /// </summary>
        public bool FileEqualsSync(Guid token, 
		                           string localPath,
		                           string remotePath)
		{
			var localFingerPrint = ComputeFingerPrint(localPath);
			if (string.IsNullOrEmpty(localFingerPrint)) return false;
			var remoteFingerPrint = GetFingerPrint(token, remotePath);
			if (string.IsNullOrEmpty(remoteFingerPrint)) return false;
			return string.Equals(localFingerPrint, remoteFingerPrint);
		}

		/// <summary>
		/// Skips the transfer when both fingerprints match; otherwise it reads the whole local file
		/// into memory and sends it through Upload, which closes that memory stream.
		/// </summary>
		public void UploadSync(Guid token, string localSource, string remoteDestination)
		{
			if (FileEqualsSync(token, localSource, remoteDestination)) return;
			var readBuffer = File.ReadAllBytes(localSource);
			var data = new UploadData(token, remoteDestination, new MemoryStream(readBuffer));
			Upload(data);
		}

		/// <summary>
		/// The mutex name is the file name without extension, lowercased. For
		/// "&lt;repo&gt;\Batches\p\b.stat" that is "b", the same name the batch-id and lock helpers
		/// use. It returns an empty string for a missing file and the first line otherwise; a
		/// zero-byte file gives null. A wait over 30 s raises a TimeoutException.
		/// </summary>
		private static string MutexedReadLine(string filePath)
		{
			var mutexName = Path.GetFileNameWithoutExtension(filePath).ToLower();
			var mutexGlobalName = @"Global\" + mutexName;

			var mtxRights = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl, AccessControlType.Allow);
			var mtxAcl = new MutexSecurity();
			mtxAcl.AddAccessRule(mtxRights);
			using (var mutex = new Mutex(false, mutexGlobalName, out _, mtxAcl))
			{
				var mutexTaken = false;
				try
				{
					try
					{
						mutexTaken = mutex.WaitOne(30000, false);
						if (!mutexTaken) throw new TimeoutException(Engine.Babl.GetString("TimeoutMutexError"));
					}
					catch (AbandonedMutexException)
					{
						mutexTaken = true;
					}
					if (!File.Exists(filePath)) return string.Empty;
					using (var fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read))
					{
						using (var reader = new StreamReader(fileStream))
						{
							return reader.ReadLine();
						}
					}
				}
				finally
				{
					if (mutexTaken)
						mutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// FileMode.Create replaces any previous content with the single line and a newline. The
		/// file then grants Everyone full control. Every exception, a mutex timeout included, is
		/// swallowed, so callers cannot tell whether the line was written.
		/// </summary>
		private static void MutexedWriteLine(string filePath, string line)
		{
			var mutexName = Path.GetFileNameWithoutExtension(filePath).ToLower();
			var mutexGlobalName = @"Global\" + mutexName;

			var mtxRights = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl, AccessControlType.Allow);
			var mtxAcl = new MutexSecurity();
			mtxAcl.AddAccessRule(mtxRights);
			
			using (var mutex = new Mutex(false, mutexGlobalName, out _, mtxAcl))
			{
				var mutexTaken = false;
				try
				{
					try
					{
						mutexTaken = mutex.WaitOne(30000, false);
						if (!mutexTaken) throw new TimeoutException(Engine.Babl.GetString("TimeoutMutexError"));
					}
					catch (AbandonedMutexException)
					{
						mutexTaken = true;
					}
					using (var fileStream = File.Open(filePath, FileMode.Create, FileAccess.Write))
					{
						using (var writer = new StreamWriter(fileStream))
						{
							writer.WriteLine(line);
						}
					}
					// For .NET 4 :
					var security = new FileSecurity();
					var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
					security.AddAccessRule(
						new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
					File.SetAccessControl(filePath, security);
				}
				catch (Exception)
				{
					// ignored
				}
				finally
				{
					if (mutexTaken)
						mutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// A value above its maximum is ignored. Otherwise the stats are stored as "value/max", for
		/// example 3 of 10 as "3/10". With a database the row keyed by the batch id is deleted and
		/// inserted again. Without one the text goes to the batch's ".stat" file. The stat path is
		/// computed before the branch, so a batch found in no project raises the "no directory"
		/// fault in both modes.
		/// </summary>
		public void UpdateManagedBatchStats(Guid token, 
                                            ManagedBatch managedBatch, 
                                            int completionMax, 
                                            int completionValue)
        {
	        CheckToken(token);
	        if (completionValue > completionMax) return;

            var batchPath = GetBatchPath(managedBatch.Id);
	        var statPath = GetStatPath(batchPath);
	        var data = $"{completionValue}/{completionMax}";
	        if (CurrentConfiguration.UseDb)
	        {
		        using (var connection = new OdbcConnection(CurrentConfiguration.ConnectionString))
		        {
			        connection.Open();
			        var command = connection.CreateCommand();
			        command.CommandText = "delete from stats where batch_guid=?";
			        command.Parameters.Add("@path", OdbcType.VarChar, 260).Value = managedBatch.Id.ToString();
			        command.ExecuteNonQuery();
			        command.Parameters.Clear();
			        command.CommandText = "insert into stats(batch_guid, data) values(?, ?)";
			        command.Parameters.Add("@path", OdbcType.VarChar, 260).Value = managedBatch.Id.ToString();
			        command.Parameters.Add("@data", OdbcType.VarChar, 100).Value = data;
			        command.ExecuteNonQuery();
		        }
	        }
	        else
	        {
		        MutexedWriteLine(statPath, data);
	        }
		}

		/// <summary>
		/// Lists every file under the folder, subfolders included, as paths relative to it. It
		/// returns null when the folder does not exist, and any listing error becomes a
		/// FaultException carrying its message.
		/// </summary>
		public string[] ListContentDir(Guid token, string directoryPath)
        {
            CheckToken(token);
            var fullPath = GetAbsolutePath(directoryPath);
            if (!Directory.Exists(fullPath))
                return null;
            try
            {
	            var files = Directory.GetFiles(fullPath, "*", SearchOption.AllDirectories)
		            .Select(f => MakeRelativePath(fullPath, f))
		            .ToArray();
	            return files;
            }
            catch (Exception e)
            {
	            throw new FaultException(string.Format(Engine.Babl.GetString("GetListError"), e.Message));
            }
        }

		/// <summary>
		/// The path goes through GetAbsolutePath's checks. The result of TryDelete is not returned,
		/// so the caller cannot see whether the file was removed.
		/// </summary>
		public void DeleteFile(Guid token, string path)
		{
			CheckToken(token);
			var fullPath = GetAbsolutePath(path);
			FileIO.TryDelete(fullPath);
		}

        /// <summary>
        /// Same as the other overload, with a search pattern applied at every depth.
        /// </summary>
        public string[] ListContentDir(Guid token, string directoryPath, string searchPattern)
        {
            CheckToken(token);
            var fullPath = GetAbsolutePath(directoryPath);
            if (!Directory.Exists(fullPath))
                return null;
            try
            {
	            var files = Directory.GetFiles(fullPath, searchPattern, SearchOption.AllDirectories)
		            .Select(f => MakeRelativePath(fullPath, f))
		            .ToArray();
	            return files;
            }
            catch (Exception e)
            {
                throw new FaultException(string.Format(Engine.Babl.GetString("GetListError"), e.Message));
            }
        }

        /// <summary>
        /// These four helpers give paths relative to the repository root; GetAbsolutePath and its
        /// suffix helpers turn them into files.
        /// </summary>
        private static string GetManagedProjectPath(ManagedProject project)
        {
            return Path.Combine("Projects", project.Id.ToString());
        }

        private static string GetManagedProjectPath(Guid projectId)
        {
            return Path.Combine("Projects", projectId.ToString());
        }

        private static string GetSharedProjectPath(ManagedProject project)
        {
            return Path.Combine("SharedProjects", project.Id.ToString());
        }

        private static string GetSharedProjectPath(Guid projectId)
        {
            return Path.Combine("SharedProjects", projectId.ToString());
        }

		/// <summary>
		/// Returns the first project, managed before shared, whose batch snapshot holds the id, or
		/// Guid.Empty when none does. LockedToArray gives a copy to search.
		/// </summary>
		private Guid GetBatchProjectId(Guid batchId)
		{
			var projectList = CurrentConfiguration.ManagedProjects.Union(CurrentConfiguration.SharedProjects);
			if (projectList == null) throw new FaultException(Engine.Babl.GetString("NoProjectsError"));
			foreach (var project in projectList)
				if (project.Batches.LockedToArray().FirstOrDefault(b => b.Id == batchId) != null)
					return project.Id;
			return Guid.Empty;
		}

		/// <summary>
		/// Returns null for a batch in no project. Callers that pass this straight to the path
		/// helpers then get the "no directory" fault from GetAbsolutePath.
		/// </summary>
		private string GetBatchPath(Guid batchId)
		{
			var projId = GetBatchProjectId(batchId);
			return projId == Guid.Empty ? null : Path.Combine("Batches", projId.ToString(), batchId.ToString());
		}

		/// <summary>
		/// Uses the same file-name mutex rule as MutexedReadLine, so "...\id.lock" is serialized
		/// with every other holder of that id's mutex. A 30 s timeout returns false without calling
		/// method and without throwing. The mutex is released in the finally even when method
		/// throws.
		/// </summary>
		public bool MutexedExecute(Func<Guid, string, bool> method, Guid token, string path)
		{
			var mutexName = Path.GetFileNameWithoutExtension(path).ToLower();
			var mutexGlobalName = @"Global\" + mutexName;

			var mtxRights = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				MutexRights.FullControl, AccessControlType.Allow);
			var mtxAcl = new MutexSecurity();
			mtxAcl.AddAccessRule(mtxRights);
			using (var mutex = new Mutex(false, mutexGlobalName, out var createdNew, mtxAcl))
			{
				var mutexTaken = false;
				try
				{
					try
					{
						mutexTaken = mutex.WaitOne(30000, false);
					}
					catch (AbandonedMutexException)
					{
						mutexTaken = true;
					}
					// Do the work
					return mutexTaken && method(token, path);
				}
				finally
				{
					if (mutexTaken)
						mutex.ReleaseMutex();
				}
			}
		}

		public bool CanUnlockBatch(Guid token, Guid batchId)
		{
			CheckToken(token);
			var path = GetBatchPath(batchId);
			return CanUnlockDirectory(token, path);
		}

		/// <summary>
		/// Unlike CanUnlockBatch, an unknown batch returns false here, because the null path is
		/// tested before any lock lookup.
		/// </summary>
		public bool CanLockBatch(Guid token, Guid batchId)
		{
			CheckToken(token);
			var path = GetBatchPath(batchId);
			return !string.IsNullOrEmpty(path) && CanLockDirectory(token, path, true);
		}

		/// <summary>
		/// Resolves the batch's project and delegates; the token is checked by the overload that
		/// receives the project id.
		/// </summary>
		public bool TryLockBatch(Guid token, ManagedBatch batch)
		{
			var projectId = GetBatchProjectId(batch.Id);
			return TryLockBatch(token, projectId, batch);
		}

		/// <summary>
		/// On success the owner is cleared in memory; with force the lock is removed whoever holds
		/// it.
		/// </summary>
		public bool TryUnlockBatch(Guid token, ManagedBatch batch, bool force)
		{
			CheckToken(token);
			var path = GetBatchPath(batch.Id);
			if (!UnlockDirectory(token, path, force)) return false;
			batch.Owner = null;
			return true;
		}

		/// <summary>
		/// Always takes an exclusive lock on the batch folder path, then records the caller as
		/// owner; a refused lock leaves Owner unchanged.
		/// </summary>
		public bool TryLockBatch(Guid token, Guid projectId, ManagedBatch batch)
		{
			CheckToken(token);
			var path = Path.Combine("Batches", projectId.ToString(), batch.Id.ToString());
			if (!LockDirectory(token, path, true)) return false;
			batch.Owner = GetCurrentUser(token);
			return true;
		}

		public bool TryUnlockBatch(Guid token, Guid projectId, ManagedBatch batch, bool force)
		{
			CheckToken(token);
			var path = Path.Combine("Batches", projectId.ToString(), batch.Id.ToString());
			if (!UnlockDirectory(token, path, force)) return false;
			batch.Owner = null;
			return true;
		}

		/// <summary>
		/// Checks only the Projects path; shared projects are not looked at by this method or by
		/// CanLockProject.
		/// </summary>
		public bool CanUnlockProject(Guid token, Guid projectId)
		{
			CheckToken(token);
			var path = GetManagedProjectPath(projectId);
			return CanUnlockDirectory(token, path);
		}

		public bool CanLockProject(Guid token, Guid projectId, bool exclusive)
		{
			CheckToken(token);
			var path = GetManagedProjectPath(projectId);
			return CanLockDirectory(token, path, exclusive);
		}

		/// <summary>
		/// Owner is set to the caller after a successful lock in either mode, shared or exclusive.
		/// </summary>
		public bool TryLockManagedProject(Guid token, ManagedProject project, bool exclusive)
		{
			CheckToken(token);
			var path = GetManagedProjectPath(project);
			if (!LockDirectory(token, path, exclusive)) return false;
			project.Owner = GetCurrentUser(token);
			return true;
		}

		/// <summary>
		/// Picks the lock path from IsShared, so it can release shared projects too.
		/// </summary>
		public bool TryUnlockManagedProject(Guid token, ManagedProject project, bool force)
		{
			CheckToken(token);
			var path = project.IsShared ? GetSharedProjectPath(project) : GetManagedProjectPath(project);
			if (!UnlockDirectory(token, path, force)) return false;
			project.Owner = null;
			return true;
		}

		/// <summary>
		/// Releases lock files directly under the Projects folder; see UnlockAllDirectories for
		/// which ones go.
		/// </summary>
		public bool TryUnlockAllManagedProjects(Guid token, bool force)
		{
			CheckToken(token);
			return UnlockAllDirectories(token, "Projects", force);
		}

		public bool TryLockSharedProject(Guid token, ManagedProject project, bool exclusive)
		{
			CheckToken(token);
			var path = GetSharedProjectPath(project);
			if (!LockDirectory(token, path, exclusive)) return false;
			project.Owner = GetCurrentUser(token);
			return true;
		}

		public bool TryUnlockSharedProject(Guid token, ManagedProject project, bool force)
		{
			CheckToken(token);
			var path = GetSharedProjectPath(project);
			if (!UnlockDirectory(token, path, force)) return false;
			project.Owner = null;
			return true;
		}

		public bool TryUnlockAllSharedProjects(Guid token, bool force)
		{
			CheckToken(token);
			return UnlockAllDirectories(token, "SharedProjects", force);
		}

		/// <summary>
		/// An empty message is ignored. Otherwise it is written as "Projects\&lt;id&gt;.error",
		/// replacing any previous error, and write failures are swallowed by MutexedWriteLine.
		/// </summary>
		public void SetManagedProjectError(Guid token, Guid projectId, string error)
		{
			CheckToken(token);
			if (string.IsNullOrEmpty(error)) return;
			var path = GetManagedProjectPath(projectId);
			MutexedWriteLine(GetErrorPath(path), error);
		}

		public void SetSharedProjectError(Guid token, Guid projectId, string error)
		{
			CheckToken(token);
			if (string.IsNullOrEmpty(error)) return;
			var path = GetSharedProjectPath(projectId);
			MutexedWriteLine(GetErrorPath(path), error);
		}

		/// <summary>
		/// Returns an empty string when no error file exists. With delete the file is removed after
		/// reading, and the result of that removal is ignored.
		/// </summary>
		public string GetManagedProjectError(Guid token, Guid projectId, bool delete = false)
		{
			CheckToken(token);
			var path = GetManagedProjectPath(projectId);
			var errorPath = GetErrorPath(path);
			var error = MutexedReadLine(errorPath);
			if (delete) FileIO.TryDelete(errorPath);
			return error;
		}

		public string GetSharedProjectError(Guid token, Guid projectId, bool delete = false)
		{
			CheckToken(token);
			var path = GetSharedProjectPath(projectId);
			var errorPath = GetErrorPath(path);
			var error = MutexedReadLine(errorPath);
			if (delete) FileIO.TryDelete(errorPath);
			return error;
		}

		/// <summary>
		/// Returns null for an unknown token; every caller here has already passed CheckToken with
		/// the same token.
		/// </summary>
		private User GetCurrentUser(Guid token)
		{
			return CurrentConfiguration.FindUser(token);
		}
		
		/// <summary>
		/// Tells whether LockDirectory would probably succeed, without writing anything. Without a
		/// database, a missing lock file means free. For an exclusive request, an unowned lock must
		/// be shared by the caller alone, and an owned one must belong to the caller. A shared
		/// request is allowed whenever nobody owns the lock exclusively.
		/// </summary>
		private bool CanLockDirectory(Guid token, string directoryPath, bool exclusive)
		{
			var path = GetLockPath(directoryPath);
			return MutexedExecute((t, p) =>
			{
				// With the database the lock is a row of locks, read below (none: nobody holds it).
				if (!CurrentConfiguration.UseDb && !File.Exists(p)) return true;
				var lockData = new LockData();
				lockData.Read(p, CurrentConfiguration);
				if (exclusive)
				{
					// I can lock if nobody is shared or if I am the one who did the shared lock
					return !lockData.IsOwned ? lockData.IsSharedOnlyBy(t) : lockData.IsOwnedBy(t);
				}
				else
				{
					// I can lock unless somebody put an exclusive lock
					return !lockData.IsOwned;
				}
			}, token, path);
		}

		/// <summary>
		/// Read returning false means no lock exists yet, and the caller then takes it in the
		/// requested mode. Otherwise an exclusive request needs the caller to be the sole sharer or
		/// the owner, and a shared request is refused only when another token owns it exclusively.
		/// The result is that of the write to file or database.
		/// </summary>
		private bool LockDirectory(Guid token, string directoryPath, bool exclusive)
		{
			var path = GetLockPath(directoryPath);
			return MutexedExecute((t, p) =>
			{
				var lockData = new LockData();
				if (lockData.Read(p, CurrentConfiguration))
				{
					if (exclusive)
					{
						// I can lock if nobody is shared or if I am the one who did the lock
						if (lockData.IsSharedOnlyBy(t) || lockData.IsOwnedBy(t)) lockData.SetMine(t);
						else return false;
					}
					else
					{
						// I can lock unless somebody put an exclusive lock
						if (lockData.IsOwned && !lockData.IsOwnedBy(t)) return false;
						lockData.Share(t);
					}
				}
				else
				{
					if (exclusive) lockData.SetMine(t);
					else lockData.Share(t);
				}
				return lockData.Write(p, CurrentConfiguration);
			}, token, path);
		}

		/// <summary>
		/// No lock at all means the caller may unlock. Otherwise a lock that is only shared, or one
		/// the caller owns, may be released.
		/// </summary>
		private bool CanUnlockDirectory(Guid token, string directoryPath)
		{
			var path = GetLockPath(directoryPath);
			return MutexedExecute((t, p) =>
			{
				var lockData = new LockData();
				if (!lockData.Read(p, CurrentConfiguration)) return true; // Nothing to unlock
				return !lockData.IsOwned || lockData.IsOwnedBy(t);
			}, token, path);
		}

		/// <summary>
		/// With a database the lock row is keyed by the folder id, taken from the lock file name:
		/// "...\id.lock" gives "id". The row is deleted and true is returned however many rows
		/// matched. Without a database the lock file is deleted with retries.
		/// </summary>
		private bool RemoveLock(string path)
		{
			if (CurrentConfiguration.UseDb)
			{
				var guid = Path.GetFileNameWithoutExtension(path);
				using (var connection = new OdbcConnection(CurrentConfiguration.ConnectionString))
				{
					connection.Open();
					var command = connection.CreateCommand();
					command.CommandText = "delete from locks where guid=?";
					command.Parameters.Add("@guid", OdbcType.Char, 36).Value = guid;
					command.ExecuteNonQuery();
					return true;
				}
			}
			else return FileIO.TryDeleteWithRetry(path, "RemoveLock delete " + path);
		}

		/// <summary>
		/// The mutex name comes from the folder name, for example "projects", so only all-unlock
		/// calls on the same folder serialize with each other. Without force, locks owned by
		/// another token are kept. A shared lock has the caller removed and is rewritten if still
		/// valid. The rest, including the caller's own locks and every lock under force, are
		/// removed only when more than 10 s old.
		/// </summary>
		private bool UnlockAllDirectories(Guid token, string directoryPath, bool force)
		{
			var path = GetAbsolutePath(directoryPath);
			return MutexedExecute((t, p) =>
			{
				IEnumerable<string> locks;
				try
				{
					// With the database the locks are rows of locks, named as the folders' lock files would be.
					locks = CurrentConfiguration.UseDb
						? Directory.EnumerateDirectories(p).Select(d => d + ".lock")
						: Directory.EnumerateFiles(p, "*.lock", SearchOption.TopDirectoryOnly);
				}
				catch (Exception)
				{
					// A folder that cannot be listed gives false; the locks already visited are
					// unaffected because none has been processed yet.
					return false;
				}
				foreach (var l in locks)
				{
					if (!force)
					{
						var lockData = new LockData();
						if (lockData.Read(l, CurrentConfiguration))
						{
							if (lockData.IsOwned)
							{
								if (!lockData.IsOwnedBy(t)) continue;
							}
							else
							{
								lockData.UnShare(t);
								if (lockData.IsOk)
								{
									lockData.Write(l, CurrentConfiguration);
									continue;
								}
							}
						}
					}
					// Remove locks older than 10 s (a row of the database has no file, whose time reads as 1601)
					var localTime = new FileInfo(l);
					var lastTime = localTime.LastWriteTime;
					if ((DateTime.Now - lastTime).TotalSeconds > 10) RemoveLock(l);
				}
				return true;
			}, token, path);
		}

		/// <summary>
		/// With force the lock is removed outright. Otherwise another token's exclusive lock
		/// refuses. A shared lock drops the caller and is rewritten while still valid, and is
		/// removed once it is not. The caller's own exclusive lock, or no lock at all, ends in
		/// RemoveLock.
		/// </summary>
		private bool UnlockDirectory(Guid token, string directoryPath, bool force)
		{
			var path = GetLockPath(directoryPath);
			return MutexedExecute((t, p) =>
			{
				if (force) return RemoveLock(p);
				var lockData = new LockData();
				if (lockData.Read(p, CurrentConfiguration))
				{
					if (lockData.IsOwned)
					{
						if (!lockData.IsOwnedBy(t)) return false;
					}
					else
					{
						lockData.UnShare(t);
						if (lockData.IsOk) return lockData.Write(p, CurrentConfiguration);
					}
				}
				return RemoveLock(p);
			}, token, path);
		}

		/// <summary>
		/// Resolves the account from the given name, auto-login fallbacks and background
		/// identities, then checks status, domain or password, and the administrator-only rule. In
		/// the interactive client it also records the user as current, stores the auto-login name
		/// and writes the client-id file. It throws a plain Exception with a localized message on
		/// each refusal.
		/// </summary>
		public User Authenticate(string username, string password, bool interactive = true)
		{
			var windows = false;
			var autoLogged = false;
			// True when no auto-logged user is stored, or when there are no user settings; only in
			// this mode may username be empty.
			var runtimeMode = string.IsNullOrEmpty(UserSettings.Current?.AutoLoggedUser);
			if (!runtimeMode && string.IsNullOrEmpty(username))
				throw new Exception(Engine.Babl.GetString("NoUsernameError"));
			if (CurrentConfiguration == null) throw new FaultException(Engine.Babl.GetString("NoConfigError"));
			var currentHost = string.Empty;
			try
			{
				currentHost = Dns.GetHostName();
			}
			catch
			{
				// ignored
			}

			var name = username;
			var domain = "";
			// "DOMAIN\name" selects a Windows account. With more backslashes, the first segment is
			// the domain and the second the name, so "a\b\c" gives domain "a" and name "b".
			if (!string.IsNullOrEmpty(username) && username.Contains('\\'))
			{
				var userParts = username.Split('\\');
				name = userParts[1];
				domain = userParts[0];
				windows = true;
			}
			User user = null;
			// In background processing the host name maps to the server or automatic user, and the
			// auto-sync user's name maps to that user. Password is replaced with the stored value,
			// so the non-interactive equality check below passes.
			if (GlobalContext.BackgroundProcessing)
			{
				if (string.Equals(username, currentHost, StringComparison.InvariantCultureIgnoreCase))
				{
					user = ManagedProjectServiceFacade.ReposType == ReposType.Service ? User.ServerUser : User.AutomaticUser;
					password = user.Password;
				}
				else if (string.Equals(username, User.AutoSyncUser.Name, StringComparison.InvariantCultureIgnoreCase))
				{
					user = User.AutoSyncUser;
					password = user.Password;
				}
			}
			if (user == null) user = CurrentConfiguration.FindUser(name, domain);
			// Fallback order: the named user, then "guest", then the current Windows account when
			// the earlier result is missing or inactive. Reaching the Windows account sets
			// autoLogged and switches to the Windows check.
			if (runtimeMode)
			{
				// AutoLogin
				if (user == null) user = CurrentConfiguration.FindUser("guest", "");
				if (user == null || user.Status == UserStatus.Inactive)
				{
					autoLogged = true;
					user = CurrentConfiguration.FindUser(Environment.UserName, Environment.UserDomainName);
					if (user != null)
					{
						windows = true;
						name = user.Name;
					}
				}
			}
			if (user == null) throw new Exception(Engine.Babl.GetString("UserUnknownError"));
			if (user.Status == UserStatus.Inactive)
				throw new Exception(string.Format(Engine.Babl.GetString("InactiveUserError"), user.Name));
			bool pwdMatch;
			// Windows accounts are not checked by password. They are accepted only in background
			// processing or when the name matches the process's own user, and the domain must
			// match the machine's user domain. That domain is the user's stored one when
			// auto-logged, otherwise the typed one.
			if (windows)
			{
				if (GlobalContext.BackgroundProcessing || string.Equals(name, Environment.UserName, StringComparison.InvariantCultureIgnoreCase))
				{
					var userDomain = autoLogged ? user.Domain : domain;
					if (string.IsNullOrEmpty(Environment.UserDomainName))
						throw new Exception(Engine.Babl.GetString("NoDomainError"));
					if (!string.Equals(userDomain, Environment.UserDomainName, StringComparison.InvariantCultureIgnoreCase))
						throw new Exception(string.Format(Engine.Babl.GetString("WrongDomainError"), userDomain,
							Environment.UserDomainName));
					pwdMatch = true;
				}
				else
				{
					// Only a user can log another account ('Run As' Window Option)
					throw new Exception(Engine.Babl.GetString("WrongUserError"));
				}
			}
			else
			{
				// Interactive logins check the password through Crypto, with the shared-password
				// rule for remote users. Non-interactive callers must pass the stored password
				// value itself.
				pwdMatch = interactive
					? (user.IsRemote ? Crypto.CheckSharedPassword(password, user.Password) :
						 Crypto.CheckUserPwd(password, user.Password))
					: user.Password == password;
			}
			if (!pwdMatch) throw new Exception(Engine.Babl.GetString("WrongPwd"));
			if (SecurityManager.AdministratorOnly)
			{
				var permissions = CurrentConfiguration.GetUserPermissions(user);
				if (!permissions.Contains("Administrate"))
					throw new Exception(Engine.Babl.GetString("UnauthorizedAccess"));
			}
			// Only the interactive client updates global state. Admin users store an empty
			// auto-login name, so the next start does not log them in automatically, and others
			// store "domain\name" or "name". SetClientId then passes the user id as the token.
			if (!GlobalContext.BackgroundProcessing)
			{
				ProjectManager.CurrentUser = user;
				var autoLoggedUser = string.Empty;
				if (!User.IsAdminUser(user.Id))
				{
					autoLoggedUser = user.Name;
					if (!string.IsNullOrEmpty(user.Domain))
						autoLoggedUser = user.Domain + "\\" + autoLoggedUser;
				}
				if (UserSettings.Current != null)
					UserSettings.Current.AutoLoggedUser = autoLoggedUser;
				SetClientId(user.Id, false);
			}
			// LastUpdated is stamped with local time here, while CheckToken stamps UTC.
			user.LastUpdated = DateTime.Now;
			return user;
		}
	}
}
