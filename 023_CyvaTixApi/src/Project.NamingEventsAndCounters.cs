/*
 * Gives the project its naming, events, counters, fingerprints and parameters. Search and Rename
 * find same-kind siblings by display name, and after a rename they carry the new name into
 * expressions through Refactor. Batch and document names come from the naming expression of the
 * matching or default indexing type. Global and per-type counters load lazily, are cached, and are
 * persisted through WriteCounter and the managed project service. Script events go to the
 * "OnEvent" script and then to each registered event handler. Fingerprints are exported to XML and
 * read back onto page images.
 */
using IPSxCore;
using IPSxCore.Expression;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;

namespace CyvaTixApi
{
    public partial class Project : HierarchicalData, IContext, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the first other item of the same kind as data whose DisplayName equals name
        /// exactly (ordinal, case-sensitive), or null when none exists. The kind decides where
        /// siblings are taken from: a field's or parameter's parent children, all pages including
        /// nested ones, the project's batches, documents, output, data source or script types, or
        /// the zones from GetZones. The checks run in order and the first hit returns, so a type
        /// matching several branches is searched only until one finds a match.
        /// </summary>
        public IHierarchicalData Search(IHierarchicalData data, string name)
        {
            // A field with no parent has no siblings, so it falls through to the other checks and
            // usually ends at null.
            if (data is FieldDescriptor fieldDescriptor && fieldDescriptor.Parent != null)
            {
                foreach (var child in fieldDescriptor.Parent.Children)
                {
                    // Equals excludes data itself, so an item never clashes with its own current
                    // name.
                    if (!Equals(fieldDescriptor, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is PageDefinition)
            {
                var pages = new List<PageDefinition>();
                // GetPages fills the list by reference, so every page in the tree is searched, not
                // just top-level ones.
                GetPages(ref pages);
                foreach (var child in pages)
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is BatchDefinition)
            {
                foreach (var child in Batches)
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is DocumentDefinition)
            {
                foreach (var child in Documents)
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is ProjectParameter projectParameter)
            {
                foreach (var child in projectParameter.Parent.Children)
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is OutputType)
            {
                foreach (var child in OutputTypes)
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is DataSourceType)
            {
                foreach (var child in DataSourceTypes)
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is ScriptType)
            {
                foreach (var child in ScriptTypes)
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            if (data is Zone)
            {
                // GetZones is enumerated with a cast to Zone, so every element it yields must be a
                // Zone.
                foreach (Zone child in GetZones())
                {
                    if (!Equals(data, child) && child.DisplayName.Equals(name))
                    {
                        return child;
                    }
                }
            }

            return default;
        }

        /// <summary>
        /// Sets the new DisplayName, then calls Refactor with old and new text so expressions that
        /// cite the old name follow the rename. The texts depend on the kind; kinds with no branch
        /// of their own are only renamed.
        /// </summary>
        public void Rename(IHierarchicalData data, string name)
        {
            if (data is Zone)
            {
                var previousName = ((Zone)data).DisplayName;
                (data as Zone).DisplayName = name;
                // Zones are cited with an "Image." prefix, so renaming zone "Total" to "Sum"
                // passes "Image.Total" and "Image.Sum".
                Refactor("Image." + previousName, "Image." + name);
            }
            else if (data is PageDefinition)
            {
                var previousName = ((PageDefinition)data).DisplayName;
                (data as PageDefinition).DisplayName = name;
                Refactor(previousName, name);
                // The bracketed type form maps to the bare new name, not to a bracketed one:
                // renaming page "Invoice" to "Bill" passes "Invoice"→"Bill", then
                // "Page.Types[Invoice]"→"Bill".
                Refactor("Page.Types[" + previousName + "]", name);
            }
            else if (data is BatchDefinition)
            {
                var previousName = ((BatchDefinition)data).DisplayName;
                (data as BatchDefinition).DisplayName = name;
                Refactor(previousName, name);
                Refactor("Batch.Types[" + previousName + "]", name);
                // Batches are also cited through the counter indexer, so "Batch.Counters[old]"
                // goes through Refactor along with the name and the type forms.
                Refactor("Batch.Counters[" + previousName + "]", name);
            }
            else if (data is DocumentDefinition)
            {
                var previousName = ((DocumentDefinition)data).DisplayName;
                (data as DocumentDefinition).DisplayName = name;
                Refactor(previousName, name);
                Refactor("Document.Types[" + previousName + "]", name);
                Refactor("Document.Counters[" + previousName + "]", name);
            }
            else if (data is FieldDescriptor)
            {
                var fd = data as FieldDescriptor;
                var previousName = fd.DisplayName;
                fd.DisplayName = name;
                // Fields are cited qualified by their grandparent's name, e.g.
                // "Invoice.Total"→"Invoice.Amount". Without a grandparent the field is renamed but
                // no expression is touched.
                if (fd.Parent?.Parent != null)
                {
                    Refactor(fd.Parent.Parent.DisplayName + "." + previousName, fd.Parent.Parent.DisplayName + "." + name);
                }
            }
            else if (data is ProjectParameter)
            {
                var pp = data as ProjectParameter;
                var previousName = pp.DisplayName;
                pp.DisplayName = name;
                if (pp.Parent?.Parent != null)
                {
                    Refactor(pp.Parent.Parent.DisplayName + "." + previousName, pp.Parent.Parent.DisplayName + "." + name);
                }
            }
            else if (data is OutputType)
            {
                var previousName = data.DisplayName;
                data.DisplayName = name;
                // Output types are cited only in bracketed form, so the bare old name goes to no
                // Refactor call.
                Refactor("Output.Types[" + previousName + "]", name);
            }
            else
            {
                data.DisplayName = name;
            }
        }

        /// <summary>
        /// Leaves the check to SecurityManager and adds nothing of its own.
        /// </summary>
        public bool HasPermissions(params string[] permissions)
        {
            return SecurityManager.HasPermissions(permissions);
        }

        /// <summary>
        /// Evaluates the naming expression of the batch type whose DisplayName equals kind, or else
        /// of the default batch type. Batch types with no Naming are skipped even when they match
        /// kind or are the default. Returns null when no usable expression is found.
        /// </summary>
        private string GetBatchName(VariableCollection variables, string kind = null)
        {
            StringExpression defaultNaming = null;
            foreach (var indexType in Batches)
            {
                if (indexType.IndexingType.Naming != null)
                {
                    // A matching kind wins at once, and "Batch.Type" is set before evaluation so
                    // the expression can read it.
                    if (kind != null && indexType.DisplayName.Equals(kind))
                    {
                        variables["Batch.Type"] = kind;
                        return (string)indexType.IndexingType.Naming.Evaluate(this, variables);
                    }

                    // When several types are default the last one wins, for both the expression
                    // and "Batch.Type". "Batch.Type" is written here even if a later type then
                    // matches kind and overwrites it.
                    if (indexType.IsDefault)
                    {
                        variables["Batch.Type"] = indexType.DisplayName;
                        defaultNaming = indexType.IndexingType.Naming;
                    }
                }
            }

            return (string)defaultNaming?.Evaluate(this, variables);
        }

        /// <summary>
        /// Same selection as GetBatchName, applied to document types and the "Document.Type"
        /// variable: a kind match is evaluated at once, otherwise the last default with a Naming is
        /// used, and null comes back when neither exists.
        /// </summary>
        private string GetDocumentName(VariableCollection variables, string kind = null)
        {
            StringExpression defaultNaming = null;
            foreach (var indexType in Documents)
            {
                if (indexType.IndexingType.Naming != null)
                {
                    if (kind != null && indexType.DisplayName.Equals(kind))
                    {
                        variables["Document.Type"] = kind;
                        return (string)indexType.IndexingType.Naming.Evaluate(this, variables);
                    }

                    if (indexType.IsDefault)
                    {
                        variables["Document.Type"] = indexType.DisplayName;
                        defaultNaming = indexType.IndexingType.Naming;
                    }
                }
            }

            return (string)defaultNaming?.Evaluate(this, variables);
        }

        /// <summary>
        /// Hands a script function call to ScriptTypes. With no script types it returns false and
        /// value stays null.
        /// </summary>
        public bool Evaluate(string function, List<object> parameters, out object value)
        {
            value = null;
            return ScriptTypes != null && ScriptTypes.Evaluate(function, parameters, out value);
        }

        /// <summary>
        /// Each handler receives e by reference, in EventHandlers order, so whatever one handler
        /// assigns to it is what the next one sees.
        /// </summary>
        private void SendEvent(ref CsEvent e)
        {
            foreach (var handler in EventHandlers)
            {
                handler.SendEvent(ref e);
            }
        }

        /// <summary>
        /// The enum values are stored as ints. Only an IPSxNode gives data, and then only its Name;
        /// any other object leaves e.data unset.
        /// </summary>
        private void SendEvent(CsEventCode code, CsAction action, object data = null)
        {
            var e = new CsEvent
            {
                code = (int)code,
                action = (int)action,
            };
            if (data is IPSx.Api.IPSxNode node)
            {
                e.data = node.Name;
            }
            SendEvent(ref e);
        }

        /// <summary>
        /// Runs the "OnEvent" script function with arg first, whether or not handlers are
        /// registered. Then it turns the script event into the matching CsEventCode for the
        /// handlers. Exceptions are logged and rethrown, and the timer is stopped in the finally
        /// block on every path.
        /// </summary>
        public virtual void SendEvent(IPSx.Api.ScriptEventArg arg)
        {
            var timer = Log.Start("SendEvent");
            try
            {
#pragma warning disable CS0618
                    Evaluate("OnEvent", new List<object>
                {
                    arg,
                },
#pragma warning restore CS0618
                out _);

                // Events go to the script before this check, so with no handlers only the event
                // mapping below is skipped.
                if (EventHandlers.Count < 1) return;

                // Detection events carry no node. The open, close, valid and rejected events below
                // pass arg.node so the handler event gets its name. Event types with no branch
                // here raise no handler event.
                if (arg.eventType == IPSx.Api.ScriptEvent.PageDetected)
                {
                    SendEvent(CsEventCode.PageDetected, CsAction.None);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.DocumentDetected)
                {
                    SendEvent(CsEventCode.DocumentDetected, CsAction.None);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.DocumentOpen)
                {
                    SendEvent(CsEventCode.DocumentOpen, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.DocumentClose)
                {
                    SendEvent(CsEventCode.DocumentClose, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.DocumentValid)
                {
                    SendEvent(CsEventCode.DocumentValid, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.DocumentOpenRejected)
                {
                    SendEvent(CsEventCode.DocumentOpenRejected, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.DocumentCloseRejected)
                {
                    SendEvent(CsEventCode.DocumentCloseRejected, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.DocumentValidRejected)
                {
                    SendEvent(CsEventCode.DocumentValidRejected, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.BatchOpen)
                {
                    SendEvent(CsEventCode.BatchOpen, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.BatchClose)
                {
                    SendEvent(CsEventCode.BatchClose, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.BatchValid)
                {
                    SendEvent(CsEventCode.BatchValid, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.PageOpen)
                {
                    SendEvent(CsEventCode.PageOpen, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.PageClose)
                {
                    SendEvent(CsEventCode.PageClose, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.PageValid)
                {
                    SendEvent(CsEventCode.PageValid, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.PageOpenRejected)
                {
                    SendEvent(CsEventCode.PageOpenRejected, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.PageCloseRejected)
                {
                    SendEvent(CsEventCode.PageCloseRejected, CsAction.None, arg.node);
                }
                if (arg.eventType == IPSx.Api.ScriptEvent.PageValidRejected)
                {
                    SendEvent(CsEventCode.PageValidRejected, CsAction.None, arg.node);
                }
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
                throw;
            }
            finally
            {
                Log.Stop(timer);
            }
        }

        /// <summary>
        /// Depth-first search of the page tree. It returns true as soon as any page or nested page
        /// has EnableFingerPrint, and false for an empty collection.
        /// </summary>
        private static bool FingerprintIsEnabled(PageDefinitionCollection pages)
        {
            foreach (var page in pages)
            {
                if (page.EnableFingerPrint)
                {
                    return true;
                }

                if (page.Pages != null && FingerprintIsEnabled(page.Pages))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaced with fresh settings from the "ExtractFingerprint" plugin factory on every
        /// UpdateFingerprints call.
        /// </summary>
        public Settings ExtractFingerPrintSettings { get; set; }
        /// <summary>
        /// Same as UpdateFingerprints with reset, which deletes fingerprints.xfp and always sets
        /// the "classify" option.
        /// </summary>
        public void ResetFingerPrint()
        {
            UpdateFingerprints(true);
        }
        /// <summary>
        /// Builds extractor settings, exports the current page samples, then reads fingerprints.xml
        /// in the project Path and copies each fingerprint onto the page images whose path matches.
        /// </summary>
        public void UpdateFingerprints(bool reset = false)
        {
            var factory = PluginManager.GetFactory("ExtractFingerprint");
            ExtractFingerPrintSettings = factory.CreateSettings();

            // On reset the fingerprints.xfp file is removed first; without reset it is left in
            // place.
            var alternatePath = System.IO.Path.Combine(Path, "fingerprints.xfp");
            if (reset)
            {
                FileIO.TryDelete(alternatePath);
            }

            alternatePath = System.IO.Path.Combine(Path, "fingerprints.ips");

            // The sample list is written to fingerprints.ips and its path set as the
            // "alternatePath" option. The file is then deleted right after the option is set.
            GenerateFingerprints(alternatePath);

            ExtractFingerPrintSettings.SetOption("alternatePath", alternatePath);

            FileIO.TryDelete(alternatePath);

            alternatePath = System.IO.Path.Combine(Path, "fingerprints.xml");
            // "classify" is set to the fingerprints.xml path only on reset or when that file does
            // not yet exist.
            if (reset || !System.IO.File.Exists(alternatePath))
            {
                ExtractFingerPrintSettings.SetOption("classify", alternatePath);
            }

            // With no fingerprints.xml there is nothing to apply, and images keep their current
            // fingerprints.
            if (!System.IO.File.Exists(alternatePath)) return;

            XmlReader reader = null;
            try
            {
                reader = XmlReader.Create(alternatePath);

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("fingerprint", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var path = reader.GetAttribute("path");
                        if (string.IsNullOrEmpty(path)) continue;
                        // Relative paths are resolved against the samples directory, so they can
                        // match each image's full PathOnDisk.
                        if (!System.IO.Path.IsPathRooted(path))
                        {
                            path = System.IO.Path.Combine(SystemVariables.SamplesDirectory, path);
                        }

                        // A missing or non-numeric confidence attribute counts as 0.
                        if (!int.TryParse(reader.GetAttribute("confidence"), out var confidence))
                        {
                            confidence = 0;
                        }
                        // Moves past the element's start tag and takes the value of the node that
                        // follows as the fingerprint text for that path.
                        reader.MoveToContent();
                        reader.Read();
                        UpdateFingerprints(Pages, path, reader.Value, confidence);
                    }
                }
            }
            finally
            {
                reader?.Dispose();
            }
        }

        /// <summary>
        /// Applies one fingerprint to every image in the page tree whose PathOnDisk equals path,
        /// ignoring case. On pages with fingerprinting disabled the matching images are cleared to
        /// null and 0 instead.
        /// </summary>
        static void UpdateFingerprints(PageDefinitionCollection pages, string path, string fingerprint, int confidence)
        {
            foreach (var page in pages)
            {
                foreach (var image in page.CurrentImages)
                {
                    if (image.PathOnDisk.Equals(path, StringComparison.InvariantCultureIgnoreCase))
                    {
                        image.Fingerprint = page.EnableFingerPrint ? fingerprint : null;
                        image.Confidence = page.EnableFingerPrint ? confidence : 0;
                    }
                }

                UpdateFingerprints(page.Pages, path, fingerprint, confidence);
            }
        }
        /// <summary>
        /// Writes a fresh XML file at path with a "fingerprints" root and one entry per sample
        /// image of each fingerprint-enabled page. Any existing file is deleted first, and the
        /// writer is disposed even if writing fails.
        /// </summary>
        public void GenerateFingerprints(string path)
        {
            XmlWriter xml = null;
            try
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }

                xml = XmlWriter.Create(path, IPSxCore.Extensions.Xml.Settings);
                xml.WriteStartElement("fingerprints");
                GenerateFingerprints(xml, Pages);
                xml.WriteEndElement();
            }
            finally
            {
                xml?.Dispose();
            }
        }

        /// <summary>
        /// Writes one "fingerprint" element per image, holding the image's bare file name as "path"
        /// and the page DisplayName as "key". It recurses into nested pages whatever the parent's
        /// setting.
        /// </summary>
        static void GenerateFingerprints(XmlWriter xml, PageDefinitionCollection pages)
        {
            foreach (var page in pages)
            {
                if (page.CurrentImages.Count > 0 && page.EnableFingerPrint)
                {
                    foreach (var image in page.CurrentImages)
                    {
                        // Only the file name is written, e.g. "C:\samples\inv1.tif" becomes
                        // "inv1.tif". An image whose path gives no file name is skipped.
                        var fileName = System.IO.Path.GetFileName(image.PathOnDisk);
                        if (fileName != null)
                        {
                            xml.WriteStartElement("fingerprint");
                            xml.WriteAttributeString("path", fileName);
                            xml.WriteElementString("key", page.DisplayName);
                            xml.WriteEndElement();
                        }
                    }
                }

                GenerateFingerprints(xml, page.Pages);
            }
        }

        /// <summary>
        /// Unknown labels are ignored, so no new parameter is created.
        /// </summary>
        public void SetParameter(string label, string value)
        {
            var projectParameter = Parameters.GetParameter(label);
            if (projectParameter == null) return;
            projectParameter.Value = value;
        }
        /// <summary>
        /// Returns null when the label does not exist.
        /// </summary>
        public string GetParameter(string label)
        {
            var projectParameter = Parameters.GetParameter(label);
            return projectParameter == null ? null : projectParameter.Value;
        }
        /// <summary>
        /// Returns the fallback when the parameter is missing or empty. TryParse sets value to 0
        /// when it fails, so non-numeric text yields 0, not the fallback. For JpegQuality: missing
        /// gives -1, "abc" gives 0 and "85" gives 85.
        /// </summary>
        private int GetParameterAsInt(string label, int value = -1)
        {
            var projectParameter = Parameters.GetParameter(label);
            if (projectParameter == null || string.IsNullOrEmpty(projectParameter.Value)) return value;
            if (!int.TryParse(projectParameter.Value, out value)) return value;
            return value;
        }
        /// <summary>
        /// Each flag is true only when Parameters exists and FindParameter finds the named
        /// parameter with value "Yes". Any other value, or a missing parameter, reads as false.
        /// </summary>
        public bool ScanAfterValidation => Parameters != null && Parameters.FindParameter("ScanAfterValidation", "Yes");
        public bool ShowLogs => Parameters != null && Parameters.FindParameter("ShowLogs", "Yes");
        public bool ShowScanSummary => Parameters != null && Parameters.FindParameter("ShowScanSummary", "Yes");
        public bool ShowExportSummary => Parameters != null && Parameters.FindParameter("ShowExportSummary", "Yes");
        public bool ExportAll => Parameters != null && Parameters.FindParameter("ExportAll", "Yes");
        public bool ResetExportFlag => Parameters != null && Parameters.FindParameter("ResetExportFlag", "Yes");
        /// <summary>
        /// The integer settings use a fallback of -1 when missing or empty, except History, which
        /// uses 0.
        /// </summary>
        public int History => GetParameterAsInt("History", 0);
        public int JpegQuality => GetParameterAsInt("JpegQuality");
        public int ScanAppTimeOutPerImage => GetParameterAsInt("ScanAppTimeOutPerImage");
        public int ScanQueueTrigWait => GetParameterAsInt("ScanQueueTrigWait");
        public int ScanQueueTrigReady => GetParameterAsInt("ScanQueueTrigReady");
        public bool AutoSelectInvalid => Parameters != null && Parameters.FindParameter("AutoSelectInvalid", "Yes");
        public bool AutoZoom => Parameters != null && Parameters.FindParameter("AutoZoom", "Yes");
        public bool AutoSelect => Parameters != null && Parameters.FindParameter("AutoSelect", "Yes");
        public bool RemoveTabs => Parameters != null && Parameters.FindParameter("RemoveTabs", "Yes");
        public bool AutoCapture => Parameters != null && Parameters.FindParameter("AutoCapture", "Yes");
        public bool AutoProcess => Parameters != null && Parameters.FindParameter("AutoProcess", "Yes");
        public bool TreeVirtualization => Parameters != null && Parameters.FindParameter("TreeVirtualization", "Yes");
        public int Threads => GetParameterAsInt("Threads");
        public bool OutOfSpecBarcodes => Parameters != null && Parameters.FindParameter("OutOfSpecBarcodes", "Yes");
        public bool BitonalInputFile => Parameters != null && Parameters.FindParameter("BitonalInputFile", "Yes");

        /// <summary>
        /// Returns the shared variable after syncing its Value to the cached counter. The handler
        /// is removed and added again so it is attached exactly once however often this getter
        /// runs.
        /// </summary>
        public IntegerVariable DocumentCounter
        {
            get
            {
                if (documentCounter.Value == null || (int)documentCounter.Value != documentCounterValue)
                {
                    documentCounter.Value = documentCounterValue;
                }

                documentCounter.PropertyChanged -= DocumentCounter_PropertyChanged;
                documentCounter.PropertyChanged += DocumentCounter_PropertyChanged;
                return documentCounter;
            }
        }
        /// <summary>
        /// A negative cached value means "not loaded", so the first read pulls the stored
        /// "document" counter.
        /// </summary>
        public int DocumentCounterValue
        {
            get
            {
                if (documentCounterValue < 0)
                {
                    documentCounterValue = this.ReadCounter("document");
                }

                return documentCounterValue;
            }
            set
            {
                // The early return for an equal value ends the loop from the variable's
                // PropertyChanged back into this setter. The field is set before
                // DocumentCounter.Value for the same reason: when the handler runs, it sees an
                // equal value and stops.
                if (documentCounterValue == value) return;
                documentCounterValue = value;
                DocumentCounter.Value = value;
                OnPropertyChanged(nameof(DocumentCounterValue));
            }
        }

        /// <summary>
        /// Keeps the cached counter in line when the shared variable is edited directly.
        /// </summary>
        private void DocumentCounter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Value"))
            {
                DocumentCounterValue = (int)DocumentCounter.Value;
            }
        }

        /// <summary>
        /// Fills "Document.Counter" with the global counter and "Document.Counters[name]" with each
        /// type's counter plus delta. The global value is not shifted by delta. With delta 1 and an
        /// "Invoice" counter of 4, "Document.Counters[Invoice]" becomes 5.
        /// </summary>
        private void GetDocumentCounters(ref VariableCollection variables, int delta = 0)
        {
            variables["Document.Counter"] = DocumentCounterValue;
            foreach (var documentType in Documents)
            {
                variables[("Document.Counters[" + documentType.DisplayName + "]")] = GetDocumentCounter(documentType.IndexingType) + delta;
            }
        }

        /// <summary>
        /// A null or unknown type name falls back to the global document counter.
        /// </summary>
        private int GetDocumentCounter(string type = null)
        {
            if (type != null)
            {
                foreach (var documentType in Documents)
                {
                    if (documentType.DisplayName == type)
                    {
                        return GetDocumentCounter(documentType.IndexingType);
                    }
                }
            }
            return DocumentCounterValue;
        }

        /// <summary>
        /// Per-type counters are cached by the type's Guid string and read from storage the first
        /// time each type is asked for. A null type gives the global counter.
        /// </summary>
        private int GetDocumentCounter(IndexingType type)
        {
            if (type == null)
            {
                return DocumentCounterValue;
            }

            var key = type.Guid.ToString();
            if (!documentCounters.ContainsKey(key))
            {
                documentCounters.Add(key, this.ReadCounter("document", type));
            }

            return documentCounters[key];
        }

        /// <summary>
        /// Only the first type with that DisplayName is updated; unknown names change nothing.
        /// </summary>
        private void SetDocumentCounter(string kind, int value)
        {
            foreach (var documentType in Documents)
            {
                if (documentType.DisplayName == kind)
                {
                    SetDocumentCounter(documentType.IndexingType, value);
                    return;
                }
            }
        }

        /// <summary>
        /// Changes only the in-memory cache; persisting is left to WriteCounter or WriteCounters.
        /// </summary>
        private void SetDocumentCounter(IndexingType type, int value)
        {
            if (type == null || documentCounters == null) return;
            documentCounters[type.Guid.ToString()] = value;
        }

        /// <summary>
        /// The type is looked up by Name in the types context, not by DisplayName. No match gives
        /// null, and then only the global counters are incremented.
        /// </summary>
        private void IncrementDocumentCounter(string path, string name)
        {
            IncrementDocumentCounter(path, TypesContext.DocumentTypes.FirstOrDefault(t => t.Name == name));
        }

        /// <summary>
        /// Increments the global and statistics counters through their properties, so they load
        /// first and raise change notifications, and writes each to its own counter file. A
        /// non-null type also gets its cached counter raised by one and written to
        /// "document.&lt;guid&gt;.counter".
        /// </summary>
        private void IncrementDocumentCounter(string path, IndexingType type = null)
        {
            DocumentCounterValue++;
            StatsDocumentsCounter++;
            WriteCounter(path, "document.counter", DocumentCounterValue, "");
            WriteCounter(path, "statsDocumentsCounter.counter", StatsDocumentsCounter, "");
            if (type == null) return;
            var value = GetDocumentCounter(type) + 1;
            SetDocumentCounter(type, value);
            WriteCounter(path, "document." + type.Guid.ToString() + ".counter", value, "");
        }

        /// <summary>
        /// Does nothing unless reset-on-new-batch is enabled. Then it zeroes the global counter and
        /// only those types flagged ResetCounter, and writes the counters out.
        /// </summary>
        public void ResetDocumentCounter()
        {
            if (!isResetDocumentCounterOnNewBatch) return;
            DocumentCounterValue = 0;
            foreach (var documentType in Documents)
            {
                if (documentType.ResetCounter)
                {
                    SetDocumentCounter(documentType.IndexingType, 0);
                }
            }

            WriteCounters();
        }

        /// <summary>
        /// The setter raises PropertyChanged even when the value does not change.
        /// </summary>
        public bool IsResetDocumentCounterOnNewBatch
        {
            get
            {
                return isResetDocumentCounterOnNewBatch;
            }
            set
            {
                isResetDocumentCounterOnNewBatch = value;
                OnPropertyChanged(nameof(IsResetDocumentCounterOnNewBatch));
            }
        }
        public bool IsStartScanAtCreationEnabled
        {
            get
            {
                return isStartScanAtCreationEnabled;
            }
            set
            {
                isStartScanAtCreationEnabled = value;
                OnPropertyChanged(nameof(IsStartScanAtCreationEnabled));
            }
        }

        /// <summary>
        /// Same sync-and-resubscribe pattern as DocumentCounter, for the batch counter.
        /// </summary>
        public IntegerVariable BatchCounter
        {
            get
            {
                if (batchCounter.Value == null || (int)batchCounter.Value != batchCounterValue)
                {
                    batchCounter.Value = batchCounterValue;
                }

                batchCounter.PropertyChanged -= BatchCounter_PropertyChanged;
                batchCounter.PropertyChanged += BatchCounter_PropertyChanged;
                return batchCounter;
            }
        }
        public int BatchCounterValue
        {
            // Unlike the document counter, a negative stored value is clamped to 0, so it is not
            // read again on each access.
            get
            {
                if (batchCounterValue < 0)
                {
                    batchCounterValue = this.ReadCounter("batch");
                    if (batchCounterValue < 0)
                    {
                        batchCounterValue = 0;
                    }
                }

                return batchCounterValue;
            }
            // The field is assigned before batchCounter.Value, so the variable's change handler
            // re-enters, finds an equal value and stops. The backing variable is used directly, so
            // this setter does not attach the handler.
            set
            {
                if (batchCounterValue == value) return;
                batchCounterValue = value;
                batchCounter.Value = value;
                OnPropertyChanged(nameof(BatchCounterValue));
            }
        }

        /// <summary>
        /// Incremented and persisted with the batch and document counters; ResetBatchCounter and
        /// ResetDocumentCounter leave them untouched.
        /// </summary>
        public int StatsBatchsCounter { get; set; }
        public int StatsDocumentsCounter { get; set; }

        private void BatchCounter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Value"))
            {
                BatchCounterValue = (int)BatchCounter.Value;
            }
        }

        /// <summary>
        /// Fills "Batch.Counter" and "Batch.Counters[name]" the same way as GetDocumentCounters. It
        /// resolves each type by DisplayName through GetBatchCounter(string).
        /// </summary>
        private void GetBatchCounters(ref VariableCollection variables, int delta = 0)
        {
            variables["Batch.Counter"] = BatchCounterValue;
            foreach (var batchType in Batches)
            {
                variables[("Batch.Counters[" + batchType.DisplayName + "]")] = GetBatchCounter(batchType.DisplayName) + delta;
            }
        }

        /// <summary>
        /// A null or unknown name gives the global batch counter.
        /// </summary>
        private int GetBatchCounter(string type = null)
        {
            if (type == null)
            {
                return BatchCounterValue;
            }

            foreach (var batchType in Batches)
            {
                if (batchType.DisplayName == type)
                {
                    return GetBatchCounter(batchType.IndexingType);
                }
            }
            return BatchCounterValue;
        }

        /// <summary>
        /// Lazily loads and caches the per-type counter by the type's Guid string. An
        /// ArgumentException from Add is ignored, and the value then comes from whatever the
        /// dictionary holds for the key.
        /// </summary>
        private int GetBatchCounter(IndexingType type)
        {
            if (type == null)
            {
                return BatchCounterValue;
            }

            var key = type.Guid.ToString();
            try
            {
                if (!batchCounters.ContainsKey(key))
                {
                    batchCounters.Add(key, this.ReadCounter("batch", type));
                }
            }
            catch (ArgumentException)
            {
            }

            return batchCounters[key];
        }

        /// <summary>
        /// Only the first batch type with that DisplayName is updated; unknown names change
        /// nothing.
        /// </summary>
        private void SetBatchCounter(string kind, int value)
        {
            foreach (var batchType in Batches)
            {
                if (batchType.DisplayName == kind)
                {
                    SetBatchCounter(batchType.IndexingType, value);
                    return;
                }
            }
        }

        private void SetBatchCounter(IndexingType type, int value)
        {
            if (type == null && batchCounters != null) return;
            batchCounters[type.Guid.ToString()] = value;
        }

        /// <summary>
        /// Looks up the batch type by Name in the types context; no match increments only the
        /// global counters.
        /// </summary>
        private void IncrementBatchCounter(string path, string name)
        {
            IncrementBatchCounter(path, TypesContext.BatchTypes.FirstOrDefault(t => t.Name == name));
        }

        /// <summary>
        /// Starts a new batch. Document counters are reset first, when that option is on, so
        /// document numbering restarts with each batch. Then the global and statistics batch
        /// counters go up by one and are persisted, and a given type gets its own counter raised
        /// and written to "batch.&lt;guid&gt;.counter".
        /// </summary>
        private void IncrementBatchCounter(string path, IndexingType type = null)
        {
            ResetDocumentCounter();
            BatchCounterValue++;
            StatsBatchsCounter++;
            WriteCounter(path, "batch.counter", BatchCounterValue, "");
            WriteCounter(path, "statsBatchsCounter.counter", StatsBatchsCounter, "");
            if (type == null) return;
            var value = GetBatchCounter(type) + 1;
            SetBatchCounter(type, value);
            WriteCounter(path, "batch." + type.Guid.ToString() + ".counter", value, "");
        }

        /// <summary>
        /// Zeroes the global counter and every per-type entry already loaded into batchCounters,
        /// then persists them. ToList snapshots the keys so the loop does not enumerate the
        /// dictionary it writes to.
        /// </summary>
        public void ResetBatchCounter()
        {
            BatchCounterValue = 0;
            foreach (var key in batchCounters.Keys.ToList())
            {
                batchCounters[key] = 0;
            }

            WriteCounters();
        }

        /// <summary>
        /// Forces a re-read from storage. The cached value is set to -1 so the getter reloads, then
        /// to -1 again so the setter's equality check passes. As a result, the shared variable and
        /// listeners get the reloaded value. With a stored value of 42: the getter reads 42, the
        /// field becomes -1, and the setter then assigns 42 and notifies.
        /// </summary>
        public void ReloadCounters()
        {
            batchCounterValue = -1;
            var value = BatchCounterValue;
            batchCounterValue = -1;
            BatchCounterValue = value;

            documentCounterValue = -1;
            value = DocumentCounterValue;
            documentCounterValue = -1;
            DocumentCounterValue = value;
        }

        /// <summary>
        /// Writes only when id is that of the current managed project.
        /// </summary>
        public void WriteCounters(Guid id)
        {
            ManagedProject mp = ManagedProjectServiceFacade.ManagedProject;
            if (mp == null) return;
            if (id != mp.Id) return;
            WriteCounters();
        }

        /// <summary>
        /// Silently does nothing when there is no current managed project or no local service.
        /// Otherwise the service writes the counters for that project.
        /// </summary>
        public void WriteCounters()
        {
            ManagedProject mp = ManagedProjectServiceFacade.ManagedProject;
            if (mp == null) return;
            IManagedProjectService service = ManagedProjectServiceFacade.LocalService;
            if (service == null) return;
            service.WriteCounters(mp);
        }

        /// <summary>
        /// Same guards as WriteCounters, but asks the service to write the settings counters.
        /// </summary>
        public void WriteSettingsCounters()
        {
            ManagedProject mp = ManagedProjectServiceFacade.ManagedProject;
            if (mp == null) return;
            IManagedProjectService service = ManagedProjectServiceFacade.LocalService;
            if (service == null) return;
            service.WriteSettingsCounters(mp);
        }
    }
}
