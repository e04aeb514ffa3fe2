namespace CyvaTixApi
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using IPSxCore;

    // The data flows the programs run a project through (scanning, processing, exportation).
    public partial class Project
    {
        public ObservableCollection<CompilationError> Errors => errors;

        public DataFlowCollection Scanning => flows[0];

        public DataFlowCollection Processing => flows[1];

        public DataFlowCollection Exportation => flows[2];

        /// <summary>The window's scan: the scanning flow (made by GenerateDataFlow).</summary>
        public ScanFlow ScanningFlow => Scanning.FirstOrDefault() as ScanFlow;

        /// <summary>What the window runs on the pages it scanned: the processing flows.</summary>
        public DataFlowCollection PostScanning => Processing;

        public void ClearFlows()
        {
            foreach (var flow in flows)
                flow.Clear();
        }

        /// <summary>
        /// The scanning flow: the input of the project's input type (taking the files given, when
        /// given), then the project's operations and its types' operations, the flow giving
        /// the project's types to what it captures; and the post-scanning flow: the scanned images
        /// in order (InputScanned). A multi-threaded scan runs the operations (and the types) in
        /// the post-scanning flow instead. False when something is missing or invalid (Errors).
        /// </summary>
        public bool GenerateDataFlow(string[] files = null)
        {
            errors.Clear();
            Scanning.Clear();
            PostScanning.Clear();
            var input = InputType?.Settings;
            if (input == null)
            {
                errors.Add(new CompilationError(WPFLocalizeExtension.Engine.Babl.GetString("NoInputError")));
                return false;
            }
            if (files != null)
                input.SetOption("includeFiles", string.Join(";", files));
            var flow = new ScanFlow(input);
            var postScanning = new DataFlow(new InputScannedFactory().CreateSettings());
            var operated = SystemVariables.IsMultiThreadFlow ? postScanning : flow;
            AddSteps(operated, Operations);
            // The project's types go with its operations; each page, document and batch type's operations are steps
            // marked as its own.
            operated.Project = this;
            foreach (var type in Pages.Concat<IndexingDefinition>(Documents).Concat(Batches))
            {
                int first = operated.Steps.Count;
                AddSteps(operated, type.Operations);
                foreach (var step in operated.Steps.Skip(first))
                    operated.Definitions[step] = type;
            }
            Scanning.Add(flow);
            PostScanning.Add(postScanning);
            return errors.Count == 0;
        }

        /// <summary>
        /// The exportation flow: the stored batches read again (InputStorage), then each output
        /// type's operations, its format (writing into the
        /// export folder, &lt;user documents&gt;\&lt;project&gt;\&lt;output type&gt;) and its destinations, without the
        /// "Delete" operations unless final. The path is the project's folder.
        /// </summary>
        public bool GenerateDataFlowForExportation(string path, bool final)
        {
            errors.Clear();
            Exportation.Clear();
            var flow = new DataFlow(PluginManager.CreateSettings("InputStorage")) { IsExportation = true };
            foreach (OutputType output in OutputTypes)
            {
                int first = flow.Steps.Count;
                AddSteps(flow, output.Operations.Where(s => final || s.Name != "Delete"));
                output.Format?.Settings?.SetOption("output", System.IO.Path.Combine(SystemVariables.UserDocuments, DisplayName, output.DisplayName));
                AddSteps(flow, new[] { output.Format?.Settings });
                AddSteps(flow, output.Destinations.Select(d => d.Settings));
                // Its copy-files destinations take its format, naming, archive and checksum (as its pane hands them the format and archive).
                foreach (var copy in output.Destinations.Select(d => d.Settings).OfType<DraneTia.ConnectorCopyFileSettings>())
                {
                    foreach (var option in new Dictionary<string, string> { ["formatId"] = output.Format?.Id, ["filename"] = output.Filename?.Expression, ["archive"] = (output.Archive.ArchiveFormat.Format != eArchiveType.None).ToString(),
                        ["archivePerBatch"] = output.Archive.PerBatch.ToString(), ["protectArchive"] = output.Archive.Encrypted.ToString(), ["archivePassword"] = Crypto.Encrypt(output.Archive.Password),
                        ["checksumPerBatch"] = output.Checksum.PerBatch.ToString(), ["hashAlgorithm"] = output.Checksum.HashAlgorithm.Name })
                        copy.SetOption(option.Key, option.Value);
                }
                // Its steps are marked as its own: its destinations then take only the files its format wrote.
                foreach (var step in flow.Steps.Skip(first))
                    flow.OutputTypes[step] = output;
            }
            Exportation.Add(flow);
            return errors.Count == 0;
        }

        private void AddSteps(DataFlow flow, IEnumerable<Settings> steps)
        {
            foreach (var settings in steps.Where(s => s != null && !s.IsDisabled))
            {
                if (settings.HasError)
                    errors.Add(new CompilationError(settings.DisplayName + ": " + settings.ErrorMessage));
                flow.Steps.Add(settings);
            }
        }
    }
}
