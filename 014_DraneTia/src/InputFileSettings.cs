using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections;
using System.Threading;

namespace DraneTia
{
	/// <summary>
	/// Input-step settings: source folders or files, wildcards, sorting, page arrangement, PDF/TIFF
	/// conversion, mail mode and readiness checks on watched folders.
	/// </summary>
	public class InputFileSettings : IPSxCore.Settings
	{
		#region Properties
		public override string Description
		{
			get
			{
				// An explicit description always wins; otherwise it is built from the folder list
				// or the wildcard.
				if (!string.IsNullOrEmpty(description))
					return description;

				//if reading a folder, return the folder path ...
				if (isReadingFolder && !string.IsNullOrEmpty(includeFolderList))
					return "Folder= " + includeFolderList;

				//else, return the wildcard
				if(!string.IsNullOrEmpty(wildcard))
				{
					string s = "Files= " + wildcard;

					if(!string.IsNullOrEmpty(includeFolderList))
						s += " in " + includeFolderList;

					return s;
				}

				//nothing set... default description
				return base.Description;
			}
			set
			{
				base.Description = value;
			}
		}


		//Filepath can reference variables
		public IPSxCore.Expression.StringExpression Filepath
		{
			get { return _filepath; }
			set 
			{
				_filepath = value;
				// Re-runs folder parsing so HasInputFilesError follows the new expression.
				ParseIncludeFolderList();
				this.OnPropertyChanged("Filepath");
			}
		}

		//Signal can reference variables
		public IPSxCore.Expression.StringExpression Signal
		{
			get { return _signal; }
			set
			{
				_signal = value;
				this.OnPropertyChanged("Signal");
			}
		}

		//Backup can reference variables
		public IPSxCore.Expression.StringExpression Backup
		{
			get { return _backup; }
			set
			{
				_backup = value;
				this.OnPropertyChanged("Backup");
			}
		}

		public SortMode Sorting
		{
			get { return sorting; }
			set
			{
				sorting = value;
				this.OnPropertyChanged("Sorting");
				// SortingAsInteger is raised too so bindings on either form stay in step.
				this.OnPropertyChanged("SortingAsInteger");
			}
		}

		/// <summary>
		/// For WPF binding
		/// </summary>
		public int SortingAsInteger
		{
			get { return (int)sorting; }
			// The cast is not range-checked; an integer with no SortMode member is stored as is.
			set { this.Sorting = (SortMode)value; }
		}

		public IPSxCore.Arrangement Arrangement
		{
			get { return arrangement; }
			set
			{
				arrangement = value;
				this.OnPropertyChanged("Arrangement");
				this.OnPropertyChanged("ArrangementAsInteger");
			}
		}

		/// <summary>
		/// For WPF binding
		/// </summary>
		public int ArrangementAsInteger
		{
			get { return (int)arrangement; }
			// As with SortingAsInteger, any integer is accepted without range checking.
			set { this.Arrangement = (IPSxCore.Arrangement)value; }
		}

		public int MinSize
		{
			get { return _minSize; }
			set
			{
				_minSize = value;
				this.OnPropertyChanged("MinSize");
			}
		}

		public int MaxSize
		{
			get { return _maxSize; }
			set
			{
				_maxSize = value;
				this.OnPropertyChanged("MaxSize");
			}
		}


		public IPSxCore.PDFConverter PDFConverter
		{
			get { return pdfConverter; }
			set
			{
				pdfConverter = value;
				this.OnPropertyChanged("PDFConverter");
			}
		}

		public IPSxCore.TIFFConverter TIFFConverter
		{
			get { return tiffConverter; }
			set
			{
				tiffConverter = value;
				this.OnPropertyChanged("TIFFConverter");
			}
		}

		public bool DeleteAfter
		{
			get { return deleteAfter; }
			set
			{
				deleteAfter = value;
				this.OnPropertyChanged("DeleteAfter");
			}
		}

		public bool IgnoreHiddenFiles
		{
			get { return ignoreHiddenFiles; }
			set
			{
				ignoreHiddenFiles = value;
				this.OnPropertyChanged("IgnoreHiddenFiles");
			}
		}

		public int IdleTimeout
		{
			get { return idleTimeout; }
			set
			{
				idleTimeout = value;
				this.OnPropertyChanged("IdleTimeout");
			}
		}

		public bool IsWatched
		{
			get
			{
				// Mail mode is never treated as a watched folder, whatever the global context
				// says.
				if (Mail)
					return false;

				//We could have migrated single-script projects with the wrong start mode, but we can work around by
				// checking whether the watch folder service is actually running (it is never stopped on migrated projects)
				return IPSxCore.GlobalContext.IsWatchedFolder;
			}
		}

		public bool IsInteractive
		{
			get { return isInteractive; }
			set
			{
				isInteractive = value;
				this.OnPropertyChanged("IsInteractive");
			}
		}

		public bool IsReadingFolder
		{
			get { return isReadingFolder; }
			set
			{
				isReadingFolder = value;
				this.OnPropertyChanged("IsReadingFolder");
			}
		}

		public bool IsRecursing
		{
			get { return isRecursing; }
			set
			{
				isRecursing = value;
				this.OnPropertyChanged("IsRecursing");
			}
		}

		public bool IsHierarchical
		{
			get { return isHierarchical; }
			set
			{
				isHierarchical = value;
				this.OnPropertyChanged("IsHierarchical");
			}
		}

		public bool IsFlatTree
		{
			get { return isFlatTree; }
			set
			{
				isFlatTree = value;
				this.OnPropertyChanged("IsFlatTree");
			}
		}

		public bool IsDuplex
		{
			get { return isDuplex; }
			set
			{
				isDuplex = value;
				this.OnPropertyChanged("IsDuplex");
			}
		}

		public int ScanAngle
		{
			get { return scanAngle; }
			set
			{
				scanAngle = value;
				this.OnPropertyChanged("ScanAngle");
			}
		}

