/*
 * Holds the options for copying output files: target path expression, overwrite, append and rename
 * rules, archiving, checksums, credentials and an optional signal expression. Scalar options
 * arrive as XML attributes through SetOption and leave through Write under matching names, while
 * Filepath and Signal travel as child elements. Bindable setters raise OnPropertyChanged, and
 * FormatId together with Archive decide through CanAppendExistingFile whether AppendExistingFiles
 * can read true. IsValid follows the Filepath expression and is recomputed on Filepath assignment
 * and after Read and Refactor.
 */
using System;
using System.Security.Authentication;
using System.Xml;

using IPSxCore;
using IPSxCore.Expression;

namespace DraneTia
{
  public class ConnectorCopyFileSettings : Settings
  {
    /// <summary>
    /// Expression text used whenever no Filepath has been set; it joins the output directory,
    /// project name and batch name with backslashes.
    /// </summary>
    private const string DefaultFilepath = @"System.OutputDirectory + ""\"" + System.ProjectName + ""\"" + Batch.Name";
    private StringExpression filepath;
    private StringExpression signal = new StringExpression();
    private bool _showSaveAsDialog = false;
    private string _login = string.Empty;
    private string _password = string.Empty;

    public bool EliminateCounter;
    public bool EliminateCounterForSingleDocument;
    /// <summary>
    /// The append flag is stored as set; the AppendExistingFiles getter filters it through
    /// CanAppendExistingFile on every read.
    /// </summary>
    bool _overwriteExistingFiles, _appendExistingFiles, _automaticFileRename;
    public bool ImageMode;

    /// <summary>
    /// Starts with "_" as delimiter, empty method and output strings, archiving off and IsValid
    /// true; SetOption and Read replace these values later.
    /// </summary>
    internal ConnectorCopyFileSettings()
      : base(ConnectorCopyFileFactory.Instance, null)
    {
      Delimiter = "_";
      Filename = null;
      Method = "";
      Output = "";
      OutputType = "";
      IsValid = true;
      ChecksumPerBatch = false;
      Archive = false;
      ArchivePerBatch = false;
      ProtectArchive = false;
      ArchivePassword = string.Empty;
      ArchiveSplitSize = -1;
    }


    public string Method { get; set; }
    public string Output { get; private set; }
    public string OutputType { get; private set; }

    public StringExpression Signal
    {
      // Lazily creates an empty expression, so callers never get null here even before Read has
      // run.
      get { return signal ?? (signal = new StringExpression()); }
      set { signal = value; }
    }

    public StringExpression Filepath
    {
      // Falls back to DefaultFilepath on first access if nothing was assigned or read.
      get { return filepath ?? (filepath = new StringExpression(DefaultFilepath)); }
      // IsValid tracks the assigned expression: null, empty text or an expression reporting
      // HasError makes the settings invalid.
      set { filepath = value; IsValid = filepath != null && !string.IsNullOrEmpty(filepath.Expression) && !filepath.HasError; }
    }
    public StringExpression Filename { get; private set; }
    public string Delimiter { get; set; }
    public bool ShowSaveAsDialog
    { 
      get {return _showSaveAsDialog;}
      set {_showSaveAsDialog = value; OnPropertyChanged("ShowSaveAsDialog");}
    }
    public bool OverwriteExistingFiles { 
		get {return _overwriteExistingFiles;}
		set {_overwriteExistingFiles = value; OnPropertyChanged("OverwriteExistingFiles");}}
    
    public bool AppendExistingFiles { 
		// Reads true only when the flag was set and the current format allows appending, so
		// changing FormatId or Archive can flip the result without touching the stored flag.
		get {return (_appendExistingFiles && CanAppendExistingFile);}
		set {_appendExistingFiles = value;OnPropertyChanged("AppendExistingFiles");}}
    
    public bool AutomaticFileRename { 
		get {return _automaticFileRename;}
		set {_automaticFileRename = value;OnPropertyChanged("AutomaticFileRename");}}

