using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using IPSxCore.Expression;

namespace IPSxCore
{
    /// <summary>A function a project script offers to expressions: its name and result type ("string", "integer", "boolean", "datetime").</summary>
    public class FunctionType : Function
    {
        public FunctionType(string name, string type, IEnumerable<string> parameters = null) : base(name, type, parameters)
        {
        }

        internal MethodInfo Method { get; set; }

        public override string ToString() => Name + "(" + string.Join(", ", Parameters) + ") : " + Type;
    }

    /// <summary>A variable of a known type, with change notification of its value.</summary>
    public abstract class TypedVariable : Variable, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected TypedVariable(string name, string category, string description, bool isHidden)
            : base(name, category, description, isHidden)
        {
        }

        protected TypedVariable(string name, string category, string description, Function function)
            : base(name, category, description, function)
        {
        }

        public new object Value
        {
            get => base.Value;
            set
            {
                base.Value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }

    public class StringVariable : TypedVariable
    {
        public StringVariable(string name, string category = null, string description = null, bool isHidden = false)
            : base(name, category, description, isHidden) => Type = "String";

        public StringVariable(string name, string category, string description, Function function)
            : base(name, category, description, function) => Type = "String";
    }

    public class IntegerVariable : TypedVariable
    {
        public IntegerVariable(string name, string category = null, string description = null, bool isHidden = false)
            : base(name, category, description, isHidden) => Type = "Integer";

        public IntegerVariable(string name, string category, string description, Function function)
            : base(name, category, description, function) => Type = "Integer";
    }

    public class BooleanVariable : TypedVariable
    {
        public BooleanVariable(string name, string category = null, string description = null, bool isHidden = false)
            : base(name, category, description, isHidden) => Type = "Boolean";

        public BooleanVariable(string name, string category, string description, Function function)
            : base(name, category, description, function) => Type = "Boolean";
    }

    public class DateTimeVariable : TypedVariable
    {
        public DateTimeVariable(string name, string category = null, string description = null, bool isHidden = false)
            : base(name, category, description, isHidden) => Type = "DateTime";

        public DateTimeVariable(string name, string category, string description, Function function)
            : base(name, category, description, function) => Type = "DateTime";
    }

    /// <summary>
    /// A script of a project (.cs, .vb source or a .dll): compiled, its public static functions
    /// offered to expressions once the user has trusted it (IsUserValidated). Script.cs is the
    /// project's default script.
    /// </summary>
    public class ScriptType : HierarchicalData
    {
        public const string DefaultName = "Script.cs";

        private string path;
        private bool isUserValidated;

        public ScriptType(ScriptTypeCollection parent)
        {
            Parent = parent;
            parent?.Add(this);
        }

        /// <summary>The file as stored in the project: relative to the project folder when inside it.</summary>
        public string Path
        {
            get => path;
            set
            {
                path = value;
                if (DisplayName == null && value != null) DisplayName = System.IO.Path.GetFileNameWithoutExtension(value);
                OnPropertyChanged("Path");
                OnPropertyChanged("FullPath");
            }
        }

        public string FullPath => string.IsNullOrEmpty(path) || System.IO.Path.IsPathRooted(path)
            ? path : System.IO.Path.Combine(ScriptTypeCollection.ProjectDirectory, path);

        /// <summary>Stores file relative to the project folder when it lies in it.</summary>
        public void SetRelativePath(string file)
        {
            var folder = System.IO.Path.GetFullPath(ScriptTypeCollection.ProjectDirectory).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            var full = System.IO.Path.GetFullPath(file);
            Path = full.StartsWith(folder, StringComparison.OrdinalIgnoreCase) ? full.Substring(folder.Length) : full;
        }

        /// <summary>The project's default script, which can't be renamed or replaced.</summary>
        public bool Default => string.Equals(System.IO.Path.GetFileName(path), DefaultName, StringComparison.OrdinalIgnoreCase);

        /// <summary>Whether the user trusts the script; only trusted scripts run (the default script is trusted).</summary>
        public bool IsUserValidated
        {
            get => isUserValidated || Default;
            set
            {
                isUserValidated = value;
                OnPropertyChanged("IsUserValidated");
            }
        }

        public ObservableCollection<FunctionType> Functions { get; } = new ObservableCollection<FunctionType>();

        public ObservableCollection<string> Errors { get; } = new ObservableCollection<string>();

        public ObservableCollection<string> Warnings { get; } = new ObservableCollection<string>();

        internal Assembly Assembly { get; private set; }

        /// <summary>Compiles (or loads) the script and lists its functions, errors and warnings.</summary>
        internal void Compile()
        {
            Functions.Clear();
            Errors.Clear();
            Warnings.Clear();
            Assembly = null;
            var file = FullPath;
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                Errors.Add("The script file " + file + " does not exist");
                return;
            }
            var extension = System.IO.Path.GetExtension(file).ToLowerInvariant();
            try
            {
                if (extension == ".dll")
                {
                    Assembly = Assembly.Load(File.ReadAllBytes(file));
                }
                else
                {
                    using (var provider = CodeDomProvider.CreateProvider(extension == ".vb" ? "VisualBasic" : "CSharp"))
                    {
                        var options = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };
                        options.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Core.dll", "System.Xml.dll", "System.Data.dll" });
                        foreach (var reference in new[] { typeof(IPSx.Api.IPSxGlobal).Assembly, typeof(ScriptType).Assembly })
                            options.ReferencedAssemblies.Add(reference.Location);
                        var results = provider.CompileAssemblyFromFile(options, file);
                        foreach (CompilerError error in results.Errors)
                            (error.IsWarning ? Warnings : Errors).Add(error.ToString());
                        if (Errors.Count == 0)
                            Assembly = results.CompiledAssembly;
                    }
                }
            }
            catch (Exception e)
            {
                Errors.Add(e.Message);
                return;
            }
            if (Assembly == null) return;
            foreach (var method in Assembly.GetExportedTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)))
            {
                var type = TypeName(method.ReturnType);
                if (type == null || method.IsSpecialName) continue;
                Functions.Add(new FunctionType(method.Name, type, method.GetParameters().Select(p => p.Name)) { Method = method });
            }
        }

        private static string TypeName(System.Type type)
        {
            if (type == typeof(string)) return "string";
            if (type == typeof(int) || type == typeof(long)) return "integer";
            if (type == typeof(bool)) return "boolean";
            if (type == typeof(DateTime)) return "datetime";
            if (type == typeof(double) || type == typeof(decimal)) return "double";
            return null;
        }
    }

    /// <summary>The scripts of a project, stored as &lt;ScriptTypes&gt; with one &lt;Script&gt; each.</summary>
    public class ScriptTypeCollection : HierarchicalData, IEnumerable<ScriptType>
    {
        /// <summary>The folder relative script paths start from (the open project's folder).</summary>
        internal static string ProjectDirectory => SystemVariables.ProjectDirectory ?? Environment.CurrentDirectory;

        private readonly ObservableCollection<ScriptType> children = new ObservableCollection<ScriptType>();

        public ScriptTypeCollection(IHierarchicalData parent)
        {
            Parent = parent;
            DisplayName = "Scripts";
        }

        /// <summary>The scripts (as the tree shows them).</summary>
        public override IList Children => children;

        internal void Add(ScriptType script) => children.Add(script);

        public int Count => children.Count;

        public IEnumerator<ScriptType> GetEnumerator() => children.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Adds the script file (once) and compiles it; null when it is already there.</summary>
        public ScriptType AddScript(string file)
        {
            if (children.Any(s => string.Equals(s.FullPath, file, StringComparison.OrdinalIgnoreCase))) return null;
            var script = new ScriptType(this);
            script.SetRelativePath(file);
            script.Compile();
            return script;
        }

        public void CompileScripts()
        {
            foreach (var script in children) script.Compile();
        }

        /// <summary>
        /// Runs the named function of the first trusted script that has it, with parameters
        /// converted to its parameter types. False (and a null value) when no trusted script has it.
        /// </summary>
        public bool Evaluate(string function, List<object> parameters, out object value)
        {
            value = null;
            var name = function.StartsWith("Function.", StringComparison.Ordinal) ? function.Substring("Function.".Length) : function;
            var count = parameters?.Count ?? 0;
            var found = children.Where(s => s.IsUserValidated)
                .SelectMany(s => s.Functions)
                .FirstOrDefault(f => f.Name == name && f.Method.GetParameters().Length == count);
            if (found == null) return false;
            var types = found.Method.GetParameters();
            var arguments = new object[count];
            for (var i = 0; i < count; i++)
                arguments[i] = parameters[i] == null || types[i].ParameterType.IsInstanceOfType(parameters[i])
                    ? parameters[i] : Convert.ChangeType(parameters[i], types[i].ParameterType, System.Globalization.CultureInfo.CurrentCulture);
            value = found.Method.Invoke(null, arguments);
            return true;
        }

        public override void Update()
        {
            CompileScripts();
            base.Update();
        }

        /// <summary>Reads the &lt;ScriptTypes&gt; element the reader is on (the reader ends on its end tag, or after it when it is empty).</summary>
        public void Read(XmlReader xml)
        {
            children.Clear();
            var empty = xml.IsEmptyElement;
            using (var subtree = xml.ReadSubtree())
            {
                while (subtree.Read())
                {
                    if (subtree.NodeType != XmlNodeType.Element || subtree.Name != "Script") continue;
                    var script = new ScriptType(this) { Path = subtree.GetAttribute("path") };
                    script.DisplayName = subtree.GetAttribute("name") ?? script.DisplayName;
                    if (Guid.TryParse(subtree.GetAttribute("guid"), out var id)) script.Id = id;
                    script.IsUserValidated = subtree.GetAttribute("validated") == "true";
                }
            }
            if (empty)
                xml.Read();
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement("ScriptTypes");
            foreach (var script in children)
            {
                xml.WriteStartElement("Script");
                xml.WriteAttributeString("name", script.DisplayName ?? string.Empty);
                xml.WriteAttributeString("path", script.Path ?? string.Empty);
                xml.WriteAttributeString("guid", script.Id.ToString());
                xml.WriteAttributeString("validated", script.IsUserValidated ? "true" : "false");
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
        }
    }
}
