/*
 * Holds the settings of an output connector that loads a native plug-in library named by Target
 * from the project's Plugins folder and calls its exported functions through delegates. Settings
 * are stored as XML attributes plus a Filepath element, and the password goes through Crypto when
 * written and read. Load resolves the exports into static delegate fields and reads the plug-in's
 * description to choose UTF-16 or ASCII. That Encoding then shapes the label buffers and pointers
 * built by Append and GetBytes. AppOpen calls Load before initialising the plug-in, and AppSetup,
 * Process and SetInfo use delegates that only Load assigns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

using IPSxCore;
using IPSxCore.Expression;
using DraneTia.Output;

namespace DraneTia
{
	using WPFLocalizeExtension.Engine;

	public class ConnectorBOFSettings : Settings
	{
		public string Target { get; set; }

		public string Username
		{
			get { return _username; }
			set
			{
				_username = value;
				OnPropertyChanged("Username");
			}
		}

		public string Password
		{
			get { return _password; }
			set
			{
				_password = value;
				OnPropertyChanged("Password");
			}
		}

		public string Description
		{
			get { return _description; }
			private set
			{
				_description = value;
				OnPropertyChanged("Description");
			}
		}

		/// <summary>
		/// Stays Unicode until Load inspects the plug-in's description.
		/// </summary>
		public Encoding Encoding { get; private set; } = Encoding.Unicode;

		public StringExpression Filepath
		{
			// Lazily creates the default expression, so the getter never returns null.
			get { return _filepath ?? (_filepath = new StringExpression(DefaultFilepath)); }
			set
			{
				_filepath = value;
				// An empty expression or one with a parse error marks the settings invalid.
				IsValid = !string.IsNullOrEmpty(_filepath?.Expression) && !_filepath.HasError;
			}
		}

		/// <summary>
		/// Static, so all instances share these delegates and the latest Load overwrites them.
		/// </summary>
		private static OutputFormatVersion _outputFormatVersion;
		private static OutputFormatDescription _outputFormatDescription;
		private static OutputFormatLabel _outputFormatLabel;
		private static OutputFormatMode _outputFormatMode;
		private static OutputFormatAppOpen _outputFormatAppOpen;
		private static OutputFormatAppClose _outputFormatAppClose;
		private static OutputFormatAppSetup _outputFormatAppSetup;
		private static OutputFormatProcess _outputFormatProcess;
		private static OutputFormatExSetInfo _outputFormatExSetInfo;

		private static string _language = "FR";
		private static string _appCache = @"C:\MelmeNex\Cache\Demo";
		private static string _multiUserPath = @"C:\MelmeNex\Common";

		private string _username = string.Empty;
		private string _password = string.Empty;
		private string _description = string.Empty;

		private IntPtr _hWnd = IntPtr.Zero;
		private IntPtr _handle = IntPtr.Zero;
		/// <summary>
		/// Records every unmanaged block handed out by GetBytes; Collect empties the list.
		/// </summary>
		private readonly List<IntPtr> Garbage = new List<IntPtr>();
		private static string _srcRoot = @"d:\test\input";
		private static string _dstRoot = @"d:\test\output";
		private const string DefaultFilepath = @"System.OutputDirectory + ""\"" + System.ProjectName";
		private StringExpression _filepath;

		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool SetDllDirectory(string lpPathName);
		[DllImport("kernel32.dll")]
		static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);
		[DllImport("kernel32.dll")]
		static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);
		[DllImport("kernel32.dll")]
		static extern bool FreeLibrary(IntPtr hModule);
		[DllImport("kernel32.dll")]
		static extern bool UnmapViewOfFile(IntPtr hModule);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate int OutputFormatVersion();

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void OutputFormatDescription(byte[] description);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void OutputFormatLabel(string language, string label);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate int OutputFormatMode(OUTPUTMODE mode, int structuredMode);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate int OutputFormatAppOpen(ref PMAPPOPEN appOpen);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void OutputFormatAppClose();

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void OutputFormatAppSetup(ref PMOUTPUTSETUP appSetup);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate int OutputFormatProcess(OUTPUTMESSAGE message, IntPtr param);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		delegate int OutputFormatExSetInfo(string label, string value);
		
		/// <summary>
		/// Looks up the export by name and wraps its address as a delegate of type T, which the
		/// caller casts back; a missing export yields a zero address, which
		/// Marshal.GetDelegateForFunctionPointer rejects with an exception.
		/// </summary>
		private static Delegate GetProc<T>(IntPtr hModule, string name)
		{
			IntPtr address = GetProcAddress(hModule, name);
			return Marshal.GetDelegateForFunctionPointer(address, typeof(T));
		}

		internal ConnectorBOFSettings() : base(ConnectorBOFFactory.Instance)
		{
			Target = "";
			// Starts valid although Target is empty; Validate rejects an empty Target later.
			IsValid = true;
		}

		/// <summary>
		/// Checks Target first, then Filepath, and reports only the first failure in message.
		/// </summary>
		public override bool Validate(bool interactive, out string message)
		{
			message = "";

			if (string.IsNullOrEmpty(Target))
			{
				message = "Invalid output format";
				return false;
			}
			if (string.IsNullOrEmpty(Filepath?.Expression) || Filepath.HasError)
			{
				message = Babl.GetString("InvalidPath");
				return false;
			}
			return true;
		}

		public override void Copy(Settings other)
		{
			// Throws InvalidCastException if other is a different settings type.
			var that = (ConnectorBOFSettings)other;
			base.Copy(that);

			Target = that.Target;
			Username = that.Username;
			Password = that.Password;
			// Cloned so the two settings never share one expression object.
			Filepath = (StringExpression)that.Filepath.Clone();
		}

		public override object Clone()
		{
			return new ConnectorBOFSettings
			{
				Target = Target,
				Username = Username,
				Password = Password,
				Filepath = Filepath.Clone() as StringExpression
			};
		}

		/// <summary>
		/// Each attribute goes through SetOption, which ignores names it does not know. Child
		/// elements are then scanned and only Filepath is kept. The method ends by recomputing
		/// IsValid and clearing IsModified, because freshly read values are not user edits.
		/// </summary>
		public override void Read(XmlReader xml)
		{
			if (xml.HasAttributes)
			{
				for (int i = 0; i < xml.AttributeCount; ++i)
				{
					xml.MoveToAttribute(i);
					SetOption(xml.Name, xml.Value);
				}
				xml.MoveToContent();
			}

			if (!xml.IsEmptyElement)
			{
				int depth = xml.Depth;
				// Stops once the reader leaves this element; the Read that reaches its end tag
				// also consumes it.
				while (xml.Read() && xml.Depth > depth)
				{
					if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Filepath", StringComparison.InvariantCultureIgnoreCase))
					{
						Filepath = new StringExpression(xml.ReadString());
					}
				}
			}
			else
			{
				// An empty element has no children, so one Read moves past it.
				xml.Read();
			}
			IsValid = Validate();
			IsModified = false;
		}

		public override void Write(XmlWriter xml)
		{
			xml.WriteAttributeString("target", Target);
			xml.WriteAttributeString("username", Username);
			// Stored encrypted; SetOption decrypts it on read, so Write and Read round-trip the
			// plain password.
			xml.WriteAttributeString("password", Crypto.Encrypt(Password));

			Filepath?.Write(xml, "Filepath");
		}

		public override bool SetOption(string name, string value)
		{
			var ok = true;
			var done = false;

			// Lower-casing makes attribute names match regardless of case, e.g. "Target" and
			// "TARGET".
			name = name.ToLower();
			switch (name)
			{
				case "target":
					Target = value;
					done = true;
					break;
				case "username":
					Username = value;
					done = true;
					break;
				case "password":
					Password = Crypto.Decrypt(value);
					done = true;
					break;
			}
			// True only for the three recognised names.
			return ok && done;
		}

		public string Root
		{
			get
			{
				// With Target "Pdf", Root is ProjectDirectory\Plugins, Path is Root\Pdf and Load
				// opens Root\Pdf\Pdf.dll.
				return System.IO.Path.Combine(SystemVariables.ProjectDirectory, "Plugins");
			}
		}

		public string Path
		{
			get
			{
				return System.IO.Path.Combine(Root, Target);
			}
		}

		public string AppIni
		{
			get
			{
				return Root + @"\app.ini";
			}
		}

		public string AppName
		{
			get
			{
				return SystemVariables.ProjectName;
			}
		}

		public string ProgIni
		{
			get
			{
				return Root + @"\mvcs70.ini";
			}
		}

		public void Reset()
		{
			Free();
			Load();
		}

		public bool Load()
		{
			// Switches the current and DLL search directories on every call, even when the library
			// is already loaded.
			SetDirectory(Path);

			if (_handle != IntPtr.Zero)
			{
				return true;
			}
			var dllPath = Path + @"\" + Target + ".dll";

			_handle = LoadLibrary(dllPath);
			// On failure the delegates are left as they were and false is returned.
			if (_handle == IntPtr.Zero)
			{
				return false;
			}

			_outputFormatVersion = (OutputFormatVersion)GetProc<OutputFormatVersion>(_handle, "OutputFormatVersion");
			_outputFormatDescription = (OutputFormatDescription)GetProc<OutputFormatDescription>(_handle, "OutputFormatDescription");
			_outputFormatLabel = (OutputFormatLabel)GetProc<OutputFormatLabel>(_handle, "OutputFormatLabel");
			_outputFormatMode = (OutputFormatMode)GetProc<OutputFormatMode>(_handle, "OutputFormatMode");
			_outputFormatAppOpen = (OutputFormatAppOpen)GetProc<OutputFormatAppOpen>(_handle, "OutputFormatAppOpen");
			_outputFormatAppClose = (OutputFormatAppClose)GetProc<OutputFormatAppClose>(_handle, "OutputFormatAppClose");
			_outputFormatAppSetup = (OutputFormatAppSetup)GetProc<OutputFormatAppSetup>(_handle, "OutputFormatAppSetup");
			_outputFormatProcess = (OutputFormatProcess)GetProc<OutputFormatProcess>(_handle, "OutputFormatProcess");
			_outputFormatExSetInfo = (OutputFormatExSetInfo)GetProc<OutputFormatExSetInfo>(_handle, "OutputFormatExSetInfo");

			// Zero-filled buffer that the plug-in fills with its description.
			byte[] bytes = new byte[1024];
			_outputFormatDescription(bytes);

			// A non-zero first byte followed by a zero reads as UTF-16LE, e.g. "A" stored as 41
			// 00; anything else is taken as single-byte text.
			var isLocal = bytes[0] != 0 && bytes[1] == 0;
			if (isLocal)
			{
				// Steps over even offsets looking for a 00 00 pair and truncates there; if none
				// appears, the buffer keeps all 1024 bytes.
				for (int ii = 0; ii < 1022; ii += 2)
				{
					if (bytes[ii] == 0 && bytes[ii + 1] == 0)
					{
						Array.Resize(ref bytes, ii);
						break;
					}
				}
			}
			else
			{
				// Truncates at the first zero byte.
				for (int ii = 0; ii < 1022; ++ii)
				{
					if (bytes[ii] == 0)
					{
						Array.Resize(ref bytes, ii);
						break;
					}
				}
			}

			// This choice governs every later string conversion in Append and GetBytes.
			Encoding = isLocal ? Encoding.Unicode : Encoding.ASCII;
			Description = Encoding.GetString(bytes);
			return true;
		}

		public void Free()
		{
			// Only clears the handle, so the next Load calls LoadLibrary again and re-resolves the
			// exports.
			_handle = IntPtr.Zero;
		}

		/// <summary>
		/// Concatenates into a new array and replaces the caller's reference with it.
		/// </summary>
		private void Append(ref byte[] target, byte[] source)
		{
			var support = new byte[target.Length + source.Length];

			var index = 0;
			foreach (var x in target)
			{
				support[index++] = x;
			}
			foreach (var x in source)
			{
				support[index++] = x;
			}

			target = support;
		}

		/// <summary>
		/// Appends two zero bytes, a terminator in both ASCII and UTF-16.
		/// </summary>
		public void Append(ref byte[] target)
		{
			Append(ref target, new byte[2]);
		}

		/// <summary>
		/// A non-negative index adds a zero-padded two-digit prefix, e.g. index 3 with "Name" gives
		/// "03Name" plus a terminator; index 12 gives "12", and 100 or more gives three digits.
		/// Passing -1 adds no prefix.
		/// </summary>
		public void Append(ref byte[] target, string text, int index = -1)
		{
			if (index != -1)
			{
				var prefix = index.ToString();
				while (prefix.Length < 2)
				{
					prefix = "0" + prefix;
				}
				Append(ref target, Encoding.GetBytes(prefix));
			}
			Append(ref target, Encoding.GetBytes(text));
			Append(ref target);
		}

		public IntPtr GetBytes(byte[] bytes)
		{
			// Copies the array into a new unmanaged block and records its address in Garbage
			// before returning it.
			var ptr = Marshal.AllocHGlobal(bytes.Length + 2);
			Marshal.Copy(bytes, 0, ptr, bytes.Length);
			Garbage.Add(ptr);
			return ptr;
		}

		/// <summary>
		/// Encodes with the current Encoding and adds two zero bytes, so the result is terminated
		/// for both ASCII and UTF-16.
		/// </summary>
		public IntPtr GetBytes(string text)
		{
			var bytes = Encoding.GetBytes(text);
			var result = new byte[bytes.Length + 2];

			for (int ii = 0; ii < bytes.Length; ++ii)
			{
				result[ii] = bytes[ii];
			}
			result[bytes.Length] = 0;
			result[bytes.Length + 1] = 0;

			return GetBytes(result);
		}

		public void Collect()
		{
			while (Garbage.Count > 0)
			{
				Garbage.RemoveAt(0);
			}
		}

		/// <summary>
		/// Returns field values in the item's field order.
		/// </summary>
		public List<string> GetValues(ItemWithFields item)
		{
			var result = new List<string>();
			foreach (var x in item.Fields)
			{
				result.Add(x.ValueAsString);
			}
			return result;
		}

		public List<string> GetLabels(ItemWithFields item)
		{
			var result = new List<string>();
			foreach (var x in item.Fields)
			{
				result.Add(x.Descriptor.Name);
			}
			return result;
		}

		public List<string> GetLabels(IndexingType type)
		{
			var result = new List<string>();
			foreach (var x in type.Fields)
			{
				result.Add(x.Name);
			}
			return result;
		}

		/// <summary>
		/// Caches the main window handle; once non-zero, later calls return at once. Exceptions are
		/// logged, not rethrown.
		/// </summary>
		private void GetHWnd()
		{
			if (_hWnd != IntPtr.Zero)
			{
				return;
			}

			if (System.Windows.Threading.Dispatcher.CurrentDispatcher.CheckAccess())
			{
				try
				{
					if (System.Windows.Application.Current != null && System.Windows.Application.Current.MainWindow != null)
					{
						var helper = new System.Windows.Interop.WindowInteropHelper(System.Windows.Application.Current.MainWindow);
						_hWnd = helper.EnsureHandle();
					}
				}
				catch (Exception e)
				{
					Log.TraceException(e);
				}
			}
			else
			{
				System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(GetHWnd));
			}
		}

		public void AppOpen()
		{
			// Writes Root as the Install/Program entry of ProgIni before the library is loaded and
			// opened.
			FileIO.WritePrivateProfileString("Install", "Program", Root, ProgIni);

			Load();

			GetHWnd();

			var ao = new PMAPPOPEN
			{
				StructSignature = 1295004278,		//	Structure/version signature
				StructVersion = 1,
				Language = _language,
				MultiUserPath = _multiUserPath,
				StationID = SystemVariables.StationId,
				ProgIni = ProgIni,
				AppIni = AppIni,
				AppName = AppName,
				AppCache = _appCache
			};

			_outputFormatAppOpen(ref ao);
		}

		public void AppSetup()
		{
			GetHWnd();

			// Each label list is built as "NN" plus label plus terminator per field, then one more
			// terminator ends the list. Two batch fields "Id" and "Date" give "01Id\0",
			// "02Date\0", "\0", with the count passed separately.
			var labels = GetLabels(TypesContext.DefaultBatchType);
			var btcCount = labels.Count;
			var btcWork = new byte[] { };
			{
				for (int ii = 0; ii < labels.Count; ++ii)
				{
					Append(ref btcWork, labels[ii], ii + 1);
				}
				Append(ref btcWork);
			}

			labels = GetLabels(TypesContext.DefaultDocumentType);
			var docCount = labels.Count;
			var docWork = new byte[] { };
			{
				for (int ii = 0; ii < labels.Count; ++ii)
				{
					Append(ref docWork, labels[ii], ii + 1);
				}
				Append(ref docWork);
			}

			labels = GetLabels(TypesContext.DefaultPageType);
			var pageCount = labels.Count;
			var pageWork = new byte[] { };
			{
				for (int ii = 0; ii < labels.Count; ++ii)
				{
					Append(ref pageWork, labels[ii], ii + 1);
				}
				Append(ref pageWork);
			}


			// The label buffers are passed as unmanaged pointers from GetBytes, which records them
			// in Garbage.
			var setup = new PMOUTPUTSETUP
			{
				StructSignature = 1295265912,	//	Structure/version signature
				StructVersion = 1,
				Language = _language,
				ProgIni = ProgIni,
				AppIni = AppIni,
				BtcFieldCount = btcCount,
				BtcFieldLabels = GetBytes(btcWork),
				DocFieldCount = docCount,
				DocFieldLabels = GetBytes(docWork),
			};

			_outputFormatAppSetup(ref setup);
		}

		public void AppClose()
		{
			_outputFormatAppClose();
			// Clears the handle after closing, so a later AppOpen loads the library again.
			Free();
		}

		/// <summary>
		/// Marshals the struct in str into unmanaged memory, passes its address with the message to
		/// the plug-in and treats a positive result as success. Exceptions are logged and rethrown.
		/// </summary>
		public bool Process(OUTPUTMESSAGE message, object str)
		{
			SetDirectory(Root);

			int result;
			try
			{
				var p = Marshal.AllocHGlobal(Marshal.SizeOf(str));
				try
				{
					Marshal.StructureToPtr(str, p, false);
					result = _outputFormatProcess(message, p);
					// Frees memory that StructureToPtr allocated for reference fields such as
					// strings; the block itself is freed in finally on every path.
					Marshal.DestroyStructure(p, str.GetType());
				}
				finally
				{
					Marshal.FreeHGlobal(p);
				}
			}
			catch (Exception e)
			{
				Log.TraceException(e);
				throw;
			}
			return result > 0;
		}

		public bool SetInfo(string label, string value)
		{
			// Strings are marshalled as UTF-16, as the delegate declares; a positive return means
			// success.
			return _outputFormatExSetInfo(label, value) > 0;
		}

		private static void SetDirectory(string path)
		{
			// Directory.SetCurrentDirectory throws if the path does not exist, so SetDllDirectory
			// is then skipped.
			Directory.SetCurrentDirectory(path);
			SetDllDirectory(path);
		}
	}
}