    /// <summary>
    /// Archiving always rules out appending; otherwise only the listed format ids allow it.
    /// </summary>
    public bool CanAppendExistingFile
    {
        get
        {
			if (Archive)
				return false;

            switch (FormatId)
            {
                case "pdf": 
                case "csv":
                case "txt":
                case "tif":
                case "pdf-ihqc":
                case "word":
                case "xlsx":
                case "xlsxdoc":
				case "tif-multipage":
				{
					return true;
				}
				default:
				{
					// An unset or empty FormatId counts as appendable, while any other unlisted id
					// returns false.
					return string.IsNullOrEmpty(FormatId);
				}
            }
        }
    }
    public string Login
    {
      get { return _login; }
      set { _login = value; OnPropertyChanged("Login"); }
    }
    public string Password
    {
      get { return _password; }
      set { _password = value; OnPropertyChanged("Password"); }
    }
    public string FormatId { get; private set; }
    public bool ChecksumPerBatch { get; private set; }
    public bool Archive { get; private set; }
    public bool ArchivePerBatch { get; private set; }
    public bool ArchiveImages { get; private set; }
    public bool ProtectArchive { get; private set; }
    public string ArchivePassword { get; private set; }
    public int ArchiveSplitSize { get; private set; }
    public bool ArchiveIndexes { get; private set; }
    public string IndexFormat { get; private set; }
    /// <summary>The checksum written beside each file copied, or into the batch's list (ChecksumPerBatch); its output type's, handed at export.</summary>
    public HashAlgorithmType HashAlgorithm { get; private set; }

