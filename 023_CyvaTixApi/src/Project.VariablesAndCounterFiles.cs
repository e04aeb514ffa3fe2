/*
 * Builds the project's list of expression variables and saves and loads its counters. The
 * Variables property builds one list on first read and caches it. It takes fixed variables, then
 * walks the operations, the page tree, documents, batches, output types and parameters, adds
 * functions from user-validated script types, and adds custom variables when Invoice is set.
 * FindVariable, SetVariable and the filtered GetVariables overloads all read that cached list, and
 * Refactor clears it so the next read builds it again. Counters live in an INI-style "counters"
 * file under a folder, one section per counter; the write and read paths visit the same settings
 * holders so that each section written can be read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IPSxCore;
using IPSxCore.Expression;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.ServiceModel;

namespace CyvaTixApi
{
    /// <summary>
    /// Project defines the criteria and rules for the project workflow.
    /// </summary>
    public partial class Project : HierarchicalData , IContext, INotifyPropertyChanged
    {
        /// <summary>
        /// Writes to the project's own Path; WriteCounters can target any other folder.
        /// </summary>
        public void WriteCountersLocal()
        {
            WriteCounters(Path);
        }

        public void WriteCounters(string path)
        {
            // Each call here becomes one section of the counters file.
            // "statsBatchsCounter.counter" must equal what ReadCounter builds from
            // "statsBatchsCounter" by appending ".counter", or ReadStatsCounters will not find it.
            WriteCounter(path, "statsBatchsCounter.counter", StatsBatchsCounter);
            WriteCounter(path, "statsDocumentsCounter.counter", StatsDocumentsCounter);

            WriteCounter(path, "batch.counter", batchCounterValue);
            // Per-key counters go to sections shaped "batch.<key>.counter", the same shape
            // ReadCounter builds from a type plus an IndexingType's Guid; the document counters
            // below follow the same pattern.
            foreach (string indexingType in batchCounters.Keys)
                WriteCounter(path, "batch." + indexingType + ".counter", batchCounters[indexingType]);

            WriteCounter(path, "document.counter", documentCounterValue);
            foreach (string indexingType in documentCounters.Keys)
                WriteCounter(path, "document." + indexingType + ".counter", documentCounters[indexingType]);

            WriteSettingsCounters(path);
        }

        public void WriteSettingsCounters(string path)
        {
            // Visits project operations, the page tree, then documents, batches and output types,
            // matching the holders ReadSettingsCounter walks, so every SetCounter step written
            // here is also read back.
            WriteSettingsCounters(path, Operations);

            WritePagesCounters(path, Pages);

            foreach (DocumentDefinition documentDefinition in Documents)
            {
                WriteSettingsCounters(path, documentDefinition.Operations);
            }

            foreach (BatchDefinition batchDefinition in Batches)
            {
                WriteSettingsCounters(path, batchDefinition.Operations);
            }

            foreach (OutputType outputType in OutputTypes)
            {
                WriteSettingsCounters(path, outputType.Operations);
            }
        }

        private void WriteSettingsCounters(string path,  SettingsCollection settings)
        {
            foreach (Settings step in settings)
            {
                // Only SetCounterSettings steps carry a stored counter; every other step kind is
                // skipped. The section is "SetCounter.<step Guid>.counter", and the step's Stamp
                // goes into the date key when it is not empty.
                DraneTia.SetCounterSettings counter = step as DraneTia.SetCounterSettings;
                if (counter != null)
                {
                    WriteCounter(path, "SetCounter." + counter.Guid.ToString() + ".counter", counter.Value, counter.Stamp);
                }
            }
        }

        private void WritePagesCounters(string path, PageDefinitionCollection pages)
        {
            // A null collection ends that branch. Otherwise each page's operations are written
            // before its child pages, recursing depth-first through nested pages.
            if (pages == null)
                return;

            foreach (PageDefinition pageDefinition in pages)
            {
                WriteSettingsCounters(path, pageDefinition.Operations);
                WritePagesCounters(path, pageDefinition.Pages);
            }
        }

        /// <summary>
        /// Built once and cached in the variables field until Refactor sets it to null. Order
        /// matters: FindVariable returns the first ShortName match, so the project's own variables
        /// and the fixed document and batch variables win over derived ones that share a short
        /// name.
        /// </summary>
        private List<Variable> Variables
        {
            get
            {
                if (variables == null)
                {
                    variables = new List<Variable>();
                    foreach (Variable variable in _variables)
                    {
                        variables.Add(variable);
                    }

                    // Variable document

                    variables.Add(documentCounter);
                    variables.Add(documentIsExported);
                    variables.Add(documentGuid);

                    // Variable batch

                    variables.Add(batchCounter);
                    variables.Add(batchIsExported);
                    // AddVariable and AddZoneVariables append to the variables field rather than
                    // to a parameter. Passing the field by ref here makes the two the same list,
                    // so their duplicate checks see everything gathered so far.
                    GetVariables(ref variables);

                    // Variables customized
                    GetCustomVariables(ref variables);
                }
                return variables;
            }
        }

        public void SetVariable(string name, object value)
        {
            // An unknown name is ignored without error, and the lookup goes through FindVariable,
            // so case does not matter.
            Variable variable = FindVariable(name);
            if (variable != null)
                variable.Value = value;
        }

        public Variable FindVariable(string name)
        {
            // Reading Variables may trigger the full build. The scan is linear, entries with a
            // null ShortName are passed over, and the first match wins.
            foreach (Variable variable in Variables)
            {
                if (variable.ShortName != null && variable.ShortName.Equals(name,StringComparison.InvariantCultureIgnoreCase))
                    return variable;
            }
            return null;
        }

        public List<Variable> GetVariables()
        {
            // Each shorter overload passes null for any filter it lacks and external true, so by
            // default variables flagged IsHidden are left out.
            return GetVariables(null);
        }

        public List<Variable> GetVariables(string type)
        {
            return GetVariables(type, true);
        }

        public List<Variable> GetVariables(string type, bool external)
        {
            return GetVariables(null, type, external);
        }

        public List<Variable> GetVariables(string name, string type, bool external = true)
        {
            return GetVariables(name, type, null, external);
        }

        /// <summary>
        /// Returns a new list each time, so callers may change it without touching the cache. A
        /// null name, type or category means no filtering on that field.
        /// </summary>
        public List<Variable> GetVariables(string name, string type, string category, bool external = true)
        {
            List<Variable> variables = new List<Variable>();
            foreach (Variable variable in Variables)
            {
                // With external false, hidden variables are included as well. Category and type
                // compare without case; for example, type "string" matches a variable whose Type
                // is "String".
                if ((!external || !variable.IsHidden) &&
                    (category == null || category.Equals(variable.Category, StringComparison.InvariantCultureIgnoreCase)))
                {
                    if (type == null || type.Equals(variable.Type, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Name matching is case-sensitive. A function variable with ShortName
                        // "Today" matches either "Today" or "Function.Today"; the prefixed form
                        // works only when Function is set.
                        if (name == null || name.Equals(variable.ShortName) ||
                            (variable.Function != null && name.Equals("Function." + variable.ShortName)))
                        {
                            variables.Add(variable);
                        }
                    }
                }
            }

            return variables;
        }

        private void GetVariables(ref List<Variable> variables)
        {
            // Project-wide entries come first; then come variables from project operations and
            // from every page, including nested pages.
            variables.Add(new StringVariable("Input.Folder.LastValue", "Input", "VariableInputPath", true));

            GetVariables(Operations, ref variables);

            foreach (PageDefinition pageDefinition in Pages)
            {
                GetVariables(pageDefinition, ref variables);
            }
            // The page type the capture gives each page (Page.Type == "<page type>").
            if (Pages.Count > 0)
                variables.Add(new StringVariable("Page.Type", "Types", "Types"));

            // Each document adds "Document.Types[<name>]", "Document.Counters[<name>]", the fields
            // of its indexing type with type "Document", and the variables of its operations.
            // Batches repeat this with the "Batch" prefix, and output types add only a Types entry
            // and their operations.
            foreach (DocumentDefinition documentDefinition in Documents)
            {
                variables.Add(new StringVariable("Document.Types[" + documentDefinition.DisplayName + "]",
                                                  "Document", "Types", true));
                variables.Add(new IntegerVariable("Document.Counters[" + documentDefinition.DisplayName + "]",
                                                  "Document", "Counter"));
                GetVariables(documentDefinition.IndexingType, ref variables, "Document");
                GetVariables(documentDefinition.Operations, ref variables);
            }

            foreach (BatchDefinition batchDefinition in Batches)
            {
                variables.Add(new StringVariable("Batch.Types[" + batchDefinition.DisplayName + "]",
                                                  "Batch", "Types", true));
                variables.Add(new IntegerVariable("Batch.Counters[" + batchDefinition.DisplayName + "]",
                                                  "Batch", "Counter"));
                GetVariables(batchDefinition.IndexingType, ref variables, "Batch");
                GetVariables(batchDefinition.Operations, ref variables);
            }

            foreach (OutputType outputType in OutputTypes)
            {
                variables.Add(new StringVariable("Output.Types[" + outputType.DisplayName + "]", "Types","Types", true));
                GetVariables(outputType.Operations, ref variables);
            }
            // Parameters are added without a duplicate check. Two parameters with the same
            // DisplayName therefore give two entries, and FindVariable returns the first.
            GetVariables(Parameters, ref variables);

            // Systems Variables (.NET function)
            if (ScriptTypes == null)
                return;

            // A null ScriptTypes ends the build here, after every other variable has already been
            // added. Only IsUserValidated script types contribute. A function whose Type is none
            // of boolean, integer, string or datetime gives null from GetFunction and is left out.
            foreach (ScriptType scriptType in ScriptTypes)
            {
                if (scriptType.IsUserValidated)
                {
                    foreach (FunctionType function in scriptType.Functions)
                    {
                        if (GetFunction(function) != null)
                            variables.Add(GetFunction(function));
                    }
                }
            }
        }

        private void AddVariable(Variable variable)
        {
            // A null variable is ignored. A variable whose FullName already appears, compared
            // case-sensitively, is dropped, so the first step that declares a name keeps it.
            if (variable == null ||
                variables.Any(v => v.FullName.Equals(variable.FullName)))
                return;
            variables.Add(variable);
        }
        private void GetVariables(SettingsCollection operations, ref List<Variable> variables)
        {
            // A disabled collection contributes nothing, and disabled steps inside an enabled
            // collection are skipped. Their zones and variables are then absent from lookups until
            // they are enabled and the list is rebuilt.
            if (!operations.IsEnabled)
                return;

            // Variables default
            foreach (Settings settings in operations)
            {
                if (!settings.IsEnabled)
                    continue;

                if (settings.Name.Equals("ExtractBlank"))
                {
                    // The blank and fingerprint variables are shared fields, so the Contains
                    // checks keep each one to a single entry however many steps use those
                    // operations.
                    if (!variables.Contains(pageIsBlank))
                        variables.Add(pageIsBlank);
                    if (!variables.Contains(imageIsBlank))
                        variables.Add(imageIsBlank);
                }

                if (settings.Name.Equals("ExtractFingerprint"))
                {
                    if (!variables.Contains(imageFingerPrint))
                        variables.Add(imageFingerPrint);
                }

                if (settings.Variables!= null)
                {
                    foreach (Variable variable in settings.Variables)
                    {
                        AddVariable(variable);
                    }
                }

                // Zone support
                if (settings.Zones != null)
                {
                    foreach (Zone zone in settings.Zones)
                    {
                        // Temporary zones add no variables. Each kept zone gets its set of Image
                        // variables, and each name that GetBlobs collects from its combined
                        // condition gets a set too; a blob that names an existing zone is dropped
                        // by the check in AddZoneVariables.
                        if (!zone.IsTemporary)
                        {
                            AddZoneVariables(zone.DisplayName);
                            if (zone.CombinedCondition!= null)
                            {
                                List<string> blobs = new List<string>();
                                zone.CombinedCondition.GetBlobs(ref blobs);
                                foreach (string blob in blobs)
                                    AddZoneVariables(blob);
                            }
                        }
                    }
                }
            }
        }

        private void GetVariables(ProjectParametersCollection parameters, ref List<Variable> variables)
        {
            foreach (ProjectParameter parameter in parameters)
            {
                // Example: a parameter named "Client" becomes "Parameter.Client" in category
                // "Parameter".
                variables.Add(new StringVariable("Parameter." + parameter.DisplayName, "Parameter"));
            }
        }

        /// <summary>
        /// A zone named "Total" yields "Image.Total", "Image.Total.LastValue" and
        /// "Image.Total.Confidence". The duplicate check looks only at the base name, so if
        /// "Image.Total" exists the whole set is skipped.
        /// </summary>
        private void AddZoneVariables(string name)
        {
            name = "Image." + name;
            if (variables.Any(v => v.FullName == name))
                return;

            variables.Add(new StringVariable(name, "Zones", null));
            variables.Add(new StringVariable(name + ".LastValue", "Zones", "LastValue", true));
            variables.Add(new IntegerVariable(name + ".Confidence", "Zones", "Confidence Level"));
        }

        private void GetVariables(PageDefinition pageDefinition, ref List<Variable> variables)
        {
            // Walks the page tree depth-first. Each page adds its Types entry, its indexing fields
            // with type "Page", its operations, and then the same for each child page.
            variables.Add(new StringVariable("Page.Types[" + pageDefinition.DisplayName + "]", "Types", "Types", true));
            GetVariables(pageDefinition.IndexingType, ref variables, "Page");
            GetVariables(pageDefinition.Operations, ref variables);
            foreach (PageDefinition subPageDefinition in pageDefinition.Pages)
            {
                GetVariables(subPageDefinition, ref variables);
            }
        }

        private static void GetVariables(IndexingType indexingType, ref List<Variable> variables, string type)
        {
            // Adds entries without checking for existing names. An indexing type "Header" with a
            // Date field gives "Header.Confidence", "Header.Date" and "Header.Date.LastValue".
            variables.Add(new IntegerVariable(indexingType.DisplayName + ".Confidence", type, "Confidence Level"));
            foreach (FieldDescriptor fieldDescriptor in indexingType.Fields)
            {
                // Date, Time and DateTime fields become DateTimeVariable unless
                // SystemVariables.DateVariablesAsString is set. Every other field type, and every
                // date field when that flag is set, becomes StringVariable.
                if (!SystemVariables.DateVariablesAsString && (
                      fieldDescriptor.Type.BaseType == BaseType.DateTime ||
                      fieldDescriptor.Type.BaseType == BaseType.Time ||
                      fieldDescriptor.Type.BaseType == BaseType.Date
                    ))
                {
                    variables.Add(new DateTimeVariable(indexingType.DisplayName + "." + fieldDescriptor.DisplayName, "Fields", fieldDescriptor.Description));
                    variables.Add(new DateTimeVariable(indexingType.DisplayName + "." + fieldDescriptor.DisplayName + ".LastValue", "Fields", "LastValue", true));
                }
                else
                {
                    variables.Add(new StringVariable(indexingType.DisplayName + "." + fieldDescriptor.DisplayName, "Fields", fieldDescriptor.Description));
                    variables.Add(new StringVariable(indexingType.DisplayName + "." + fieldDescriptor.DisplayName + ".LastValue", "Fields", "LastValue", true));
                }
            }
        }

        // Custom Variables Methods

        private void writeCustomVariables(XmlWriter xml)
        {
            // Writes one Variable element per dictionary entry, with the key as the code
            // attribute. The type is chosen by runtime class, checking DateTime, Boolean and
            // Integer in that order; anything else is written as "String". readCustomVariable maps
            // these names back.
            foreach (string key in CustomVariables.Keys)
            {
                Variable variable = CustomVariables[key];
                xml.WriteStartElement("Variable");
                xml.WriteAttributeString("code", key);
                xml.WriteAttributeString("name", variable.FullName);
                string type = "String";
                if (variable is DateTimeVariable)
                {
                    type = "DateTime";
                }
                else if (variable is BooleanVariable)
                {
                    type = "Boolean";
                }
                else if (variable is IntegerVariable)
                {
                    type = "Integer";
                }
                xml.WriteAttributeString("type", type);
                xml.WriteAttributeString("category", variable.Category);
                xml.WriteAttributeString("description", variable.Description);

                xml.WriteEndElement();
            }
        }

        private void readCustomVariable(XmlReader xml)  
        {       
            Variable variable = null;
            // A missing or empty type defaults to String. A missing category falls back to the
            // "cagetory" attribute and then to "Invoice", so a bare element with only code and
            // name becomes a StringVariable in category "Invoice".
            string code = xml.GetAttribute("code"); 
            string name = xml.GetAttribute("name");
            string type = xml.GetAttribute("type");
            if (string.IsNullOrEmpty(type))
                type = "String";
            string category = xml.GetAttribute("category") ?? xml.GetAttribute("cagetory");
            if (string.IsNullOrEmpty(category))
                category = "Invoice";
            string description = xml.GetAttribute("description");
            
            // The type is compared without case, so "DateTime" as written by writeCustomVariables,
            // or "datetime", both give a DateTimeVariable. An unknown type string gives a
            // StringVariable.
            if (type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase))
            {
                variable = new DateTimeVariable(name, category, description);
            }
            else if (type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase))
            {
                variable = new BooleanVariable(name, category, description);
            }
            else if (type.Equals("integer", StringComparison.InvariantCultureIgnoreCase))
            {
                variable = new IntegerVariable(name, category, description);
            }
            else
            {
                variable = new StringVariable(name, category, description);
            }
            // A code that repeats replaces the earlier entry, so the last element read wins. The
            // reader is then moved one node onward after the attributes are taken.
            CustomVariables[code] = variable;
            xml.Read();
        }

        /// <summary>
        /// Returns the custom variable with the longest ShortName that occurs anywhere in the
        /// expression. With variables "Total" and "TotalNet" and the expression "TotalNet &gt; 0",
        /// both match and "TotalNet" is chosen. A null or empty expression, or Invoice being false,
        /// gives null.
        /// </summary>
        public Variable FindCustomVariable(string expression)
        {
            Variable result = null;
            if (!string.IsNullOrEmpty(expression))
            {
                foreach (Variable variable in GetCustomVariables())
                {
                    if (expression.IndexOf(variable.ShortName, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        if (result == null || result.ShortName.Length < variable.ShortName.Length)
                            result = variable;
                    }
                }
            }
            return result;
        }

        private List<Variable> GetCustomVariables()
        {
            List<Variable> variables = new List<Variable>();
            GetCustomVariables(ref variables);
            return variables;
        }
        private void GetCustomVariables(ref List<Variable> variables)
        {
            // Custom variables exist only for Invoice projects. When Invoice is true the purchase
            // order status variable is always appended after the dictionary values.
            if (!Invoice)
                return;
            foreach (Variable variable in CustomVariables.Values)
            {
                variables.Add(variable);
            }
            variables.Add(invoicePurchaseOrderStatus);
        }

        public StringVariable InvoicePurchaseOrderStatus { get { return invoicePurchaseOrderStatus; } }

        public List<Variable> GetVariablesFromOperations()
        {
            // Returns only variables in category "Zones" and hides those flagged IsHidden, because
            // external is true.
            return GetVariables(null, null, "Zones", true);
        }

        /// <summary>
        /// Compares ShortName with ==, which is case-sensitive, so "Total" and "total" count as
        /// different variables.
        /// </summary>
        private bool contains(List<Variable> variables, Variable variable)
        {
            foreach (Variable var in variables)
            {
                if (var.ShortName == variable.ShortName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the build for Variables, this ignores IsEnabled on collections and steps, and it
        /// skips zones and shared variables. It keeps only variables declared by the steps
        /// themselves, one per ShortName, with the first found winning.
        /// </summary>
        private void GetVariablesCustom(SettingsCollection operations, ref List<Variable> variables)
        {
            // Variables default
            foreach (Settings settings in operations)
            {
                if (settings.Variables != null)
                {
                    foreach (Variable variable in settings.Variables)
                    {
                        if (!contains(variables, variable))
                            variables.Add(variable);
                    }
                }
            }
        }

        private void GetVariablesCustom(PageDefinition pageDefinition, ref List<Variable> variables)
        {
            GetVariablesCustom(pageDefinition.Operations, ref variables);
            foreach (PageDefinition subPageDefinition in pageDefinition.Pages)
            {
                GetVariablesCustom(subPageDefinition, ref variables);
            }
        }

        public List<Variable> GetVariablesCustom()
        {
            List<Variable> variables =new List<Variable>();
            // The order is operations, the page tree, batches, documents, then output types.
            // Batches come before documents here, so on a repeated ShortName a batch step's
            // variable wins.
            GetVariablesCustom(Operations, ref variables);
            foreach (PageDefinition pageDefinition in Pages)
            {
                GetVariablesCustom(pageDefinition, ref variables);
            }
            foreach (BatchDefinition batchDefinition in Batches)
            {
                GetVariablesCustom(batchDefinition.Operations, ref variables);
            }
            foreach (DocumentDefinition documentDefinition in Documents)
            {
                GetVariablesCustom(documentDefinition.Operations, ref variables);
            }
            foreach (OutputType outputType in OutputTypes)
            {
                GetVariablesCustom(outputType.Operations, ref variables);
            }
            return variables;
        }

 
        // Functions 

        public Variable GetFunction(Function function)
        {
            // An explicit cast, so a Function that is not a FunctionType throws
            // InvalidCastException instead of returning null.
            return GetFunction((FunctionType)function);
        }

        /// <summary>
        /// Type is matched without case against boolean, integer, string and datetime, and the
        /// result is placed in category "Functions" with the function attached. Any other type, or
        /// a null function, gives null.
        /// </summary>
        private static Variable GetFunction(FunctionType functionType)
        {
            if (functionType == null)
                return null;
            if (functionType.Type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase))
            {
                return new BooleanVariable(functionType.Name, "Functions", null,functionType);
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
            return null;
        }

        #region IContext

        private void GetZonesFromOperations(ref List<Zone> zones, SettingsCollection operations)
        {
            // Zones are kept once per DisplayName, and the first one found wins. No IsEnabled or
            // IsTemporary filter applies here, unlike the variable build.
            foreach (Settings settings in operations)
            {
                if (settings.Zones != null)
                {
                    foreach (Zone zone in settings.Zones)
                        if (zones.All(z => z.DisplayName != zone.DisplayName))
                            zones.Add(zone);
                }
            }
        }

        private void GetZonesFromPageDefinition(ref List<Zone> zones, PageDefinition pageDefinition)
        {
            GetZonesFromOperations(ref zones, pageDefinition.Operations);
            foreach (PageDefinition page in pageDefinition.Pages)
            {
                GetZonesFromPageDefinition(ref zones, page);
            }
        }

        public System.Collections.IList GetZones()
        {
            // Walks project operations, the page tree, batches, documents and output types in that
            // order. The first holder to define a zone name supplies the Zone object returned.
            List<Zone> zones = new List<Zone>();

            GetZonesFromOperations(ref zones, Operations);

            foreach (PageDefinition pageDefinition in Pages)
            {
                GetZonesFromPageDefinition(ref zones, pageDefinition);
            }

            foreach (BatchDefinition batchDefinition in Batches)
            {
                GetZonesFromOperations(ref zones, batchDefinition.Operations);
            }

            foreach (DocumentDefinition documentDefinition in Documents)
            {
                GetZonesFromOperations(ref zones, documentDefinition.Operations);
            }

            foreach (OutputType outputType in OutputTypes)
            {
                GetZonesFromOperations(ref zones, outputType.Operations);
            }
            return zones;
        }

        #endregion

        #region Refactoring

        public void Refactor()
        {
            Refactor(null, null);
        }

        public void Refactor(string oldValue, string newValue)
        {
            // Skipped entirely in design mode when SystemVariables.DisableRefactorInDesign is set;
            // in that case the cached variables and reference counts stay as they were.
            if (SystemVariables.DisableRefactorInDesign && GlobalContext.InDesign)
                return;

            // Clearing the cache makes the next loop rebuild the list from the current
            // definitions, so renamed or newly added items are present before the counts are reset
            // to zero.
            variables = null;

            foreach (Variable variable in Variables)
            {
                variable.ReferenceCount = 0;
            }


            // Every settings holder then runs its own Refactor with the old and new values; null
            // for both, as passed by Refactor(), applies no rename. Input types without Settings
            // are skipped.
            foreach (Settings settings in Operations)
                settings.Refactor(oldValue, newValue);

            foreach (PageDefinition pageDefinition in Pages)
                pageDefinition.Refactor(oldValue, newValue);

            foreach (BatchDefinition batchDefinition in Batches)
                batchDefinition.Refactor(oldValue, newValue);

            foreach (DocumentDefinition documentDefinition in Documents)
                documentDefinition.Refactor(oldValue, newValue);

            foreach (OutputType outputType in OutputTypes)
                outputType.Refactor(oldValue, newValue);

            foreach (InputType inputType in InputTypes)
            {
                if (inputType.Settings != null)
                    inputType.Settings.Refactor(oldValue, newValue);
            }
            // Runs after every holder's Refactor, so each zone receives the ReferenceCount that
            // its "Image.<name>" variable has at the end of those passes. A zone with no matching
            // variable keeps its current count, and every zone re-evaluates its combined
            // condition.
            foreach (Zone zone in GetZones())
            {
                Variable var = FindVariable("Image." + zone.DisplayName);
                if (var != null)
                    zone.ReferenceCount = var.ReferenceCount;
                zone.EvaluateCombinedCondition();
            }
        }
        #endregion

        #region Counters
        private void ReadStatsCounters()
        {
            // Each name gets ".counter" appended in ReadCounter, matching the sections that
            // WriteCounters writes.
            StatsBatchsCounter = ReadCounter("statsBatchsCounter");
            StatsDocumentsCounter = ReadCounter("statsDocumentsCounter");
        }

        /// <summary>
        /// Loads the stats counters first, then every SetCounter step from the same holders that
        /// WriteSettingsCounters visits.
        /// </summary>
        public void ReadSettingsCounter()
        {
            ReadStatsCounters();
            ReadSettingsCounter(Operations);

            ReadPagesCounters(Pages);

            foreach (DocumentDefinition documentDefinition in Documents)
            {
                ReadSettingsCounter(documentDefinition.Operations);
            }

            foreach (BatchDefinition batchDefinition in Batches)
            {
                ReadSettingsCounter(batchDefinition.Operations);
            }

            foreach (OutputType outputType in OutputTypes)
            {
                ReadSettingsCounter(outputType.Operations);
            }
        }

        private void ReadSettingsCounter(SettingsCollection settings)
        {
            if (settings == null)
                return;
            foreach (Settings step in settings)
            {
                // Only SetCounterSettings steps are restored. The section is found through
                // step.Guid, the same Guid the writer used.
                if (step is DraneTia.SetCounterSettings)
                {
                    string dateStamp;
                    DraneTia.SetCounterSettings setCounterSettings = step as DraneTia.SetCounterSettings;
                    int value = ReadCounter("SetCounter." + step.Guid.ToString(), out dateStamp);
                    // When the file holds a valid date and Reset is 1 or 3, the stored value is
                    // taken only if its date is not earlier than the step's current Stamp.
                    // Otherwise the value is always taken as it is.
                    if (!string.IsNullOrEmpty(dateStamp) && (setCounterSettings.Reset == 1 || setCounterSettings.Reset == 3))
                    {
                        DateTime old;
                        // If the step's Stamp does not parse as MM/dd/yyyy, the file value is
                        // adopted at once. old is then DateTime.MinValue, so the check below
                        // adopts it again.
                        if (!DateTime.TryParseExact(setCounterSettings.Stamp, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out old))
                        {
                            setCounterSettings.Stamp = dateStamp;
                            setCounterSettings.Value = value;
                            if (GlobalContext.Instance != null)
                                GlobalContext.Instance.Variables[setCounterSettings.VariableName]= value;
                        }
                        DateTime newD;
                        if (DateTime.TryParseExact(dateStamp, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out newD))
                        {
                            // Example: a file date one day before the step's Stamp fails this
                            // check, and the step keeps its own Value and Stamp. An equal or later
                            // date replaces both and updates the global variable.
                            if (newD.Date >= old.Date)
                            {
                                setCounterSettings.Stamp = dateStamp;
                                setCounterSettings.Value = value;
                                if (GlobalContext.Instance != null)
                                    GlobalContext.Instance.Variables[setCounterSettings.VariableName] = value;
                            }
                        }                                                        
                    }
                    else
                    {
                        // Each adopted value is also pushed into GlobalContext.Instance.Variables
                        // under the step's VariableName when an instance exists, so running
                        // expressions see it.
                        setCounterSettings.Value = value;
                        if (GlobalContext.Instance != null)
                            GlobalContext.Instance.Variables[setCounterSettings.VariableName] = value;
                    }
                }
            }
        }

        private void ReadPagesCounters(PageDefinitionCollection pages)
        {
            if (pages == null)
                return;

            foreach (PageDefinition pageDefinition in pages)
            {
                ReadSettingsCounter(pageDefinition.Operations);
                ReadPagesCounters(pageDefinition.Pages);
            }
        }

        private int ReadCounter(string type, IndexingType indexingType = null)
        {
            string dateStamp;
            return ReadCounter(type, out dateStamp, indexingType);
        }
        private int ReadCounter(string type, out string date, IndexingType indexingType = null)
        {
            var t = Log.Start("ReadCounter");
            // When a managed project is set, the service facade supplies the counter. Otherwise
            // the value comes from the counters file under this project's Path.
            var c =  ManagedProjectServiceFacade.ManagedProject == null?ReadCounter(Path, type, out date, indexingType):ManagedProjectServiceFacade.ReadCounter(type, out date, indexingType);
            Log.Stop(t);
            return c;
        }

        public static int ReadCounter(string path, string type, IndexingType indexingType = null)
        {
            string date;
            return ReadCounter(path, type, out date, indexingType);
        }
        /// <summary>
        /// Reads the "counter" key from the section named after the counter in the INI-style
        /// "counters" file under path. For type "batch" with an indexing type, the section is
        /// "batch.&lt;type guid&gt;.counter", as the counters are written. The result is never
        /// negative: unreadable or missing values end as 0.
        /// </summary>
        public static int ReadCounter(string path, string type, out string dateTime, IndexingType indexingType = null)
        {
            // The date output stays empty unless a SetCounter section holds a date that parses, so
            // callers can test it with IsNullOrEmpty.
            dateTime = string.Empty;
            string name = (indexingType == null) ? type + ".counter" : type + "." + indexingType.Guid + ".counter";
            int result = -1;
            try
            {
                // The value is read into a 32-character buffer through FileIO. A missing section
                // or key yields empty text, which leaves result at -1.
                int length = 32;
                char[] buffer = new char[length];
                int charsRead = FileIO.GetPrivateProfileCharBuffer(name, "counter", "", buffer, length,
                                                                    System.IO.Path.Combine(path, "counters"));
                string text = new string(buffer, 0, charsRead);
                // Text that is not an integer also leaves -1, which sends the read to the
                // separate-file fallback below.
                if (!string.IsNullOrEmpty(text) && !int.TryParse(text, out result))
                    result = -1;
                // Only SetCounter sections carry a date. A valid date is written back out in
                // MM/dd/yyyy with the invariant culture, and an invalid one becomes an empty
                // string.
                if(name.StartsWith("SetCounter"))
                {
                    buffer = new char[length];
                    charsRead = FileIO.GetPrivateProfileCharBuffer(name, "date", "", buffer, length,
                                                                    System.IO.Path.Combine(path, "counters"));
                    text = new string(buffer, 0, charsRead);
                    if (!string.IsNullOrEmpty(text))
                    {
                        DateTime date;
                        if (!DateTime.TryParseExact(text, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        {
                             dateTime = "";
                        }
                        else
                            dateTime = date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception)
            {

            }
            // Fallback for an unset or unreadable section: reads an integer from a file named
            // after the section under path, for example "batch.counter", defaulting to 0.
            // Exceptions from either source are swallowed.
            if (result < 0)
            {
                try
                {
                    result = FileIO.ReadInteger(System.IO.Path.Combine(path, name), 0);
                }
                catch (Exception)
                {

                }
            }
            // Any value still below zero becomes 0, so a counter the file cannot supply starts
            // from zero.
            if (result < 0)
            {
                result = 0;
            }
            return result;
        }

        public static void WriteCounter(string path, string name, int counter, string date = "")
        {
            try
            {
                // Writes the counter key in the section name of the counters file under path. A
                // date key is added only for a non-empty date. Any exception is swallowed, so a
                // failed write leaves the previous file content and raises nothing.
                FileIO.WritePrivateProfileString(name, "counter", counter.ToString(),
                                                 System.IO.Path.Combine(path, "counters"));
                if (!string.IsNullOrEmpty(date))
                {
                    FileIO.WritePrivateProfileString(name, "date", date,
                                                     System.IO.Path.Combine(path, "counters"));
                }
            }
            catch(Exception)
            {

            }
        }
        #endregion
    }               
}
