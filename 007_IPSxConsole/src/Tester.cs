/*
 * Runs regression tests of two kinds, chosen by which reference file exists in the repository
 * folder: a list of typed expressions to evaluate, or a zipped project to import, acquire
 * documents for, export and check. Both kinds write a result XML file and, on success, copy it to
 * a name ending in _OK.xml and delete the original, so a result file left without that suffix
 * marks a test that wrote output but failed. A project test describes its export folder as an XML
 * tree of folders, files and sizes, with the content of XML files inlined. It then compares that
 * tree node by node with a stored reference, accepting small size differences and differing
 * document folder paths. Repository paths start from static defaults that application settings may
 * override on each Test call.
 */
using IPSxCore;
using CyvaTixApi;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using static IPSx.Api.IPSxGlobal;
using Expression = IPSxCore.Expression;
using Extensions = IPSxCore.Extensions;

namespace IPSxConsole
{
    /// <summary>
    /// Classe permettant de lancer les tests de discorde.
    /// </summary>
    public class Tester : ConsoleApplication
    {
        #region Membres privés
        /// <summary>
        /// Default folders for the reference files. Test replaces them when the matching
        /// application setting is non-empty, and because they are static, an override persists for
        /// later Tester instances in the same process.
        /// </summary>
        static string Repository = @"C:\Tests\IRISPowerscan 10.5";
        static string RepositoryUserDocuments = @"C:\Users\Jenkins\Documents";
        /// <summary>
        /// Largest accepted difference, in bytes, between an exported file's size and its reference
        /// size in Compare. For example, 5000000 against 4500000 differs by 500000 and passes.
        /// </summary>
        static long maxSizeDifference = 1024000;

        private readonly bool _verbose;

        /// <summary>
        /// Filled by LoadExpressions and evaluated by TestExpressions in file order.
        /// </summary>
        List<ExpressionTest> _expressions;

        /// <summary>
        /// Last document node passed to the batch update in OnNodeEvent, used to drop a repeated
        /// create event for the same node.
        /// </summary>
        Node _prev;
        #endregion

        public Tester(bool verbose)
        {
            _verbose = verbose;
        }

        /// <summary>
        /// Test a name of scan or expression.
        /// </summary>
        public bool Test(string name)
        {
            // Settings are reread on every call, so a configuration value takes effect before the
            // repository lookups below.
            string value = ConfigurationManager.AppSettings["Repository"];

            if (!string.IsNullOrEmpty(value))
            {
                Repository = value;
            }

            value = ConfigurationManager.AppSettings["RepositoryUserDocuments"];

            if (!string.IsNullOrEmpty(value))
            {
                RepositoryUserDocuments = value;
            }

            Safenet2.Create(null);

            // The expressions file is checked first, so when an expressions file and a zip share
            // the name, only the expressions are tested. With neither file present, the result is
            // false.
            if (File.Exists(Path.Combine(Repository, "Expressions", name) + ".xml"))
            {
                return TestExpressions(name);
            }

            if (File.Exists(Path.Combine(Repository, name) + ".zip"))
            {
                return TestProjects(name);
            }


            return false;
        }

        public bool TestExpressions(string name)
        {
            // Expressions are evaluated with the French interface culture, against a fresh project
            // set as the current context and a new variable collection.
            IPSx.Api.IPSxGlobal.Instance.InterfaceCulture = Languages.GetCulture(Languages.Find("FR"));

            Project.Current = new Project(null, true);

            Core.Context = Project.Current;

            Variables = new VariableCollection();

            if (!LoadExpressions(name))
            {
                return false;
            }

            bool failure = false;

            // The result file goes under the user's personal folder, named after the test; for
            // example, name Dates gives Dates.xml there.
            string base_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);

            string file = base_path + ".xml";

            XmlWriter xml = null;

