/*
 * A wizard page that lets the user pick an output format and destination, then builds the
 * project's output type, default batch and document definitions, and fields taken from the
 * destination's settings. The constructor fills the format and destination lists from the wizard's
 * project. When SystemVariables.IRISmart() holds and a "ConnectorCopyFile" factory exists, it
 * swaps the list for that connector's own settings UI. Validate writes the choice into the
 * wizard's OutputType, serialises the destination settings to XML and reads Field elements back
 * out to replace the document definition's fields. Next stores the same choice and refreshes the
 * "OutputFormat" and "OutputDestination" summary items.
 */
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using DraneTia;
using CyvaTixApi;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Type = IPSxCore.FieldType;

namespace IPSxDesigner
{
    /// <summary>
    /// The wizard create project output control.
    /// </summary>
    public partial class CreateProjectOutputControl : WizardPageControl
    {
        #region Private field(s)

        /// <summary>
        /// Owning wizard. This page reads and writes its OutputType, Project, summary items and
        /// batch and document definitions. The constructor always sets it, yet OnMouseDoubleClick
        /// and Validate still test it for null.
        /// </summary>
        private readonly WizardControl _wizard;

        #endregion Private field(s)

        #region Public propert(y)(ies)

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        public Project Project { get; set; }

        /// <summary>
        /// Gets the formats.
        /// </summary>
        public ObservableCollection<OutputFormat> Formats { get; private set; }

        /// <summary>
        /// Gets the destinations.
        /// </summary>
        public ObservableCollection<OutputDestination> Destinations { get; private set; }

        #endregion Public propert(y)(ies)

        #region Public method(s)

        /// <summary>
        /// Creates wizard create project output control .
        /// </summary>
        /// <param name="wizard">The wizard.</param>
        public CreateProjectOutputControl(WizardControl wizard)
        {
            // Offers every known destination except the one whose Id is "BOF", compared ignoring
            // case. The result is a new collection, so changes to it leave AllDestinations
            // untouched.
            Destinations = new ObservableCollection<OutputDestination>(OutputDestination.AllDestinations.Where(d => !d.Id.Equals("BOF", StringComparison.InvariantCultureIgnoreCase)));
            Formats = wizard.Project.OutputFormats;

            _wizard = wizard;
            Project = wizard.Project;

            DataContext = this;
            InitializeComponent();

            // The first format is the default. It is replaced only when the project is not
            // wizard-based and Formats holds a format whose Id equals the wizard's current one;
            // with no match, index 0 stays.
            cbxFormats.SelectedIndex = 0;
            if (!Project.Current.WizardBased && _wizard.OutputType != null && _wizard.OutputType.Format != null)
            {
                var format = Formats.FirstOrDefault(f => f.Id == _wizard.OutputType.Format.Id);
                if (format != null)
                {
                    cbxFormats.SelectedItem = format;
                }
            }

            // Selects the second entry of the filtered destination list by default.
            lstDestinations.SelectedIndex = 1;

            // The rest of the setup runs only under IRISmart() with the copy connector available;
            // otherwise the plain destination list stays in use.
            if (!SystemVariables.IRISmart())
                return;

            var copyFactory = PluginManager.GetFactory("ConnectorCopyFile");
            if (copyFactory == null)
                return;

            OutputDestination destination;
            // Reuses the output type's first destination, or creates a "Folders" destination with
            // fresh settings from the copy factory and attaches it. Either way the embedded UI
            // edits settings that belong to the output type.
            if (wizard.OutputType.Destinations.Count > 0)
            {
                destination = wizard.OutputType.Destinations[0];
            }
            else
            {
                destination = new OutputDestination("Folders", "Folders")
                {
                    Settings = copyFactory.CreateSettings()
                };
                wizard.OutputType.AddDestination(destination);
            }
            var ctrl = copyFactory.CreateUserInterface(destination.Settings, null);
            // With no UI from the factory the list stays visible, though a newly created "Folders"
            // destination has already been attached.
            if (ctrl == null)
                return;
            // Hidden keeps the list's layout space. Next and Validate still read
            // lstDestinations.SelectedItem while the connector UI is shown.
            lblDestinations.Visibility = lstDestinations.Visibility = Visibility.Hidden;
            ctlDestination.Visibility = Visibility.Visible;
            ctlDestination.Children.Add(ctrl);
        }