		public bool HasOvercrop
		{
			get { return hasOvercrop; }
			set
			{
				hasOvercrop = value;
				this.OnPropertyChanged("HasOvercrop");
			}
		}

		public bool Mail
		{ 
			get { return mail; }
			set
			{
				mail = value;
				this.OnPropertyChanged("Mail");
			}
		}

		public bool MailBody
		{
			get { return mailBody; }
			set
			{
				mailBody = value;
				this.OnPropertyChanged("MailBody");
			}
		}

		public bool MailOriginals
		{
			get { return mailOriginals; }
			set
			{
				mailOriginals = value;
				this.OnPropertyChanged("MailOriginals");
			}
		}

		//This is just a flag, unrelated with the arrangement
		public bool Bitonal { get; set; }

		public bool IsCopying
		{
			get { return isCopying; }
			set
			{
				isCopying = value;
				this.OnPropertyChanged("IsCopying");
			}
		}
		public bool IsMoving
		{
			get { return isMoving; }
			set
			{
				isMoving = value;
				this.OnPropertyChanged("IsMoving");
			}
		}
		public bool IsDeleting
		{
			get { return isDeleting; }
			set
			{
				isDeleting = value;
				this.OnPropertyChanged("IsDeleting");
			}
		}

		public string FirstFolder
		{
			get { return this.GetFirstFolder(); }
		}

		public override List<KeyValuePair<string, string>> AnalyticsInfo
		{
			get { return new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("Source", Mail ? "Mail" : "File") }; }
		}
		#endregion
		#region Local
		bool mail;
		bool mailBody;
		bool mailOriginals;
		bool isReadingFolder;
		bool isRecursing;
		bool isDuplex;
		bool isCopying;
		bool isMoving;
		bool isDeleting;
		bool isHierarchical;
		bool hasOvercrop;
		int scanAngle;
		bool deleteAfter;
		IPSxCore.Arrangement arrangement;
		SortMode sorting;
		string includeFileList;
		string includeFiles;
		int timeLock;
		int _minSize;
		int _maxSize;
		bool overwrite;
		bool hasInputFilesError;
		string filteredWildcard;

		bool isInteractive = true;
		bool isFlatTree = true;
		/// <summary>
		/// Seconds; SetOption "idletimeout" takes milliseconds and "timer" takes seconds, e.g.
		/// "10000" and "10" both give 10.
		/// </summary>
		int idleTimeout = 10; //10s of inactivity before processing
		bool ignoreHiddenFiles = true;
		IPSxCore.PDFConverter pdfConverter = new IPSxCore.PDFConverter();
		IPSxCore.TIFFConverter tiffConverter = new IPSxCore.TIFFConverter();

		//The un-expanded form of the global input dir setting
		string includeFolderList = "";
		//The default wildcard
		string wildcard = IPSxCore.SystemVariables.InputImagesWildcard;		//modified for IP-215859
		//Exclude folders and files from scanning
		string excludeFolderList = "";
		/// <summary>
		/// Default exclusion list, also used by ExpandPath-free paths and rewritten by
		/// OnProjectPathChanged.
		/// </summary>
		string excludeFileList = ".bak";


		//Connections
		string login = string.Empty;
		string password = string.Empty;


		//The un-expanded form of the filepath
		IPSxCore.Expression.StringExpression _filepath = new IPSxCore.Expression.StringExpression("System.InputDirectory");
		IPSxCore.Expression.StringExpression _signal = new IPSxCore.Expression.StringExpression();
		IPSxCore.Expression.StringExpression _backup = new IPSxCore.Expression.StringExpression();
		#endregion
		#region Constructor
		//Make public after we figure out a way to hide internal constructors in the UI
		internal InputFileSettings() : base(InputFileFactory.Instance) { this.IconString = "FolderClosedImage"; }
		#endregion
		#region Methods
		/// <summary>
		/// Copies the settings into a new instance; converter values are copied field by field into
		/// the clone's own converters.
		/// </summary>
		public override object Clone()
		{
			InputFileSettings clone = new InputFileSettings();
			clone.IdleTimeout = this.IdleTimeout;
			clone.DeleteAfter = this.DeleteAfter;
			clone.IgnoreHiddenFiles = this.IgnoreHiddenFiles;
			clone.IsInteractive = this.IsInteractive;

			clone.IsReadingFolder = this.IsReadingFolder;

			clone.IsDuplex = this.IsDuplex;
			clone.IsRecursing = this.IsRecursing;
			clone.IsHierarchical = this.IsHierarchical;
			clone.IsFlatTree = this.IsFlatTree;
			clone.HasOvercrop = this.HasOvercrop;
			clone.ScanAngle = this.ScanAngle;
			clone.Arrangement = this.Arrangement;
			clone.MinSize = this.MinSize;
			clone.MaxSize = this.MaxSize;
			clone.Sorting = this.Sorting;

			clone.PDFConverter.ThreadCount = this.PDFConverter.ThreadCount;
			clone.PDFConverter.Resolution = this.PDFConverter.Resolution;
			clone.PDFConverter.ImageAntialiasing = this.PDFConverter.ImageAntialiasing;
			clone.PDFConverter.TextAntialiasing = this.PDFConverter.TextAntialiasing;
			clone.PDFConverter.Password = this.PDFConverter.Password;
			clone.PDFConverter.JPEGQuality = this.PDFConverter.JPEGQuality;
			clone.PDFConverter.OutputFormat = this.PDFConverter.OutputFormat;
			clone.PDFConverter.Filename = this.PDFConverter.Filename;

			clone.TIFFConverter.PageOddness = this.TIFFConverter.PageOddness;
			clone.TIFFConverter.SkippingFirstPages = this.TIFFConverter.SkippingFirstPages;
			clone.TIFFConverter.SkippingLastPages = this.TIFFConverter.SkippingLastPages;
			clone.TIFFConverter.Filename = this.TIFFConverter.Filename;

			clone.Mail = this.Mail;
			clone.MailBody = this.MailBody;
			clone.MailOriginals = this.MailOriginals;
			clone.IsCopying = this.IsCopying;
			clone.IsMoving = this.IsMoving;
			clone.IsDeleting = this.IsDeleting;
			clone.IncludeFolderList = this.IncludeFolderList;
			clone.ExcludeFolderList = this.ExcludeFolderList;
			clone.Wildcard = this.Wildcard;
			clone.ExcludeFileList = this.ExcludeFileList;
			clone.IncludeFiles = this.IncludeFiles;

			clone.TimeLock = this.TimeLock;

			clone.Login = this.Login;
			clone.Password = this.Password;
			// The backup expression is cloned so the copy does not share it with the original.
			clone.Backup = this.Backup.Clone() as IPSxCore.Expression.StringExpression;
			clone.Signal = this.Signal?.Clone() as IPSxCore.Expression.StringExpression;
			clone.Bitonal = this.Bitonal;
			clone.Overwrite = this.Overwrite;

			if (_filepath != null)
				clone.Filepath.Expression = _filepath.Expression;
			
			// CopyBase must stay last: the setters above would otherwise change the event info ids
			// it copies.
			clone.CopyBase(this);	//must happen at the end otherwise the event info guids will be modified

			return clone;
		}

