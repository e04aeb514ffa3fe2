namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using IPSxCore;
    using IPSxCore.Expression;
    using WPFLocalizeExtension.Engine;

    /// <summary>The members of the project and its definitions that the designer's views call.</summary>
    public partial class Project
    {
        /// <summary>The project's input reads files (not a scanner).</summary>
        public bool ScanFromFiles => string.Equals(InputType?.Plugin, "InputFile", StringComparison.InvariantCultureIgnoreCase);

        /// <summary>The counter the Bates stamping numbers with (the SetCounter operation of the BatesCounter variable), null when none.</summary>
        public DraneTia.SetCounterSettings BatesCounterSettings =>
            Operations.OfType<DraneTia.SetCounterSettings>().FirstOrDefault(s => s.VariableName == "BatesCounter");

        public void UpdateDataContext() => UpdateDataContext(false);

        /// <summary>Appends a new operation of the named plug-in to the project's operations; null when the plug-in is not loaded.</summary>
        public Settings AddOperation(string pluginName) => Operations.AddPlugin(pluginName, Guid.NewGuid());

        public string GetUniqueBatchDefinitionName(string prefix = null) => UniqueName(prefix ?? Babl.GetString("Batch"), Batches);

        public string GetUniqueDocumentDefinitionName(string prefix = null) => UniqueName(prefix ?? Babl.GetString("Document"), Documents);

        public string GetUniqueOutputTypeName(string prefix = null) => UniqueName(prefix ?? Babl.GetString("OutputType"), OutputTypes);

        public string GetUniqueDataSourceName(string prefix = null) => UniqueName(prefix ?? Babl.GetString("DataSource"), DataSourceTypes);

        /// <summary>prefix, else prefix1, prefix2... the first that no item of items is named (as GetUniquePageDefinitionName).</summary>
        internal static string UniqueName(string prefix, IEnumerable<IHierarchicalData> items)
        {
            var used = items.Select(i => i.DisplayName).ToList();
            string name = prefix;
            for (int index = 1; used.Contains(name, StringComparer.InvariantCultureIgnoreCase); index++)
                name = prefix + index;
            return name;
        }

        /// <summary>The counter of the batch or document type of that name (the project's when none is named).</summary>
        public int GetCounter(ItemType type, string kind) => type == ItemType.Batch ? GetBatchCounter(kind) : GetDocumentCounter(kind);

        public void SetCounter(ItemType type, string kind, int value)
        {
            if (type == ItemType.Batch)
                SetBatchCounter(kind, value);
            else
                SetDocumentCounter(kind, value);
        }

        /// <summary>The name a new batch or document of that type gets (GetBatchName, GetDocumentName).</summary>
        public string GetName(ItemType type, VariableCollection variables, string kind) =>
            type == ItemType.Batch ? GetBatchName(variables, kind) : GetDocumentName(variables, kind);
    }

    public partial class BatchDefinition
    {
        /// <summary>A batch type read from xml (when given), in the collection, named uniquely.</summary>
        public BatchDefinition(XmlReader xml, BatchDefinitionCollection parent) : this()
        {
            if (xml != null)
                Read(xml);
            if (string.IsNullOrEmpty(DisplayName))
                DisplayName = Project.Current?.GetUniqueBatchDefinitionName() ?? Babl.GetString("Batch");
            Parent = parent;
        }
    }

    public partial class DocumentDefinition
    {
        public DocumentDefinition(DocumentDefinitionCollection parent) : this(null, parent)
        {
        }

        /// <summary>A document type read from xml (when given), in the collection, named uniquely.</summary>
        public DocumentDefinition(XmlReader xml, DocumentDefinitionCollection parent) : this()
        {
            if (xml != null)
                Read(xml);
            if (string.IsNullOrEmpty(DisplayName))
                DisplayName = Project.Current?.GetUniqueDocumentDefinitionName() ?? Babl.GetString("Document");
            Parent = parent;
        }
    }

    public partial class PageDefinition
    {
        public string Description { get; set; }

        /// <summary>The page type's branches of the tree: its images, its operations and the page types under it.</summary>
        public override System.Collections.IList Children { get; } = new System.Collections.ObjectModel.ObservableCollection<IHierarchicalData>();
    }

    public partial class ImageDefinition
    {
        /// <summary>The name the sample is shown under (its file's name until renamed).</summary>
        public string ImageName
        {
            get => base.DisplayName ?? System.IO.Path.GetFileNameWithoutExtension(PathOnDisk);
            set => DisplayName = value;
        }
    }

    public partial class OutputDestination
    {
        /// <summary>A copy of other (names and a copy of its settings).</summary>
        public OutputDestination(OutputDestination other)
        {
            Id = other.Id;
            Name = other.Name;
            DisplayName = other.DisplayName;
            Settings = other.Settings?.Clone() as Settings;
        }
    }

    public partial class OutputFormat
    {
        /// <summary>The name of the format's settings page (CreateUserInterface's parameter) for its id; null for the default one.</summary>
        public string UserInterface => UserInterfaceOf(Id);
    }

    public partial class OutputType
    {
        /// <summary>A new output type in the collection: of the first of every format, with an empty naming (none) to edit.</summary>
        public OutputType(OutputTypeCollection parent) : this((XmlReader)null)
        {
            Parent = parent;
            Format = Formats.FirstOrDefault();
            Filename = new StringExpression();
        }

        /// <summary>Which documents go to this output.</summary>
        public BooleanExpression Condition { get; set; }

        /// <summary>The name of each file the output writes.</summary>
        public StringExpression Filename { get; set; }

        public void AddDestination(OutputDestination destination) => Destinations.Add(destination);

        public void RemoveDestination(OutputDestination destination) => Destinations.Remove(destination);

        public void ClearDestinations() => Destinations.Clear();

        /// <summary>Tells the views the output type changed (its destinations, its format).</summary>
        public void ForceRefresh() => Update();
    }

    public partial class OutputTypeCollection
    {
        public void Move(int oldIndex, int newIndex)
        {
            var item = this[oldIndex];
            RemoveAt(oldIndex);
            Insert(newIndex, item);
        }

        public void ForceRefresh() => Update();
    }

    public partial class ProjectParameter
    {
        /// <summary>A parameter of the collection (added to it).</summary>
        public ProjectParameter(string name, string value, IList<string> parameterList, bool isDefault, ProjectParametersCollection parent)
        {
            DisplayName = name;
            Value = value;
            ParameterList = parameterList;
            IsDefault = isDefault;
            Parent = parent;
        }

        public ProjectParameter()
        {
        }

        /// <summary>The values offered (Values).</summary>
        public IList<string> ParameterList
        {
            get => Values;
            set => Values = value?.ToArray();
        }

        /// <summary>A parameter of the project's own (IsSystem): it can't be renamed or removed.</summary>
        public bool IsDefault
        {
            get => IsSystem;
            set => IsSystem = value;
        }
    }

    public partial class Project
    {
        /// <summary>Finds a document definition by name (top level, case-insensitive); null when none.</summary>
        public DocumentDefinition FindDocumentDefinition(string name)
        {
            return Documents.FirstOrDefault(document => document.DisplayName != null && document.DisplayName.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }
    }

    public partial class Project
    {
        /// <summary>Puts the counters of the kind (batch, else document) into the variables, as the naming reads them.</summary>
        public void GetCounters(ItemType type, ref VariableCollection variables)
        {
            if (type == ItemType.Batch)
                GetBatchCounters(ref variables);
            else
                GetDocumentCounters(ref variables);
        }

        /// <summary>Ends the creation of a node: a new batch of a managed project gets its managed batch.</summary>
        public void FinalizeCreation(Node node, ManagedProjectServiceFacade.SetIsCreatingFct setIsCreating = null)
        {
            ManagedProjectServiceFacade.UpdateManagedProjectBatch(node, setIsCreating);
        }
    }
}