        #endregion Public method(s)

        #region Private method(s)

        /// <summary>
        /// Double-click advances the wizard the same way as its next action.
        /// </summary>
        private void OnMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (_wizard != null)
                _wizard.OnNext();
        }

        /// <summary>
        /// Nexts this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Next()
        {
            // The format is stored even when no destination is selected. In that case the method
            // returns true without touching destinations or summary items.
            _wizard.OutputType.Format = cbxFormats.SelectedItem as OutputFormat;
            var destination = lstDestinations.SelectedItem as OutputDestination;
            if (destination == null) return true;
            _wizard.OutputType.ClearDestinations();
            _wizard.OutputType.AddDestination(destination);

            // Each summary item is reduced to a single value, the display name of the chosen
            // format or destination.
            if (_wizard.FindSummaryItem("OutputFormat") != null)
            {
                _wizard.FindSummaryItem("OutputFormat").Values.Clear();
                _wizard.FindSummaryItem("OutputFormat").Values.Add(_wizard.OutputType.Format.DisplayName);
            }
            if (_wizard.FindSummaryItem("OutputDestination") != null)
            {
                _wizard.FindSummaryItem("OutputDestination").Values.Clear();
                _wizard.FindSummaryItem("OutputDestination").Values.Add(destination.DisplayName);
            }


            // Under IRISmart() the method stops here and skips AddOutputTypeDestination.
            if (SystemVariables.IRISmart())
                return true;
            _wizard.AddOutputTypeDestination(destination, true, true);
            return true;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Returns false only when the wizard, its output type or the selected format is
            // missing; every other path returns true, including when no destination is selected.
            if (_wizard == null || _wizard.OutputType == null)
                return false;

            _wizard.OutputType.Format = cbxFormats.SelectedItem as OutputFormat;
            if (_wizard.OutputType.Format == null)
                return false;

            var destination = lstDestinations.SelectedItem as OutputDestination;
            // Only the "tif", "png", "jpg" and "bmp" format Ids get a per-image file name. For
            // example, a document named "Invoice" with image index 2 yields "Invoice 2". Other
            // formats keep their existing Filename.
            if (_wizard.OutputType.Format.Id == "tif" || _wizard.OutputType.Format.Id == "png" || _wizard.OutputType.Format.Id == "jpg" || _wizard.OutputType.Format.Id == "bmp")
            {
                _wizard.OutputType.Filename = new StringExpression("Document.Name + \" \" + Image.Index");
            }
            // Invoice projects restrict output to images where Image.IsBest holds; other projects
            // get a BooleanExpression built with no text.
            _wizard.OutputType.Condition = Project.Current.Invoice ? new BooleanExpression("Image.IsBest") : new BooleanExpression();
            // The output type ends with exactly the selected destination, and its Parent is set to
            // the project's OutputTypes.
            _wizard.OutputType.ClearDestinations();
            _wizard.OutputType.AddDestination(destination);
            _wizard.OutputType.Parent = _wizard.Project.OutputTypes;

            if (destination != null)
            {
                // Wraps the destination settings in a Settings element and writes them into a
                // string. Disposing the XmlWriter in finally flushes its buffered output into the
                // StringWriter before the builder is read.
                var w = new StringWriter();
                XmlWriter xw = null;
                try
                {
                    xw = XmlWriter.Create(w, WizardControl.XmlWriterSettings);
                    xw.WriteStartElement("Settings");
                    destination.Settings.Write(xw);
                    xw.WriteEndElement();
                }
                finally
                {
                    if (xw != null)
                        xw.Dispose();
                }
                // The StringBuilder is fetched before Close. Closing a StringWriter keeps its
                // builder, so sb.ToString() below still returns the XML.
                var sb = w.GetStringBuilder();
                w.Flush();
                w.Close();

                var xmlReaderSettings = new XmlReaderSettings();


                // Takes the first OperationStackSettings in Project.Operations. If there is none,
                // it makes one from the "ImageProcessing" factory and sets its Parent to
                // Project.Operations.
                OperationStackSettings operations = null;
                foreach (var s in Project.Operations)
                {
                    if (s is OperationStackSettings)
                    {
                        operations = s as OperationStackSettings;
                        break;
                    }
                }
                if (operations == null)
                {
                    operations = PluginManager.GetFactory("ImageProcessing").CreateSettings() as OperationStackSettings;
                    if (operations != null)
                        operations.Parent = Project.Operations;
                }

                // Same lookup for ExtractSettings. If none exists, one is created from the
                // "ExtractData" factory and given Project.Operations as Parent.
                ExtractSettings extract = null;
                foreach (var s in Project.Operations)
                {
                    if (s is ExtractSettings)
                    {
                        extract = s as ExtractSettings;
                        break;
                    }
                }
                if (extract == null)
                {
                    extract = PluginManager.GetFactory("ExtractData").CreateSettings() as ExtractSettings;
                    extract.Parent = Project.Operations;
                }

                // For the "IPSxForXtract" assembly the document counter is not reset on a new
                // batch. Both definitions below also get the four computed fields from AddFields.
                if (SystemVariables.AssemblyName == "IPSxForXtract")
                {
                    _wizard.Project.IsResetDocumentCounterOnNewBatch = false;
                }

                var batchDefinition = _wizard.BatchDefinition ?? new BatchDefinition(null, null);
                batchDefinition.IsDefault = true;
                batchDefinition.DisplayName = "Batch";
                if (SystemVariables.AssemblyName == "IPSxForXtract")
                    AddFields(batchDefinition.Fields);

                // Guarantees at least one field, named from the localized "Field" text plus "1".
                // If that text is "Field", the name is "Field1".
                if (batchDefinition.Fields.Count < 1)
                    batchDefinition.Fields.Add(new FieldDescriptor(WPFLocalizeExtension.Engine.Babl.GetString("Field") + "1", _wizard.Culture));

                // Parent is set only when the definition is not already attached, so a reused
                // definition keeps its place.
                if (batchDefinition.Parent == null)
                    batchDefinition.Parent = Project.Batches;

                var docDefinition = _wizard.DocumentDefinition ?? new DocumentDefinition();
                docDefinition.IsDefault = true;
                docDefinition.DisplayName = "Document";
                if (SystemVariables.AssemblyName == "IPSxForXtract")
                    AddFields(docDefinition.Fields);

                if (docDefinition.Fields.Count < 1)
                    docDefinition.Fields.Add(new FieldDescriptor(WPFLocalizeExtension.Engine.Babl.GetString("Field") + "1", _wizard.Culture));

                if (docDefinition.Parent == null)
                    docDefinition.Parent = Project.Documents;

                // Fields are imported from the destination's settings XML only for non-invoice
                // projects.
                if (!Project.Invoice)
                {
                    string target = null;

                    using (var reader = XmlReader.Create(new StringReader(sb.ToString()), xmlReaderSettings))
                    {
                        // Stays true until the first field is successfully built. That field's
                        // arrival clears the document definition's existing fields once, including
                        // the default "Field1" or AddFields entries. If no Field yields a
                        // descriptor, the existing fields stay.
                        var clearFields = true;
                        while (reader.Read())
                        {
                            if (reader.NodeType != XmlNodeType.Element)
                                continue;

                            // Remembers the Settings element's target attribute, which decides
                            // below whether a '#' in a field name splits off a group.
                            if (reader.Name.Equals("Settings", StringComparison.InvariantCultureIgnoreCase))
                            {
                                target = reader.GetAttribute("target");
                                continue;
                            }
                            if (!reader.Name.Equals("Field", StringComparison.InvariantCultureIgnoreCase))
                                continue;

                            // Attributes are read first. Child elements of the same names, matched
                            // ignoring case, then override them.
                            var name = reader.GetAttribute("name");
                            var type = reader.GetAttribute("type");
                            var link = reader.GetAttribute("link");
                            var provider = reader.GetAttribute("provider");
                            var required = reader.GetAttribute("required");
                            var multiple = reader.GetAttribute("multiple");

                            // Walks the Field element's descendants until the reader returns to
                            // the Field's depth or the input ends. ReadElementContentAsString
                            // already moves past the element it reads, so only other nodes call
                            // Read explicitly. An empty Field element skips the loop.
                            var depth = reader.Depth;
                            var next = !reader.IsEmptyElement && reader.Read();
                            while (next && reader.Depth > depth)
                            {
                                if (reader.NodeType != XmlNodeType.Element)
                                {
                                    next = reader.Read();
                                    continue;
                                }

                                if (reader.Name.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                                    name = reader.ReadElementContentAsString();
                                else if (reader.Name.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                                    type = reader.ReadElementContentAsString();
                                else if (reader.Name.Equals("link", StringComparison.InvariantCultureIgnoreCase))
                                    link = reader.ReadElementContentAsString();
                                else if (reader.Name.Equals("provider", StringComparison.InvariantCultureIgnoreCase))
                                    provider = reader.ReadElementContentAsString();
                                else if (reader.Name.Equals("required", StringComparison.InvariantCultureIgnoreCase))
                                    required = reader.ReadElementContentAsString();
                                else if (reader.Name.Equals("multiple", StringComparison.InvariantCultureIgnoreCase))
                                    multiple = reader.ReadElementContentAsString();
                                else
                                    next = reader.Read();
                            }

                            string root = null;
                            // The name and type values are dereferenced, so each Field must supply
                            // them. A '#' after the first character splits the name only for the
                            // "DrareNo.Therefore.dll" target. For example, "Customer#First Name"
                            // gives root "Customer" and name "First Name".
                            var separatorIndex = name.IndexOf('#');
                            if (separatorIndex > 0 && target != null && target.Equals("DrareNo.Therefore.dll", StringComparison.InvariantCultureIgnoreCase))
                            {
                                root = name.Substring(0, separatorIndex);
                                name = name.Substring(separatorIndex + 1);
                            }

                            // The label keeps the original text while the name is sanitised. For
                            // example, "First Name" keeps that label and gets the name
                            // "FirstName".
                            var label = name;
                            name = ToFieldName(name);

                            FieldDescriptor field = null;
                            if (type.Equals("list", StringComparison.InvariantCultureIgnoreCase))
                            {
                                field = new FieldDescriptor(name, null)
                                {
                                    ValuesProviderParameter = string.IsNullOrEmpty(link) ? provider : provider + "$" + link
                                };
                                if (multiple.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                                    field.IsMultiValues = true;
                                field.IsReadOnlyValues = true;
                            }
                            else if (type.Equals("number", StringComparison.InvariantCultureIgnoreCase) || type.Equals("float", StringComparison.InvariantCultureIgnoreCase))
                            {
                                field = new FieldDescriptor(name, Types.Number);
                            }
                            else if (type.Equals("integer", StringComparison.InvariantCultureIgnoreCase))
                            {
                                field = new FieldDescriptor(name, Types.Integer);
                            }
                            else if (type.Equals("money", StringComparison.InvariantCultureIgnoreCase) || type.Equals("currency", StringComparison.InvariantCultureIgnoreCase))
                            {
                                field = new FieldDescriptor(name, Types.Currency);
                            }
                            else if (type.Equals("date", StringComparison.InvariantCultureIgnoreCase) || type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase))
                            {
                                field = new FieldDescriptor(name, Types.DateTime);
                            }
                            else if (type.Equals("text", StringComparison.InvariantCultureIgnoreCase) || type.Equals("vchar", StringComparison.InvariantCultureIgnoreCase) || type.Equals("url", StringComparison.InvariantCultureIgnoreCase) || type.Equals("string", StringComparison.InvariantCultureIgnoreCase))
                            {
                                field = new FieldDescriptor(name, null);
                                if (multiple.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                                    field.IsMultiValues = true;
                            }
                            else if (type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase))
                            {
                                field = new FieldDescriptor(name, Types.Boolean);
                            }

                            if (field == null)
                                continue;

                            field.Label = label;
                            // Each imported field takes a culture built from the project's culture
                            // code. A required value of "true" adds the condition
                            // "!IsNullOrEmpty(Field)".
                            field.Culture = new Culture(_wizard.Project.Culture.Code);
                            if (required.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                                field.Condition = new BooleanExpression("!IsNullOrEmpty(Field)");

                            if (clearFields)
                                docDefinition.Fields.Clear();

                            // Grouped fields go into a table-typed parent found by sanitised root
                            // name, or created with the root as label. For example,
                            // "Customer#First Name" and "Customer#Last Name" share one "Customer"
                            // table.
                            if (root != null)
                            {
                                var rootLabel = root;
                                var rootName = ToFieldName(root);
                                var group = docDefinition.Fields.FirstOrDefault(f => f.Name == rootName);
                                if (group == null)
                                {
                                    group = new FieldDescriptor(rootName, null) { Type = new Type(BaseType.Table), Label = rootLabel };
                                    docDefinition.Fields.Add(group);
                                }
                                group.Add(field);
                            }
                            else
                            {
                                docDefinition.Fields.Add(field);
                            }
                            clearFields = false;
                        }
                    }
                }

                // Renames the batch from "Batch" to the localized text and passes the old and new
                // names to Project.Refactor. The document definition is treated the same way. Both
                // run only when a destination was selected.
                var sbatch = WPFLocalizeExtension.Engine.Babl.GetString("Batch");
                var obatch = batchDefinition.DisplayName;
                batchDefinition.DisplayName = sbatch;
                _wizard.Project.Refactor(obatch, sbatch);

                var sdoc = WPFLocalizeExtension.Engine.Babl.GetString("Document");
                var odoc = docDefinition.DisplayName;
                docDefinition.DisplayName = sdoc;
                _wizard.Project.Refactor(odoc, sdoc);
            }

            return true;
        }

        /// <summary>
        /// Removes spaces and turns + - * / ( ) into underscores, leaving other characters as they
        /// are. For example, "Net (Total)" becomes "Net(Total)" and then "Net_Total_".
        /// </summary>
        private static string ToFieldName(string name)
        {
            return name.Replace(" ", "")
                .Replace("+", "_")
                .Replace("-", "_")
                .Replace("*", "_")
                .Replace("/", "_")
                .Replace("(", "_")
                .Replace(")", "_");
        }

        /// <summary>
        /// Builds, but does not add, a read-only field whose value comes from the formula text. The
        /// overwrite flag passes through to Overwrite.
        /// </summary>
        private FieldDescriptor AddField(string name, string value, bool overwrite = false)
        {
            var field = new FieldDescriptor(name, _wizard.Culture) { Formula = new StringExpression(value), Overwrite = overwrite, IsReadOnly = true };
            return field;
        }

        /// <summary>
        /// Inserts ID, Date, Time and User at indexes 0 to 3, shifting existing fields down by
        /// four. Only ID passes overwrite as true.
        /// </summary>
        private void AddFields(FieldDescriptorCollection fields)
        {
            fields.Insert(0, AddField("ID", "Batch.Counter", true));
            fields.Insert(1, AddField("Date", "String(Now, \"MM/dd/yyyy\")"));
            fields.Insert(2, AddField("Time", "String(Now, \"HH:mm\")"));
            fields.Insert(3, AddField("User", "System.WindowsUserName"));
        }

        #endregion Private method(s)
    }
}