		/// <summary>
		/// Rewrites stored paths after the project folder moves by plain text replacement of oldDir
		/// with newDir.
		/// </summary>
		public override void OnProjectPathChanged(string oldDir, string newDir)
		{
			if(!string.IsNullOrEmpty(this._filepath?.Expression))
				this._filepath.Expression = this._filepath.Expression.Replace(oldDir, newDir);
			if (this.includeFolderList != null)
				this.IncludeFolderList = this.includeFolderList.Replace(oldDir, newDir);
			if (this.excludeFolderList != null)
				this.ExcludeFolderList = this.excludeFolderList.Replace(oldDir, newDir);
			if (this.includeFiles != null)
				this.IncludeFiles = this.includeFiles.Replace(oldDir, newDir);
			if (this.excludeFileList != null)
				this.ExcludeFileList = this.excludeFileList.Replace(oldDir, newDir);
		}

		/// <summary>
		/// Deserialization when opening an XML file.
		/// </summary>
		/// <param name="xml"></param>
		public override void Read(System.Xml.XmlReader xml)
		{
			//Overwrite the parent implementation ...
			//Reset to null
			_filepath = null;
			
			//Add support for parsing backup folder attribute
			bool hasBackup = false;
			// Backup folder given as attributes is wrapped in quotes so it becomes a string
			// literal expression.
			var backupRaw = xml.GetAttribute("Backup");
			if (!string.IsNullOrEmpty(backupRaw)) 
				bool.TryParse(backupRaw, out hasBackup);
			
			if (hasBackup)
			{
				var backup = xml.GetAttribute("BackupFolder");
				if (!string.IsNullOrEmpty(backup)) 
					_backup = new IPSxCore.Expression.StringExpression("\"" + backup + "\"");
			}
			
			// Check attributes
			if (xml.HasAttributes)
			{
				for (int i = 0; i < xml.AttributeCount; i++)
				{
					xml.MoveToAttribute(i);
					// Every attribute goes through SetOption, so names unknown to it are ignored.
					SetOption(xml.Name, xml.Value);
				}
				// Returns from the attribute to the element so the IsEmptyElement and depth checks
				// below apply to it.
				xml.MoveToContent();
			}

			// Check elements
			if (!xml.IsEmptyElement)
			{
				var depth = xml.Depth;
				bool skipRead = false;
				// Reads only descendants; the loop stops at the element's end tag or end of input.
				while ((skipRead || xml.Read()) && xml.Depth > depth)
				{
					skipRead = false;
					if (xml.NodeType == XmlNodeType.Element) // Child-level
					{
						// ReadElementContentAsString already moves to the next node.
						skipRead = true;
						// Attribute depending on version
						if (xml.Name.Equals("Filepath", StringComparison.InvariantCultureIgnoreCase))
							_filepath = new IPSxCore.Expression.StringExpression(xml.ReadElementContentAsString());
						else if (xml.Name.Equals("Signal", StringComparison.InvariantCultureIgnoreCase))
							_signal = new IPSxCore.Expression.StringExpression(xml.ReadElementContentAsString());
						else if (xml.Name.Equals("Backup", StringComparison.InvariantCultureIgnoreCase))
							_backup = new IPSxCore.Expression.StringExpression(xml.ReadElementContentAsString());
						else
							skipRead = false;
					}
				}
			}
			else
			{
                // An empty element has no end tag, so one read moves past it as the loop above
                // would.
                xml.Read();  // Force read of next node
            }
			
			// No Filepath element: the expression is rebuilt from the folder list, or left as
			// System.InputDirectory when that list is empty.
			if (_filepath == null)
			{
				_filepath = new IPSxCore.Expression.StringExpression("System.InputDirectory");
				if (!string.IsNullOrEmpty(this.IncludeFolderList))
				{
					//need to re-create the expression here
					this._filepath.Expression = "\"" + this.IncludeFolderList + "\"";

					//attempt to simplify the expression using the {ProjectDirectory} variable, safe in all forms of expression (pure path or list)
					string projectDirectory = IPSxCore.SystemVariables.ProjectDirectory;
					// A folder inside the project folder is stored relative to
					// System.ProjectDirectory so the expression survives project moves.
					if (!string.IsNullOrEmpty(projectDirectory) && this.IncludeFolderList.StartsWith(projectDirectory, StringComparison.InvariantCultureIgnoreCase))
					{
						string simplifiedPath = this.IncludeFolderList.Substring(projectDirectory.Length);
						this._filepath.Expression = "System.ProjectDirectory + \"" + simplifiedPath + "\"";
					}
				}
			}

			if (_signal == null)
				_signal = new IPSxCore.Expression.StringExpression();

			// Runs after the filepath is final so the error flag reflects the loaded expression.
			ParseIncludeFolderList();
		}

