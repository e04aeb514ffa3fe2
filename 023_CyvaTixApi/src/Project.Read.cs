/*
 * Loads a project from an XML reader that sits at or before a Project root element, taking project
 * settings from the root's attributes and its sections from nested elements. In a full read, each
 * known child element is handed to the matching collection's own Read method or constructor.
 * Afterwards the method fills in default input types, output formats and destinations, picks the
 * selected ones by name, and upgrades older files one version at a time up to version 8, recording
 * the changes in Upgrade and MigrationReport. A light read (isReadingRefences false) takes only
 * the Images and Description children and returns as soon as the root has been walked. The full
 * path then adds missing parameters with defaults, copies several parameter flags into the shared
 * SystemVariables, deletes unreferenced files from the Samples folder and strips invalid file-name
 * characters from DisplayName.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Runtime.CompilerServices;
using System.Xml;
using System.IO;
using System.Linq;

using IPSxCore;
using DraneTia;
using Expression = IPSxCore.Expression;

using IdrsLanguage;
using Language = IdrsLanguage.Language;
using WPFLocalizeExtension.Engine;


namespace CyvaTixApi
{
    public partial class Project : HierarchicalData, IContext, INotifyPropertyChanged
    {
        /// <summary>
        /// isReadingRefences selects the path: true reads every section and runs all
        /// post-processing, while false reads only Images and Description. Throws
        /// InvalidProjectVersionException when the version attribute is missing or newer than
        /// CurrentVersion; malformed version or build numbers also throw.
        /// </summary>
        public void Read(XmlReader xml, bool isReadingRefences = true)
        {
            // Safe starts as true and is overwritten only when a Project root is found, so a
            // document without that root leaves Safe true for the version 7 migration below.
            Safe = true;

            // A FilePath that is already set is kept; only an empty one is derived from the
            // reader's BaseURI.
            if (string.IsNullOrEmpty(FilePath))
            {
                try
                {
                    // A reader built over a string or stream can have an empty BaseURI, and new
                    // Uri("") throws; the catch logs it and FilePath stays empty.
                    Uri uri = new Uri(xml.BaseURI);
                    FilePath = uri.LocalPath;

                    if (DisplayName == null)
                        DisplayName = SystemVariables.GetProjectName(FilePath);
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
            }
            else if (DisplayName == null)
                DisplayName = SystemVariables.GetProjectName(FilePath);

            // The shared project name is set before invalid characters are stripped from
            // DisplayName at the end, so it may still hold those characters.
            SystemVariables.ProjectName = DisplayName;

            bool showLogs = false;
            bool showSummary = false;

            // -1 marks "no jpegQuality attribute" and is written as "-1" if the version 6
            // migration adds the JpegQuality parameter.
            int jpegProcessQuality = -1;

            // These collections are replaced on every call, so nothing read by an earlier call
            // survives in them.
            Options = new Dictionary<string, string>();

            batchCounters = new Dictionary<string, int>();
            documentCounters = new Dictionary<string, int>();


            OutputFormats = new ObservableCollection<OutputFormat>();
            OutputDestinations = new ObservableCollection<OutputDestination>();

            // MoveToContent skips the XML declaration, comments and whitespace so the root element
            // can be tested.
            if (xml.NodeType != XmlNodeType.Element)
                xml.MoveToContent();


            // The root name is compared case-insensitively; any other root skips all attribute and
            // child reading, but the post-processing after the final Read still runs.
            if (xml.NodeType == XmlNodeType.Element && string.Compare(xml.Name, "Project", true) == 0)
            {
                string inputName = null;

                InputTypes.Clear();

                string safe = xml.GetAttribute("safe");
                // Only the presence of a non-empty safe attribute counts; its text is not parsed,
                // and a missing attribute clears the true set at entry.
                Safe = !string.IsNullOrEmpty(safe);

                string version = xml.GetAttribute("version");
                // Version is reset to 0 before each throw, so the project is left marked as
                // unloaded.
                if (version == null)
                {
                    Version = 0;
                    throw new InvalidProjectVersionException(Babl.GetString("OpenProjectError") + Babl.GetString("ActivityStatusUnSet") + Babl.GetString("OpenProjectExpected") + CurrentVersion + ".");
                }

                // int.Parse is outside any try, so a non-numeric version propagates a
                // FormatException to the caller.
                int v = int.Parse(version);

                // Newer files are refused; older ones are accepted and migrated after reading. For
                // example, with CurrentVersion 8, a file with version 9 throws, while version 4
                // loads and is upgraded.
                if (v > CurrentVersion)
                {
                    Version = 0;
                    throw new InvalidProjectVersionException(Babl.GetString("OpenProjectError") + v + Babl.GetString("OpenProjectExpected") + CurrentVersion + ".");
                }

                Version = v;

                version = xml.GetAttribute("build");
                // A missing or empty build attribute gives 0; a non-numeric one throws because
                // this line is outside the try below.
                Build = string.IsNullOrEmpty(version) ? 0 : int.Parse(version);

                // Set before any child element is read, so everything parsed below sees the file's
                // version.
                ZoneCollection.Version = Version;

                // One try covers all the attributes up to the counters, so the first bad value
                // ends the block. For example, an unparsable createdon skips the modified*,
                // speedometer, display and counter attributes after it; the exception is only
                // logged.
                try
                {
                    version = xml.GetAttribute("guid");
                    if (!string.IsNullOrEmpty(version))
                        Guid = new Guid(version);

                    // Culture is applied only on a full read.
                    if (isReadingRefences)
                    {
                        version = xml.GetAttribute("culture");
                        if (version != null)
                        {
                            // When IRISmart() is true, the user's culture name is looked up in
                            // place of the file's code; the file's attribute still has to be
                            // present. A null lookup keeps the current Culture.
                            Culture culture = SystemVariables.IRISmart() ? FindByCode(SystemVariables.UserCulture.Name) : FindByCode(version);
                            if (culture != null)
                                Culture = culture;
                        }
                    }

                    version = xml.GetAttribute("createdby");
                    if (!string.IsNullOrEmpty(version))
                        CreationUser = version;

                    version = xml.GetAttribute("createdbyname");
                    if (!string.IsNullOrEmpty(version))
                        CreationUserName = version;

                    version = xml.GetAttribute("createdon");
                    // DateTime.Parse and the other Parse calls in this block use the current
                    // culture, so the stored text must match that culture's format or the block
                    // ends here.
                    if (!string.IsNullOrEmpty(version))
                        CreationDateTime = DateTime.Parse(version);


                    version = xml.GetAttribute("modifiedby");
                    if (!string.IsNullOrEmpty(version))
                        ModificationUser = version;

                    version = xml.GetAttribute("modifiedbyIps");
                    if (!string.IsNullOrEmpty(version))
                        ModificationIpsUser = version;

                    version = xml.GetAttribute("modifiedon");
                    if (!string.IsNullOrEmpty(version))
                        ModificationDateTime = DateTime.Parse(version);


                    version = xml.GetAttribute("speedometerLocation");
                    if (!string.IsNullOrEmpty(version))
                        SpeedometerLocation = Int16.Parse(version);

                    version = xml.GetAttribute("speedometerSize");
                    if (!string.IsNullOrEmpty(version))
                        SpeedometerSize = Int16.Parse(version);

                    version = xml.GetAttribute("showSpeedometer");
                    if (!string.IsNullOrEmpty(version))
                        ShowSpeedometer = bool.Parse(version);

                    version = xml.GetAttribute("showDetails");
                    if (!string.IsNullOrEmpty(version))
                        ShowDetails = bool.Parse(version);



                    // A counter value of 0 is ignored and the existing StatsBatchsCounter is kept;
                    // the string is parsed twice, once for the test and once for the value.
                    version = xml.GetAttribute("batchsCounterStats");
                    if (!string.IsNullOrEmpty(version))
                        if (Int32.Parse(version) != 0)
                            StatsBatchsCounter = Int32.Parse(version);

                    version = xml.GetAttribute("documentsCounterStats");
                    if (!string.IsNullOrEmpty(version))
                        if (Int32.Parse(version) != 0)
                            StatsDocumentsCounter = Int32.Parse(version);
                }
                catch (Exception gdw_ex)
                {
                    Log.TraceException(gdw_ex);
                }

                // Unlike the block above, these flags use TryParse, so an unparsable value is
                // ignored and leaves the property as it was, without stopping the other
                // attributes.
                version = xml.GetAttribute("wizardBased");
                if (version != null)
                {
                    bool value;
                    if (bool.TryParse(version, out value))
                        WizardBased = value;
                }

                version = xml.GetAttribute("autoLearning");
                if (version != null)
                {
                    bool value;
                    if (bool.TryParse(version, out value))
                        AutoLearning = value;
                }

                version = xml.GetAttribute("invoice");
                if (version != null)
                {
                    bool value;
                    if (bool.TryParse(version, out value))
                        Invoice = value;
                }

                version = xml.GetAttribute("deleteBatch");
                if (version != null)
                {
                    bool value;
                    // Assigns the backing field directly, not a property.
                    if (bool.TryParse(version, out value))
                        _deleteBatchOnExport = value;
                }

                version = xml.GetAttribute("resetdocumentcounter");
                if (version != null)
                {
                    bool value;
                    if (bool.TryParse(version, out value))
                        IsResetDocumentCounterOnNewBatch = value;
                }

                version = xml.GetAttribute("startscanatcreation");
                if (version != null)
                {
                    bool value;
                    if (bool.TryParse(version, out value))
                        IsStartScanAtCreationEnabled = value;
                }


                // showLogs, showSummary and jpegQuality only reach the project through the version
                // 6 migration, which turns them into parameters; for newer files they are read but
                // not used.
                version = xml.GetAttribute("showLogs");
                if (version != null)
                {
                    bool value;
                    if (bool.TryParse(version, out value))
                        showLogs = value;
                }

                version = xml.GetAttribute("showSummary");
                if (version != null)
                {
                    bool value;
                    if (bool.TryParse(version, out value))
                        showSummary = value;
                }

                version = xml.GetAttribute("jpegQuality");
                if (version != null)
                {
                    int value;
                    if (int.TryParse(version, out value))
                        jpegProcessQuality = value;
                }



                string icon = xml.GetAttribute("icon");
                if (icon != null)
                    IconString = icon;

                // input, format and destination hold names that are resolved against the loaded
                // collections only after all child elements have been read.
                version = xml.GetAttribute("input");
                if (!string.IsNullOrEmpty(version))
                    inputName = version;

                string formatName = null;
                version = xml.GetAttribute("format");
                if (!string.IsNullOrEmpty(version))
                    formatName = version;

                string destinationName = null;
                version = xml.GetAttribute("destination");
                if (!string.IsNullOrEmpty(version))
                    destinationName = version;

                // The root's depth bounds both loops: any node deeper than it is inside the
                // Project element, and reaching its depth again means its end tag has been
                // reached.
                int depth = xml.Depth;

                // Light read: stops once both Images and Description are found or the root ends,
                // and returns without reading defaults, migrating, cleaning the Samples folder or
                // moving past the root.
                if (!isReadingRefences)
                {
                    xml.Read();
                    bool imagesRead = false;
                    bool descriptionRead = false;

                    // Each flag makes its element count only once, so a second Images or
                    // Description element is stepped over.
                    while (xml.Depth > depth && (!descriptionRead || !imagesRead))
                    {
                        if (!imagesRead && xml.NodeType == XmlNodeType.Element && string.Compare(xml.Name, "Images", true) == 0)
                        {
                            Images.Read(xml);
                            imagesRead = true;
                        }
                        else if (!descriptionRead && xml.NodeType == XmlNodeType.Element && string.Compare(xml.Name, "Description", true) == 0)
                        {
                            Description = xml.ReadElementContentAsString();
                            descriptionRead = true;
                        }

                        xml.Read();
                    }

                    return;
                }
                else
                {
                    // Moves off the start tag onto the first child node so the depth test below
                    // applies to the children.
                    xml.Read();

                    // Each branch must leave the reader further on; a section reader that does not
                    // advance would make this loop spin on the same element.
                    while (xml.Depth > depth)
                    {
                        if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Option", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string key = xml.GetAttribute("key");
                            // A repeated key overwrites the earlier value; an Option without a key
                            // is skipped whole.
                            if (!string.IsNullOrEmpty(key))
                                Options[key] = xml.ReadElementContentAsString();
                            else
                                xml.Skip();
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Description", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Description = xml.ReadElementContentAsString();
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "ExportTemp", StringComparison.InvariantCultureIgnoreCase))
                        {

                            // Only steps into ExportTemp, so its child nodes then pass through
                            // this same dispatch one by one.
                            xml.Read();
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Operations", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Operations.Read(xml);
                            // Makes sure the operation stack starts with a settings stage: when
                            // the first child is missing or of another type, an ImageProcessing
                            // plugin is created and moved to index 0.
                            if (Operations.Children.Count == 0 || !(Operations.Children[0] is OperationStackSettings))
                            {
                                Settings imageProcessing = Operations.AddPlugin("ImageProcessing", new Guid());
                                if (imageProcessing != null)
                                {
                                    imageProcessing.Parent = Operations;
                                    imageProcessing.IsDisabled = false;
                                    imageProcessing.IsFrozen = true;

                                    // Remove then Insert puts the plugin at index 0 whether or not
                                    // AddPlugin already appended it.
                                    Operations.Children.Remove(imageProcessing);
                                    Operations.Children.Insert(0, imageProcessing);
                                }
                            }

                            // Checked again because the inserted plugin may not be an
                            // OperationStackSettings; when the first stage is one, it is always
                            // frozen, enabled and given a new empty condition, whatever the file
                            // held.
                            if (Operations.Children.Count > 0 && Operations.Children[0] is OperationStackSettings)
                            {
                                Operations.Children[0].IsFrozen = true;
                                Operations.Children[0].IsDisabled = false;
                                Operations.Children[0].Condition = new Expression.BooleanExpression();
                            }
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Parameters", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Parameters.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && SystemVariables.ShowPages && (string.Equals(xml.Name, "PageDefinitions", StringComparison.InvariantCultureIgnoreCase) || string.Equals(xml.Name, "PageTypes", StringComparison.InvariantCultureIgnoreCase) || string.Equals(xml.Name, "Pages", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            Pages.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && (string.Equals(xml.Name, "DocumentDefinitions", StringComparison.InvariantCultureIgnoreCase) || string.Equals(xml.Name, "DocumentTypes", StringComparison.InvariantCultureIgnoreCase) || string.Equals(xml.Name, "Documents", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            Documents.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && (string.Equals(xml.Name, "BatchDefinitions", StringComparison.InvariantCultureIgnoreCase) || string.Equals(xml.Name, "BatchTypes", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            Batches.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "InputType", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The new object is not kept here; the constructor is handed
                            // InputTypes, which the checks after the loop then count and search.
                            new InputType(xml, InputTypes);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "OutputTypes", StringComparison.InvariantCultureIgnoreCase))
                        {
                            OutputTypes.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "ScriptTypes", StringComparison.InvariantCultureIgnoreCase))
                        {
                            ScriptTypes.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "DataSourceTypes", StringComparison.InvariantCultureIgnoreCase))
                        {
                            DataSourceTypes.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Images", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Images.Read(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Format", StringComparison.InvariantCultureIgnoreCase))
                        {
                            OutputFormats.Add(new OutputFormat(xml));
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Destination", StringComparison.InvariantCultureIgnoreCase))
                        {
                            OutputDestinations.Add(new OutputDestination(xml));
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Activities", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Activities = new ActivityCollection(xml, null);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Variable", StringComparison.InvariantCultureIgnoreCase))
                        {
                            readCustomVariable(xml);
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Zone", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The zone is stored in the static Zone.Temporary, not on this
                            // project, so loading another project replaces it; its OCR language is
                            // always reset to the default.
                            Zone.Temporary = new Zone(xml, null);
                            Zone.Temporary.IsTemporary = true;
                            Zone.Temporary.OcrSettings.PrimaryLanguage = OcrSettings.DefaultLanguage;
                        }
                        else if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "ImageOperations", StringComparison.InvariantCultureIgnoreCase))
                        {
                            ImageOperations.Read(xml);
                        }
                        else if (xml.Depth > depth)
                        {
                            xml.Read();
                        }
                    }
                }

                // With no InputType elements, the one global input type named exactly "Folders" is
                // used if present, else the built-in defaults, and the first entry becomes the
                // selected InputType.
                if (InputTypes.Count < 1)
                {
                    if (CyvaTixApi.InputType.AllInputTypes != null && CyvaTixApi.InputType.AllInputTypes.Count > 0 && CyvaTixApi.InputType.AllInputTypes.Any(i => i.Name.Equals("Folders")))
                        InputTypes.Add(CyvaTixApi.InputType.AllInputTypes.FirstOrDefault(i => i.Name.Equals("Folders")));
                    else
                        foreach (InputType inputType in CyvaTixApi.InputType.GetDefaultInputTypes())
                            InputTypes.Add(inputType);

                    InputType = InputTypes.First();
                }

                if (OutputFormats.Count < 1)
                {
                    // An OutputType built from a null reader supplies the formats used when the
                    // file lists none.
                    OutputType outputType = new OutputType((XmlReader)null);

                    foreach (OutputFormat outputFormat in outputType.Formats)
                        OutputFormats.Add(outputFormat);
                }


                // i advances only when a format is kept, because RemoveAt shifts the next item
                // into slot i. For example, with [a, x, b] and x absent from AllFormats: a is kept
                // (i=1), x is removed giving [a, b], b is kept (i=2), and the loop ends.
                for (int i = 0; i < OutputFormats.Count;)
                {
                    bool currentExists = false;

                    foreach (OutputFormat outputFormat in CyvaTixApi.OutputFormat.AllFormats)
                    {
                        if (outputFormat.Id == OutputFormats[i].Id)
                        {
                            // Kept formats are refreshed from the matching global entry by Id; a
                            // format whose Id is missing from AllFormats is dropped from the
                            // project.
                            OutputFormats[i].Update(outputFormat);
                            currentExists = true;
                            break;
                        }
                    }

                    if (currentExists)
                    {
                        // Only a kept format can become the selected OutputFormat; if no Id equals
                        // the format attribute, the selection is left as it was.
                        if (OutputFormats[i].Id == formatName)
                            OutputFormat = OutputFormats[i];

                        ++i;
                    }
                    else
                        OutputFormats.RemoveAt(i);
                }


                // With no Destination elements, every global destination is added.
                if (OutputDestinations.Count < 1)
                    foreach (OutputDestination outputDestination in CyvaTixApi.OutputDestination.AllDestinations)
                        OutputDestinations.Add(outputDestination);


                // A destination matches the stored name by Id, Name or "Name-DisplayName", and the
                // first match in list order wins. For example, a destination with Name "ftp" and
                // DisplayName "Main" matches "ftp" or "ftp-Main".
                foreach (OutputDestination outputDestination in OutputDestinations)
                    if (destinationName == outputDestination.Id || destinationName == outputDestination.Name || destinationName == (outputDestination.Name + "-" + outputDestination.DisplayName))
                    {
                        OutputDestination = outputDestination;
                        break;
                    }


                // A missing input attribute selects "Folders", in step with the default input type
                // above.
                if (string.IsNullOrEmpty(inputName))
                    inputName = "Folders";

                List<InputType> inputs = new List<InputType>();
                foreach (InputType inputType in InputTypes)
                    if (inputType.Name.Equals(inputName))
                        inputs.Add(inputType);

                // When several input types share the name, the first one flagged IsDefault wins;
                // if none is flagged and InputType is still null, the first match is taken. With
                // no match at all, InputType is left unchanged.
                if (inputs.Count > 1)
                {
                    foreach (InputType inputType in inputs)
                        if (inputType.IsDefault)
                        {
                            InputType = inputType;
                            break;
                        }

                    if (InputType == null)
                        InputType = inputs[0];
                }
                else if (inputs.Count == 1)
                    InputType = inputs[0];
            }

            // Moves past the root element; this runs for every root, including one that was not
            // Project.
            xml.Read();

            SetIndexingTypes();

            // Scripts are validated only when not yet validated, a managed project exists, and
            // ScriptResponse for that project's Id returns true.
            if (!Current.ScriptsValidated() && ManagedProjectServiceFacade.ManagedProject != null && Current.ScriptResponse(ManagedProjectServiceFacade.ManagedProject.Id.ToString()))
                Current.ValidateScripts();

            Refactor();

            OcrSettings.UserLanguage = Language.PrimaryLanguage;
            OcrSettings.ProjectLanguage = Language.PrimaryLanguage;

            // The Samples folder sits under _path and is created up front because the upgrades,
            // the cleanups and the file enumeration below all use it; EnumerateFiles would throw
            // on a missing folder.
            string sampleFolder = System.IO.Path.Combine(_path, "Samples");
            if (!Directory.Exists(sampleFolder))
                Directory.CreateDirectory(sampleFolder);

            // Upgrade is cleared here and set by each migration step or image cleanup that changes
            // something, so afterwards it tells whether the loaded project differs from the file.
            Upgrade = false;

            // The migration steps run in order and each raises Version for the next, so an old
            // file passes through all of them. For example, version 4 becomes 5, then 6, then 7,
            // then 8.
            if (Version < 5)
            {
                Version = 5;

                foreach (PageDefinition pageDefinition in Pages)
                {
                    pageDefinition.Images.Upgrade(sampleFolder);

                    // Page images are upgraded at the top level and one level down, inside child
                    // PageDefinitionCollections only.
                    if (pageDefinition.Children != null)
                        foreach (var child in pageDefinition.Children.OfType<PageDefinitionCollection>())
                            foreach (PageDefinition page in child.Children)
                                page.Images.Upgrade(sampleFolder);
                }

                foreach (BatchDefinition batchDefinition in Batches)
                    batchDefinition.Upgrade(sampleFolder);

                foreach (DocumentDefinition documentDefinition in Documents)
                    documentDefinition.Upgrade(sampleFolder);

                Images.Upgrade(sampleFolder);

                Upgrade = true;
            }


            // Shared option list for the Yes/No parameters added below.
            string[] values = new string[] { "Yes", "No" };

            if (Version < 6)
            {
                Version = 6;

                // Each parameter is added only if missing, so values already in the file are never
                // overwritten. For example, a file without a jpegQuality attribute gets
                // JpegQuality "-1".
                if (!Parameters.FindParameter("ShowLogs"))
                    Parameters.AddParameter("ShowLogs", showLogs ? "Yes" : "No", values, true);

                if (!Parameters.FindParameter("ShowScanSummary"))
                    Parameters.AddParameter("ShowScanSummary", showSummary ? "Yes" : "No", values, true);

                if (!Parameters.FindParameter("ShowExportSummary"))
                    Parameters.AddParameter("ShowExportSummary", showSummary ? "Yes" : "No", values, true);

                if (!Parameters.FindParameter("JpegQuality"))
                    Parameters.AddParameter("JpegQuality", jpegProcessQuality.ToString(), null, true);

                Upgrade = true;
            }
            if (Version == 6)
            {
                // Version 6 files only lose the TreeVirtualization parameter.
                Parameters.RemoveParameter("TreeVirtualization");

                Version = 7;
                Upgrade = true;
            }


            // Version 7 files have scanner inputs replaced and output formats remapped, then
            // become version 8.
            if (Version == 7)
            {
                // Updating the Scanner task
                if (!Safe)
                {
                    // Matching items are first collected into a separate collection because
                    // InputTypes is changed inside the loop below, and changing a collection while
                    // enumerating it throws.
                    InputTypeCollection inputTypeListToUpdate = new InputTypeCollection(this);
                    foreach (InputType inputType in InputTypes.Children)
                    {
                        if (inputType.Plugin.Equals("InputScan"))
                            inputTypeListToUpdate.Add(inputType);
                    }

                    {
                        PluginFactory inputScan32Factory = PluginManager.GetFactory("InputScan32");

                        foreach (InputType inputScanInput in inputTypeListToUpdate.Children)
                        {
                            InputType inputType = new InputType("InputScan32", "Scanner32", Babl.GetString("Scanner") + "32");
                            InputScanSettings inputScan = inputScanInput.Settings as InputScanSettings;

                            InputScan32Settings inputScan32 = inputScan32Factory.CreateSettings() as InputScan32Settings;
                            // The scanner code of the old settings carries over as SourceName, so
                            // the replacement input uses the same device.
                            inputScan32.SetOption("SourceName", inputScan.ScannerCode);
                            inputScan32.DisplayName = Babl.GetString("Scanner");
                            inputScan32.IconString = "ScannerLargeImage";
                            inputScan32.Description = Babl.GetString("GetDocScan");
                            inputType.Settings = inputScan32;

                            // The replacement is appended, so it moves to the end of InputTypes
                            // instead of keeping the old position.
                            InputTypes.Remove(inputScanInput);
                            InputTypes.Add(inputType);

                            // Each replaced scanner is listed in MigrationReport as "DisplayName
                            // (ScannerCode)", and a blank line is added after the group.
                            MigrationReport += inputScanInput.DisplayName + " (" + inputScan.ScannerCode + ")\n";
                        }

                        if (!string.IsNullOrEmpty(MigrationReport))
                            MigrationReport += "\n";
                    }
                }

                // The checks run in sequence on the current Format: "word" is only reported, while
                // xps becomes pdf, xps-ihqc becomes pdf-ihqc and rtf becomes word. An rtf output
                // is reported once, by the rtf branch, because the word check has already run.
                foreach (OutputType outputType in OutputTypes.Children)
                {
                    if (outputType.Format.Id == "word")
                        MigrationReport += outputType.DisplayName + " (" + outputType.Format.DisplayName + ")\n";

                    if (outputType.Format.Id == "xps")
                    {
                        OutputFormat format = outputType.Formats.FirstOrDefault(c => c.Id == "pdf");
                        outputType.Format = format;

                        MigrationReport += outputType.DisplayName + " (" + outputType.Format.DisplayName + ")\n";
                    }

                    if (outputType.Format.Id == "xps-ihqc")
                    {
                        OutputFormat format = outputType.Formats.FirstOrDefault(c => c.Id == "pdf-ihqc");
                        outputType.Format = format;

                        MigrationReport += outputType.DisplayName + " (" + outputType.Format.DisplayName + ")\n";
                    }

                    if (outputType.Format.Id == "rtf")
                    {
                        OutputFormat format = outputType.Formats.FirstOrDefault(c => c.Id == "word");
                        outputType.Format = format;

                        MigrationReport += outputType.DisplayName + " (" + outputType.Format.DisplayName + ")\n";
                    }
                }

                Version = 8;
                Upgrade = true;
            }

            // From here on the checks run on every load, whatever the version: each parameter is
            // added with its default only when the file lacks it.
            if (!Parameters.FindParameter("History"))
                Parameters.AddParameter("History", "0", null, true);

            if (!Parameters.FindParameter("AutoSelectInvalid"))
                Parameters.AddParameter("AutoSelectInvalid", "No", values, true);

            if (!Parameters.FindParameter("AutoZoom"))
                Parameters.AddParameter("AutoZoom", "Yes", values, true);

            if (!Parameters.FindParameter("AutoCapture"))
                Parameters.AddParameter("AutoCapture", "Yes", values, true);

            if (!Parameters.FindParameter("AutoProcess"))
                Parameters.AddParameter("AutoProcess", "No", values, true);

            if (!Parameters.FindParameter("ResetExportFlag"))
                Parameters.AddParameter("ResetExportFlag", "No", values, true);


            // The defaults for the two strict-index parameters come from the current global
            // settings, not from fixed values.
            if (!Parameters.FindParameter("StrictIndexEvaluation"))
                Parameters.AddParameter("StrictIndexEvaluation", SystemVariables.StrictIndexEvaluation ? "Yes" : "No", values, true);

            if (!Parameters.FindParameter("StrictIndexValidation"))
                Parameters.AddParameter("StrictIndexValidation", SystemVariables.StrictIndexValidation ? "Yes" : "No", values, true);

            var strictIndexEvalParameter = Parameters.GetParameter("StrictIndexEvaluation");
            var strictIndexValidationParameter = Parameters.GetParameter("StrictIndexValidation");

            // Moves the evaluation parameter to the position the validation parameter holds, so
            // their order in the list is the same on every load.
            if (strictIndexEvalParameter != null && strictIndexValidationParameter != null)
                Parameters.Move(Parameters.IndexOf(strictIndexEvalParameter), Parameters.IndexOf(strictIndexValidationParameter));

            if (!Parameters.FindParameter("AllowSplitMergeInViewer"))
                Parameters.AddParameter("AllowSplitMergeInViewer", SystemVariables.AllowSplitMergeInViewer ? "Yes" : "No", values, true);

            // Invoice-only parameters are added only when the advanced invoice feature is present
            // and the project has the invoice flag.
            if (IPSxCore.Feature.HasInvoiceAdv() && Invoice)
            {
                if (!Parameters.FindParameter("LineItems"))
                    Parameters.AddParameter("LineItems", "Yes", values, true);

                if (!Parameters.FindParameter("SkipWebVerify"))
                    Parameters.AddParameter("SkipWebVerify", "No", values, true);

                if (!Parameters.FindParameter("ExportXtractErrors"))
                    Parameters.AddParameter("ExportXtractErrors", "Yes", values, true);
            }

            // The default depends on the invoice flag: "No" for invoice projects and "Yes" for all
            // others.
            if (!Parameters.FindParameter("ScanAfterValidation"))
                Parameters.AddParameter("ScanAfterValidation", Invoice ? "No" : "Yes", values, true);

            if (!Parameters.FindParameter("ExportAll"))
                Parameters.AddParameter("ExportAll", "No", values, true);
            // Flags like this one are written into the shared SystemVariables, so the project
            // loaded last decides them for the whole process.
            SystemVariables.ExportAll = Parameters.FindParameter("ExportAll", "Yes");

            if (!Parameters.FindParameter("ExportValueNotKey"))
                Parameters.AddParameter("ExportValueNotKey", "No", values, true);
            SystemVariables.ExportValueNotKey = Parameters.FindParameter("ExportValueNotKey", "Yes");

            if (!Parameters.FindParameter("DateVariablesAsString"))
                Parameters.AddParameter("DateVariablesAsString", "No", values, true);
            SystemVariables.DateVariablesAsString = Parameters.FindParameter("DateVariablesAsString", "Yes");

            // For this assembly name, two parameters are removed right after being ensured above,
            // so they never remain in the project.
            if (SystemVariables.AssemblyName == "IPSxForXtract")
            {
                Parameters.RemoveParameter("ResetExportFlag");
                Parameters.RemoveParameter("ScanAfterValidation");
            }

            // These flags come straight from the two-argument FindParameter check against "Yes",
            // without adding a missing parameter first.
            SystemVariables.DisableEnhancedNaming = Parameters.FindParameter("DisableEnhancedNaming", "Yes");

            SystemVariables.UsePhantomJsPdfConverter = Parameters.FindParameter("UsePhantomJSPDFConverter", "Yes");

            SystemVariables.SkipInvalidImages = Parameters.FindParameter("SkipInvalidImages", "Yes");

            // The correctly spelled parameter takes precedence; only when it is absent is the flag
            // read from the parameter spelled DottedLineHightlights.
            if (Parameters.FindParameter("DottedLineHighlights"))
                SystemVariables.DottedLineHighlights = Parameters.FindParameter("DottedLineHighlights", "Yes");
            else
                SystemVariables.DottedLineHighlights = Parameters.FindParameter("DottedLineHightlights", "Yes");

            // Added only when the converter directory exists and the parameter is absent, passing
            // false as the last argument unlike the other additions; the flag was read at the line
            // above before this addition.
            if (Directory.Exists(SystemVariables.PhantomJsDir) && !Parameters.ContainsParameter("UsePhantomJSPDFConverter"))
            {
                string[] options = { "Yes", "No" };
                Parameters.AddParameter("UsePhantomJSPDFConverter", "No", options, false);
            }

            if (!Parameters.FindParameter("ImportPdfAnnotations"))
                Parameters.AddParameter("ImportPdfAnnotations", SystemVariables.ImportPdfAnnotations ? "Yes" : "No", values, true);

            //cleanup

            List<ImageDefinition> allImages = new List<ImageDefinition>();

            // Each Cleanup result is ORed into Upgrade so that any change is kept. allImages
            // collects every image still referenced, for the file deletion below.
            Upgrade |= Images.Cleanup(sampleFolder);
            foreach (ImageDefinition image in Images)
                allImages.Add(image);

            foreach (PageDefinition pageDefinition in Pages)
            {
                if (pageDefinition.Images != null)
                    Upgrade |= pageDefinition.Images.Cleanup(sampleFolder);

                // GetImages adds the page's images to allImages.
                pageDefinition.GetImages(allImages);
            }

            foreach (BatchDefinition batchDefinition in Batches)
            {
                // As with the Cleanup call above, a null Images collection is skipped.
                if (batchDefinition.Images != null)
                    Upgrade |= batchDefinition.Images.Cleanup(sampleFolder);

                // As with the Cleanup call above, a null Images collection is skipped.
                if (batchDefinition.Images != null)
                    allImages.AddRange(batchDefinition.Images);
            }

            // When batches are hidden, the Batches section is detached and, if it has at least one
            // batch, an empty BatchFieldsDefinition built from the first batch is inserted at the
            // index Batches had. The index is taken before Parent is cleared.
            if (!SystemVariables.ShowBatches)
            {
                int index = Children.IndexOf(Batches);
                Batches.Parent = null;

                if (Batches.Count > 0)
                {
                    BatchFieldsDefinition batchFieldsDefinition = new BatchFieldsDefinition(Batches[0]);
                    batchFieldsDefinition.Children.Clear();

                    if (index > -1)
                        Children.Insert(index, batchFieldsDefinition);
                }
            }

            foreach (DocumentDefinition documentDefinition in Documents)
            {
                if (documentDefinition.Images != null)
                    Upgrade |= documentDefinition.Images.Cleanup(sampleFolder);

                if (documentDefinition.Images != null)
                    allImages.AddRange(documentDefinition.Images);
            }

            // Same treatment for documents: detached when hidden, with an empty
            // DocumentFieldsDefinition from the first document inserted at the old index.
            if (!SystemVariables.ShowDocuments)
            {
                int index = Children.IndexOf(Documents);

                Documents.Parent = null;

                if (Documents.Count > 0)
                {
                    DocumentFieldsDefinition documentFieldsDefinition = new DocumentFieldsDefinition(Documents[0]);
                    documentFieldsDefinition.Children.Clear();

                    if (index > -1)
                        Children.Insert(index, documentFieldsDefinition);
                }
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(sampleFolder);
            // Files in Samples whose name matches no collected image DisplayName (compared
            // case-insensitively) are deleted; each file has its own try so that one failed delete
            // does not stop the rest.
            foreach (FileInfo file in directoryInfo.EnumerateFiles())
            {
                try
                {
                    if (!allImages.Any(image => image.DisplayName.Equals(file.Name, StringComparison.InvariantCultureIgnoreCase)))
                        File.Delete(file.FullName);
                }
                catch (Exception)
                { }
            }

            // Characters not allowed in file names are removed from DisplayName. For example,
            // "Q1/Q2" becomes "Q1Q2".
            if (!string.IsNullOrEmpty(DisplayName))
            {
                IEnumerable<char> invalidFileChars = System.IO.Path.GetInvalidFileNameChars();

                foreach (char invalidFileChar in invalidFileChars)
                {
                    if (DisplayName.Contains(invalidFileChar))
                        DisplayName = DisplayName.Replace(invalidFileChar.ToString(), "");
                }
            }

            // The global user name is updated only when a current user exists; otherwise the
            // previous value stays.
            if (ProjectManager.CurrentUser != null)
                SystemVariables.UserName = ProjectManager.CurrentUser.Name;

            // Runs last, after every SystemVariables assignment above.
            GlobalContext.Instance.SetSystemVariables(null);
        }
    }
}
