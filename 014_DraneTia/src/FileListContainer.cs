/*
 * Builds a queue of input files for a processing context and hands them out one per call to Next.
 * Add registers either watched directories plus file patterns or, in mail mode, message folders
 * found through signal marker files, which become FLFile entries carrying mail variables. Outside
 * mail mode, directories are walked in one of two ways: lazily through per-directory enumerators
 * when unsorted, or through lists filled and sorted on first visit. Each accepted file goes into
 * context.Files and sets Input.* stream variables. processFileName splits multi-page TIFF, PDF and
 * converted office files into page files queued in highPriorityFiles, and later Next calls serve
 * that queue before anything else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Xml;
using IPSxCore;
using IPSxCore.Extensions;
using IPSxCore.Exceptions;
using WPFLocalizeExtension.Engine;
namespace DraneTia
{
    internal class FileListContainer
    {
        /// <summary>
        /// Both separator kinds are listed so paths that mix them split into the same tokens.
        /// </summary>
        private static readonly char[] slash = new char[] { '\\', '/' };
        /// <summary>
        /// A file given directly rather than found through a pattern: mail bodies and attachments
        /// (where both paths are the full file path) or a directory entry that names a file.
        /// Variables holds values copied into the stream globals when the file is processed in mail
        /// mode.
        /// </summary>
        private class FLFile
        {
            public string RootPath { get; private set; }
            public string RelativePath { get; private set; }
            public Dictionary<string, object> Variables = new Dictionary<string, object>();
            public FLFile(string relativePath, string rootPath)
            {
                RelativePath = relativePath;
                RootPath = rootPath;
            }
            /// <summary>
            /// A label that already exists is overwritten, not appended to.
            /// </summary>
            public void AddVariable(string label, object value)
            {
                if (Variables == null)
                    Variables = new Dictionary<string, object>();
                Variables[label] = value;
            }
            /// <summary>
            /// Reads the mail index XML as a stream and maps known header elements to Mail.*
            /// variables. If the file is missing, the variables are left as they were.
            /// </summary>
            public void AddVariables(string file)
            {
                if (!File.Exists(file)) return;
                var f = XmlReader.Create(file);
                var consumed = false;
                // ReadElementContentAsString already moves the reader onto the node after the
                // element. The flag tells the loop not to call Read again; otherwise it would skip
                // that node, for example the Subject that directly follows Date.
                Func<string> read = () => { consumed = true; return f.ReadElementContentAsString(); };
                while (consumed || f.Read())
                {
                    consumed = false;
                    if (f.NodeType == XmlNodeType.Element)
                        if (f.Name.Equals("Date", StringComparison.InvariantCultureIgnoreCase))
                            AddVariable("Mail.Date", read());
                        else if (f.Name.Equals("Subject", StringComparison.InvariantCultureIgnoreCase))
                            AddVariable("Mail.Subject", read());
                        else if (f.Name.Equals("Received", StringComparison.InvariantCultureIgnoreCase))
                            AddVariable("Mail.Received", read());
                        else if (f.Name.Equals("From", StringComparison.InvariantCultureIgnoreCase))
                            addVariables(f, "Mail.From");
                        else if (f.Name.Equals("To", StringComparison.InvariantCultureIgnoreCase))
                            addVariables(f, "Mail.To");
                        else if (f.Name.Equals("Cc", StringComparison.InvariantCultureIgnoreCase))
                            addVariables(f, "Mail.Cc");
                        else if (f.Name.Equals("Reply-To", StringComparison.InvariantCultureIgnoreCase))
                            addVariables(f, "Mail.ReplyTo");
                }
                if (f != null)
                    f.Dispose();
            }
            /// <summary>
            /// Walks the subtree of a From, To, Cc or Reply-To element, with the reader starting on
            /// that element. Every MailAddress is stored under the label and every DisplayName
            /// under label + ".DisplayNames".
            /// </summary>
            private void addVariables(XmlReader xml, string label)
            {
                // The start depth ends the loop once the reader leaves the element's subtree. The
                // first pass sees the start element itself, which matches neither name.
                var depth = xml.Depth;
                bool consumed;
                do
                {
                    consumed = false;
                    if (xml.NodeType == XmlNodeType.Element)
                        if (xml.Name.Equals("DisplayName", StringComparison.InvariantCultureIgnoreCase) ||
                            xml.Name.Equals("MailAddress", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var l = label;
                            if (xml.Name.Equals("DisplayName", StringComparison.InvariantCultureIgnoreCase))
                                l += ".DisplayNames";
                            var v = xml.ReadElementContentAsString();
                            consumed = true;
                            // Repeated entries are joined with ";": two To addresses give
                            // "a@x;b@y". A null stored value contributes an empty string before
                            // the separator.
                            if (Variables.ContainsKey(l))
                                v = Variables[l]?.ToString() + ";" + v;
                            Variables[l] = v;
                        }
                }
                while ((consumed || xml.Read()) && xml.Depth > depth);
            }
        }
        /// <summary>
        /// Cursor state for one watched directory. Unsorted mode uses CurrentFileEnumerator (an
        /// index into addFilesList), NextFile (a literal file ready to serve) and FilesIterator
        /// (pattern matches). Sorted mode uses Files, which FeedList fills once.
        /// </summary>
        private class FLDirectory
        {
            public string RootPath, RelativePath;
            public string NextFile;
            public List<string> Files;
            public IEnumerable<string> FilesEnumerator;
            public IEnumerator<string> FilesIterator;
            public int CurrentFileEnumerator { get; set; }
        }

        /// <summary>
        /// Moves the directory to the next entry of addFilesList and prepares it. Returns false
        /// when the list is used up (and clears FilesEnumerator), when a wildcard's folder is
        /// missing, or when a rooted file lies outside this directory. Otherwise it returns true,
        /// even when a literal file was not ready and NextFile stays empty.
        /// </summary>
        private bool PrepareNextEnumerator(int directoryIndex)
        {
            // Cleared first so a literal file that was already served is never served again.
            Directories[directoryIndex].NextFile = "";
            Directories[directoryIndex].CurrentFileEnumerator++;
            // With two entries the index goes -1, 0, 1 and then 2, where the list counts as
            // exhausted.
            if (Directories[directoryIndex].CurrentFileEnumerator >= addFilesList.Count())
            {
                Directories[directoryIndex].FilesEnumerator = null;
                return false;
            }
            string file = addFilesList[Directories[directoryIndex].CurrentFileEnumerator];
            // A wildcard entry is split into folder and pattern. "C:\in\*.tif" gives C:\in and
            // *.tif. "sub\*.tif" under D:\w gives D:\w\sub and *.tif. A bare "*.tif" uses the
            // directory itself.
            if (file.Contains('*'))
            {
                string directory, pattern;
                if (Path.IsPathRooted(file))
                {
                    directory = Path.GetDirectoryName(file);
                    pattern = Path.GetFileName(file);
                }
                else if (file.Contains('\\') || file.Contains('/'))
                {
                    string path = Path.Combine(Directories[directoryIndex].RelativePath, file);
                    directory = Path.GetDirectoryName(path);
                    pattern = Path.GetFileName(path);
                }
                else
                {
                    directory = Directories[directoryIndex].RelativePath;
                    pattern = file;
                }
                // A missing folder returns false, so Add's preparation loop and Next move on to
                // the next entry or directory.
                if (!Directory.Exists(directory))
                    return false;
                Directories[directoryIndex].FilesEnumerator = WatchedFileList.EnumerateFile(Directories[directoryIndex].RootPath,
                                                                                       directory,
                                                                                       pattern,
                                                                                       context,
                                                                                       settings);
                Directories[directoryIndex].FilesIterator = Directories[directoryIndex].FilesEnumerator.GetEnumerator();
            }
            else
            {
                string path = Path.Combine(Directories[directoryIndex].RelativePath, file);
                // A rooted literal file is used only if it exists and this is not the ROOTEDFILES
                // entry. For other relative or missing files, the combined path stands.
                if (Path.IsPathRooted(file) && File.Exists(file) && Directories[directoryIndex].RootPath != "ROOTEDFILES")
                {
                    // The trailing backslash keeps "C:\in2\a.tif" from counting as inside "C:\in".
                    if(!file.StartsWith(Directories[directoryIndex].RelativePath + "\\"))
                        return false; // ignore the absolute path if the file doesn't start with our directory
                    path = file;
                }
                // If the file is not ready, NextFile stays empty and Next moves on without serving
                // it.
                if (WatchedFileList.FileIsReady(path, context, settings))
                    Directories[directoryIndex].NextFile = path;
            }
            return true;
        }


        /// <summary>
        /// Excluded directories are compared by exact string in Add. Excluded files are names or
        /// wildcards matched by IsExcluded, which only FeedList consults.
        /// </summary>
        public string[] ExcludedDirectories { get => excludedDirectories; set => excludedDirectories = value; }
        public string[] ExcludedFiles { get => excludedFiles; set => excludedFiles = value; }
        /// <summary>
        /// Index of the directory currently being served; it goes past the last directory once the
        /// sorted walk ends.
        /// </summary>
        int directoryIndex;
        /// <summary>
        /// Next FLFile entry that Next serves once no directory yields a match; it is incremented
        /// after each entry is served.
        /// </summary>
        int customFileIndex;
        /// <summary>
        /// Page number of the current page when a document was split; otherwise set only when a
        /// page is taken from the queue.
        /// </summary>
        int pageIndex;
        /// <summary>
        /// Count of files served from the current directory or page run, -1 before the first.
        /// IsNewDocument, the time lock and IsFileIndexEven read it.
        /// </summary>
        int fileIndex;
        /// <summary>
        /// Position in the sorted Files list of the current directory; reset only when FeedList
        /// fills a list.
        /// </summary>
        int dirFileIndex;
        /// <summary>
        /// Set when the page queue empties, so the next processFileName restarts fileIndex at 0.
        /// </summary>
        bool fileIndexReset = false;
        bool isValid;
        bool isHierarchical;
        bool isFlatTree;
        /// <summary>
        /// Time lock in milliseconds; 0 or less disables the last-access check in Next.
        /// </summary>
        int timeLock;
        string[] excludedDirectories;
        string[] excludedFiles;
        string currentFilename = "";
        List<FLDirectory> Directories;
        List<FLFile> Files;
        /// <summary>
        /// Entries shared by every directory: relative or rooted file names or wildcard patterns.
        /// </summary>
        string[] addFilesList;
        /// <summary>
        /// Page files waiting to be served; Next always drains this queue before touching
        /// directories or FLFile entries.
        /// </summary>
        List<HighPriorityFile> highPriorityFiles = new List<HighPriorityFile>();

        LogicalComparer logicalComparer = new LogicalComparer();

        /// <summary>
        /// Start runs while Files is still null, so it only resets the indices; the lists are
        /// created afterwards and filled by Add.
        /// </summary>
        public FileListContainer(InputFileContext context, InputFileSettings settings)
        {
            this.context = context;
            this.settings = settings;
            isHierarchical = settings.IsHierarchical;
            isFlatTree = settings.IsFlatTree;
            timeLock = settings.TimeLock;

            Start();
            Directories = new List<FLDirectory>();
            Files = new List<FLFile>();
        }
        /// <summary>
        /// Rewinds to the first directory and registers every FLFile again in context.Files.
        /// Outside mail mode it also splits each one through processFileName, which can queue
        /// pages. When RootPath equals RelativePath, the stored name becomes an empty string.
        /// </summary>
        public void Start()
        {
            directoryIndex = 0;
            if (Files != null)
                foreach (var f in Files)
                {
                    currentFilename = f.RootPath;
                    string name = currentFilename.Replace(f.RelativePath, string.Empty).TrimEnd(new char[] { '\\' });
                    AddFiles(new Tuple<string, string>(name, f.RelativePath));
                    if (!settings.Mail)
                        processFileName(ref currentFilename);
                }
            fileIndex = -1;
            customFileIndex = 0;
        }
        /// <summary>
        /// Builds a document name from the folders below the root, joined with "_". Root "C:\in"
        /// and directory "C:\in\north\batch7" give "north_batch7". When the directory is the root
        /// itself, the loop adds nothing and the last token, "in", is used.
        /// </summary>
        public string GetCurrentDocumentName()
        {
            string[] tokensCurrentFile = GetCurrentDirectoryName().Split(slash, StringSplitOptions.RemoveEmptyEntries);
            string[] tokensRootDirectory = GetCurrentRootDirectoryName().Split(slash, StringSplitOptions.RemoveEmptyEntries);
            int index = 0;

            // Once no directory is current, both names are empty; a rooted current file then
            // yields its parent folder name.
            if (GetCurrentDirectoryName().Length == 0 && GetCurrentRootDirectoryName().Length == 0 && Path.IsPathRooted(currentFilename))
            {
                return Path.GetDirectoryName(currentFilename).Split(slash, StringSplitOptions.RemoveEmptyEntries).Last();
            }
            // A flat tree uses only the last folder name, whatever the depth.
            if (isFlatTree)
            {
                return tokensCurrentFile.Last();
            }
            string result = "";
            foreach (string s in tokensCurrentFile)
            {
                index++;
                if (index > tokensRootDirectory.Length)
                {
                    if (result.Length > 0)
                    {
                        result += "_";
                    }
                    result += s;
                }
            }
            if (result.Length == 0)
            {
                result = tokensCurrentFile.Last();
            }
            return result;
        }
        /// <summary>
        /// Used only in hierarchical mode. Split page files carry "pdf_page" or "tiff_page" in
        /// their names, and only page 1 starts a document. The trailing dot keeps "pdf_page10.jpg"
        /// from matching.
        /// </summary>
        public bool IsNewDocument(string docName)
        {
            if (!isHierarchical)
                return false;
            if (docName.Contains("pdf_page"))
            {
                return docName.Contains("pdf_page1.");
            }
            if (docName.Contains("tiff_page"))
            {
                return docName.Contains("tiff_page1.");
            }
            // Otherwise the first file of a directory (fileIndex 0) starts a document, but only
            // while isValid holds.
            return isValid && fileIndex == 0;
        }
        /// <summary>
        /// Writes per-file globals into the stream variables and does nothing when there is no
        /// stream.
        /// </summary>
        private void SetVariables(string path, int index, Dictionary<string, object> variables = null)
        {
            // Input.Path
            // Input.FileName
            // Input.Folder
            // Input.Extension
            // Input.PageIndex
            // System.FileName
            if (context == null || context.Stream == null)
                return;
            string fileName = Path.GetFileNameWithoutExtension(path);
            context.Stream.Global.Variables["Input.Path"] = path;
            context.Stream.Global.Variables["Input.FileName"] = fileName;
            // Input.Folder is only the last directory segment: "C:\in\box\a.tif" gives "box".
            string folder = Path.GetDirectoryName(path) ?? "";
            int idx = folder.LastIndexOf(Path.DirectorySeparatorChar);
            if (idx > 0)
                folder = folder.Substring(idx + 1);
            // The previous Input.Folder is kept under Input.Folder.LastValue before it is
            // overwritten, so a folder change can be seen.
            if (context.Stream.Global.Variables.ContainsKey("Input.Folder"))
            {
                object lastFolder = context.Stream.Global.Variables["Input.Folder"];
                context.Stream.Global.Variables["Input.Folder.LastValue"] = lastFolder;
            }
            context.Stream.Global.Variables["Input.Folder"] = folder;
            context.Stream.Global.Variables["Input.Extension"] = Path.GetExtension(path);
            context.Stream.Global.Variables["Input.PageIndex"] = index;
            context.Stream.Global.Variables["System.FileName"] = fileName;
			// Written on every call, including outside mail mode, where it stays at its current
			// value.
			context.Stream.Global.Variables["Mail.PageIndex"] = mailPageIndex;

            // Extra variables are copied last, so they override any key of the same name set
            // above.
            if (variables != null)
                foreach (var key in variables.Keys)
                    context.Stream.Global.Variables[key] = variables[key];
        }
        /// <summary>
        /// Pairs the root with the file path made relative to it. Root "C:\in" and
        /// "C:\in\sub\a.tif" give ("C:\in", "sub\a.tif"). The containment check ignores case, while
        /// the removal itself is a plain Replace.
        /// </summary>
        static Tuple<string, string> NewPathData(string path, string name)
        {
            if (name.Contains(path, StringComparison.InvariantCultureIgnoreCase))
                name = name.Replace(path, string.Empty).TrimStart(slash);
            return new Tuple<string, string>(path, name);
        }
        /// <summary>
        /// Makes the next file current and returns true. It tries, in order: queued page files,
        /// then (outside mail mode) the directories, unsorted or sorted, then FLFile entries one
        /// per call. It returns false when there is no directory outside mail mode, or when the
        /// directories are exhausted and no FLFile entries remain.
        /// </summary>
        public bool Next()
        {
			if (!settings.Mail && Directories.Count == 0)
                return false;
            bool reachedEnd = false;
            bool isMatch = false;

			// One queued page per call. Input.* variables describe the original document while
			// currentFilename is the page file, and no entry is added to context.Files for the
			// page.
			if (highPriorityFiles.Count > 0)
			{
                pageIndex = highPriorityFiles.First().Index;
                string source = highPriorityFiles.First().Source;
                string target = highPriorityFiles.First().Target;
                highPriorityFiles.RemoveAt(0);

                // When the last page is taken, fileIndexReset makes the next processFileName start
                // fileIndex at 0.
                if (highPriorityFiles.Count == 0)
                    fileIndexReset = true;

				mailPageIndex++;
                SetVariables(source, pageIndex);

                currentFilename = target;
                // Waits for the converter to produce the page file; if the wait fails, a
                // FormatException is raised.
                if (!FileIO.SoftWait(currentFilename, context.StopFileWait, SystemVariables.InputFileTimeout))
                    throw new FormatException(Babl.GetString("ErrExtract") + " (" + (context.StopErrorMessage ?? Environment.StackTrace) + ")");
				fileIndex++;

                return true;
			}

            if (!settings.Mail)
            {
			// UNSORTED
			if (settings.Sorting == SortMode.Unsorted)
			do
                {
                    bool nextEnumerator = false;
					//if NextFile filled, put it in context.Files and return true
					if (Directories[directoryIndex].NextFile.Length > 0)
					{
						currentFilename = Directories[directoryIndex].NextFile.Trim();
						if (AddFiles(NewPathData(Directories[directoryIndex].RootPath, currentFilename)))
						{
							SetVariables(currentFilename, 1);
							Directories[directoryIndex].NextFile = "";
							isMatch = true;
							nextEnumerator = true;
							fileIndex++;
						}
					}
					// if not end of enumerator, get next file and return true
					else if (Directories[directoryIndex].FilesEnumerator != null)
					{
						if (Directories[directoryIndex].FilesIterator.MoveNext())
						{
							currentFilename = Directories[directoryIndex].FilesIterator.Current.Trim();
							if (AddFiles(NewPathData(Directories[directoryIndex].RootPath, currentFilename)))
							{
								SetVariables(currentFilename, 1);
								fileIndex++;
								isMatch = true;
							}
						}
                        else
                            nextEnumerator = true;
					}
					//if end of list, but more directories, set it to true to go to next directory
					else if (directoryIndex < Directories.Count - 1)
					{
                        nextEnumerator = true;
					}
					else
					{
						reachedEnd = true; // process complete
					}
					//get next enumerator
					if (nextEnumerator && !PrepareNextEnumerator(directoryIndex) && directoryIndex < Directories.Count - 1)
					{
						//go to next directory if it exists
						directoryIndex++;
						fileIndex = -1;
					}
				}
				while (!isMatch && !reachedEnd);
			//SORTED
			else
				do
				{
					// Sorted walk: the list is built on the first visit to each directory and read
					// through dirFileIndex. An exhausted list moves to the next directory, and
					// moving past the last one ends the walk.
					if (directoryIndex < Directories.Count)
					{
						//forces the list feeding (only first time after start)
						if (Directories[directoryIndex].Files == null)
						{
							FeedList(directoryIndex);
							dirFileIndex = 0;
						}
						//if valid file then... (yes)
						if (dirFileIndex < Directories[directoryIndex].Files.Count)
						{
							currentFilename = Directories[directoryIndex].Files[dirFileIndex].Trim();
							//if file is valid, process it (yes)
							if (AddFiles(NewPathData(Directories[directoryIndex].RootPath, currentFilename)))
							{
								SetVariables(currentFilename, 1);
								isMatch = true;
								fileIndex++;
							}
							dirFileIndex++;
						}
						else
							//if not, go to next directory
							directoryIndex++;
					}
					//...if not, finish the list
					else
						reachedEnd = true;
				}
				while (!isMatch && !reachedEnd);
                // With a time lock, the second file of a directory is invalid if it was accessed
                // within the lock. With timeLock 5000 and an access 2 s ago, isValid becomes
                // false.
                isValid = true;
                if (timeLock > 0 && fileIndex == 1)
                {
                    if (File.GetLastAccessTime(currentFilename).AddMilliseconds(timeLock) > DateTime.Now)
                    {
                        isValid = false;
                    }
                }
            }

            if (isMatch)
            {
                // The file may be split here, replacing currentFilename with the path of its first
                // page.
                processFileName(ref currentFilename);
                return !reachedEnd;
            }
            // In mail mode reachedEnd stays false, so this returns true when the entries run out,
            // and only isValid = false marks the end.
            if ((Files == null) || (Files.Count == 0) || (customFileIndex == Files.Count))
            {
                isValid = false;
                return !reachedEnd;
            }

            if (customFileIndex < Files.Count)
            {
                var file = Files[customFileIndex];

                // FLFile entries are not added to context.Files here; that happens in Start.
                currentFilename = file.RootPath;
                processFileName(ref currentFilename, file);
                customFileIndex++;
            }
            return true;
        }
        /// <summary>
        /// change the name for pdf or tiff file if too many pages
        /// </summary>
        /// <param name="source">original name of the file</param>
        /// <returns></returns>
        private bool processFileName(ref string source, FLFile file = null)
        {
            string extension = Path.GetExtension(source);
            string originalName = Path.GetFileName(source);
			string sourcefile = Path.Combine(context.CacheDir, originalName.Substring(0, originalName.Length - extension.Length));
			// RESET FILE INDEX FOR FIRST PAGE
			if (fileIndexReset)
            {
                fileIndex = 0;
                fileIndexReset = false;
            }
            try
            {
                //if it's a multipage TIFF file...
                if (extension.Equals(".tif", StringComparison.InvariantCultureIgnoreCase) ||
                   extension.Equals(".tiff", StringComparison.InvariantCultureIgnoreCase))
                {
					settings.TIFFConverter.Filename = source;
                    int pageCount = settings.TIFFConverter.GetPageCount();
                    // Only pages that IsPageAllowed accepts are queued. Each page file is reserved
                    // with TryWrite before ConvertTIFF writes the set, and the first queued page
                    // becomes source. A single-page TIFF is left unchanged; zero pages raise a
                    // FormatException.
                    if (pageCount > 1)
                    {
                        for (var i = 1; i <= pageCount; i++)
                            if (settings.TIFFConverter.IsPageAllowed(pageCount, i))
                            {
                                var exploded = sourcefile + "_tiff_page" + i + ".tif";
                                if (!FileIO.TryWrite(exploded, CopyFlags.OmitModifyIfIdentical | CopyFlags.CreateTargetDirectory, 5))
                                    throw new FormatException("Cannot generate temporary file " + exploded);
                                highPriorityFiles.Add(new HighPriorityFile(i, source, exploded));
                            }
                        settings.TIFFConverter.ConvertTIFF(pageCount, $"{sourcefile}_tiff_page");
                        source = highPriorityFiles.First().Target;
                        highPriorityFiles.RemoveAt(0);
                    }
                    else if (pageCount == 0)
                        throw new FormatException(Babl.GetString("ErrExtractTiff") + " - " + Babl.GetString("InvalidFileFormat") + " \"" + source + "\"");
                    // The current file is always page 1 here, whether or not it was split.
                    pageIndex = 1;
                    if (!FileIO.SoftWait(source, context.StopFileWait, SystemVariables.InputFileTimeout))
                        throw new FormatException(Babl.GetString("ErrExtractTiff") + " (" + (context.StopErrorMessage ?? Environment.StackTrace) + ")");
                }
                //or if it's a PDF file: convert all pages to JPG files with another temporary folder...
                else if (IsDocumentExtension(extension))
                {
                    // Office files are converted first and source is replaced by the converter
                    // output. Without ImportOffice they raise a UserException, which the
                    // FormatException handler below does not catch.
                    if (SystemVariables.ImportOffice)
                    {
                        if (extension.ToLower() == ".doc" || extension.ToLower() == ".docx")
                        {
                            source = Converter.ConvertWords(source);
                        }
                        if (extension.ToLower() == ".xls" || extension.ToLower() == ".xlsx")
                        {
                            source = Converter.ConvertCells(source);
                        }
                        if (extension.ToLower() == ".ppt" || extension.ToLower() == ".pptx")
                        {
                            source = Converter.ConvertSlides(source);
                        }
                    }
                    else if (extension.ToLower() == ".doc" || extension.ToLower() == ".docx" || extension.ToLower() == ".xls" || extension.ToLower() == ".xlsx" || extension.ToLower() == ".ppt" || extension.ToLower() == ".pptx")
                        throw new UserException(Babl.GetString("InvalidFormat"));
                    
                    settings.PDFConverter.Filename = source;
                    int pageCount = settings.PDFConverter.GetPageCount();
                    if (pageCount <= 0)
                        throw new FormatException(Babl.GetString("ErrExtractPDF") + " - " + Babl.GetString("InvalidFileFormat") + " \"" + source + "\"");
					// Unlike the TIFF branch, every page is written and queued with no page
					// filter, so even a one-page PDF is served as its page-1 JPG.
					for (var i = 1; i <= pageCount; i++)
                    {
                        var exploded = sourcefile + "_pdf_page" + i + ".jpg";
                        if (!FileIO.TryWrite(exploded, CopyFlags.OmitModifyIfIdentical | CopyFlags.CreateTargetDirectory, 5))
                            throw new FormatException(Babl.GetString("CannotGenerateTemporary") + " " + exploded);
                        highPriorityFiles.Add(new HighPriorityFile(i, source, exploded));
                    }
                    settings.PDFConverter.ConvertPDF(pageCount, $"{sourcefile}_pdf_page%d.jpg");
                    pageIndex = 1;
                    source = highPriorityFiles.First().Target;
                    highPriorityFiles.RemoveAt(0);
                    if (!FileIO.SoftWait(source, context.StopFileWait, SystemVariables.InputFileTimeout))
                        throw new FormatException(Babl.GetString("ErrExtractPDF") + " (" + (context.StopErrorMessage ?? Environment.StackTrace) + ")");
                }
            }
            catch (FormatException ex)
            {
                context.Stream.Global.InvalidImageSkipped = true;
                context.Stream.Global.Summary.Skipped++;
                context.Stream.Global.Summary.SkippedReason = ex.Message;
                context.Stream.Global.Variables["Buffering"] = true;
                if (!processAnotherFileName(ref source, file))
                    throw;
            }
            // In mail mode the first entry of a message carries its variables (see add), so it
            // sets mailPageIndex to 0 and each later attachment or page adds one. A body followed
            // by two attachments gives 0, 1, 2.
            if(settings.Mail)
            {
                if (file != null && file.Variables != null && file.Variables.Count() > 0)
                {
                    mailPageIndex = 0;
                }
                else
                {
                    mailPageIndex++;
                }
                SetVariables(source, pageIndex, file.Variables);
            }

            return true;
        }
        /// <summary>
        /// Mail fallback for a file that failed to split. A file under "original" is replaced by
        /// the same-named .tif in the sibling "color" folder. If bitonal, or if that file is
        /// missing, the message folder is tried instead: "M\original\scan.pdf" gives
        /// "M\color\scan.tif", otherwise "M\scan.tif". A file under "color" goes straight to
        /// "M\x.tif". The candidate is processed recursively, and source changes only on success.
        /// </summary>
        private bool processAnotherFileName(ref string source, FLFile file = null)
        {
            if (settings.Mail && !string.IsNullOrEmpty(source))
            {
                var folder = Path.GetDirectoryName(source);
                var folderName = Path.GetFileNameWithoutExtension(folder);
                var filePath = string.Empty;
                var folderInfo = Directory.GetParent(folder);
                if (folderName.Equals("original", StringComparison.InvariantCultureIgnoreCase))
                {
                    filePath = folderInfo.FullName + "\\" + "color" + "\\" + Path.GetFileNameWithoutExtension(source) + ".tif";
                    if (string.IsNullOrEmpty(filePath) || settings.Bitonal || !File.Exists(filePath))
                    {
                        folderName = "color";
                    }
                }
                if (folderName.Equals("color", StringComparison.InvariantCultureIgnoreCase))
                {
                    filePath = folderInfo.FullName + "\\" + "" + Path.GetFileNameWithoutExtension(source) + ".tif";
                }
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    if (processFileName(ref filePath, file))
                    {
                        source = filePath;
                        return true;
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// NoImages and Ok depend on isValid, but only when in mail mode, when directories exist,
		/// or when the context has a signal. Otherwise the result is InvalidPath.
		/// </summary>
		public ValidityResult IsValid()
        {
			if (settings.Mail || ((Directories != null && Directories.Any()) || context.WithSignal))
			{
                if (!isValid)
					return ValidityResult.NoImages;
				else
					return ValidityResult.Ok;
			}
            return ValidityResult.InvalidPath;
		}
        /// <summary>
        /// An empty string past the last directory is what GetCurrentDocumentName checks for.
        /// </summary>
        public string GetCurrentDirectoryName()
        {
            if (directoryIndex >= Directories.Count)
                return "";
            return Directories[directoryIndex].RelativePath;
        }
        public string GetCurrentRootDirectoryName()
        {
            if (directoryIndex >= Directories.Count)
                return "";
            return Directories[directoryIndex].RootPath;
        }
        public string GetCurrentFileName()
        {
            return currentFilename;
        }
        /// <summary>
        /// Start still sees the previous Files list, so it registers those entries once more before
        /// both lists are replaced with empty ones.
        /// </summary>
        public void Clear()
        {
			Start();
			Directories = new List<FLDirectory>();
			Files = new List<FLFile>();
        }
        /// <summary>
        /// Only the file name part is compared, either as an exact match ignoring case or as a
        /// wildcard turned into a regex. "*.tmp" excludes "C:\in\x.tmp".
        /// </summary>
        private bool IsExcluded(string file) {
            if (excludedFiles == null)
                return false;
            file = Path.GetFileName(file);
            foreach (var excluded in excludedFiles)
            {
                if (file.Equals(excluded, StringComparison.InvariantCultureIgnoreCase))
                    return true;
                var rgx = excluded.WildcardToRegex(RegexOptions.IgnoreCase);
                if (rgx.IsMatch(file))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Entries are served by Next in the order they are appended here.
        /// </summary>
        FLFile add(string relativePath, string rootPath)
        {
            var f = new FLFile(relativePath, rootPath);
            Files.Add(f);
            return f;
        }
        /// <summary>
        /// Registers one mail message folder and then its nested messages. MailBody.tif is added
        /// first, taken from the color subfolder when color is used, so it becomes the entry
        /// holding the message variables; without it, the first accepted attachment takes that
        /// role. Attachments come from "original" with MailOriginals, else from "color" when
        /// present and not bitonal, else from the folder itself. Only image and document extensions
        /// are kept.
        /// </summary>
        void add(string root)
        {
            var folder = Path.GetFileName(root);
            FLFile original = null;
            var hasColor = false;
            string colorRoot = Path.Combine(root, "color");
            if (settings.Mail)
            {
                hasColor = !settings.Bitonal && Directory.Exists(colorRoot);
            }
            if (settings.MailBody)
            {
                var mailBody = Path.Combine(hasColor ? colorRoot : root, "MailBody.tif");
                if (File.Exists(mailBody))
                {
                    original = add(mailBody, mailBody);
                }
            }
            var childRoot = root;
            if (settings.MailOriginals)
                childRoot = Path.Combine(childRoot, "original");
            else if (settings.Mail & hasColor)
                childRoot = colorRoot;
            foreach (var f in Directory.GetFiles(childRoot))
            {
                if (!f.EndsWith("MailBody.tif"))
                {
                    var e = Path.GetExtension(f).ToLower();
                    if (e == ".tif" || e == ".tiff" || e == ".jpg" || e == ".jpeg" || e == ".png" || IsDocumentExtension(e))
                    {
                        var attachment = add(f, f);

                        if (original == null)
                        {
                            original = attachment;
                        }
                    }
                }
            }
            // Message variables go on one entry only; processFileName uses their presence to
            // restart mailPageIndex.
            if (original != null)
            {
                original.AddVariable("Mail.Name", folder);
                original.AddVariable("Mail.Path", root);
                original.AddVariables(Path.Combine(root, "Mail.ind.xml"));
            }
            // Nested messages EM1, EM2 and so on are added until the first missing number, so EM3
            // without EM2 is never reached.
            for (var i = 1; Directory.Exists(Path.Combine(root, "EM" + i)); i++)
            {
                add(Path.Combine(root, "EM" + i));
            }
        }

		private InputFileContext context;
        private InputFileSettings settings;

        public void Add(string[] directories, string[] files, string rootDir = "")
        {
            try
            {
                // Mail mode: each "name.converted" marker in a directory's signal folder selects
                // data\name as a message. The message is skipped if a .scanned or .skipped marker
                // exists. For example, "D\signal\m42.converted" with folder "D\data\m42" adds that
                // message.
                if (settings.Mail)
                {
                    foreach(var d in directories)
                    {
                        if (!string.IsNullOrEmpty(d) && Directory.Exists(d))
                        {
                            foreach (var s in Directory.GetFiles(Path.Combine(d, "signal")))
                            {
                                if (s.EndsWith(".converted"))
                                {
                                    var p = Path.GetFileNameWithoutExtension(s);
                                    if (!File.Exists(Path.Combine(d, "signal", p + ".scanned")) &&
                                        !File.Exists(Path.Combine(d, "signal", p + ".skipped")) &&
                                        Directory.Exists(Path.Combine(d, "data", p)))
                                    {
                                        add(Path.Combine(d, "data", p));
                                        try
                                        {
                                            // add a scanned file in the MailRootDir
                                            using (File.Create(Path.Combine(d, "signal", p + ".scanned")))
                                            {}
                                        } catch
                                        {}
                                    }

                                }
                            }
                        }
                    }
                    isValid = Files.Count > 0;
                    return;
                }
                // The same list of entries is applied to every directory.
                addFilesList = files;
                foreach (var dir in directories)
                {
					// skip excluded directories
					if (excludedDirectories != null && excludedDirectories.Contains(dir))
						continue;
					string actualRootDir = (!string.IsNullOrEmpty(rootDir)) ? rootDir : dir;
                    // When a login is set, a network connection is opened for each real directory
                    // before it is tested.
                    if (!string.IsNullOrEmpty(dir) && !dir.Equals("ROOTEDFILES"))
                        if (!string.IsNullOrEmpty(settings.Login))
                            NetworkConnections.Create(dir, settings.Login, settings.Password);

                    if (dir.Equals("ROOTEDFILES") || Directory.Exists(dir))
                    {
                        FLDirectory f = new FLDirectory() { RelativePath = dir, RootPath = actualRootDir, Files = null };
                        // Subdirectories are added before their parent, so they are served first. They are taken
                        // by name, in the order Windows lists them.
                        if (settings.IsRecursing && dir.Length > 0 && dir != "ROOTEDFILES")
                            Add(Directory.GetDirectories(dir).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).ToArray(), files, actualRootDir);
                        Directories.Add(f);
                        // if sorted files, feed list only at first openning
                        if (settings.Sorting == SortMode.Unsorted)
                        {
                            f.CurrentFileEnumerator = -1;
                            while (Directories[Directories.Count - 1].CurrentFileEnumerator < addFilesList.Count())
                            {
                                if (PrepareNextEnumerator(Directories.Count - 1))
                                    break;
                            }
                        }
                    }
                    else if(File.Exists(dir))
                    {
                        add(dir, actualRootDir);
                    }
                }
                if (Directories.Count > 0)
                    isValid = true;
            }
            //catch exception for querying file system
            catch (System.UnauthorizedAccessException ex) {
                throw new UserException(ex.Message);
            }
        }
        /// <summary>
        /// Builds the sorted list for one directory once; it does nothing when unsorted or already
        /// built. Relative wildcards resolve as in PrepareNextEnumerator, and relative literal
        /// files must exist and be ready.
        /// </summary>
        private void FeedList(int directoryIndex)
        {
            if (settings.Sorting == SortMode.Unsorted || Directories[directoryIndex].Files != null)
                return;
            Directories[directoryIndex].Files = new List<string>();
            foreach (var file in addFilesList)
            {
                string[] tmpFiles;
                if (!Path.IsPathRooted(file))
                    if (file.Contains('*'))
                    {
                        string directory, pattern;
                        if (file.Contains('\\') || file.Contains('/'))
                        {
                            string path = Path.Combine(Directories[directoryIndex].RelativePath, file.ToString());
                            pattern = Path.GetFileName(path);
                            directory = Path.GetDirectoryName(path);
                        }
                        else
                        {
                            pattern = file;
                            directory = Directories[directoryIndex].RelativePath;
                        }
                        if (Directory.Exists(directory))
                        {
                            tmpFiles = WatchedFileList.GetFiles(Directories[directoryIndex].RootPath, directory, pattern, context, settings);
                            Directories[directoryIndex].Files.AddRange(tmpFiles.Where(foundFile => !IsExcluded(foundFile)));
                        }
                    }
                    else
                    {
                        string path = Path.Combine(Directories[directoryIndex].RelativePath, file.ToString());
                        if (File.Exists(path) && WatchedFileList.FileIsReady(path, context, settings))
                            Directories[directoryIndex].Files.Add(path);
                    }
                // absolute path
                else if ((file.Contains('*')) && Directory.Exists(Path.GetDirectoryName(file)))
                {
                    tmpFiles = WatchedFileList.GetFiles(Directories[directoryIndex].RootPath, Path.GetDirectoryName(file), Path.GetFileName(file), context, settings);
                    Directories[directoryIndex].Files.AddRange(tmpFiles.Where(foundFile => !IsExcluded(foundFile) && !isQueuedElsewhere(directoryIndex, foundFile)));
                }
                else if (!IsExcluded(file) && !isQueuedElsewhere(directoryIndex, file) && WatchedFileList.FileIsReady(file, context, settings))
                    Directories[directoryIndex].Files.Add(file);
            }
            switch (settings.Sorting)
            {
                case SortMode.SortedByName:
                    Directories[directoryIndex].Files.Sort(logicalComparer.Compare);
                    break;
                case SortMode.SortedByCreationDate:
                    Directories[directoryIndex].Files.Sort(CompareByCreationTime);
                    break;
                case SortMode.SortedByModificationDate:
                    Directories[directoryIndex].Files.Sort(CompareByLastWriteTime);
                    break;
            }
            // The new directory starts counting files again, so its first file is index 0.
            fileIndex = -1;
        }
        /// <summary>
        /// Only directories whose lists are already built are searched.
        /// </summary>
        private bool isQueuedElsewhere(int directoryIndex, string file)
        {
            return Directories.Where((d, i) => i != directoryIndex && d.Files != null).Any(d => d.Files.Contains(file));
        }
        /// <summary>
        /// Expects the leading dot and ignores case; TIFF and other image types are handled
        /// elsewhere.
        /// </summary>
        bool IsDocumentExtension(string ext)
        {
            return string.Equals(ext, ".pdf", StringComparison.InvariantCultureIgnoreCase) 
                || string.Equals(ext, ".doc", StringComparison.InvariantCultureIgnoreCase) 
                || string.Equals(ext, ".xls", StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(ext, ".ppt", StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(ext, ".docx", StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(ext, ".xlsx", StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(ext, ".pptx", StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Orders by creation time. A missing or unreadable file sorts before an existing one: if
        /// f1 exists and f2 does not, the result is 1, so f2 comes first. An exception leaves any
        /// unread FileInfo null, which is treated as missing.
        /// </summary>
        static int CompareByCreationTime(string f1, string f2)
        {
            FileInfo info1 = null, info2 = null;
            try
            {
                info1 = File.Exists(f1) ? new FileInfo(f1) : null;
                info2 = File.Exists(f2) ? new FileInfo(f2) : null;
            }
            catch {}
            if (info1 == null && info2 == null)
                return 0;
            if (info1 != null && info2 != null)
                return DateTime.Compare(info1.CreationTime, info2.CreationTime);
            if (info1 != null)
                return 1;
            return -1;
        }
        /// <summary>
        /// Same ordering rules as CompareByCreationTime, using the last write time.
        /// </summary>
        static int CompareByLastWriteTime(string f1, string f2)
        {
            FileInfo info1 = null, info2 = null;
            try
            {
                info1 = File.Exists(f1) ? new FileInfo(f1) : null;
                info2 = File.Exists(f2) ? new FileInfo(f2) : null;
            }
            catch {}
            if (info1 == null && info2 == null)
                return 0;
            if (info1 != null && info2 != null)
                return DateTime.Compare(info1.LastWriteTime, info2.LastWriteTime);
            if (info1 != null)
                return 1;
            return -1;
        }
        /// <summary>
        /// Rejects ".skipped" files; a null extension only arises from a null path. Next counts a
        /// file as a match only when this returns true.
        /// </summary>
        private bool AddFiles(Tuple<string, string> fileName)
        {
            var ext = Path.GetExtension(fileName.Item2);
            if ((ext == null)
               || ext.Equals(".skipped", StringComparison.InvariantCultureIgnoreCase))
                return false;
            context.Files.Add(fileName);
            return true;
        }

        /// <summary>
        /// Uses fileIndex parity while it is set (0, 2, 4 are even). At -1 it falls back to
        /// customFileIndex, which has already moved past the served entry. After the first FLFile,
        /// customFileIndex is 1 and the result is true.
        /// </summary>
        public bool IsFileIndexEven()
        {
            if (fileIndex != -1)
                return fileIndex % 2 == 0;
            return customFileIndex % 2 != 0;
        }
        /// <summary>
        /// Position of the current file or page within its mail message, 0 for the entry holding
        /// the message variables.
        /// </summary>
        int mailPageIndex;

        /// <summary>
        /// One queued page: Index is its page number, Source the document it came from, and Target
        /// the page file that Next serves.
        /// </summary>
        public class HighPriorityFile
        {
            public int Index { get; private set; }
            public string Source { get; private set; }
            public string Target { get; private set; }
            public HighPriorityFile(int index, string source, string target)
            {
                Index = index;
                Source = source;
                Target = target;
            }
        }
    }
}