		/// <summary>
		/// Serialization for the preferences file
		/// </summary>
		/// <param name="xml"></param>
		public override void Write(XmlWriter xml)
		{
			xml.WriteAttributeString("deleteAfter", this.DeleteAfter.ToString());
			xml.WriteAttributeString("ignoreHiddenFiles", this.IgnoreHiddenFiles.ToString());
			xml.WriteAttributeString("timer", this.IdleTimeout.ToString());
			xml.WriteAttributeString("interactive", this.IsInteractive.ToString());

			xml.WriteAttributeString("readFolder", this.IsReadingFolder.ToString());

			xml.WriteAttributeString("duplex", this.IsDuplex.ToString());
			xml.WriteAttributeString("recurse", this.IsRecursing.ToString());
			xml.WriteAttributeString("hierarchical", this.IsHierarchical.ToString());
			xml.WriteAttributeString("flattree", this.IsFlatTree.ToString());
			xml.WriteAttributeString("hasOvercrop", this.HasOvercrop.ToString());
			xml.WriteAttributeString("scanAngle", scanAngle.ToString());
			xml.WriteAttributeString("arrangement", this.Arrangement.ToString());
			// Zero or negative sizes are not written, so they read back as the field default.
			if (this.MinSize > 0)
				xml.WriteAttributeString("minSize", this.MinSize.ToString());
			if (this.MaxSize > 0)
				xml.WriteAttributeString("maxSize", this.MaxSize.ToString());
			xml.WriteAttributeString("sorting", this.Sorting.ToString());

			// Flags that are off are omitted; a missing attribute reads back as false.
			if (this.Mail) xml.WriteAttributeString("mail", this.Mail.ToString());
			if (this.MailBody) xml.WriteAttributeString("mailBody", this.MailBody.ToString());
			if (this.MailOriginals) xml.WriteAttributeString("mailOriginals", this.MailOriginals.ToString());

			if (this.IsCopying) xml.WriteAttributeString("copy", this.IsCopying.ToString());
			if (this.IsMoving) xml.WriteAttributeString("move", this.IsMoving.ToString());
			if (this.IsDeleting) xml.WriteAttributeString("delete", this.IsDeleting.ToString());

			xml.WriteAttributeString("overwrite", this.Overwrite.ToString());

			if (!string.IsNullOrEmpty(this.ExcludeFolderList))
				xml.WriteAttributeString("excludeFolderList", this.ExcludeFolderList);

			if (!string.IsNullOrEmpty(Wildcard))
			 	xml.WriteAttributeString("wildcard", Wildcard);

			if (!string.IsNullOrEmpty(this.ExcludeFileList))
				xml.WriteAttributeString("excludeFileList", ExcludeFileList);

			xml.WriteAttributeString("timeLock", this.TimeLock.ToString());

			xml.WriteAttributeString("login", this.Login);
			// The password is stored encrypted; SetOption "password" decrypts it on read.
			xml.WriteAttributeString("password", IPSxCore.Crypto.Encrypt(this.Password));

			xml.WriteAttributeString("PDFImageAA", this.PDFConverter.ImageAntialiasing.ToString());
			xml.WriteAttributeString("PDFTextAA", this.PDFConverter.TextAntialiasing.ToString());
			xml.WriteAttributeString("PDFResolution", this.PDFConverter.Resolution.ToString());
			xml.WriteAttributeString("PDFPassword", IPSxCore.Crypto.Encrypt(this.PDFConverter.Password));
			xml.WriteAttributeString("PDFJPEGQuality", this.PDFConverter.JPEGQuality.ToString());
			xml.WriteAttributeString("PDFFormat", this.PDFConverter.OutputFormat);

			xml.WriteAttributeString("TIFFPages", this.TIFFConverter.PageOddness.ToString());
			xml.WriteAttributeString("TIFFSkipFirst", this.TIFFConverter.SkippingFirstPages.ToString());
			xml.WriteAttributeString("TIFFSkipLast", this.TIFFConverter.SkippingLastPages.ToString());

			//default is empty
			_filepath?.Write(xml, "Filepath");

			//default is empty
			if (!string.IsNullOrEmpty(_signal?.Expression))
				_signal.Write(xml, "Signal");

			//default is empty
			if (!string.IsNullOrEmpty(_backup?.Expression))
				_backup.Write(xml, "Backup");

			//Attempt at reducing the attribute size for programmed jobs that set hundreds of attributes
			//ensures we don't persist the unexpanded value of the folder list
			this.includeFolderList = "";
		}

		/// <summary>
		/// Replaces $(Project) and $(DataDir)\Projects with the project folder and makes the path
		/// absolute; text without '$' is returned unchanged.
		/// </summary>
		private static string ExpandPath(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;

			if (!value.Contains('$'))
				return value; 

			//Restore old behaviour where this variable was used as a default value and not an actual variable
			if (value == "$(Input)")
				return null;

			return Path.GetFullPath(value.Replace("$(Project)", IPSxCore.SystemVariables.ProjectDirectory).Replace(@"$(DataDir)\Projects", IPSxCore.SystemVariables.ProjectDirectory + @"\.."));
		}

		public override string GetOption(string name)
		{
			// Only duplex and PDF resolution can be read back; any other name returns null.
			switch (name.ToLower())
			{
				case "duplex": return this.IsDuplex.ToString();
				case "pdfresolution": return this.PDFConverter.Resolution.ToString();
				default: return null;
			}
		}

