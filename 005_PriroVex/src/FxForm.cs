/*
 * Holds one shared form project that merges rows from an ODBC query into page layouts and
 * publishes them as multi-page TIFF files. UpdateContext rebuilds the variable list and the
 * variable dictionary from built-in names, compiled script functions and the query's column names.
 * The Sql and Output expressions are evaluated against that dictionary. Search, Publish and
 * CheckImageFileExists each open their own connection, run the evaluated SQL and overwrite the
 * Column[...] entries with row values. Projects are stored as a zip of a fixed temporary working
 * folder whose project.ipsdg file holds the form XML, and a lower-cased XML snapshot taken after
 * load, save and reset lets HasChanges detect edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using System.Xml;
using IPSxCore;
using IPSxCore.Expression;
using WPFLocalizeExtension.Engine;

namespace PriroVex
{
    /// <summary>
    /// Represents the current context.
    /// </summary>
    public class FxForm : Context
    {
        /// <summary>
        /// The current instance.
        /// </summary>
        private static FxForm _current;
        /// <summary>
        /// The variables available to this form.
        /// </summary>
        private List<Variable> _variables;
        /// <summary>
        /// The variable dictionary for this form
        /// </summary>
        private VariableCollection _variableDictionary = new VariableCollection();

        /// <summary>
        /// Matches on ShortName only and returns the first hit, or null when no variable has that
        /// name.
        /// </summary>
        public override Variable FindVariable(string name)
        {
            return _variables.FirstOrDefault(variable => variable.ShortName == name);
        }

        public override List<Variable> GetVariables()
        {
            return _variables;
        }

        /// <summary>
        /// A null type acts as a wildcard and returns a new list holding every variable; otherwise
        /// only variables whose Type equals it exactly are copied.
        /// </summary>
        public override List<Variable> GetVariables(string type)
        {
            var variables = new List<Variable>();

            foreach (var variable in _variables)
            {
                if (type == null || type == variable.Type)
                {
                    variables.Add(variable);
                }
            }

            return variables;
        }

        /// <summary>
        /// Both filters treat null as a wildcard, so passing null for name and type returns every
        /// variable; the external flag takes no part in the filtering.
        /// </summary>
        public override List<Variable> GetVariables(string name, string type, bool external)
        {
            var variables = new List<Variable>();

            foreach (var variable in _variables)
            {
                if (type == null || type == variable.Type)
                {
                    if (name == null || variable.ShortName == name)
                    {
                        variables.Add(variable);
                    }
                }
            }

            return variables;
        }

        public override Variable GetFunction(Function function)
        {
            // Hands off to the static overload, which turns a script function into a typed
            // variable or null.
            return GetFunction((FunctionType)function);
        }

        public override bool Evaluate(string function, List<object> parameters, out object value)
        {
            // The out value is cleared first so callers get null whenever ScriptTypes is null.
            value = null;
            return ScriptTypes != null && ScriptTypes.Evaluate(function, parameters, out value);
        }

        /// <summary>
        /// Returns the variable associated with the specified function.
        /// </summary>
        /// <param name="functionType">The function type.</param>
        /// <returns>The variable associated with the function.</returns>
        private static Variable GetFunction(FunctionType functionType)
        {
            // A null function yields no variable, which InitializeVariables treats as a skip.
            if (functionType == null)
            {
                return null;
            }

            // The declared type name is compared case-insensitively, so "Boolean" and "BOOLEAN"
            // both map here; each variable is placed in the "Functions" group and keeps the
            // function type it came from.
            if (functionType.Type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase))
            {
                return new BooleanVariable(functionType.Name, "Functions", null, functionType);
            }

            if (functionType.Type.Equals("integer", StringComparison.InvariantCultureIgnoreCase))
            {
                return new IntegerVariable(functionType.Name, "Functions", null, functionType);
            }

            if (functionType.Type.Equals("string", StringComparison.InvariantCultureIgnoreCase))
            {
                return new StringVariable(functionType.Name, "Functions", null, functionType);
            }

            if (functionType.Type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase))
            {
                return new DateTimeVariable(functionType.Name, "Functions", null, functionType);
            }

            // Any other type name, for example "double", gets no variable, so such script
            // functions never appear in the variable list.
            return null;
        }

        /// <summary>
        /// Rebuilds everything derived from the project: compiled scripts, variable list,
        /// dictionary, parsed expressions and the column placeholders from the query, and then lets
        /// each page refresh. It runs from the constructor, Reset and Load, so every field these
        /// steps read must be set before those calls.
        /// </summary>
        public void UpdateContext()
        {
            // Script Scripts
            {
                // A fresh collection replaces the shared static one on every call, so functions
                // from an earlier compile do not linger.
                ScriptTypes = new ScriptTypeCollection(null);
                ScriptType scriptType = new ScriptType(ScriptTypes);
                scriptType.Path = System.IO.Path.Combine(SystemVariables.UserDataDir, "Script.cs");

                // Compiling has to happen before InitializeVariables, because that method lists
                // the functions of the compiled script types.
                ScriptTypes.CompileScripts();
            }

            // Create the variables based on the context.
            InitializeVariables();
            // The dictionary is reset to its defaults, which wipes any row values left by Search
            // or Publish.
            InitializeDictionary();

            // Both expressions are parsed only after the variable list and the dictionary have
            // been rebuilt.
            Sql.Parse();

            Output.Parse();

            // Evaluating the SQL expression with the default dictionary gives the statement used
            // to discover column names; an empty or null result skips the database step entirely.
            var sqlStatement = Sql.Evaluate(_variableDictionary, false) as string;

            if (!string.IsNullOrEmpty(sqlStatement))
            {
                OdbcConnection connection = null;
                OdbcDataReader dataReader = null;

                try
                {
                    // Connects with the stored DSN string; a failed open lands in the catch below
                    // and is only logged.
                    connection = new OdbcConnection(_dsn);
                    connection.Open();

                    var command = new OdbcCommand(sqlStatement);
                    command.Connection = connection;
                    // Only the column layout of the result is used here; no row is read.
                    dataReader = command.ExecuteReader();

                    // Each column gets two names, one from its label and one from its position,
                    // and its dictionary value is the placeholder text itself: a column "Id" at
                    // position 0 adds Column[Id] and Column[0], each mapping to its own name until
                    // Search or Publish fills in real values.
                    for (int i = 0; i < dataReader.FieldCount; ++i)
                    {
                        string name = dataReader.GetName(i);
                        _variables.Add(new StringVariable("Column[" + name + "]", "Columns", "VariableField"));
                        _variables.Add(new StringVariable("Column[" + i + "]", "Columns", "VariableField"));
                        _variableDictionary["Column[" + name + "]"] = "Column[" + name + "]";
                        _variableDictionary["Column[" + i + "]"] = "Column[" + i + "]";
                    }
                }
                catch (Exception e)
                {
                    // Query failures are logged and swallowed, so a bad DSN or statement still
                    // leaves the built-in variables usable.
                    Log.TraceException(e);
                }
                finally
                {
                    if (dataReader != null)
                        dataReader.Close();

                    if (connection != null)
                        connection.Close();

                    // Pages are refreshed in the finally block, so they update even after a failed
                    // query, but only when the statement was non-empty.
                    foreach (var page in _pages)
                    {
                        page.UpdateContext();
                    }
                }
            }

        }

        /// <summary>
        /// Initializes the variables.
        /// </summary>
        private void InitializeVariables()
        {
            // Clearing first keeps repeated UpdateContext calls from adding duplicates.
            _variables.Clear();

            // These four built-in names match the keys InitializeDictionary seeds, so every listed
            // built-in variable has a value.
            _variables.Add(new StringVariable("Search", "Search", "VariableField"));
            _variables.Add(new StringVariable("Document.Name", "Document", "VariableField"));
            _variables.Add(new IntegerVariable("Document.Index", "Document", "VariableField"));
            _variables.Add(new StringVariable("System.OutputDirectory", "System", "VariableField"));

            // Without compiled scripts, only the built-ins are available.
            if (ScriptTypes == null)
                return;

            foreach (ScriptType type in ScriptTypes)
            {
                foreach (var function in type.Functions)
                {
                    var variable = GetFunction(function);

                    // Functions whose type maps to no variable kind are left out.
                    if (variable != null)
                    {
                        _variables.Add(variable);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the dictionary for the context with the search text, the document name and index,
        /// and the output directory.
        /// </summary>
        private void InitializeDictionary()
        {
            _variableDictionary.Clear();
            // Search starts empty, and Publish later checks for that when it decides whether to
            // re-run a search.
            _variableDictionary["Search"] = "";
            // Name falls back to "untitled" when no project path is set.
            _variableDictionary["Document.Name"] = Name;
            _variableDictionary["Document.Index"] = 0;
            // The output directory defaults to the user's documents folder.
            _variableDictionary["System.OutputDirectory"] = SystemVariables.UserDocuments;
        }

        /// <summary>
        /// Gets the current instance.
        /// </summary>
        /// <value>The current instance.</value>
        public static FxForm Current
        {
            get
            {
                // The shared form is created on first access, which runs the constructor and
                // therefore a full UpdateContext.
                if (_current == null)
                {
                    _current = new FxForm();
                }

                // Core.Context is set again on every read, so it points to this form after any
                // access.
                Core.Context = _current;

                return _current;
            }
        }

        /// <summary>
        /// Gets or sets the script types that are compiled for the context.
        /// </summary>
        /// <value>The script types.</value>
        static ScriptTypeCollection ScriptTypes { get; set; }

        /// <summary>
        /// Gets the document variables.
        /// </summary>
        /// <value>The document variables</value>
        public VariableCollection VariableDictionary
        {
            get { return _variableDictionary; }
        }

        /// <summary>
        /// The DSN source
        /// </summary>
        private string _dsn = "";
        /// <summary>
        /// The SQL statement.
        /// </summary>
        private StringExpression _sql = new StringExpression();
        /// <summary>
        /// The pages.
        /// </summary>
        private ObservableCollection<FxPage> _pages = new ObservableCollection<FxPage>();
        /// <summary>
        /// The output
        /// </summary>
        private StringExpression _output = new StringExpression("System.OutputDirectory + \"\\\" + Document.Name + Document.Index");
        /// <summary>
        /// Is the form is an endless or single form
        /// </summary>
        private bool _currentForm = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="FxForm"/> class.
        /// </summary>
        public FxForm()
        {
            // The list must exist before UpdateContext clears and fills it; the other fields are
            // already set because their initializers run before this body.
            _variables = new List<Variable>();
            UpdateContext();
        }

        /// <summary>
        /// Gets or sets the DSN.
        /// </summary>
        /// <value>
        /// The DSN.
        /// </value>
        public string Dsn
        {
            get { return _dsn; }
            // Changing the DSN does not run UpdateContext, so the column placeholders stay as they
            // were until it is called.
            set
            {
                _dsn = value;
            }
        }

        /// <summary>
        /// Gets or sets the SQL.
        /// </summary>
        /// <value>The SQL.</value>
        public StringExpression Sql
        {
            get { return _sql; }
            // Replacing the expression does not parse it or rebuild columns; that happens in the
            // next UpdateContext.
            set
            {
                _sql = value;
            }
        }

        /// <summary>
        /// Gets the pages.
        /// </summary>
        /// <value>The pages.</value>
        public ObservableCollection<FxPage> Pages
        {
            // The live collection is returned, so callers add and remove pages directly.
            get { return _pages; }
        }

        /// <summary>
        /// Gets the output string.
        /// </summary>
        /// <value>The output string.</value>
        public StringExpression Output
        {
            // Only a getter exists; Read replaces the underlying expression when a project is
            // loaded.
            get { return _output; }
        }

        /// <summary>
        /// True to print on publish
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic print]; otherwise, <c>false</c>.
        /// </value>
        public bool Print
        {
            // Only a setter exists; the value is read by DoPublish and saved as the print
            // attribute.
            set { _print = value; }
        }

        /// <summary>
        /// True if form is single, false if endless
        /// </summary>
        /// <value>
        /// True if CurrentForm.
        /// </value>
        public bool CurrentForm
        {
            // True publishes one file from the current values; false publishes one file per query
            // row.
            get { return _currentForm; }
            set { _currentForm = value; }
        }

        /// <summary>
        /// The print
        /// </summary>
        private bool _print;
        /// <summary>
        /// The project path
        /// </summary>
        private string _projectPath;
        /// <summary>
        /// The footprint, used to determine whether changes have been made.
        /// </summary>
        private string _footprint;

        /// <summary>
        /// Sets the project path.
        /// </summary>
        /// <value>
        /// The project path.
        /// </value>
        private string ProjectPath
        {
            set
            {
                _projectPath = value;
                // Document.Name is refreshed at once because Name is derived from this path: for
                // example, C:\Work\Invoice.zip gives Invoice.
                _variableDictionary["Document.Name"] = Name;
                // The path is also remembered as the last project in the user settings.
                UserSettings.Current.LastProject = value;
            }
        }

        /// <summary>
        /// Gets the name of the project.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                // Both null and empty paths give "untitled", which also feeds the default output
                // file name.
                if (string.IsNullOrEmpty(_projectPath))
                    return "untitled";

                return Path.GetFileNameWithoutExtension(_projectPath);
            }
        }

        /// <summary>
        /// True if project is new
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is new; otherwise, <c>false</c>.
        /// </value>
        public bool IsNew
        {
            // Only a null path counts as new; Reset sets it to null, while Load and Save set it to
            // a real path.
            get { return _projectPath == null; }
        }

        /// <summary>
        /// Gets the temporary directory. This temporary directory contains all form files, extracted and live.
        /// </summary>
        /// <value>The temporary directory.</value>
        public string Temp
        {
            get
            {
                // The folder name is fixed, so every call returns the same path under the system
                // temp directory and creates the folder when it is missing.
                string path = Path.Combine(Path.GetTempPath(), "MiviRiaDocumentGenerator");

                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return path;
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Pages are cleared and the path is dropped, while Dsn, Sql, Output and the print and
            // form flags keep their values.
            _pages.Clear();
            _projectPath = null;
            UpdateContext();
            // The footprint is taken after the rebuild, so HasChanges is false for the fresh
            // state.
            TakeFootprint();
        }

        /// <summary>
        /// Searches the SQL for text you type into the tool
        /// </summary>
        /// <param name="text"></param>
        public void Search(string text)
        {
            if (Sql == null)
            {
                return;
            }
            // The text is stored before the SQL is evaluated, so a statement that refers to Search
            // can filter on it.
            _variableDictionary["Search"] = text;
            OdbcConnection connection = null;
            OdbcDataReader dataReader = null;

            try
            {
                string sqlStatement = Sql.Evaluate(_variableDictionary, false) as string;

                connection = new OdbcConnection(_dsn);
                connection.Open();

                var command = new OdbcCommand(sqlStatement);
                command.Connection = connection;
                dataReader = command.ExecuteReader();

                // Rows are scanned in query order until one has a field whose text equals the
                // search text exactly, with case respected.
                while (dataReader.Read())
                {
                    if (dataReader.Exists(text))
                    {
                        // Only the first matching row is copied into both the named and the
                        // positional column keys; when no row matches, the column entries keep
                        // their earlier values.
                        for (int i = 0; i < dataReader.FieldCount; ++i)
                        {
                            string name = dataReader.GetName(i);
                            _variableDictionary["Column[" + name + "]"] = dataReader[i].ToString();
                            _variableDictionary["Column[" + i + "]"] = dataReader[i].ToString();
                        }
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are only logged, so callers cannot tell a failed search from one that
                // found no match.
                Log.TraceException(e);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                if (connection != null)
                    connection.Close();
            }
        }

        /// <summary>
        /// Reads the specified context from the specified XML reader.
        /// </summary>
        /// <param name="xml">The XML reader.</param>
        private void Read(XmlReader xml)
        {
            // The reader must sit on the Form element; bool.Parse throws when an attribute is
            // missing or is not True or False, and Load logs and rethrows that.
            string boolS = xml.GetAttribute("print");
            _print = bool.Parse(boolS);
            boolS = xml.GetAttribute("currentForm");
            _currentForm = bool.Parse(boolS);

            // Reads to the end of the document, picking known child elements by name and passing
            // over anything else.
            while (xml.Read())
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    if (xml.Name.Equals("Sql"))
                    {
                        _sql = new StringExpression(xml);
                    }
                    else if (xml.Name.Equals("Dsn"))
                    {
                        // ReadElementContentAsString returns the element's text, which includes
                        // the CDATA section that Write produces.
                        _dsn = xml.ReadElementContentAsString();
                    }
                    else if (xml.Name.Equals("Output"))
                    {
                        _output = new StringExpression(xml);
                    }
                    else if (xml.Name.Equals("Page"))
                    {
                        // Pages are appended, so callers must clear Pages before reading; Load
                        // does this.
                        _pages.Add(new FxPage(xml));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the specified context from the specified XML writer.
        /// </summary>
        /// <param name="xml">The XML writer.</param>
        private void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Form");
            // bool.ToString writes True or False, which bool.Parse in Read accepts.
            xml.WriteAttributeString("print", _print.ToString());
            xml.WriteAttributeString("currentForm", _currentForm.ToString());

            _sql.Write(xml, "Sql");

            xml.WriteStartElement("Dsn");
            // The DSN goes into a CDATA section and is read back as element text by Read.
            xml.WriteCData(_dsn);
            xml.WriteEndElement();

            _output.Write(xml, "Output");

            // Pages are written in Pages order, and Read restores that order by appending.
            foreach (FxPage page in _pages)
            {
                page.Write(xml);
            }

            xml.WriteEndElement();
        }

        /// <summary>
        /// Loads a project from the specified file.
        /// </summary>
        /// <param name="path">The path of the file to load.</param>
        /// <returns>True if project loaded successfully</returns>
        public bool Load(string path)
        {
            bool success = false;
            XmlReader xml = null;
            ZipStorer zip = null;

            // Clearing first makes the loaded pages replace the current ones instead of adding to
            // them.
            this.Pages.Clear();

            try
            {
                // This is the same folder that Temp returns; it is passed to
                // FileIO.TryDeleteDirectory and then recreated before extraction.
                string backup = Path.Combine(Path.GetTempPath(), "MiviRiaDocumentGenerator");

                FileIO.TryDeleteDirectory(backup, "*.*");
                Directory.CreateDirectory(backup);

                zip = ZipStorer.Open(path, FileAccess.Read);

                // The resolved temp root gets a trailing separator, so the prefix test below
                // cannot match a sibling folder whose name merely starts the same way.
                string tempRoot = Path.GetFullPath(Temp);
                if (!tempRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    tempRoot += Path.DirectorySeparatorChar;

                foreach (ZipStorer.ZipFileEntry file in zip.ReadCentralDir())
                {
                    // Each entry name is split at its first slash and only the remainder is kept:
                    // "/project.ipsdg", as Save writes it, becomes "project.ipsdg", "root/a/b.png"
                    // becomes "a/b.png", and a name without a slash is kept whole.
                    var split = file.FilenameInZip.Split(new char[] { '/' }, 2);
                    string target = Path.GetFullPath(Path.Combine(Temp, split[split.Count() - 1]));

                    // Entries whose resolved target lies outside the temp folder are skipped
                    // rather than extracted.
                    if (!target.StartsWith(tempRoot, StringComparison.OrdinalIgnoreCase))
                        continue;

                    zip.ExtractFile(file, target);
                }
                zip.Close();

                // The form XML is read from project.ipsdg in the working folder.
                xml = XmlReader.Create(Path.Combine(Temp, "project.ipsdg"));
                xml.MoveToContent();

                // Read consumes to the end of the document, so this loop normally runs once.
                while (!xml.EOF)
                {
                    Read(xml);
                }

                xml.Close();

                // The path is set before UpdateContext, so InitializeDictionary seeds
                // Document.Name from the new project name.
                ProjectPath = path;
                UpdateContext();

                success = true;

                // The footprint is taken last, so the loaded state counts as unchanged.
                TakeFootprint();
            }
            catch (Exception e)
            {
                Log.TraceException(e);
                // Errors are logged and rethrown, so the method returns true on every normal exit
                // and failures reach the caller as exceptions.
                throw;
            }
            finally
            {
                if (xml != null)
                    xml.Dispose();

                if (zip != null)
                    zip.Close();
            }

            return success;
        }

        /// <summary>
        /// Adds every file under source to the archive and recurses into subfolders; entry names
        /// are target plus "/" plus the file name, so top-level files become "/name" and a file in
        /// subfolder sub becomes "/sub/name". A missing source folder adds nothing.
        /// </summary>
        private void Save(ZipStorer zip, string source, string target = "")
        {
            if (!Directory.Exists(source))
            {
                return;
            }

            try
            {
                foreach (string file in Directory.GetFiles(source))
                {
                    zip.AddFile(ZipStorer.Compression.Deflate, file, target + "/" + Path.GetFileName(file), string.Empty);
                }

                foreach (string directory in Directory.GetDirectories(source))
                {
                    // Combining source with the subfolder's own name rebuilds its full path for
                    // the recursive call, and the entry prefix grows by one level.
                    Save(zip, Path.Combine(source, Path.GetFileName(directory)), target + "/" + Path.GetFileName(directory));
                }
            }
            catch (Exception e)
            {
                Log.TraceException(e);
                throw;
            }
        }

        /// <summary>
        /// Saves the project to the specified file.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        public bool Save(string path = null)
        {
            bool success = false;

            // Without an argument, the project is saved back to its current path.
            if (path == null)
                path = _projectPath;

            XmlWriter xml = null;

            try
            {
                // The form XML is written into the working folder first, so the archive built
                // below holds it next to the other extracted files.
                string file = Path.Combine(Temp, "project.ipsdg");
                FileIO.PrepareWrite(file);

                xml = XmlWriter.Create(file, _xmlWriterSettings);
                Write(xml);

                // The footprint is taken once the XML is written, before the archive itself is
                // created.
                TakeFootprint();
                success = true;
            }
            catch (Exception e)
            {
                Log.TraceException(e);
                throw;
            }
            finally
            {
                if (xml != null)
                    xml.Dispose();
            }

            if (!success)
                return false;

            // Uri.LocalPath turns a file URI or an absolute path into a local path; a relative
            // path makes the Uri constructor throw.
            path = new Uri(path).LocalPath;

            FileIO.PrepareWrite(path);

            var zip = ZipStorer.Create(path);
            try
            {
                // The whole working folder is zipped, including the files extracted by Load and
                // the fresh project.ipsdg.
                Save(zip, Temp);
            }
            finally
            {
                zip.Close();
            }

            // The path is recorded only after the archive is closed, which also updates
            // Document.Name and the last-project setting.
            ProjectPath = path;

            return success;
        }

        /// <summary>
        /// Takes a textual representation of the context before any changes are made.
        /// </summary>
        public void TakeFootprint()
        {
            // Stores the lower-cased XML of the current state for HasChanges to compare against.
            _footprint = Write();
        }

        /// <summary>
        /// Returns true if changes have been made to the context.
        /// </summary>
        /// <returns></returns>
        public bool HasChanges()
        {
            string tracks = Write();

            // Any difference in the serialized XML counts as a change, but a case-only edit, such
            // as changing a DSN from ABC to abc, does not.
            return !String.Equals(_footprint, tracks);
        }

        /// <summary>
        /// Writes a textual representation of the context.
        /// </summary>
        /// <returns>Returns a string representation of the current state of the context.</returns>
        private string Write()
        {
            StringWriter writer = new StringWriter();
            XmlWriter xml = null;

            try
            {
                // Default writer settings are used here, so this text differs from the saved file
                // but matches every other footprint made by this method.
                xml = XmlWriter.Create(writer);
                Write(xml);
            }
            finally
            {
                if (xml != null)
                {
                    xml.Close();
                }
            }

            // Lower-casing makes the comparison in HasChanges ignore letter case.
            return writer.GetStringBuilder().ToString().ToLower();
        }

        /// <summary>
        /// Sends the form to the print queue
        /// </summary>
        /// <param name="path">Filepath of the Tiff image to print.</param>
        private void DoPrint(string path)
        {
            // The file is handed to the shell with its Print verb, so printing goes through
            // whatever application is registered for the file type.
            ProcessStartInfo info = new ProcessStartInfo
            {
                FileName = path,
                Verb = "Print"
            };

            Process.Start(info);
        }

        /// <summary>
        /// Renders every page with all the current data and variables applied, and then saves them
        /// as a multi-page Tiff image to the specified file.
        /// </summary>
        /// <param name="filepath">The filepath.</param>
        private void DoPublish(string filepath)
        {
            //////////////////////////////////////////////////////////
            // Check for / delete existing files
            //////////////////////////////////////////////////////////
            if (File.Exists(filepath))
                File.Delete(filepath);

            FileIO.PrepareWrite(filepath);

            string dir = Path.GetDirectoryName(filepath);

            // A path with no directory part, such as a bare file name, is rejected with a
            // localized message built from the "InvalidPathWithDetail" resource.
            if (string.IsNullOrEmpty(dir))
                throw new Exception(string.Format(Babl.GetString("InvalidPathWithDetail"), filepath));

            // FileMode.Create truncates any file that is still there after the delete above.
            using (FileStream file = new FileStream(filepath, FileMode.Create))
            {
                TiffBitmapEncoder encoder = new TiffBitmapEncoder();

                foreach (var page in Pages)
                {
                    // Each page becomes one frame of the multi-page TIFF, in Pages order, rendered
                    // with page.Render(1).
                    encoder.Frames.Add(BitmapFrame.Create(page.Render(1)));
                }

                encoder.Save(file);
            }

            // Printing starts only after the stream is closed, so the file is complete when it is
            // sent.
            if (_print)
            {
                DoPrint(filepath);
            }
        }

        /// <summary>
        /// Publishes this instance.
        /// </summary>
        public void Publish()
        {
            if (Sql == null)
            {
                return;
            }

            // Every publish starts from index 0.
            _variableDictionary["Document.Index"] = 0;

            if(_currentForm)
            {
                // A single form writes one file from the values currently in the dictionary, such
                // as the row last found by Search.
                DoPublish(ConstructFilepath());
            }
            else
            {
                OdbcConnection connection = null;
                OdbcDataReader dataReader = null;

                try
                {
                    string sqlStatement = Sql.Evaluate(_variableDictionary, false) as string;

                    connection = new OdbcConnection(_dsn);
                    connection.Open();

                    var command = new OdbcCommand(sqlStatement);
                    command.Connection = connection;
                    dataReader = command.ExecuteReader();

                    // For an endless form each row gets its own file. The row values go into both
                    // column keys, Document.Index becomes the zero-based row number, barcode
                    // images are refreshed, and the path is built with that index, so the third
                    // row is published with index 2.
                    int index = 0;
                    while (dataReader.Read())
                    {
                        for (int i = 0; i < dataReader.FieldCount; ++i)
                        {
                            string name = dataReader.GetName(i);
                            _variableDictionary["Column[" + name + "]"] = dataReader[i].ToString();
                            _variableDictionary["Column[" + i + "]"] = dataReader[i].ToString();
                        }
                        _variableDictionary["Document.Index"] = index;
                        foreach (FxPage page in Pages)
                        {
                            page.RefreshBarcodeZonesImageCache();
                        }

                        DoPublish(ConstructFilepath(index));
                        index++;
                    }
                    // After the loop the dictionary is restored: a non-empty search is re-run so
                    // the found row is shown again; otherwise the column keys go back to their
                    // placeholder text.
                    if (!string.IsNullOrEmpty(_variableDictionary["Search"].ToString()))
                    {
                        Search(_variableDictionary["Search"].ToString());
                    }
                    else
                    {
                        for (int i = 0; i < dataReader.FieldCount; ++i)
                        {
                            string name = dataReader.GetName(i);
                            _variableDictionary["Column[" + name + "]"] = "Column[" + name + "]";
                            _variableDictionary["Column[" + i + "]"] = "Column[" + i + "]";
                        }
                    }
                    // Barcode images are refreshed again to match the restored values;
                    // Document.Index keeps the last row's number.
                    foreach (FxPage page in Pages)
                    {
                        page.RefreshBarcodeZonesImageCache();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (dataReader != null)
                        dataReader.Close();
                    if (connection != null)
                        connection.Close();
                }
            }
        }

        /// <summary>
        /// Checks the output path is valid and only datasource information needs to be hooked in for the filename to be valid when publish/render is performed
        /// </summary>
        /// <returns>True if path that is merged with Output expression is valid</returns>
        public bool CheckOutputValid()
        {
            // The expression is evaluated with the current dictionary, so any Column[...] terms
            // see either placeholders or the last loaded row values.
            var mergedOutputPath = Output.Evaluate(_variableDictionary, false) as string;

            if (string.IsNullOrEmpty(mergedOutputPath))
            {
                return false;
            }

            // For a computed expression, a result that is an existing read-only directory is
            // rejected.
            if (!_output.IsLiteral() && Directory.Exists(mergedOutputPath) && (File.GetAttributes(mergedOutputPath) & FileAttributes.ReadOnly) != 0)
            {
                return false;
            }

            // The path must have a directory part: C:\Out\report passes, while report.tif alone,
            // or a drive root such as C:\, fails.
            return !string.IsNullOrEmpty(Path.GetDirectoryName(mergedOutputPath));
        }

        /// <summary>
        /// Reports whether publishing would overwrite an existing image. A single form checks one
        /// path; an endless form checks each row's path until the first one that exists.
        /// </summary>
        public bool CheckImageFileExists()
        {
            if (_currentForm)
            {
                return File.Exists(ConstructFilepath());
            }
            else
            {
                OdbcConnection connection = null;
                OdbcDataReader dataReader = null;
                bool exists = false;

                try
                {
                    var sqlStatement = Sql.Evaluate(_variableDictionary, false) as string;

                    connection = new OdbcConnection(_dsn);
                    connection.Open();

                    var command = new OdbcCommand(sqlStatement);
                    command.Connection = connection;
                    dataReader = command.ExecuteReader();

                    int index = 0;
                    while (dataReader.Read())
                    {
                        // Document.Index is set before each path is built, so the output
                        // expression sees the index Publish would use; it is left at the last
                        // checked row.
                        _variableDictionary["Document.Index"] = index;
                        if (File.Exists(ConstructFilepath(index)))
                        {
                            exists = true;
                            break;
                        }
                        index++;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (dataReader != null)
                        dataReader.Close();
                    if (connection != null)
                        connection.Close();
                }

                return exists;
            }
        }

        /// <summary>
        /// Builds a filepath from the output expression using the current variable dictionary. When the output is a
        /// literal existing directory, the project name (and for endless forms the index) is appended.
        /// A ".tif" extension is added when the path has none.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The newly constructed filepath</returns>
        private string ConstructFilepath(int index = 0)
        {
            string filepath = Output.Evaluate(_variableDictionary, false) as string;

            // A literal expression naming an existing directory gets the project name appended, so
            // C:\Out with project Invoice gives C:\Out\Invoice for a single form and
            // C:\Out\Invoice2 for the endless row at index 2.
            if(_output.IsLiteral() && Directory.Exists(filepath))
            {
                filepath = filepath + "\\" + Name;
                if(!_currentForm)
                {
                    filepath += index;
                }
            }

            // A path without an extension gets .tif, so C:\Out\Invoice2 becomes
            // C:\Out\Invoice2.tif; a path that already has any extension is kept as it is.
            if (string.IsNullOrEmpty(Path.GetExtension(filepath)))
            {
                filepath += ".tif";
            }

            return filepath;
        }

        /// <summary>
        /// The XML writer settings.
        /// </summary>
        private static XmlWriterSettings _xmlWriterSettings = new XmlWriterSettings
        {
            Encoding = Encoding.Unicode,
            Indent = true,
            NewLineOnAttributes = true,
        };
    }

    /// <summary>
    /// Data reader extention class
    /// </summary>
    public static class OdbcDataReaderExtentention
    {
        /// <summary>
        /// Determines if the specified text exists in the current row of the data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="text">The text to search on.</param>
        /// <returns>True if text found in data set</returns>
        public static bool Exists(this OdbcDataReader dataReader, string text)
        {
            // Each field of the current row is turned into text and compared exactly, with case
            // respected; a database null becomes an empty string, so an empty search text matches
            // a row with a null field.
            for (int i = 0; i < dataReader.FieldCount; ++i)
            {
                if (dataReader[i].ToString().Equals(text))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
