/*
 * Saves a project to XML, loads it back and tracks unsaved changes. Write(XmlWriter, ...) emits
 * the root attributes and then every child collection in a fixed order. TakeFootprint hashes a
 * full and a limited serialization, and HasChanges, HasLimitedChanges and Save compare a fresh
 * hash against those stored values. Save writes the file, then takes a new footprint so a freshly
 * saved project reports no changes. BeginEdit, CancelEdit and EndEdit share _guid, which names a
 * temporary snapshot of the project directory, so BeginEdit must run before either of the other
 * two.
 */
using RenvaVel;
using IPSxCore;
using IPSxCore.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using WPFLocalizeExtension.Engine;
using Engine = WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public partial class Project : HierarchicalData, IContext, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets a list of indexing types.
        /// </summary>
        /// <param name="pages">The pages to parse.</param>
        /// <param name="types">The list of types.</param>
        private void GetIndexingTypes(PageDefinitionCollection pages, ref List<IndexingType> types)
        {
            // A null collection stops the recursion for page definitions that have no nested
            // pages.
            if (pages == null)
            {
                return;
            }

            foreach (PageDefinition item in pages)
            {
                // Only types with a non-null Fields collection are collected; a non-null but empty
                // Fields still counts.
                if(item.IndexingType.Fields != null)
                {
                    types.Add(item.IndexingType);
                }

                // Recurses depth-first into nested pages, so each parent type is added before its
                // children's types, all into the same list.
                this.GetIndexingTypes(item.Pages, ref types);
            }
        }

        /// <summary>
        /// Sets the list of indexing types in current project.
        /// </summary>
        private void SetIndexingTypes()
        {
            var types = new List<IndexingType>();
            this.GetIndexingTypes(this.Pages, ref types);

            types = new List<IndexingType>();
            // Batch types are gathered into a fresh list and registered under ItemType.Batch;
            // documents follow the same pattern below.
            foreach (BatchDefinition item in this.Batches)
            {
                if (item.IndexingType.Fields != null)
                {
                    types.Add(item.IndexingType);
                }
            }

            TypesContext.SetIndexingTypes(ItemType.Batch, types);

            types = new List<IndexingType>();
            foreach (DocumentDefinition item in this.Documents)
            {
                if (item.IndexingType.Fields != null)
                {
                    types.Add(item.IndexingType);
                }
            }

            TypesContext.SetIndexingTypes(ItemType.Document, types);
        }

        /// <summary>
        /// Stores the hashes of the full and limited serializations as the baseline that HasChanges
        /// and HasLimitedChanges compare against. Hashing calls Write, which also sets Version and
        /// SystemVariables.ProjectName as side effects.
        /// </summary>
        public void TakeFootprint()
        {
            _footprint = Crypto.Hash(this.Write(false));
            _limitedFootprint = Crypto.Hash(this.Write(true));
        }

        /// <summary>
        /// A non-null alternateName or alternateGuid writes the project under that name or guid.
        /// isLimited leaves out the build attribute and is passed to operations, documents and
        /// batches. Because the build is left out, the limited hash does not change when only
        /// IncrementBuildNumber has run.
        /// </summary>
        private void Write(XmlWriter xml, string alternateName = null, string alternateGuid = null, bool isLimited = false)
        {
            // Version 0 marks a wizard-based project, so nothing is written and the writer stays
            // empty.
            if (this.Version == 0)
            {
                // Don't save, this is a wizard based project!
                return;
            }

            // Version is stamped on the object before it is written, so the saved file and the
            // in-memory object carry the same version.
            this.Version = CurrentVersion;   // DO NOT ACCIDENTALLY CHANGE THIS!!!

            xml.WriteStartElement("Project");

            if (alternateGuid == null)
            {
                alternateGuid = this.Guid.ToString();
            }

            xml.WriteAttributeString("safe", "true");
            xml.WriteAttributeString("version", CurrentVersion.ToString());

            if (!isLimited)
            {
                xml.WriteAttributeString("build", this.Build.ToString());
            }
            
            xml.WriteAttributeString("guid", alternateGuid);

            if (!string.IsNullOrEmpty(_icon))
            {
                xml.WriteAttributeString("icon", _icon);
            }

            if (_culture != null)
            {
                xml.WriteAttributeString("culture", _culture.Code);
            }

            xml.WriteAttributeString("createdby", this.CreationUser);
            xml.WriteAttributeString("createdbyname", this.CreationUserName);
            // The round-trip "o" format keeps full precision and the DateTime kind, so
            // GetModificationDate can parse the value back.
            xml.WriteAttributeString("createdon", this.CreationDateTime.ToString("o"));
            xml.WriteAttributeString("modifiedby", this.ModificationUser);
            xml.WriteAttributeString("modifiedbyIps", this.ModificationIpsUser);
            xml.WriteAttributeString("modifiedon", this.ModificationDateTime.ToString("o"));
            // "D" writes the numeric value rather than a name.
            xml.WriteAttributeString("speedometerSize", this.SpeedometerSize.ToString("D"));
            xml.WriteAttributeString("speedometerLocation", this.SpeedometerLocation.ToString("D"));
            xml.WriteAttributeString("showSpeedometer", this.ShowSpeedometer.ToString());
            xml.WriteAttributeString("showDetails", this.ShowDetails.ToString());
            xml.WriteAttributeString("autoLearning", this.AutoLearning.ToString());
            xml.WriteAttributeString("invoice", this.Invoice.ToString());
            // The fingerprint attribute is derived from the pages each time the project is
            // written, not read from a stored field.
            bool fingerprint = Project.FingerprintIsEnabled(Pages);
            xml.WriteAttributeString("fingerprint", fingerprint.ToString());
            xml.WriteAttributeString("deleteBatch", _deleteBatchOnExport.ToString());
            xml.WriteAttributeString("resetdocumentcounter", IsResetDocumentCounterOnNewBatch.ToString());
            xml.WriteAttributeString("startscanatcreation", IsStartScanAtCreationEnabled.ToString());
            if (_inputType != null)
            {
                xml.WriteAttributeString("input", _inputType.Name);
            }

            if (this.OutputFormat != null)
            {
                xml.WriteAttributeString("format", this.OutputFormat.Id);
            }

            if (this.OutputDestination != null)
            {
                if (!String.IsNullOrEmpty(this.OutputDestination.Id))
                {
                    xml.WriteAttributeString("destination", this.OutputDestination.Id);
                }
                else
                {
                    // A destination without an Id falls back to Name and DisplayName joined by a
                    // hyphen; Name "Folder" with DisplayName "Archive" writes "Folder-Archive".
                    xml.WriteAttributeString("destination", this.OutputDestination.Name + "-" + this.OutputDestination.DisplayName);
                }
            }

            if (alternateName == null)
            {
                alternateName = this.DisplayName;
            }

            // The name is published to SystemVariables.ProjectName on every write, including the
            // writes made only for hashing.
            SystemVariables.ProjectName = alternateName;
            xml.WriteElement("Name", alternateName);

            // Each option becomes an Option element with the key as an attribute and the value as
            // text, in the dictionary's key enumeration order.
            foreach(string key in this.Options.Keys)
            {
                xml.WriteStartElement("Option");
                xml.WriteAttribute("key", key);
                xml.WriteValue(this.Options[key]);
                xml.WriteEndElement();
            }

            xml.WriteElement("Description", this.Description);

            foreach(InputType item in this.InputTypes)
            {
                item.Write(xml);
            }

            // The temporary zone is written with index -1, and only under IRISmart. Its primary
            // OCR language is reset to the default on the shared Zone.Temporary before it is
            // written.
            if (Zone.Temporary != null && SystemVariables.IRISmart())
            {
                Zone.Temporary.OcrSettings.PrimaryLanguage = OcrSettings.DefaultLanguage;
                Zone.Temporary.Write(xml, -1, true);
            }

            this.Images.Write(xml);
            
            if(SystemVariables.IRISmart())
            {
                this.ImageOperations.Write(xml);
            }

            // The order of these calls fixes the order of the sections in the file.
            this.Operations.Write(xml, isLimited);
            this.Pages.Write(xml);
            this.Documents.Write(xml, isLimited);
            this.Batches.Write(xml, isLimited);
            this.OutputTypes.Write(xml);
            this.ScriptTypes.Write(xml);
            this.DataSourceTypes.Write(xml);
            this.Parameters.Write(xml);

            // Standalone formats and destinations are written only when the project has no output
            // types.
            if (this.OutputTypes.Count < 1)
            {
                foreach (OutputFormat format in OutputFormats)
                {
                    format.Write(xml);
                }

                foreach (OutputDestination destination in OutputDestinations)
                {
                    destination.Write(xml);
                }
            }

            this.Activities.Write(xml);
            writeCustomVariables(xml);
            xml.WriteEndElement();
        }

        /// <summary>
        /// If TakeFootprint has never run, _footprint is null, so any computed hash differs and
        /// this returns true.
        /// </summary>
        public bool HasChanges()
        {
            string hash = Crypto.Hash(this.Write(false));
            return !String.Equals(_footprint, hash);
        }

        public bool HasLimitedChanges()
        {
            string hash = Crypto.Hash(this.Write(true));
            return !String.Equals(_limitedFootprint, hash);
        }

        public void Save(string alternateName = null, string alternateGuid = null, bool quiet = false, bool importing = false)
        {
            // Check whether this project is a wizard-based one. In such case, don't do anything.
            if (this.WizardBased || this.Version == 0)
            {
                return;
            }

            // Without a footprint, hasChanges keeps whatever value it already had.
            if(_footprint != null)
            {
                string hash = Crypto.Hash(this.Write(false));
                this.hasChanges = !String.Equals(_footprint, hash);
            }

            // The prompt appears only for an existing, changed project when quiet is false. Any
            // answer other than Yes cancels the save before the file is touched.
            if (!quiet && !this.isNew && this.hasChanges)
            {
                CMessageBox dlg = new CMessageBox(eMessageBoxButton.YesNo, eMessageBoxImage.Question, String.Format(Engine.Babl.GetString("SaveProjectChanges"), this.DisplayName), Engine.Babl.GetString("SaveChangesTitle"), eMessageBoxResult.Yes, Application.Current.MainWindow);
                dlg.ShowDialog();
                if (dlg.GetResult() != eMessageBoxResult.Yes)
                {
                    return;
                }
            }

            // Update the modification fields.
            if (!importing) {
                this.ModificationDateTime = DateTime.UtcNow;
                this.ModificationUser = UserData.Current.UserName;
                this.ModificationIpsUser = ProjectManager.CurrentUser.DisplayName;
            }

            string fullPath = this.FilePath;
            XmlWriter xml = null;
            try
            {
                // FilePath may be in URI form; LocalPath turns it into a plain file-system path.
                fullPath = new Uri(fullPath).LocalPath;

                string parent = System.IO.Path.GetDirectoryName(fullPath);

                // If the file sits inside a directory itself named project.ipsx, the file is
                // written one level up. For example, C:\P\project.ipsx\project.ipsx has the parent
                // C:\P\project.ipsx, whose name matches, so the parent becomes C:\P and the path
                // becomes C:\P\project.ipsx.
                if (String.Equals(System.IO.Path.GetFileName(parent), "project.ipsx", StringComparison.InvariantCultureIgnoreCase))
                {
                    parent = System.IO.Path.GetDirectoryName(parent);
                    fullPath = System.IO.Path.Combine(parent, System.IO.Path.GetFileName(fullPath));
                }

                FileIO.PrepareWrite(fullPath, CopyFlags.None, 0);
                xml = XmlWriter.Create(fullPath, Xml.Settings);

                // Mark all checkmark samples as not used.
                Zone.ClearUsedCheckmarkSamples();

                this.Write(xml, alternateName, alternateGuid);

                // Delete unused checkmark sample files.
                Zone.DeleteUnusedCheckmarkSampleFiles();

                this.WriteCounters(this.Guid);
            }
            finally
            {
                // The writer is disposed and both flags are cleared even when writing throws. The
                // footprint below is retaken only on success.
                xml?.Dispose();
                this.isNew = this.hasChanges = false;
            }

            this.TakeFootprint();
        }

        /// <summary>
        /// SaveAs saves quietly, so no confirmation prompt is shown.
        /// </summary>
        public void SaveAs(string path)
        {
            this.FilePath = path;
            this.Save(null, null, true);
        }

        public void IncrementBuildNumber(ManagedProjectTO project)
        {
            // The build number wraps after 999: 998 becomes 999, and 999 becomes 1.
            if (this.Build >= 999)
            {
                this.Build = 1;
            }
            else
            {
                this.Build++;
            }

            this.ModificationDateTime = DateTime.Now;
            this.ModificationIpsUser = ProjectManager.CurrentUser.DisplayName;
            this.ModificationUser = UserData.Current.UserName;
            // Raises a change notification for "Info" so that bindings showing the project's info
            // refresh.
            base.OnPropertyChanged("Info");

            this.UpdateHistory(project);
        }

        private void UpdateHistory(ManagedProjectTO project)
        {
            // history.log in the project folder is a semicolon-separated log. Its header is
            // written only when the file does not yet exist, and each increment then appends one
            // line.
            string path = System.IO.Path.Combine(this.Path, "history.log");
            
            if (!System.IO.File.Exists(path))
            {
                System.IO.File.WriteAllText(path, "Project;Version;Date;User;IPSUser\n");
            }

            string ips = CyvaTixApi.ProjectManager.CurrentUser.DisplayName;

            System.IO.File.AppendAllText(path, $"{DisplayName};{Build};{ModificationDateTime};{ModificationUser};{ips}\n" );
        }

        /// <summary>
        /// Clears the project before reading. Each Read call must advance the reader, because the
        /// loop runs until EOF. Errors are logged and rethrown, and the reader is disposed either
        /// way.
        /// </summary>
        public void LoadFrom(string path)
        {
            this.Clear();
            XmlReader reader = null;
            try
            {
                reader = XmlReader.Create(path);
                while (!reader.EOF)
                {
                    this.Read(reader);
                }
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
                throw;
            }
            finally
            {
                reader?.Dispose();
            }
        }

        /// <summary>
        /// Moves the project directory to the projects root under the new name. Then it moves the
        /// cache directory, updates the name and path properties, saves quietly, optionally stores
        /// the node tree, and sends a "refresh" event.
        /// </summary>
        public void Rename(string name, bool isCurrent, Node root = null)
        {
            string projectsRoot = SystemVariables.GetProjectDir();

            string projectSource = System.IO.Path.GetDirectoryName(this.FilePath);
            string projectTarget = System.IO.Path.Combine(projectsRoot, name);

            if (Directory.Exists(projectSource))
            {
                try{
                    // If the move fails, the error goes to the console and the method returns
                    // before the cache or any properties change.
                    Directory.Move(projectSource, projectTarget);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    return;
                }
            }

            string cacheSource = System.IO.Path.GetDirectoryName(this.Cache);
            if (!String.IsNullOrEmpty(cacheSource))
            {
                if (Directory.Exists(cacheSource))
                {
                    string cacheTarget = System.IO.Path.Combine(SystemVariables.CacheRootDirectory, name);
                    // The cache directory is moved to a folder with the same new name under the
                    // cache root. Storage paths are updated only for the current project.
                    Directory.Move(cacheSource, cacheTarget);

                    if (isCurrent)
                    {
                        Storage.UpdatePaths(cacheTarget);
                    }
                }
            }

            // The new project file is always project.ipsx inside the renamed directory.
            string projectFilePath = System.IO.Path.Combine(projectTarget, "project.ipsx");

            this.Properties.Name = name;
            this.Properties.Path = projectFilePath;

            if (isCurrent)
            {
                // Cache is read again here, after the name and path properties have been updated.
                SystemVariables.CacheDirectory = System.IO.Path.GetDirectoryName(this.Cache);
            }

            this.Save(null, null, true);

            if (root != null)
            {
                Storage.Save(root, this.Cache);
            }

            if (isCurrent)
            {
                UserSettings.Current.LastProject = this.Properties.Name;
            }

            GlobalContext.SendEvent("refresh", this);
        }

        /// <summary>
        /// Reads only the root element's modifiedon attribute, without loading the project. It
        /// returns DateTime.MinValue when there is no path, the attribute is missing or empty, or
        /// any error occurs; errors are logged.
        /// </summary>
        public DateTime GetModificationDate()
        {
            XmlReader reader = null;
            DateTime mDate = DateTime.MinValue;

            if (String.IsNullOrEmpty(this.FilePath))
            {
                return DateTime.MinValue;
            }

            try
            {
                reader = XmlReader.Create(this.filePath);

                // MoveToContent skips the XML declaration, comments and whitespace so the reader
                // lands on the root element.
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.MoveToContent();
                }

                // The root name is compared case-insensitively.
                if (reader.NodeType == XmlNodeType.Element && String.Compare(reader.Name, "Project", true) == 0)
                {
                    string date = reader.GetAttribute("modifiedon");
                    if (!String.IsNullOrEmpty(date))
                    {
                        mDate = DateTime.Parse(date);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.TraceException(ex);
            }
            finally
            {
                reader?.Dispose();
            }

            return mDate;
        }

        private static void CopyFiles(string source, string target)
        {
            // The target is deleted first so that files which are not in the source do not remain
            // after the copy.
            FileIO.TryDeleteDirectory(target);
            FileIO.CopyFiles(source, target);
        }

        public void BeginEdit()
        {
            // A new guid names the snapshot folder in the temp directory. If the copy fails, the
            // error is only logged, and CancelEdit then finds no folder and just reloads.
            _guid = Guid.NewGuid();
            string targetPath = System.IO.Path.Combine(FileIO.GetTempPath(), _guid.ToString());

            try
            {
                CopyFiles(SystemVariables.GetProjectDirectory(), targetPath);
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
        }

        public void CancelEdit()
        {
            // Copies the snapshot back over the project directory, if the snapshot exists, then
            // reloads the project with Load(true).
            string sourcePath = System.IO.Path.Combine(FileIO.GetTempPath(), _guid.ToString());
            
            if(Directory.Exists(sourcePath))
            {
                CopyFiles(sourcePath, SystemVariables.GetProjectDirectory());
            }

            this.Load(true);
        }

        public void EndEdit()
        {
            // Deletes the snapshot and keeps the current project files.
            string path = System.IO.Path.Combine(FileIO.GetTempPath(), _guid.ToString());
            if(Directory.Exists(path))
            {
                FileIO.TryDeleteDirectory(path);
            }
        }

        /// <summary>
        /// Returns false when there is no current project to unload.
        /// </summary>
        public static bool UnloadCurrent()
        {
            if (Project.Current == null)
            {
                return false;
            }
            
            Project.Current.Unload();

            return true;
        }

        private void Unload()
        {
            // Each input type's settings are disposed before the collection is cleared.
            if (this.InputTypes != null && InputTypes.Any())
            {
                foreach (InputType item in InputTypes)
                {
                    item.Settings?.Dispose();
                }
                this.InputTypes.Clear();
            }

            if (this.OutputTypes != null && this.OutputTypes.Any())
            {
                foreach (OutputType item in OutputTypes)
                {
                    if (item.Destinations != null && item.Destinations.Any())
                    {
                        // Destination and format settings are disposed, then each output type's
                        // lists are cleared, and finally the output types themselves.
                        foreach (OutputDestination destination in item.Destinations)
                        {
                            destination.Settings?.Dispose();
                        }
                        item.Destinations.Clear();
                    }

                    if (item.Formats != null && item.Formats.Any())
                    {
                        foreach (OutputFormat format in item.Formats)
                        {
                            format.Settings?.Dispose();
                        }
                        item.Formats.Clear();
                    }
                }
                this.OutputTypes.Clear();
            }

            foreach(DataFlowCollection flow in flows)
            {
                flow?.Clear();
            }

            // Shared static state is released here: the core context, the node trees, the default
            // indexing types and the expression helper.
            IPSxCore.Core.Context = null;

            // Node.Pending is checked for null; Node.Master and Node.StealthMaster are used
            // directly.
            if (Node.Pending != null && Node.Pending.ChildCount > 0)
            {
                Node.Pending.Clear();
            }

            if (Node.Master.ChildCount > 0)
            {
                Node.Master.Clear();
            }

            if (Node.StealthMaster.HasChildren())
            {
                Node.StealthMaster.CleanUpChildren();
            }

            IndexingTypeCollection.ClearDefault();
            DataSourceContext.Instance.ExpressionHelper = null;
            this.Context = null;
           
            // _current is cleared last, after all resources held by the project have been
            // released.
            _current = null;
        }
    }
}