		/// <summary>
		/// Called from Script.SetOption
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override bool SetOption(string name, string value)
		{
			// Returns true only for a known name whose value parsed; an unparsable number or
			// boolean leaves the setting unchanged and returns false.
			bool result = true;
			bool success = false;

			int n;
			bool b;

			switch (name.ToLower())
			{
				case "tiffpages":
					switch (value)
					{
						case "Odd": TIFFConverter.PageOddness = IPSxCore.TIFFConverter.Oddness.Odd; break;
						case "Even": TIFFConverter.PageOddness = IPSxCore.TIFFConverter.Oddness.Even; break;
						// Any text other than exactly "Odd" or "Even" resets to Any.
						default: TIFFConverter.PageOddness = IPSxCore.TIFFConverter.Oddness.Any; break;
					}
					break;
				case "tiffskipfirst":
					success = int.TryParse(value, out n);
					if (success)
						TIFFConverter.SkippingFirstPages = n;
					break;
				case "tiffskiplast":
					success = int.TryParse(value, out n);
					if (success)
						TIFFConverter.SkippingLastPages = n;
					break;
				case "pdfimageaa":
					success = int.TryParse(value, out n);
					if (success)
						this.PDFConverter.ImageAntialiasing = n;
					break;
				case "pdftextaa":
					success = int.TryParse(value, out n);
					if (success)
						this.PDFConverter.TextAntialiasing = n;
					break;
				case "pdfresolution":
					success = int.TryParse(value, out n);
					if (success)
						this.PDFConverter.Resolution = n;
					break;
				case "pdfjpegquality":
					success = int.TryParse(value, out n);
					if (success)
						this.PDFConverter.JPEGQuality = n;
					break;
				case "pdfpassword":
					this.PDFConverter.Password = IPSxCore.Crypto.Decrypt(value);
					break;
				case "pdfformat":
					this.PDFConverter.OutputFormat = value;
					break;
				case "deleteafter":
					success = bool.TryParse(value, out b);
					if (success)
						this.DeleteAfter = b;
					break;
				case "ignorehiddenfiles":
					success = bool.TryParse(value, out b);
					if (success)
						this.IgnoreHiddenFiles = b;
					break;
				case "idletimeout":
					success = int.TryParse(value, out n);
					if (success)
						this.IdleTimeout = n / 1000;
					break;
				case "timer":
					success = int.TryParse(value, out n);
					if (success)
						this.IdleTimeout = n;
					break;
				case "isinteractive":
				case "interactive":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsInteractive = b;
					break;
				case "readfolder":
				case "isreadingfolder":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsReadingFolder = b;
					break;
				case "duplex":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsDuplex = b;
					break;
				case "recurse":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsRecursing = b;
					break;
				case "hierarchical":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsHierarchical = b;
					break;
				case "flattree":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsFlatTree = b;
					break;
				case "hasovercrop":
					success = bool.TryParse(value, out b);
					if (success)
						this.HasOvercrop = b;
					break;
				case "scanangle":
					success = int.TryParse(value, out n);
					if (success)
						this.ScanAngle = n;
					break;
				case "arrangement":
					// Arrangement and sorting are always assigned, yet success stays false, so
					// these names return false.
					this.Arrangement = IPSxCore.ArrangementHelper.Parse(value);
					break;
				case "minsize":
					if (!int.TryParse(value, out n))
						break;
					MinSize = n;
					return true;
				case "maxsize":
					if (!int.TryParse(value, out n))
						break;
					MaxSize = n;
					return true;
				case "sorting":
					this.Sorting = SortModeHelper.Parse(value);
					break;
				case "mail":
					success = bool.TryParse(value, out b);
					if (success)
						this.Mail = b;
					break;
				case "mailbody":
					success = bool.TryParse(value, out b);
					if (success)
						this.MailBody = b;
					break;
				case "mailoriginals":
					success = bool.TryParse(value, out b);
					if (success)
						this.MailOriginals = b;
					break;
				case "copy":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsCopying = b;
					break;
				case "overwrite":
					success = bool.TryParse(value, out b);
					if (success)
						this.Overwrite = b;
					break;
				case "move":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsMoving = b;
					break;
				case "delete":
					success = bool.TryParse(value, out b);
					if (success)
						this.IsDeleting = b;
					break;

				case "timelock":
					success = int.TryParse(value, out n);
					if (success)
						this.TimeLock = n;
					break;
				case "threads":
					success = int.TryParse(value, out n);
					if (success)
						pdfConverter.ThreadCount = n;
					break;
				case "folderlist":
				case "includefolderlist":
					// ExpandPath can return null, which leaves the folder list null and skips
					// folder parsing.
					this.IncludeFolderList = ExpandPath(value);		//returns NULL if not successful
					success = true;
					break;
				case "excludefolderlist":
					this.ExcludeFolderList = value;
					success = true;
					break;
				case "filelist":
				case "wildcard":
					this.Wildcard = value;
					success = true;
					break;
				case "excludefilelist":
					this.ExcludeFileList = value;
					success = true;
					break;
				case "includefiles":
					this.IncludeFiles = value;
					success = true;
					break;
				case "filepath":
					//Don't run the entire include folder list evaluations
					this.Filepath.Expression = value;
					success = true;
					break;
				case "login":
					this.Login = value;
					success = true;
					break;
				case "password":
					this.Password = IPSxCore.Crypto.Decrypt(value);
					success = true;
					break;
				default: result = false; break;
			}

			return result && success;
		}

		/// <summary>
		/// Return first input folder set
		/// </summary>
		/// <returns></returns>
		public string GetFirstFolder()
		{
			// One option
			string folder = null;
			if (!string.IsNullOrEmpty(IncludeFolderList))
			{
				// A leading ';' (index 0) is not treated as a separator, so the whole list is
				// returned.
				int i = IncludeFolderList.IndexOf(';');
				if (i > 0)
				{
					folder = IncludeFolderList.Remove(i);
				}
				else
				{
					folder = IncludeFolderList;
				}
			}
			else if (!string.IsNullOrEmpty(Wildcard))
			{
				// Without a folder list the folder comes from the first name, which works when
				// that name is rooted.
				folder = Path.GetDirectoryName(GetFirstName());
			}
			return folder;
		}

		/// <summary>
		/// Return first wildcard/file set
		/// </summary>
		/// <returns></returns>
		public string GetFirstName()
		{
			string name = null;

			// IncludeFiles takes precedence over the wildcard.
			if (!string.IsNullOrEmpty(IncludeFiles))
			{
				int i = IncludeFiles.IndexOf(';');
				if (i > 0)
				{
					name = IncludeFiles.Remove(i);
				}
				else
				{
					name = IncludeFiles;
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(Wildcard))
				{
					int i = Wildcard.IndexOf(';');
					if (i > 0)
					{
						name = Wildcard.Remove(i);
					}
					else
					{
						name = Wildcard;
					}
				}
			}
			return name;
		}