    /// <summary>
    /// Checks the fields directly rather than the properties, so no lazy default is created and a
    /// null filepath fails. An empty or missing signal passes; only signal text that reports
    /// HasError fails.
    /// </summary>
    public override bool Validate(bool interactive, out string message)
    {
      message = "";
      if (filepath == null || string.IsNullOrEmpty(filepath.Expression) || filepath.HasError)
      {
        message = WPFLocalizeExtension.Engine.Babl.GetString("InvalidPath");
        return false;
      }

      if (signal != null && !string.IsNullOrEmpty(signal.Expression) && signal.HasError)
      {
        message = WPFLocalizeExtension.Engine.Babl.GetString("InvalidPath");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Casts other to this type, so passing settings of another type throws InvalidCastException.
    /// </summary>
    public override void Copy(Settings other)
    {
      var settings = (ConnectorCopyFileSettings)other;
      base.Copy(settings);
      ShowSaveAsDialog = settings.ShowSaveAsDialog;
      Login = settings.Login;
      Password = settings.Password;
      // Expressions are taken through Clone rather than assigned by reference; this Filepath
      // assignment also recomputes IsValid.
      Filepath = (StringExpression)settings.Filepath.Clone();
      Signal = (StringExpression)settings.Signal.Clone();
      Method = settings.Method;
      FormatId = settings.FormatId;
      ArchiveImages = settings.ArchiveImages;
      OverwriteExistingFiles = settings.OverwriteExistingFiles;
      // Copies the effective value from the getter, so a source that cannot append passes false
      // even if its stored flag is true.
      AppendExistingFiles = settings.AppendExistingFiles;
      AutomaticFileRename = settings.AutomaticFileRename;
      ChecksumPerBatch = settings.ChecksumPerBatch;
      Archive = settings.Archive;
      ArchivePerBatch = settings.ArchivePerBatch;
      ProtectArchive = settings.ProtectArchive;
      ArchivePassword = settings.ArchivePassword;
      ArchiveSplitSize = settings.ArchiveSplitSize;
      ArchiveIndexes = settings.ArchiveIndexes;
      IndexFormat = settings.IndexFormat;
      // Assigned last so the source's IsValid wins over the value the Filepath setter computed
      // above.
      IsValid = other.IsValid;
    }

    /// <summary>
    /// The initializer copies IsValid, but the later Filepath assignment goes through its setter
    /// and recomputes it from the cloned expression.
    /// </summary>
    public override object Clone()
    {
      var settings = new ConnectorCopyFileSettings()
      {
        ShowSaveAsDialog = ShowSaveAsDialog,
        IsValid = IsValid,
        Login = Login,
        Password = Password,
        ChecksumPerBatch = ChecksumPerBatch,
        Archive = Archive,
        ArchivePerBatch = ArchivePerBatch,
        ProtectArchive = ProtectArchive,
        ArchivePassword = ArchivePassword,
        ArchiveSplitSize = ArchiveSplitSize,
        ArchiveIndexes = ArchiveIndexes,
        IndexFormat = IndexFormat,
        Signal = (StringExpression)Signal.Clone(),
        Method = Method,
        FormatId = FormatId,
        ArchiveImages = ArchiveImages,
        IconString = IconString,
        DisplayName = DisplayName
        
      };
      if (Filepath != null)
        settings.Filepath = (StringExpression)Filepath.Clone();
      settings.OverwriteExistingFiles = OverwriteExistingFiles;
      // Like Copy, this stores the source's effective append value rather than its raw flag.
      settings.AppendExistingFiles = AppendExistingFiles;
      settings.AutomaticFileRename = AutomaticFileRename;
      return settings;
    }

    /// <summary>
    /// Expects the reader positioned on the settings element; attributes are handed to SetOption
    /// one by one, then any Filepath and Signal children are read, and the reader ends past this
    /// element.
    /// </summary>
    public override void Read(XmlReader xml)
    {
      if (xml.HasAttributes)
      {
        // handle attributes first
        for (int i = 0; i < xml.AttributeCount; i++)
        {
          xml.MoveToAttribute(i);
			// Unknown attribute names fall through SetOption's switch without effect.
			SetOption(xml.Name, xml.Value);
        }
        // Moves the reader from the last attribute back to its element so the IsEmptyElement and
        // Depth checks below see the element itself.
        xml.MoveToContent();
      }

      // The loop ends once Read leaves the element's subtree, meaning the depth drops back to the
      // element's own level on its end tag; an empty element is simply stepped over.
      if (!xml.IsEmptyElement)
      {
        int depth = xml.Depth;
        while (xml.Read() && xml.Depth > depth)
        {
          if (xml.NodeType == XmlNodeType.Element)
          {
            // Element names match without regard to case; unknown child elements are skipped.
            // ReadString stops on the end tag, so the next Read reaches an element right after it.
            if (xml.Name.Equals("Filepath", StringComparison.InvariantCultureIgnoreCase))
              filepath = new StringExpression(xml.ReadString());
            else if (xml.Name.Equals("Signal", StringComparison.InvariantCultureIgnoreCase))
              signal = new StringExpression(xml.ReadString());
          }
        }
      }
      else
        xml.Read();

      // Missing child elements fall back to the default path and an empty signal, matching what
      // the lazy getters would produce.
      if (filepath == null)
        filepath = new StringExpression(DefaultFilepath);
      if (signal == null)
        signal = new StringExpression();

      IsValid = Validate();
      // Cleared after loading so that freshly read settings count as unmodified.
      IsModified = false;
    }

    /// <summary>
    /// All attributes are written before any child element, because XmlWriter cannot add attributes
    /// to an element once content has been written.
    /// </summary>
    public override void Write(XmlWriter xml)
    {
      xml.WriteAttributeString("archive", Archive.ToString());
      xml.WriteAttributeString("archivePerBatch", ArchivePerBatch.ToString());
      xml.WriteAttributeString("protectArchive", ProtectArchive.ToString());
      // The archive password is passed through Crypto.Encrypt here and back through Crypto.Decrypt
      // in SetOption, so the two must stay paired.
      xml.WriteAttributeString("archivePassword", Crypto.Encrypt(ArchivePassword));
      xml.WriteAttributeString("archiveSplitSize", ArchiveSplitSize.ToString());
      xml.WriteAttributeString("archiveImages", ArchiveImages.ToString());
      xml.WriteAttributeString("checksumPerBatch", ChecksumPerBatch.ToString());
      // Written through the enum name, for example Sha1, which SetOption parses back while
      // ignoring case.
      xml.WriteAttributeString("hashAlgorithm", HashAlgorithm.ToString());
      xml.WriteAttributeString("archiveIndexes", ArchiveIndexes.ToString());
      xml.WriteAttributeString("indexFormat", IndexFormat);
      xml.WriteAttributeString("showSaveAsDialog", ShowSaveAsDialog.ToString());
        xml.WriteAttributeString("overwriteExistingFiles", OverwriteExistingFiles.ToString());
        xml.WriteAttributeString("appendExistingFiles", AppendExistingFiles.ToString());
        xml.WriteAttributeString("automaticFileRename", AutomaticFileRename.ToString());

      xml.WriteAttributeString("eliminateCounterForSingleDocument", EliminateCounterForSingleDocument.ToString());
      xml.WriteAttributeString("imageMode", ImageMode.ToString());
      // Method is omitted when empty, so a reload keeps the constructor's empty string.
      if (!string.IsNullOrEmpty(Method))
        xml.WriteAttributeString("method", Method);

      xml.WriteAttributeString("login", Login);
      xml.WriteAttributeString("password", Crypto.Encrypt(Password));

      if (filepath != null)
        filepath.Write(xml, "Filepath");

      // An empty signal is not written; Read then restores it as an empty expression.
      if (signal != null && !string.IsNullOrEmpty(signal.Expression))
        signal.Write(xml, "Signal");
    }

    /// <summary>
    /// Applies the rename to both expressions, then recomputes IsValid since the renamed path may
    /// now parse differently.
    /// </summary>
    public override void Refactor(string oldValue, string newValue)
    {
      if (Filepath != null)
        Filepath.Refactor(oldValue, newValue);
      if (Signal != null)
        Signal.Refactor(oldValue, newValue);
      
      IsValid = Validate();
    }

    /// <summary>
    /// Attribute names are lowercased before matching, so "archivePerBatch" from Write meets the
    /// "archiveperbatch" case. The return value is true only in cases that set result; the image
    /// mode, dialog, overwrite, append, rename, counter, delimiter and format id cases return false
    /// even when they apply a value.
    /// </summary>
    public override bool SetOption(string name, string value)
    {
      bool result = false;
      name = name.ToLower();
      switch (name)
      {
        case "imagemode":
          bool lImageMode;
          // A value that does not parse as a boolean leaves the property unchanged, as in the
          // other boolean cases.
          if (!bool.TryParse(value, out lImageMode)) break;
          ImageMode = lImageMode;
        break;

        case "showsaveasdialog":
          bool showSaveAsDialog;
          if (!bool.TryParse(value, out showSaveAsDialog)) break;
          ShowSaveAsDialog = showSaveAsDialog;
          break;
        case "overwriteexistingfiles":
          bool lOverwriteExisting;
          if (!bool.TryParse(value, out lOverwriteExisting)) break;
          OverwriteExistingFiles = lOverwriteExisting;
          break;

        case "appendexistingfiles":
          bool lAppendExistingFiles;
          if (!bool.TryParse(value, out lAppendExistingFiles)) break;
          AppendExistingFiles = lAppendExistingFiles;
          break;
        case "automaticfilerename":
          bool lAutomaticFileRename;
          if (!bool.TryParse(value, out lAutomaticFileRename)) break;
          AutomaticFileRename = lAutomaticFileRename;
          break;

        case "eliminatecounterforsingledocument":
          bool eliminate;
          if (!bool.TryParse(value, out eliminate)) break;
          EliminateCounterForSingleDocument = eliminate;
          break;
        case "delimiter":
          // An empty delimiter is ignored, keeping the previous one, which starts as "_".
          if (string.IsNullOrEmpty(value)) break;
          Delimiter = value;
          break;
        case "filename":
          Filename = new StringExpression(value);
          result = true;
          break;
        case "method":
          Method = value;
          result = true;
          break;
        case "output":
          Output = value;
          result = true;
          break;
        case "outputtype":
          OutputType = value;
          result = true;
          break;
        case "login":
          Login = value;
          result = true;
          break;
        case "password":
          // Stored passwords are decrypted on read, mirroring Crypto.Encrypt in Write.
          Password = Crypto.Decrypt(value);
          result = true;
          break;
        // Both notifications are raised because CanAppendExistingFile and the AppendExistingFiles
        // getter derive from FormatId.
        case "formatid":
          FormatId = value;
          OnPropertyChanged("CanAppendExistingFile");
          OnPropertyChanged("AppendExistingFiles");
          break;
        case "checksumperbatch":
          bool checksumPerBatch;
          // These cases report true even when parsing fails and the property keeps its old value.
          if (bool.TryParse(value, out checksumPerBatch)) ChecksumPerBatch = checksumPerBatch;
          result = true;
          break;
        case "archive":
          bool archive;
          if (bool.TryParse(value, out archive)) Archive = archive;
          result = true;
          break;
        case "archiveperbatch":
          bool archivePerBatch;
          if (bool.TryParse(value, out archivePerBatch)) ArchivePerBatch = archivePerBatch;
          result = true;
          break;
        case "archiveimages":
          bool archiveImages;
          if (bool.TryParse(value, out archiveImages)) ArchiveImages = archiveImages;
          result = true;
          break;
        case "protectarchive":
          bool protectArchive;
          if (bool.TryParse(value, out protectArchive)) ProtectArchive = protectArchive;
          result = true;
          break;
        case "archivepassword":
          ArchivePassword = Crypto.Decrypt(value);
          result = true;
          break;
        case "archivesplitsize":
          int archiveSplitSize;
          if (int.TryParse(value, out archiveSplitSize)) ArchiveSplitSize = archiveSplitSize;
          result = true;
          break;
        case "archiveindexes":
          bool archiveIndexes;
          if (bool.TryParse(value, out archiveIndexes)) ArchiveIndexes = archiveIndexes;
          result = true;
          break;
        case "hashalgorithm":
          HashAlgorithmType hashAlgorithm;
          // Parses ignoring case, so "sha256" and "Sha256" both set HashAlgorithmType.Sha256;
          // unparsable text keeps the current algorithm.
          if (Enum.TryParse(value, true, out hashAlgorithm)) HashAlgorithm = hashAlgorithm;
          result = true;
          break;
        case "indexformat":
          IndexFormat = value;
          result = true;
          break;
      }
      return result;
    }
  }
}