            try
            {
                // Removes a previous result first; File.Delete does not fail when the file is
                // absent.
                File.Delete(file);

                xml = XmlWriter.Create(file, Extensions.Xml.Settings);

                xml.WriteStartElement("expressions");

                foreach (ExpressionTest test in _expressions)
                {
                    string message = "";

                    // Only failing expressions are written, as their text inside Expression
                    // elements, so a run where every test passes produces an empty expressions
                    // root. The message filled by the test is not used here.
                    if (!test.Test(Variables, ref message))
                    {
                        xml.WriteStartElement("Expression");
                        xml.WriteString(test.Expression.ToString());
                        xml.WriteEndElement();

                        failure = true; 
                    }
                }

                xml.WriteEndElement();
            }
            finally
            {
                if (xml != null) xml.Dispose();
            }

            if (!failure)
            {
                File.Copy(file, base_path + "_OK.xml", true);

                File.Delete(file);

                return true;
            }

            return false;
        }

        public bool LoadExpressions(string name)
        {
            // The list is rebuilt on each call, so tests from earlier loads never accumulate.
            _expressions = new List<ExpressionTest>();

            string file = Path.Combine(Repository, "Expressions", name) + ".xml";

            XmlReader xml = null;

            try
            {
                xml = XmlReader.Create(file);

                while (xml.Read())
                {
                    // Any element named string, double, integer, boolean or datetime, in any
                    // letter case and at any depth, becomes one test. The ExpressionTest
                    // constructor consumes that element's content.
                    if ((xml.NodeType == XmlNodeType.Element)
                        && (xml.Name.Equals("string", StringComparison.InvariantCultureIgnoreCase)
                        || xml.Name.Equals("double", StringComparison.InvariantCultureIgnoreCase)
                        || xml.Name.Equals("integer", StringComparison.InvariantCultureIgnoreCase)
                        || xml.Name.Equals("boolean", StringComparison.InvariantCultureIgnoreCase)
                        || xml.Name.Equals("datetime", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        _expressions.Add(new ExpressionTest(xml));
                    }
                }
            }
            catch
            {
                // Any read or parse error, including a value attribute that does not parse for its
                // type, makes the whole load report false, and the expression test then fails.
                return false;
            }
            finally
            {
                if (xml != null) xml.Dispose();
            }

            return true;
        }

        public bool TestProjects(string name)
        {
            try
            {
                if (_verbose)
                {
                    Console.WriteLine("Test " + name);
                }

                // The project test runs in a fixed order: set up the context and system variables,
                // start the manager and plugins, log in, replace the stored project with the one
                // in the zip, then acquire documents, save, export and compare.
                SystemVariables.ApplicationName = "IRISPowerscan 12";
                Core.Context = new Context();
                SystemVariables.Load();

                Manager.CheckIdrsDlls();
                Manager.CheckIdrsResources();
                Manager.Start(true, (Modules)0xFFFF, false); // load projects

                PluginManager.Folder = SystemVariables.GetApplicationDir();
                PluginManager.Application = this;
                PluginManager.LoadAll();

                IPSx.Api.IPSxGlobal.Instance.InterfaceCulture = Languages.GetCulture(Languages.Find("FR"));

                ManagedProjectServiceFacade.AllowAutoLogon = true;
                // Logs in the auto-logon user of the local service with an empty password, after
                // auto-logon has been enabled on the facade.
                SecurityManager.Login(ManagedProjectServiceFacade.LocalService, UserSettings.Current.AutoLoggedUser, "", true);

                // Refreshes the managed project list that Find searches.
                GetManagedProjects();

                string fullpath = Path.Combine(Repository, name + ".zip");
                if (File.Exists(fullpath))
                {
                    // An existing project of the same name is deleted and the list refreshed, so
                    // the import starts from the zip and not from an earlier run.
                    ManagedProjectTO pro = Find(name);

                    if (!(pro is null))
                    {
                        ManagedProjectServiceFacade.ProjectDelete(pro.Id).RunSynchronously();

                        GetManagedProjects();
                    }

                    // The station's copy goes too, even when the project was deleted before (which
                    // leaves it), or the import would take another name.
                    FileIO.TryDeleteDirectory(Path.Combine(SystemVariables.GetProjectDir(), name));

                    Import(fullpath);
                }

                // Load runs whether or not the zip exists, so a direct call without a zip uses the
                // project already in place.
                Project project = Load(name);
                ManagedProject mp = ManagedProjectServiceFacade.ManagedProject;
                project.Refactor();

                // During acquisition, batches are created automatically but documents are not.
                GlobalContext.AutoCreateBatch = true;
                GlobalContext.AutoCreateDocument = false;

                // Registered before acquisition so that each newly created document updates the
                // managed project batch. The event is static and is not unsubscribed here, so the
                // handler stays attached after this method returns.
                Node.NodeEventHandler += new NodeEventHandler(OnNodeEvent);

                // The first activity decides how documents are acquired: a download mode fetches
                // them, and otherwise the first scanning data flow drives a capture. A failure in
                // either ends the test with false.
                if (mp.Activities.Count > 0 && mp.Activities[0].ExecutionMode == ExecutionMode.Download)
                {
                    if (!Download(name))
                    {
                        return false;
                    }
                }
                else
                {
                    project.GenerateDataFlow(null);

                    IEnumerator<DataFlow> scanning = project.Scanning.GetEnumerator();
                    scanning.MoveNext();
                    DataFlow flow = scanning.Current;

                    if (!Capture(new ExecutionContext(flow, null, null, null, false, false, false, ScanOperation.BatchIndexes)))
                    {
                        return false;
                    }
                }

                // Saves the master node tree to the project cache before the export starts.
                Storage.Save(Node.Master, Project.Current.Cache);

                GlobalContext.Instance.IsExporting = true;

                // The export folder under user documents is cleared first, so files from an
                // earlier run cannot enter the comparison.
                string path = Path.Combine(SystemVariables.UserDocuments, Project.Current.DisplayName);
                FileIO.TryDeleteDirectory(path, "*.*");

                // The top-level nodes of the master tree are copied into a list and passed as the
                // export input.
                var nodes = Node.Master.Children.ToList();

                path = Path.GetDirectoryName(Project.Current.FilePath);

                project.GenerateDataFlowForExportation(path, true);

                IEnumerator<DataFlow> exportation = project.Exportation.GetEnumerator();
                exportation.MoveNext();
                DataFlow df = exportation.Current;
                if (!Process(new ExecutionContext(df, nodes, null, null, false, false, ScanOperation.Archive)))
                {
                    return false;
                }

                ManagedProjectServiceFacade.CloseManagedProject();

                // The test result now depends only on comparing the export folder with the
                // reference.
                return Build();
            }
            catch
            {
            }

            // Reached only through the empty catch, so every exception from setup to comparison
            // gives false with nothing printed.
            return false;
        }

        /// <summary>
        /// Describes the export folder in a file named after the project, placed beside that
        /// folder, then compares it with the reference of the same name in the repository. On a
        /// match, the description is kept as _OK.xml.
        /// </summary>
        private bool Build()
        {
            string path = Path.Combine(SystemVariables.UserDocuments, Project.Current.DisplayName);
            string file = path + ".xml";

            XmlWriter xml = null;

            try
            {
                File.Delete(file);

                xml = XmlWriter.Create(file, Extensions.Xml.Settings);

                Build(path, xml);
            }
            finally
            {
                if (xml != null) xml.Dispose();
            }

            if (Compare(file, Path.Combine(Repository, Project.Current.DisplayName) + ".xml"))
            {
                File.Copy(file, path + "_OK.xml", true);

                File.Delete(file);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes one folder element per directory, recursing into subfolders before listing files,
        /// and records each file's name and byte size; XML files also get their content inlined. A
        /// missing folder still produces an empty folder element. Exceptions here are swallowed.
        /// </summary>
        private static void Build(string path, XmlWriter xml)
        {
            try
            {
                xml.WriteStartElement("folder");
                xml.WriteAttributeString("name", Path.GetFileName(path));

                if (Directory.Exists(path))
                {
                    foreach (string folder in Directory.GetDirectories(path))
                    {
                        Build(folder, xml);
                    }

                    foreach (string file in Directory.GetFiles(path))
                    {
                        var info = new FileInfo(file);

                        xml.WriteStartElement("file");
                        xml.WriteAttributeString("name", Path.GetFileName(file));
                        xml.WriteAttributeString("size", info.Length.ToString());

                        if (Path.GetExtension(file) == ".xml")
                        {
                            Append(file, xml);
                        }

                        xml.WriteEndElement();
                    }
                }

                xml.WriteEndElement();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies an XML file's content into the description after reading past the first three
        /// nodes, following the layout noted on those reads. WriteNode advances the reader past
        /// each copied node, so the loop ends once the file is consumed.
        /// </summary>
        private static void Append(string file, XmlWriter xml)
        {
            XmlReader xr = null;

            try
            {
                xr = XmlReader.Create(file);

                xr.Read(); // <?xml ...
                xr.Read(); // <Global ...
                xr.Read(); // first element

                while (!xr.EOF)
                {
                    xml.WriteNode(xr, false);
                }
            }
            finally
            {
                if (xr != null) xr.Dispose();
            }
        }

        /// <summary>
        /// Reads both files in lockstep, node by node, and returns false at the first difference in
        /// node type, element name, attribute count, attribute name or position, or text. A parse
        /// error gives false. The files match only if both readers reach the end together.
        /// </summary>
        private static bool Compare(string file1, string file2)
        {
            bool result;

            XmlReader xr1 = null;
            XmlReader xr2 = null;
            string name = "";

            try
            {
                xr1 = XmlReader.Create(file1);
                xr2 = XmlReader.Create(file2);

                while (!xr1.EOF && !xr2.EOF)
                {
                    xr1.Read();
                    xr2.Read();

                    XmlNodeType type = xr1.NodeType;

                    if (type != xr2.NodeType)
                    {
                        return false;
                    }

                    // name holds the most recent element name seen, so the path stripping applies
                    // only to text read while that element was a file element. The local run's
                    // document folder and the reference document folder are removed from each
                    // side, so paths from the two machines reduce to the same tail.
                    if (type == XmlNodeType.Text)
                    {
                        string value1 = xr1.Value;
                        string value2 = xr2.Value;

                        if (name == "file")
                        {
                            value1 = value1.Replace(SystemVariables.UserDocuments, "");
                            value2 = value2.Replace(RepositoryUserDocuments, "");
                        }

                        if (value1 != value2)
                        {
                            return false;
                        }
                    }

                    if (type == XmlNodeType.Element)
                    {
                        name = xr1.Name;
                        if (name != xr2.Name)
                        {
                            return false;
                        }

                        if (xr1.AttributeCount != xr2.AttributeCount)
                        {
                            return false;
                        }

                        for (int i = 0; i < xr1.AttributeCount; i++)
                        {
                            xr1.MoveToAttribute(i);
                            xr2.MoveToAttribute(i);

                            string attr_name1 = xr1.Name;
                            string attr_name2 = xr2.Name;

                            string value1 = xr1.Value;
                            string value2 = xr2.Value;

                            if (attr_name1 != attr_name2)
                            {
                                return false;
                            }

                            // File sizes must parse as long and may differ by up to
                            // maxSizeDifference. For example, 2048000 against 1100000 differs by
                            // 948000 and passes.
                            if (name == "file" && attr_name1 == "size") // a little bit if tolerance for file size
                            {
                                long s1 = long.Parse(value1);
                                long s2 = long.Parse(value2);

                                if (Math.Abs(s1 - s2) <= maxSizeDifference)
                                {
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if (value1 != value2)
                                {
                                    return false;
                                }
                            }
                        }

                        // Moves each reader back from its last attribute to the element, so the
                        // next Read continues with the element's content.
                        xr1.MoveToElement();
                        xr2.MoveToElement();
                    }
                }

                result = xr1.EOF && xr2.EOF;
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                if (xr1 != null) xr1.Dispose();
                if (xr2 != null) xr2.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Reacts only to the creation of document nodes; other node types and events are ignored,
        /// and a create event repeated for the same node in a row is dropped.
        /// </summary>
        protected void OnNodeEvent(object sender, NodeEventArgs args)
        {
            Node node = args.Node;
            if (node is null || node.Type != ItemType.Document || args.Event != NodeEvent.Create)
            {
                return;
            }

            if (node == _prev)
            {
                return;
            }
            _prev = node;

            ManagedProjectServiceFacade.UpdateManagedProjectBatch(node);
        }
    }

    /// <summary>
    /// One typed expression read from a test element, holding the expected value and whether the
    /// expression is expected to parse.
    /// </summary>
    public class ExpressionTest
    {
        #region Membres privés

        private readonly string _type;
        private readonly object _value;
        /// <summary>
        /// Defaults to true and changes only through a valid attribute; TryParse sets it to false
        /// when that text is not a boolean.
        /// </summary>
        private readonly bool _valid = true;

        #endregion

        public Expression.ExpressionBase Expression;

        public ExpressionTest(XmlReader xml)
        {
            _type = xml.Name;

            string prop = xml.GetAttribute("valid");
            if (!string.IsNullOrEmpty(prop))
            {
                Boolean.TryParse(prop, out _valid);
            }

            // The value attribute is parsed for the element's type using the current culture, and
            // a bad value throws. A string test without this attribute keeps a null expected
            // value.
            prop = xml.GetAttribute("value");
            if (!string.IsNullOrEmpty(prop))
            {
                if (_type.Equals("double", StringComparison.InvariantCultureIgnoreCase)) _value = Double.Parse(prop);
                else if (_type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase)) _value = Boolean.Parse(prop);
                else if (_type.Equals("integer", StringComparison.InvariantCultureIgnoreCase)) _value = Int32.Parse(prop);
                else if (_type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase)) _value = DateTime.Parse(prop);
                else _value = prop;
            }

            // Reading the content moves the reader past the element's end tag.
            string expression = xml.ReadElementContentAsString();

            // Type names other than the four listed fall back to a string expression.
            if (_type.Equals("double", StringComparison.InvariantCultureIgnoreCase)) Expression = new Expression.DoubleExpression(expression);
            else if (_type.Equals("integer", StringComparison.InvariantCultureIgnoreCase)) Expression = new Expression.IntegerExpression(expression);
            else if (_type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase)) Expression = new Expression.BooleanExpression(expression);
            else if (_type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase)) Expression = new Expression.DateTimeExpression(expression);
            else Expression = new Expression.StringExpression(expression);
        }

        /// <summary>
        /// An expression with a parse error passes only when the test expects it to be invalid.
        /// Otherwise the expression is evaluated, even if the test was marked invalid, and the
        /// result, cast to the test's type, must equal the expected value exactly. For example, a
        /// double test compares with ==, so no rounding tolerance applies.
        /// </summary>
        public bool Test(VariableCollection variables, ref string message)
        {
            if (Expression.HasError)
            {
                message = "invalid Expression";

                return !_valid;
            }

            if (_type.Equals("double", StringComparison.InvariantCultureIgnoreCase)) return (double)this.Expression.Evaluate(Core.Context, variables, false) == (double)_value;
            else if (_type.Equals("integer", StringComparison.InvariantCultureIgnoreCase)) return (int)this.Expression.Evaluate(Core.Context, variables, false) == (int)_value;
            else if (_type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase)) return (bool)this.Expression.Evaluate(Core.Context, variables, false) == (bool)_value;
            else if (_type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase)) return (DateTime)this.Expression.Evaluate(Core.Context, variables, false) == (DateTime)_value;
            else return (string)this.Expression.Evaluate(Core.Context, variables, false) == (string)_value;
        }
    }
}