		public override bool Validate(bool interactive, out string message)
		{
			message = string.Empty;

			return true;
		}

		private bool isHidden(string path)
		{
			try
			{
				FileInfo fInfo = new FileInfo(path);

				// Any exception while reading attributes counts as not hidden, so such files are
				// still considered.
				return (fInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden ? false : true;
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Polls the input folders and reports whether something is ready: a completed mail
		/// request, or files matching a token that have not been written for IdleTimeout seconds.
		/// </summary>
		public bool HasFilesReady()
		{
			// Evaluate filepath expression
			IPSxCore.VariableCollection variables = new IPSxCore.VariableCollection();

			if (IPSxCore.GlobalContext.Instance != null)
			{
				// Evaluation falls back to an empty variable collection when there is no global
				// context.
				variables = IPSxCore.GlobalContext.Instance.Variables;
			}

			string folderList = this.Filepath.Evaluate(variables, false) as string;

			//Ensure we don't have extra spaces in the concatenated filepath.
			// If we want to support leading or trailing spaces in the input path, 
			// we will need to update this to support semi-colon delimited paths  
			if (!string.IsNullOrEmpty(folderList))
				folderList = folderList.Trim();

			// Stores the evaluated list without notifications; the expression itself stays
			// unexpanded.
			SetIncludeFolderList(folderList);

			///
			/// Single-folder processing
			/// 
			
			string folder = IncludeFolderList; //has been updated here
			// Matching uses FilteredWildcard (trimmed, blank and duplicate tokens dropped) rather
			// than the raw Wildcard, so "*.tif; ;*.tif" yields the single token "*.tif".
			string[] tokens = FilteredWildcard.Split(';');
			if (!string.IsNullOrEmpty(IncludeFiles))
			{
				// "ROOTEDFILES" is a marker, not a directory: the per-folder loop below skips the
				// existence check and network connection for it, and each IncludeFiles token is
				// expected to carry its own path.
				folder = "ROOTEDFILES";
				tokens = IncludeFiles.Split(';');
			}


			///
			/// Wait for signal
			/// 
			string[] folders;
			
			string resolvedFolder = null;
			string folderListItem = folderList;

			string signal = null;
			if (this.Signal != null)
			{
				signal = this.Signal.Evaluate(variables, false) as string;
			}
				
			//Do not do anything unless everything is set
			if (!(string.IsNullOrEmpty( folderListItem) || string.IsNullOrEmpty(signal)))
			{
				// Signal mode: a subfolder of the input folder is ready only when a file with the
				// same name exists in the signal folder; the first match replaces the folder to
				// scan.
				string[] signalFiles = Directory.GetFiles(signal);
				folders = Directory.GetDirectories(folderListItem);

				//Loop until we find a signal file matching any folder
				foreach (string folderOrFilepath in folders)
				{
					string directoryOrFilename = Path.GetFileName(folderOrFilepath);
					foreach (string signalFile in signalFiles)
					{
						//Found it, don't need to continue with this folder
						if (directoryOrFilename == Path.GetFileName(signalFile))
						{
							resolvedFolder = signalFile;
							folder = folderOrFilepath;
							break;
						}
					}

					if (resolvedFolder != null)
						break;
				}

				// Nothing to process
				if (resolvedFolder == null)
					return false;
			}

			// Split never returns an empty array, so this only guards against a future change in
			// how tokens are built.
			if (tokens.Length == 0)
				return false;



			// For each folder
			//	Use DirectoryInfo, GetFileSystemInfos, GetFiles, CreationTime

			//Assume we can only have a single folder for interactive mode ... The original implementation
			//did not cater for it either.
			folders = folder.Split(';');
			// Mail mode ignores wildcards and idle time: a request is ready when
			// signal\<id>.converted exists, signal\<id>.scanned does not, and data\<id> is a
			// directory.
			if (Mail)
			{
				//NOTE: for now, assume that we cannot have multiple input directories in this mode, since we want to support
				//with the HotFolder design, which specifies only a single directory in the UI
				foreach (string fullpath in folders)
				{
					if (!string.IsNullOrEmpty(fullpath) &&
						Directory.Exists(fullpath))
					{
						string[] signalFiles = Directory.GetFiles(Path.Combine(fullpath, "signal"));
						string threshold = ".converted";
						foreach (string file in signalFiles)
						{
							if (file.EndsWith(threshold))
							{
								string requestId = Path.GetFileNameWithoutExtension(file);
								//This is the real check for conversion. 
								//99% of the time, convert folder will not be there until it is done 
								if (!File.Exists(Path.Combine(fullpath, "signal", requestId + ".scanned"))) 
								{
									//This is just a double check 
									if (Directory.Exists(Path.Combine(fullpath, "data", requestId)))
									{
										return true;
									}
								}
							}
						}
					}
				}

				// No request in any folder qualified, so nothing is ready.
				return false;
			}
			
			foreach (var fullpath in folders)
			{
				// Network credentials are registered before the existence check, so a share that
				// needs a login can be seen by Directory.Exists.
				if (!string.IsNullOrEmpty(fullpath) && !fullpath.Equals("ROOTEDFILES") && !string.IsNullOrEmpty(Login))
					IPSxCore.NetworkConnections.Create(fullpath, Login, Password);

				// A missing input folder is a hard error rather than "no files", so the caller can
				// report it instead of waiting forever.
				if(!fullpath.Equals("ROOTEDFILES") && !Directory.Exists(fullpath))
					throw new Exception(String.Format(WPFLocalizeExtension.Engine.Babl.GetString("InvalidPathWithDetail"), fullpath));


				// NEW: support multi wildcard strings separated by ';' (and no spaces OK)
				//	both same priority, although priority to first string
				foreach (var token in tokens)
				{
					// Return non-null only of something to process
					IEnumerable<string> multipleNamesArray = null;

					// Win32 FS trick: multiple filters(e.g. "*.tif;*.pdf;*.bmp') is the same as "*", so we have to do filtering by ourselves.
                    // Note that DirectoryInfo.GetFiles method returns .tif and .tiff both with the "*.tif" (this is true in x64 Windows8 also)
                    // But using Directory.EnumerateFiles method, we can get better performance. 
                    // (in my test, searching 20,000 file, 11.9sec -> 9.1sec for x64 Windows8 / 4.5sec -> 4.3sec for x64 Windows Server 2008) 
					IEnumerable<string> files = Directory.EnumerateFiles(fullpath, token, IsRecursing ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

					// Extension filtering is repeated here because a single-token pattern such as
					// "*.tif" also returns ".tiff" files; patterns with wildcards in the extension
					// are taken as they come.
					string extension = Path.GetExtension(token);
					if (!string.IsNullOrEmpty(extension) && !extension.Contains('*') && !extension.Contains('?'))
					{
						multipleNamesArray = files.Where(f => string.Equals(Path.GetExtension(f), extension, StringComparison.InvariantCultureIgnoreCase));
					}
					else
					{
						multipleNamesArray = files;
					}

					// A token counts as ready only when it matched at least one visible file and
					// none of its files was written within the last IdleTimeout seconds; one
					// recent file blocks the whole token.
					bool idle = true;
					bool any = false;
					foreach (string file in multipleNamesArray)
					{
						// File exists, is there something to process??
						if (!this.IgnoreHiddenFiles || !this.isHidden(file))
						{
							any = true;
							// EnumerateFiles already returns full paths, so Path.Combine returns
							// the file path unchanged.
							DateTime lastChanged = File.GetLastWriteTime(Path.Combine(fullpath, file));
							if ((DateTime.Now - lastChanged).TotalSeconds < this.IdleTimeout)
							{
								idle = false;
								break;
							}
						}
					}

					// The first ready token in the first ready folder wins; later tokens and
					// folders are not examined.
					if (any && idle)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Use OR on wildcard names separated by ';'
		/// </summary>
		/// <returns></returns>
		public bool HasFiles()
		{
			//We avoid wildcards in the process, safer if client follows instructions
			string folder = GetFirstFolder();
			// Only the first folder and first name are checked; Directory.Exists returns false for
			// a null folder, so an unset list ends here.
			if (!Directory.Exists(folder))
				return false;

			string wildcard = GetFirstName();
			// An empty name falls back to "*.*" so the enumeration below gets a valid pattern.
			if (string.IsNullOrWhiteSpace(wildcard))
				wildcard = "*.*";

			string path = wildcard;
			// A rooted name (from IncludeFiles) already holds its own folder and is used as is.
			if (!Path.IsPathRooted(path))
				path = Path.Combine(folder, wildcard);

			//Avoid creating file watcher if there are already files
			if (IsWatched)
				return false;

			// Nothing there yet
			folder = Path.GetDirectoryName(path);

			IEnumerable<string> files;       //modified for IP-215859
			string filename = Path.GetFileName(path);        //modified for IP-215859
			IEnumerable<string> multipleNamesArray = Directory.EnumerateFiles(folder, filename, IsRecursing ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

			string extension = Path.GetExtension(filename);
			// Same exact-extension filter as HasFilesReady: "*.tif" must not also accept ".tiff".
			if (!extension.Contains('*') && !extension.Contains('?'))
			{
				files = multipleNamesArray.Where(f => string.Equals(Path.GetExtension(f), extension, StringComparison.InvariantCultureIgnoreCase));
			}
			else
			{
				files = multipleNamesArray;
			}
			// Check for files
			return files.GetEnumerator().MoveNext();
		}

		/// <summary>
		/// Waits until input exists and the folder has stopped changing; true means proceed, false
		/// means nothing arrived within watchTimeOut.
		/// </summary>
		public override bool WaitInput(int watchTimeOut, int watchIdleTimeOut)
		{
			FileSystemWatcher watcher = null;

			try
			{
				// Path
				string folder = GetFirstFolder();
				string filename = GetFirstName();
				if (string.IsNullOrEmpty(filename))
				{
					filename = "*.*"; //  This project was built with wildcards, don't init directory watch with ""
				}


				// 3.Check existing files
				if (!this.HasFiles())
				{
					// 3.Check existing files
					Thread.Sleep(watchTimeOut);
					if (!this.HasFiles()) //Again
					{
						return false;
					}
				}

				watcher = new FileSystemWatcher
				{
					NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName, //IP-97188, Watched Folder: 1. include DirectoryName to detect 2nd job
					Path = folder,
					Filter = filename,
					IncludeSubdirectories = this.IsRecursing,
					EnableRaisingEvents = true
				};

				// 4.Wait
				var result = watcher.WaitForChanged(WatcherChangeTypes.Created | WatcherChangeTypes.Changed, watchIdleTimeOut);
				// A timeout here means no create or change happened during the idle period, so the
				// files are treated as settled.
				if (result.TimedOut)
					return true;

				// 5.Watch for changes
				watcher.Changed += new FileSystemEventHandler(OnChanged);
				watcher.Renamed += new RenamedEventHandler(OnChanged);

				// 6.Check idle time
				do
				{
					// Odf quirk
					// Give 1s of extra idle time (by double-checking change counter) so folder has time to fully settle
					// Must have incomplete chunks + archived file in same folder
					changes = 0;
					Thread.Sleep(watchIdleTimeOut);
				}
				while (changes != 0);
			}
			finally
			{
				// Cleanup
				if (watcher != null)
				{
					// Dispose runs on every path, including the early returns, so the watcher's
					// handle is released.
					watcher.Dispose();
				}
			}
			return true;
		}

		/// <summary>
		/// Written by watcher callbacks on thread-pool threads and read by the waiting thread in
		/// WaitInput.
		/// </summary>
		int changes;

		private void OnChanged(object source, FileSystemEventArgs e)
		{
			// Deletions do not extend the wait; only creates, changes and renames count as
			// activity.
			if (e.ChangeType == WatcherChangeTypes.Deleted)
			{
				return;
			}
			changes++; // Odf quirk: reset idle time
		}
		#endregion
		#region Properties

		/// <summary>
		/// Inserted as a fix for IPSP-1015
		/// Note: KEEP MIND OF EFFICIENCY!
		/// </summary>
		public string IncludeFolderList
		{
			get { return this.includeFolderList; }
			set
			{
				this.includeFolderList = value;
				this.OnPropertyChanged("IncludeFolderList");
				// Description falls back to the folder list only when no explicit description is
				// set, so only then does it need refreshing.
				if (string.IsNullOrEmpty(description))
					this.OnPropertyChanged("Description");

				//Refresh the list of valid input folders
				this.ParseIncludeFolderList();
			}
		}

		/// <summary>
		/// API users should access this function instead of IncludeFolderList property.
		/// </summary>
		/// <param name="includeFolderList"></param>
		public void SetIncludeFolderList(string includeFolderList)
		{
			// Sets the field without property-change events or ParseIncludeFolderList, so
			// HasFilesReady can update it on every poll cheaply.
			this.includeFolderList = includeFolderList;
		}

		public bool Overwrite
		{
			get { return this.overwrite; }
			set
			{
				overwrite = value;
				this.OnPropertyChanged("Overwrite");
			}
		}

		/// <summary>
		/// Checks if there is at least one accessible filepath among those set
		/// </summary>	
		public void ParseIncludeFolderList()
		{
			// Null means the folder list was reset by ExpandPath or never set; parsing is skipped.
			if (this.includeFolderList == null)
				return;

			// The error flag reflects only the filepath expression; the folder loop below does not
			// change it.
			hasInputFilesError = this._filepath == null || this.Filepath.HasError;

			var includedFolders = this.IncludeFolderList.Split(';');
			foreach (var filepath in includedFolders)
			{
				var fp = filepath;
				// Only one leading space is removed, for lists written as "a; b".
				if (fp.StartsWith(" "))
					fp = fp.Substring(1);

				//Allow both directories and filepaths in this case
				if (!File.Exists(fp) && !Directory.Exists(fp))
				{
					break;
				}
			}

			//Force Visual state update
			this.OnPropertyChanged("HasError");
		}

		
		/// <summary>
		/// Defaults to false to avoid regressing the line above
		/// </summary>
		/// <returns></returns>
		public bool HasInputFilesError
		{
			get { return hasInputFilesError; }
		}


		public override bool HasError
		{
			get
			{
				//Secondary property
				if (this._backup != null && this._backup.HasError)
					return true;

				// Get expression property
				//Fix Issue with Virtual Rip
				return this._filepath == null || this._filepath.HasError;
			}
		}

		public string[] IncludeFolders
		{
			// Throws NullReferenceException when the list was set to null.
			get { return this.includeFolderList.Split(';'); }
			set
			{
				//Do not check folder existence here; it fails upon directory rename
				IncludeFolderList = String.Join(";", value);
			}
		}

        // returns wildcard string that is NOT include blank
        // will use this wildcard for all of matching
        // modified for IP-215859
        public string FilteredWildcard
        {
            get
            {
                if (this.filteredWildcard == null)
                    return this.Wildcard;
                return this.filteredWildcard;
            }
        }

        public string Wildcard
        {
            get
            {
                // Spaces are dropped on read, so "*.tif; *.pdf" returns "*.tif;*.pdf" while the
                // stored text keeps its spaces.
                return this.wildcard.Replace(" ", "");
            }
            set
            {
                this.wildcard = value;
                // Throws NullReferenceException for a null value, since parseWildcard splits it.
                filteredWildcard = parseWildcard(value);
                this.OnPropertyChanged("Wildcard");
                if (string.IsNullOrEmpty(description))
                    this.OnPropertyChanged("Description");
            }
        }

		/// <summary>
		/// Trims each token and drops empty and repeated ones while keeping first-seen order; "
		/// *.tif;;*.pdf;*.tif " gives "*.tif;*.pdf".
		/// </summary>
		private string parseWildcard(string value)
		{
			string[] tokens = value.Split(';');
			List<string> list = new List<string>(); //OrderedSet
			foreach (var token in tokens)
			{
				var t = token.Trim();
				if (!string.IsNullOrEmpty(t) && !list.Contains(t))
					list.Add(t);
			}
			return string.Join(";", list);
		}

		public string IncludeFileList
		{
			get { return this.includeFileList; }
			set
			{
				this.includeFileList = value;
				// Setting a file list switches folder reading off.
				this.IsReadingFolder = false; // File list overrules folder list
				this.OnPropertyChanged("IncludeFileList");
			}
		}

		public string IncludeFiles
		{
			get { return this.includeFiles; }
			set
			{
				this.includeFiles = value;
				this.OnPropertyChanged("IncludeFiles");
			}
		}

		public string ExcludeFolderList
		{
			get { return this.excludeFolderList; }
			set
			{
				this.excludeFolderList = value;
				this.OnPropertyChanged("ExcludeFolderList");
			}
		}

		public string ExcludeFileList
		{
			get { return this.excludeFileList; }
			set
			{
				this.excludeFileList = value;
				this.OnPropertyChanged("ExcludeFileList");
			}
		}

		public int TimeLock
		{
			get { return timeLock; }
			set
			{
				this.timeLock = value;
				this.OnPropertyChanged("TimeLock");
			}
		}

		public string Login
		{
			get { return this.login; }
			set
			{
				this.login = value;
				this.OnPropertyChanged("Login");
			}
		}

	    public string Password
	    {
	        get { return this.password; }
	        set
	        {
	            this.password = value;
	            this.OnPropertyChanged("Password");
            }
	    }

        #endregion
    }
}
