/*
 * Lets the user choose input folders or files, then feeds the matching files one image at a time
 * into the global stream and disposes of them at the end. InputFile.Configure shows a folder or
 * file dialog and stores the choice in InputFileSettings, and Begin wraps those settings in an
 * InputFileContext. Run, Abort and End are forwarded to that context. On its first Run the context
 * evaluates paths, optionally narrows the input to a subfolder named by a signal file, clears old
 * cache folders and fills a FileListContainer. Each later Run takes the next file, rotates it if
 * needed and sets it on the stream. End deletes the cache folder and signal file, then backs up,
 * moves or deletes the consumed files, or leaves that to the registered watched file lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using WPFLocalizeExtension.Engine;
using RenvaVel;
using IPSxCore;
using IPSxCore.Exceptions;
using CyvaTixApi;
using System.IO;
using System.Net.Mail;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Collections.Concurrent;

namespace DraneTia
{
	// =================================== InputFile

	class InputFile : Plugin
	{
		/// <summary>
		/// Static, so every InputFile instance shares it; once a selection has been made it
		/// replaces the evaluated Filepath as the dialog's starting folder.
		/// </summary>
		static string _preferedFolder;

		// prevents Save Directory box from morphing into files box if I back out after using it
		static int lastIndexFileType = -1;

		public override PluginFactory Factory => InputFileFactory.Instance;

		public override bool Configure(System.Windows.Window window, Settings settings)
		{
			var inputFileSettings = settings as InputFileSettings;
			// The dialog opens only while IncludeFiles is empty; Abort and End set it back to
			// null, so the next Configure asks again.
			if (inputFileSettings == null || !string.IsNullOrEmpty(inputFileSettings.IncludeFiles))
				return true;

			var vars = GlobalContext.Instance.Variables;
			var expression = string.IsNullOrEmpty(_preferedFolder)
				? inputFileSettings.Filepath.Evaluate(vars, false) as string
				: _preferedFolder;

			expression = expression?.Trim();
			// A blank or missing folder falls back to c:\; for example, " D:\scans " is trimmed
			// and, if it exists, replaced by its full path.
			var directory = string.IsNullOrEmpty(expression) ? null : new DirectoryInfo(expression);
			if (directory != null && directory.Exists)
				expression = directory.FullName;
			else
				expression = @"c:\";

			if (inputFileSettings.IsReadingFolder)
			{
				using (var dialog = new System.Windows.Forms.FolderBrowserDialog
				{
					Description = Babl.GetString("SelectInputFolder"),
					ShowNewFolderButton = false,
					RootFolder = Environment.SpecialFolder.MyComputer,
					SelectedPath = expression
				})
				{
					// Cancelling returns false and leaves the settings and the remembered folder
					// unchanged.
					if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
						return false;

					inputFileSettings.IncludeFolderList = dialog.SelectedPath;
					_preferedFolder = dialog.SelectedPath;
				}
			}
			else
			{
				// The default filter lists the image filters plus Word, Excel and PowerPoint; a
				// recognised single wildcard narrows it to that one localized entry, and any other
				// wildcard keeps the combined list.
				var filter = Image.InputFilters + "|" + Babl.GetString("FileFilterWORD") + "|" +
				             Babl.GetString("FileFilterEXCEL") + "|" + Babl.GetString("FileFilterPPT");
				if (inputFileSettings.Wildcard == "*.*")
					filter = Babl.GetString("FileFilterAny");
				else if (inputFileSettings.Wildcard == "*.bmp")
					filter = Babl.GetString("FileFilterBMP");
				else if (inputFileSettings.Wildcard == "*.pdf")
					filter = Babl.GetString("FileFilterPDF");
				else if (inputFileSettings.Wildcard == "*.png")
					filter = Babl.GetString("FileFilterPNG");
				else if (inputFileSettings.Wildcard == "*.tif;*.tiff")
					filter = Babl.GetString("FileFilterTIF");
				else if (inputFileSettings.Wildcard == "*.jpg;*.jpeg")
					filter = Babl.GetString("FileFilterJPG");
				else if (inputFileSettings.Wildcard == "*.doc;*.docx")
					filter = Babl.GetString("FileFilterWORD");
				else if (inputFileSettings.Wildcard == "*.xls;*.xlsx")
					filter = Babl.GetString("FileFilterEXCEL");
				else if (inputFileSettings.Wildcard == "*.ppt;*.pptx")
					filter = Babl.GetString("FileFilterPPT");

				var ofd = new OpenFileDialog
				{
					Title = Babl.GetString("SelectInputFiles"),
					Multiselect = true,
					RestoreDirectory = true,
					InitialDirectory = expression,
					Filter = filter
				};

				// -1 means no earlier selection, so the dialog's own default filter is kept.
				if (lastIndexFileType != -1)
					ofd.FilterIndex = lastIndexFileType;
				
				if (ofd.ShowDialog(window) != true)
					return false;

				// The folder of the first selected file becomes IncludeFolderList, and all full
				// paths are joined with ';' into IncludeFiles, which Prepare splits back into
				// per-file patterns.
				inputFileSettings.IncludeFolderList = Path.GetDirectoryName(ofd.FileName);
				inputFileSettings.IncludeFiles = string.Join(";", ofd.FileNames);
				_preferedFolder = inputFileSettings.IncludeFolderList;
				lastIndexFileType = ofd.FilterIndex;
			}

			return true;
		}

		public override IPluginContext Begin(Settings settings)
		{
			// Run, Abort and End cast their argument back to InputFileContext, so they must
			// receive the object created here.
			return new InputFileContext(settings);
		}

		public override void Run(IPluginContext context)
		{
			((InputFileContext) context).Run();
		}

		public override void Abort(IPluginContext context)
		{
			((InputFileContext) context).Abort();
		}

		public override void End(IPluginContext context)
		{
			((InputFileContext)context).End();
		}
	}

// =================================== InputFileContext

	class InputFileContext : IPluginContext
	{
		/// <summary>
		/// ExcludeFolders and ExcludeFiles stay null unless the matching settings lists are
		/// non-empty, and are handed to FileList as they are.
		/// </summary>
		string[] ExcludeFolders;
		string[] ExcludeFiles;
		/// <summary>
		/// Prepare creates it empty; End joins Item1 and Item2 into the path of each file to back
		/// up, move or delete.
		/// </summary>
		public List<Tuple<string, string>> Files;

		/// <summary>
		/// Counts completed Run calls; NewDocument uses it so only the very first image may reuse
		/// the stream's current empty document.
		/// </summary>
		int _index;
		FileListContainer FileList;
		bool isInitialized;
		string pendingImage;
		string backupFolder;
		List<WatchedFileList> watchedRegistry = new List<WatchedFileList>();

		public InputFileSettings LocalOptions { get; protected set; }

		public string CacheDir { get; protected set; }
		public string Signal { get; private set; }
		public bool WithSignal { get; private set; }

		/// <summary>
		/// Set together with StopErrorMessage when the PDF converter reports an exception through
		/// ConverterExceptionHandler.
		/// </summary>
		public AutoResetEvent StopFileWait = new AutoResetEvent(false);
		public string StopErrorMessage = string.Empty;

		/// <summary>
		/// Subscribed at the end of Prepare and removed in both Abort and End.
		/// </summary>
		void ConverterExceptionHandler(object sender, PdfConverterJobEventArgs args)
		{
			StopErrorMessage = args.Message;
			StopFileWait.Set();
		}

		void Prepare()
		{
			var options = (InputFileSettings)Settings;
			LocalOptions = options;
			Signal = null;
			WithSignal = false;

			Files = new List<Tuple<string, string>>();
			FileList = new FileListContainer(this, options);

			var sel = options.IncludeFolderList;
			// Normally the folders in IncludeFolderList are searched with the filtered wildcards;
			// when files were picked explicitly, sel becomes "ROOTEDFILES" and each full file path
			// serves as its own pattern.
			var wildcards = options.FilteredWildcard.Split(';');

			if (!string.IsNullOrEmpty(options.IncludeFiles))
			{
				sel = "ROOTEDFILES";
				wildcards = options.IncludeFiles.Split(';');
			}

			var vars = GlobalContext.Instance.Variables;
			string root = null;
			// An evaluation failure is swallowed and leaves root null, which also turns signal
			// mode off.
			try
			{
				root = (string)options.Filepath.Evaluate(vars, false);
				root = root?.Trim();
			}
			catch
			{
			}

			string signalRoot = null;
			if (options.Signal != null)
				signalRoot = (string) options.Signal.Evaluate(vars, false);

			// Signal mode: the first subfolder of root whose name equals a file name in the signal
			// folder becomes the only input root, and that signal file is kept for deletion in
			// End. For example, folder root\A123 matches signal file A123. Without a match,
			// Prepare returns before any file is added or the handler is subscribed.
			if (!string.IsNullOrEmpty(root) && !string.IsNullOrEmpty(signalRoot))
			{
				WithSignal = true;

				var signalFiles = Directory.GetFiles(signalRoot);
				var directories = Directory.GetDirectories(root);

				foreach (var dir in directories)
				{
					var dirName = Path.GetFileName(dir);
					foreach (var sigFile in signalFiles)
					{
						if (dirName == Path.GetFileName(sigFile))
						{
							Signal = sigFile;
							sel = dir;
							break;
						}
					}
					if (Signal != null)
						break;
				}

				if (Signal == null)
					return;
			}

			var includedFiles = new List<string>();
			var excludedfiles = new List<string>();
			if (wildcards.Length == 0)
				return;

			var path = Path.Combine(SystemVariables.CacheRootDirectory, SystemVariables.ProjectName);
			var cacheDirectory = new DirectoryInfo(path);

			// Leftover "~" cache folders from earlier runs of this project are removed; a folder
			// that cannot be deleted is logged and skipped.
			if (cacheDirectory.Exists)
			{
				var dirs = cacheDirectory.EnumerateDirectories("~*", SearchOption.TopDirectoryOnly);

				foreach (var dir in dirs)
				{
					try
					{
						dir.Delete(true);
						Log.TraceInformation("Directory '" + dir.Name + "' and content deleted");
					}
					catch (Exception ex)
					{
						Log.TraceException(ex, Babl.GetString("AccessError") + dir.Name);
					}
				}
			}

			var id = Guid.NewGuid();
			// Only the name is chosen here; End deletes this folder if it exists by then.
			CacheDir = Path.Combine(path, "~" + id);

			if (includedFiles.Count > 0 || excludedfiles.Count > 0)
			{
				var tmpWildcards = new List<string>();

				foreach (var item in wildcards)
				{
					if (!excludedfiles.Contains(item))
						tmpWildcards.Add(item);
				}

				foreach (var item in includedFiles)
					tmpWildcards.Add(item);

				wildcards = tmpWildcards.ToArray();
			}

			var roots = sel.Split(';');
			if (roots.Length == 0)
				roots = new string[1];

			if (!string.IsNullOrEmpty(options.ExcludeFolderList))
				ExcludeFolders = options.ExcludeFolderList.Split(';');

			if (!string.IsNullOrEmpty(options.ExcludeFileList))
				ExcludeFiles = options.ExcludeFileList.Split(';');

			// Files are added before the converter handler is subscribed; the early returns above
			// skip both.
			Add(roots, wildcards);

			PDFConverter.ExceptionHandler += ConverterExceptionHandler;
		}

		public InputFileContext(Settings settings) : base(settings)
		{
		}

		/// <summary>
		/// Exclusions are set after Clear and before Add and Start, so they apply to the new
		/// listing.
		/// </summary>
		void Add(string[] directories, string[] files)
		{
			FileList.Clear();
			FileList.ExcludedDirectories = ExcludeFolders;
			FileList.ExcludedFiles = ExcludeFiles;
			FileList.Add(directories, files, string.Empty);
			FileList.Start();
		}

		void InitializeStream()
		{
			var options = (InputFileSettings) Settings;
			var context = Stream.Global;

			context.Duplex = options.IsDuplex;
			var mode = HardwareMode.OnlyPrinter;
			// Deleting or moving the sources switches the stream to the delete-capable import
			// mode.
			if (options.IsDeleting || options.IsMoving)
				mode = HardwareMode.OnlyPrinterDelete;
			context.ImportMode = mode;
			// Makes Run skip this setup and Prepare on every later call.
			isInitialized = true;
		}

		public void RegisterWatchedFileList(WatchedFileList wfl)
		{
			watchedRegistry.Add(wfl);
		}

		/// <summary>
		/// Forwards the source to each registered watched list; with none registered it does
		/// nothing.
		/// </summary>
		public void Reset(string source)
		{
			if (watchedRegistry.Count == 0)
				return;
			watchedRegistry.ForEach(wfl => wfl.Reset(source));
		}

		void NewDocument()
		{
			Stream.Global.Separator = true;

			string fileName = FileList.GetCurrentFileName();
			string currentDocumentName;
			// Split pages keep the name before their marker: "C:\in\report_pdf_page3.png" gives
			// document name "report".
			if (fileName.Contains("_pdf_page"))
			{
				currentDocumentName = Path.GetFileName(fileName);
				currentDocumentName = currentDocumentName.Substring(0, currentDocumentName.IndexOf("_pdf_page"));
			}
			else if (fileName.Contains("_tiff_page"))
			{
				currentDocumentName = Path.GetFileName(fileName);
				currentDocumentName = currentDocumentName.Substring(0, currentDocumentName.IndexOf("_tiff_page"));
			}
			else
				currentDocumentName = FileList.GetCurrentDocumentName();


			// On the first image, if the stream's existing document has no content and storage is
			// not being sorted, that document is only renamed rather than a new one being opened.
			if (_index > 0 || Stream.Global.IsSortingStorage || Stream.Global.Document == null ||
			    Stream.Global.Document.Node.HasChildren())
				Stream.NewDocument(currentDocumentName);
			else
				Stream.DocumentPath = currentDocumentName;
		}


		/// <summary>
		/// A non-empty error is returned unchanged; otherwise the generic invalid-format text is
		/// used, followed by the quoted Input.Path when that variable is set.
		/// </summary>
		string BuildErrorMessage(string error)
		{
			var err = error;
			if (!string.IsNullOrEmpty(err))
				return err;

			err = Babl.GetString("InvalidFileFormat");

			var path = string.Empty;
			if (Stream.Global.Variables.ContainsKey("Input.Path"))
				path = Stream.Global.Variables["Input.Path"] as string;

			if (!string.IsNullOrEmpty(path))
				err += " \"" + path + "\"";
			return err;
		}


		void HandleError(string error)
		{
			var options = (InputFileSettings) Settings;
			// && binds tighter than ||, so mail goes out for skipped watched input or whenever the
			// Mail option is on, and only if EmailOnError is enabled; a sending failure is only
			// logged.
			if (options.IsWatched && SystemVariables.SkipInvalidImages || options.Mail)
			{
				//Sends an alert e-mail when an invalid image is skipped
				if (ManagedProjectServiceSettings.Settings.EmailOnError)
				{
					try
					{
						EmailService communicationService = ManagedProjectServiceSettings.Settings.EmailService;
						MailMessage emailMessage = communicationService.CreateMessage("Input file Warning", error, true, null);
						communicationService.TrySend(emailMessage);
					}
					catch (Exception e)
					{
						Log.TraceException(e, error);
					}
				}
			}

			if (options.IsWatched)
			{
				// Watched input that is not skipped resets every watched list and then throws,
				// which stops the run.
				if (!SystemVariables.SkipInvalidImages) //Throw exception when skip is not selected
				{
					watchedRegistry.ForEach(wfl => wfl.Reset());
					throw new FormatException(BuildErrorMessage(error));
				}

				var fullPath = string.Empty;
				if (Stream.Global.Variables.ContainsKey("Input.Path"))
					fullPath = Stream.Global.Variables["Input.Path"] as string;

				// A skipped watched file is reported to each list by its Input.Path, and the
				// stream's skip summary is cleared before returning.
				watchedRegistry.ForEach(wfl => wfl.Skip(fullPath));
				Stream.Global.Summary.Skipped = 0;
				Stream.Global.Summary.SkippedReason = string.Empty;
				return;
			}

			// Non-watched input with skipping on returns and leaves the skip summary as it is;
			// otherwise the summary is cleared and a UserException is thrown.
			if (SystemVariables.SkipInvalidImages)
				return;

			Stream.Global.Summary.Skipped = 0;
			Stream.Global.Summary.SkippedReason = string.Empty;

			throw new UserException(BuildErrorMessage(error));
		}


		public void Run()
		{
			var options = (InputFileSettings) Settings;

			// The document count before this image decides the endorser text in the FastLink step
			// below.
			int before = Stream.Global.DocumentCount;

			if (!isInitialized)
			{
				InitializeStream();

				var vars = Stream.Global.Variables;
				// In non-interactive mode the folder list is re-evaluated from Filepath when each
				// run starts, replacing any earlier selection.
				if (!options.IsInteractive)
				{
					var folder = options.Filepath.Evaluate(vars, false) as string;
					folder = folder?.Trim();
					options.SetIncludeFolderList(folder);

				}

				backupFolder = options.Backup.Evaluate(vars, false) as string;
				backupFolder = backupFolder?.Trim();
				Prepare();
			}

			if (pendingImage != null)
			{
				if (FileList.IsNewDocument(pendingImage))
					NewDocument();

				Stream.SetImage(pendingImage, options.IsDuplex);
				pendingImage = null;
				return;
			}

			try
			{
				// A failure to advance goes through HandleError, which either throws or returns
				// without setting an image for this call.
				FileList.Next();
			}
			catch (Exception e)
			{
				Log.TraceWarning(e.Message);
				HandleError(e.Message);
				return;
			}

			var result = FileList.IsValid();
			if (result != ValidityResult.Ok)
			{
				// Any result other than Ok stops the stream; NoImages ends quietly, and every
				// other result throws with the configured folder in the message.
				Stream.Status = StreamContext.StatusStop;
				if (result == ValidityResult.NoImages)
					return;

				throw new UserException(string.Format(Babl.GetString("InvalidPathWithDetail"),
					options.IncludeFolderList), new DirectoryNotFoundException());
			}

			var file = FileList.GetCurrentFileName();

			if (options.IsWatched)
				watchedRegistry.ForEach(wfl => wfl.Unlock(file));

			// Taken before rotation can replace the file with a processed copy, so the document
			// break is judged on the original file name.
			var validated = FileList.IsNewDocument(file);

			//Odd pages of duplex scan are scanned upside down
			var reverseImage = options.IsDuplex && !FileList.IsFileIndexEven();

			//Adding reverse rotation if odd page of duplex
			var sum = options.ScanAngle / 90;
			if(reverseImage && (sum & 1) != 0)
				sum ^= 2; //reverse sum 90<->270 (01 <-> 11)

			var angle = (Rotation) sum;

			if (angle != Rotation.Rotate0 || options.HasOvercrop)
			{
				var rotationDir = Path.Combine(SystemVariables.CacheDirectory, "processed");
				// The processed copy goes under the cache's "processed" folder with a 10-unit
				// overcrop when HasOvercrop is set, and its path replaces file from here on.
				file = Image.Load(file, rotationDir, angle, options.HasOvercrop ? 10 : 0);
			}

			Stream.SetImage(file, reverseImage);
			Reporting.LogData(new InputFileContextData(file));

			if (Stream.Global.InvalidImageSkipped)
			{
				if(options.Mail)
				{
					// For "D:\in\data\ABC\p1.png" the barcode is "ABC" and the signal is
					// "D:\in\signal\ABC"; its .scanned marker is renamed .skipped.
					var dataIndex = file.IndexOf(@"\data\");
					var dataLength = @"\data\".Length;
					var startDataIndex = dataIndex + dataLength;
					var endDataIndex = file.IndexOf(@"\", startDataIndex);

					// Check for 3OF9 barcode invalid file case
					if (dataIndex >= 0 && endDataIndex > 0)
					{
						var barcode = file.Substring(startDataIndex, endDataIndex - startDataIndex);
						var signalPath = Path.Combine(file.Substring(0, dataIndex), "signal", barcode);

						// Only rename the .scanned file since - if the file does not exists
						// internally the method returns without error. Invalid page aborts
						// processing before any more email files can be generated on the
						// .converted (this step happens independently after this current
						// input plugin file has completed)
						FileIO.TryRename(signalPath + ".scanned", signalPath + ".skipped");
					}
				}

				Log.TraceWarning("image " + file + " skipped (" + Stream.Global.Summary.SkippedReason + ")");
				// If HandleError returns instead of throwing, processing continues with the image
				// already set.
				HandleError(Stream.Global.Summary.SkippedReason);
			}

			var encodedData = Core.Context.GetParameter("BOFICP");
			if (!string.IsNullOrEmpty(encodedData))
			{
				try
				{
					FastLink.Initialize(encodedData);
					Stream.Global.EvaluateFields(false);
					var fastlinkIndex = Stream.Global.FastlinkIndex;
					// The FastLink print code is used when no fastlink index is set or no document
					// existed before this call; otherwise the index is printed.
					Stream.Global.SetEndorserText(string.IsNullOrEmpty(fastlinkIndex) || before == 0
						? FastLink.PrintCode
						: fastlinkIndex);
				}
				catch (Exception e)
				{
					throw new Exception(Babl.GetString("ErrInitializing") + "Fastlink", e);
				}
			}

			// The new document is opened only after the image has been set and logged.
			if (validated)
				NewDocument();

			_index++;
		}

		public void Abort()
		{
			PDFConverter.ExceptionHandler -= ConverterExceptionHandler;
			Stream.Status = StreamContext.StatusStop;
			// Clearing the picked files makes the next Configure show the dialog again.
			LocalOptions.IncludeFiles = null;
		}

		public void End()
		{
			// Cleanup order: handler, cache folder (errors ignored), picked files, signal file,
			// backup folder, then the source files.
			PDFConverter.ExceptionHandler -= ConverterExceptionHandler;
			// Delete the cache directory on ending
			if (!string.IsNullOrEmpty(CacheDir))
			{
				var root = new DirectoryInfo(CacheDir);
				if (root.Exists)
				{
					try
					{
						Log.TraceInformation("End - deleting " + CacheDir);
						root.Delete(true);
					}
					catch
					{
					}
				}
			}

			LocalOptions.IncludeFiles = null;
			if (Signal != null)
				FileIO.TryDelete(Signal);

			if (!string.IsNullOrEmpty(backupFolder))
			{
				try
				{
					// If the backup folder cannot be created, the error is raised when source
					// files are to be deleted; otherwise backup is dropped and files are handled
					// as if no backup was configured.
					if (!Directory.Exists(backupFolder))
						Directory.CreateDirectory(backupFolder);
				}
				catch (Exception ex)
				{
					Log.TraceException(ex, Babl.GetString("AccessError") + backupFolder);
					// With DeleteAfter the sources must not be removed without a backup, so the
					// error is rethrown; otherwise the backup is dropped.
					if (LocalOptions.DeleteAfter)
						throw;
					backupFolder = null;
				}
			}

			// Watched input without a signal file is post-processed by each watched list, and the
			// Files loop below is skipped.
			if (LocalOptions.IsWatched && Signal == null)
			{
				watchedRegistry.ForEach(wfl => wfl.PostProcess(LocalOptions, backupFolder));
				return;
			}

			var saveCopy = !string.IsNullOrEmpty(backupFolder);
			if (!saveCopy && !LocalOptions.DeleteAfter)
				return;

			foreach (var file in Files)
			{
				var fileName = Path.Combine(file.Item1, file.Item2);

				if (saveCopy)
				{
					// Rooted names from picked files are flattened to their file name; relative
					// names keep their subpath under the backup folder.
					var destFile = Path.IsPathRooted(file.Item2)
						? Path.Combine(backupFolder, Path.GetFileName(file.Item2))
						: Path.Combine(backupFolder, file.Item2);
					
					if (!LocalOptions.Overwrite)
					{
						// Without Overwrite a counter is appended until the name is free: "a.pdf"
						// becomes "a_1.pdf", then "a_2.pdf". The numbered names are placed
						// directly in the backup folder.
						var index = 1;
						var ext = Path.GetExtension(fileName);
						while (File.Exists(destFile)) 
						{
							var fn = Path.GetFileNameWithoutExtension(fileName);
							fn = $"{fn}_{index++}{ext}";
							destFile = Path.Combine(backupFolder, fn);
						}
					}
					// DeleteAfter moves the file so the source disappears; otherwise it is copied,
					// overwriting and creating folders as needed.
					if (LocalOptions.DeleteAfter)
						FileIO.TryMove(fileName, destFile, false, true, 10);
					else FileIO.CopyFile(fileName, destFile, CopyFlags.Overwrite | CopyFlags.CreateDirectory, null, 5);
				}
				else if (LocalOptions.DeleteAfter)
					FileIO.TryDeleteWithRetry(fileName, "");
			}
			if(LocalOptions.DeleteAfter && LocalOptions.Mail)
				DeleteEmails();
		}

		/// <summary>
		/// Deletes signal file, data file, and converted auto-signal file after scanning process done.
		/// </summary>
		void DeleteEmails()
		{
			// Only barcodes whose .converted marker exists are removed, along with their data
			// folder and .scanned marker; a .scanned marker without a .converted one is kept.
			var finalPaths = LocalOptions.IncludeFolderList.Split(';');
			foreach (var finalPath in finalPaths)
			{
				var signalPath = Path.Combine(finalPath, "signal");
				var scannedFiles = Directory.GetFiles(signalPath, "*.scanned");
				
				foreach (var scannedFile in scannedFiles)
				{
					var barcode = Path.GetFileNameWithoutExtension(scannedFile);

					var convertedFile = Path.Combine(finalPath, "signal", barcode + ".converted");
					var dataFile = Path.Combine(finalPath, "data", barcode);

					if (File.Exists(convertedFile))
					{
						FileIO.TryDeleteDirectory(dataFile, "*.*");
						FileIO.TryDelete(scannedFile);
						FileIO.TryDelete(convertedFile);
					}
				}
			}
		}
	}
}
