/*
 * Acts as the designer's static entry point for adding and removing project-tree items. Add picks
 * a creator from the runtime type of the clicked node; most creators open a dialog or wizard and
 * return the new item, or null when the user cancels. Remove checks the tree selection and refuses
 * to delete a default batch or document definition. Every path goes through the shared ProjectTree
 * and ImagesPickerDialog properties and usually Project.Current, so these must be set before any
 * call, since the code dereferences them without null checks.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using IPSxCore;
using IPSxCore.Exceptions;
using IPSxCore.Expression;
using RenvaVel;
using CyvaTixApi;
using Microsoft.Win32;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Helper functions used for designer purpose.
    /// </summary>
    public static class DesignerHelper
    {
        #region ProjectTree

        /// <summary>
        /// Gets or sets the project tree.
        /// </summary>
        /// <value>The project tree.</value>
        public static TreeDocumentViewControl ProjectTree { get; set; }

        #endregion

        #region ImagesPickerDialog

        /// <summary>
        /// Gets or sets the images picker dialog.
        /// </summary>
        /// <value>The images picker dialog.</value>
        public static ImagesPickerDialog ImagesPickerDialog { get; set; }

        #endregion

        #region SelectItem

        /// <summary>
        /// Selects the item in project tree
        /// </summary>
        /// <param name="item">item to select</param>
        public static void SelectItem(IHierarchicalData item)
        {
            // Besides selecting the node in the tree, the same item becomes the clipboard's
            // clipped item, so a double click in a list also changes what a later paste would use.
            DesignerHelper.ProjectTree.Tree.SelectItem(item);
            SimpleClipBoard.Instance.ClippedItem = item;
        }

        #endregion

        #region SetIsDraggable

        /// <summary>
        /// Sets the IsDraggable property
        /// </summary>
        /// <param name="data">element</param>
        /// <param name="value">value to be set</param>
        public static void SetIsDraggable(IHierarchicalData data, bool value)
        {
            // Forwards straight to the tree; AddFieldDescriptor calls it after a new field is
            // attached so the field can be dragged.
            DesignerHelper.ProjectTree.Tree.SetIsDraggable(data, value);
        }

        #endregion

        #region Add

        /// <summary>
        /// Adds an item to the project.
        /// </summary>
        /// <param name="data">Item type to add</param>
        /// <returns>Item created</returns>
        public static IHierarchicalData Add(IHierarchicalData data)
        {
            // Stays null when no branch matches, when the chosen creator is cancelled, and always
            // for the project-parameters branch, so callers must handle null.
            IHierarchicalData result = null;
            // The type checks run top to bottom and only the first matching branch runs.
            if (data is PageDefinition || data is PageDefinitionCollection)
            {
                result = AddPageDefinition(data);
            }
            else if (data is BatchFieldsDefinition || data is DocumentFieldsDefinition)
            {
                // Both definition kinds are cast to IndexingDefinition, and the new field goes
                // into that definition's Fields collection.
                result = AddFieldDescriptor(((IndexingDefinition)data).Fields);
            }

            else if (data is BatchDefinition || data is BatchDefinitionCollection)
            {
                result = AddBatchDefinition(data);
            }

            else if (data is DocumentDefinition || data is DocumentDefinitionCollection)
            {
                result = AddDocumentDefinition(data);
            }

            else if (data is OutputTypeCollection || data is OutputType)
            {
                result = AddOutputType(data);
            }

            else if (data is ScriptTypeCollection || data is ScriptType)
            {
                result = AddScriptType();
            }

            else if (data is DataSourceTypeCollection || data is DataSourceType)
            {
                result = AddDataSourceType();
            }

            else if (data is FieldDescriptor)
            {
                // For an existing field, its parent collection and the field itself are passed so
                // the new field is placed right after the clicked one.
                result = AddFieldDescriptor((FieldDescriptorCollection)data.Parent, ((FieldDescriptor)data));
            }

            else if (data is FieldDescriptorCollection)
            {
                result = AddFieldDescriptor((FieldDescriptorCollection)data);
            }

            else if (data is SettingsCollection)
            {
                result = AddOperation((SettingsCollection)data);
            }

            else if (data is ImageDefinitionCollection)
            {
                result = AddImage((ImageDefinitionCollection)data);
            }

            else if (data is Settings)
            {
                // Only Settings whose factory is named "ImageProcessing" lead to a wizard; any
                // other Settings node leaves result null.
                Settings setting = (Settings)data;

                // Handle create Image Operations
                if (setting.Factory.Name.Equals("ImageProcessing"))
                {
                    result = AddImageOperations(setting);
                }
            }

            // Handle project parameters
            else if (data is ProjectParametersCollection)
            {
                // A scratch collection with no parent is built, and each existing parameter is
                // re-created with it as the last constructor argument, so the new parameter's name
                // is generated against that scratch collection.
                var newProjectParameters = new ProjectParametersCollection(null);
                foreach (ProjectParameter projectParameter in data.Children)
                {
                    new ProjectParameter(
                        projectParameter.DisplayName, 
                        projectParameter.Value, 
                        projectParameter.ParameterList, 
                        projectParameter.IsDefault, 
                        newProjectParameters);
                }

                var tmpProjectParameter = new ProjectParameter(
                    Babl.GetString("Parameter"),
                    null,
                    null,
                    false,
                    newProjectParameters);
                // GenerateName receives the scratch collection, not the one passed in as data.
                tmpProjectParameter.GenerateName(tmpProjectParameter.DisplayName, newProjectParameters);

                // The dialog gets both the temporary parameter and the real collection from data;
                // whatever the dialog does, this branch returns null.
                var w = new ContentDialog(
                    new ProjectParameterProperties(tmpProjectParameter, true, (ProjectParametersCollection)data),
                    Babl.GetString("Parameter"),
                    System.Windows.Controls.ScrollBarVisibility.Auto,
                    System.Windows.Controls.ScrollBarVisibility.Auto,
                    true,
                    true,
                    true,
                    false)
                {
                    // Fixed 450 by 170 size with resizing off.
                    Width = 450d,
                    Height = 170d,
                    ResizeMode = ResizeMode.NoResize,
                };

                w.ShowDialog();               
            }

            return result;
        }

        #endregion

        #region Remove

        /// <summary>
        /// Removes the item from the project tree
        /// </summary>
        /// <param name="data">item to remove</param>
        public static void Remove(IHierarchicalData data)
        {
            // An item outside the current selection is removed on its own, without the
            // default-definition checks below.
            if (!DesignerHelper.ProjectTree.SelectedItems.Contains(data))
            {
                DesignerHelper.ProjectTree.Tree.RemoveItem(data);
                return;
            }

            // Only the first selected item is checked: if it is a default batch or document
            // definition the whole removal is skipped, while a default item further down the
            // selection does not stop RemoveSelectedItems.
            IHierarchicalData firstItem = DesignerHelper.ProjectTree.SelectedItems.First();

            // references to the default batch can't be removed.
            var batch = firstItem as BatchDefinition;
            if (batch != null && batch.IsDefault)
            {
                return;
            }

            // references to the default document type can't be removed.
            var doc = firstItem as DocumentDefinition;
            if (doc != null && doc.IsDefault)
            {
                return;
            }

            DesignerHelper.ProjectTree.Tree.RemoveSelectedItems();
        }

        #endregion

        #region AddImages

        /// <summary>
        /// Adds the images to collection.
        /// </summary>
        /// <param name="images">The images.</param>
        private static IHierarchicalData AddImage(ImageDefinitionCollection images)
        {
            // Anything but true, including null, counts as cancel, and nothing is added.
            if (DesignerHelper.ImagesPickerDialog.ShowDialog(null, true) != true)
            {
                return null;
            }

            ImageDefinition firstImage = null;
            var fingerPrint = false;
            foreach (string path in DesignerHelper.ImagesPickerDialog.ImagePaths)
            {
                // Set on each pass, so after the loop the picker starts in the folder of the last
                // chosen path.
                DesignerHelper.ImagesPickerDialog.InitialPath = Path.GetDirectoryName(path);
                string messageError;
                // A path is added only if the image check passes and CanRead returns true; failing
                // paths are skipped silently and the loop goes on.
                if (Image.CheckImage(path, out messageError) &&
                    SystemVariables.CanRead(path, true) == true)
                {
                    var data = images.AddImage(path);
                    // AddImage may return null, in which case the path adds nothing and is not
                    // counted as first image.
                    if (data != null)
                    {
                        if (firstImage == null)
                        {
                            firstImage = data;
                        }

                        // change current image if it's a page definition
                        var pageDefinition = data.FindAncestorOfType<PageDefinition>();
                        if (pageDefinition != null)
                        {
                            pageDefinition.CurrentImage = data;
                            // Collects whether any added image belongs to a page with
                            // fingerprinting on; for example, three images where only the second
                            // lands on such a page still lead to one reset after the loop.
                            fingerPrint |= pageDefinition.EnableFingerPrint;
                        }
                    }
                }
            }

            // The fingerprint reset runs at most once per call and only when a current project
            // exists.
            if (Project.Current != null && fingerPrint)
            {
                Project.Current.ResetFingerPrint();
            }

            // The first image actually added, or null if every path was rejected.
            return firstImage;
        }

        #endregion

        #region AddImageOperations

        /// <summary>
        /// Add a image processing tool.
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <returns>Item created</returns>
        public static IHierarchicalData AddImageOperations(Settings settings)
        {
            // The wizard is built around the given Settings node; on confirmation that node is
            // expanded and the wizard's Settings is returned.
            var w = new WizardControl(settings);            
            if (w.ShowDialog(800, 660) != true)
            {
                return null;
            }

            DesignerHelper.ProjectTree.Tree.ExpandItem(settings);
            return w.Settings;
        }

        #endregion

        #region AddOperation

        /// <summary>
        /// Add a new operation to the project
        /// </summary>
        /// <param name="data">Item to add</param>
        private static IHierarchicalData AddOperation(IHierarchicalData data)
        {
            // Throws only when data has no PageDefinition ancestor, a project is loaded and it has
            // no current image; with no current project the check passes.
            if (data.FindAncestorOfType<PageDefinition>() == null &&
                Project.Current != null &&
                Project.Current.CurrentImage == null)
            {                
                throw new UserException(Babl.GetString("NoImageError"));
            }

            // The target collection comes from the first selected tree item, not from data; data
            // is used only for the image check above and the later expand.
            if (!ProjectTree.SelectedItems.Any())
            {
                return null;
            }

            var parent = ProjectTree.SelectedItems.First().FindAncestorOfType<SettingsCollection>();
            if (parent == null)
            {
                return null;
            }

            var w = new WizardControl(parent);
            if (w.ShowDialog(800, 660) != true)
            {
                return null;
            }

            // The achievement is recorded only after the wizard is confirmed.
            UserSettings.Current.Achieve("AchievementFirstOperation");

            DesignerHelper.ProjectTree.Tree.ExpandItem(data);

            return w.Settings;
        }

        #endregion

        #region AddPageDefinition

        /// <summary>
        /// Adds the page definition.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static IHierarchicalData AddPageDefinition(IHierarchicalData data)
        {
            // May be null when data has no PageDefinitionCollection ancestor; it is handed to the
            // wizard as is.
            object parentCollection = data.FindAncestorOfType<PageDefinitionCollection>();
            var wizardWindow = new WizardControl();
            wizardWindow.Initialize(WizardFlow.addPageType, parentCollection);
                        
            // Only an explicit true returns the wizard's page definition; false or null returns
            // null.
            bool? result = wizardWindow.ShowDialog(800, 660);
            if (result == true)
            {
                return wizardWindow.PageDefinition;
            }

            return null;
        }

        #endregion

        #region AddBatch

        /// <summary>
        /// Adds the batch.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static IHierarchicalData AddBatchDefinition(IHierarchicalData data)
        {
            // The new batch always goes under Project.Current.Batches, whatever node data is, so a
            // current project must exist here.
            Project project = Project.Current;

            var batchDefinition = new BatchDefinition(null, project.Batches);
            DesignerHelper.ProjectTree.Tree.ExpandItem(project.Batches);
            UserSettings.Current.Achieve("AchievementFirstBatchType");
            return batchDefinition;
        }

        #endregion

        #region AddDocument

        /// <summary>
        /// Adds the document.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static IHierarchicalData AddDocumentDefinition(IHierarchicalData data)
        {
            // Like the batch case, the document is always created under Project.Current.Documents.
            Project project = Project.Current;

            var documentDefinition = new DocumentDefinition(null, project.Documents);
            DesignerHelper.ProjectTree.Tree.ExpandItem(project.Documents);            
            UserSettings.Current.Achieve("AchievementFirstDocumentType");
            return documentDefinition;
        }

        #endregion

        #region AddFieldDescriptor

        /// <summary>
        /// Adds a field
        /// </summary>
        /// <param name="parent">Parent node</param>
        /// <param name="actual">Actual Field</param>
        /// <returns>Item created</returns>
        private static IHierarchicalData AddFieldDescriptor(FieldDescriptorCollection parent, FieldDescriptor actual = null)
        {
            // Reached when a clicked field has no parent; nothing is created.
            if (parent == null)
            {
                return null;
            }

            // The field is built with no parent, so a cancelled dialog leaves the collection
            // untouched; it is attached only after confirmation.
            var newFieldDescriptor = new FieldDescriptor(parent.GetDefaultName(), null);
            
            // Any result other than true, including null, discards the new field.
            var result = FieldDialog.Edit(newFieldDescriptor, true, null);
            if (result != true)
            {
                return null;
            }
            // Runs after confirmation and before the field is linked to its parent.
            Project.Current.UpdateDataContext();

            // link the data to the parent
            newFieldDescriptor.Parent = parent;

            // put in the right place if has a specific location to go
            if (actual != null)
            {
                // After linking, the new field sits at dst and is moved to just after actual; for
                // example, actual at index 2 and the new field at 5 gives Move(5, 3).
                int src = parent.IndexOf(actual);
                int dst = parent.IndexOf(newFieldDescriptor);

                parent.Move(dst, src + 1);
            }

            // The field is made draggable in the tree and the collection is updated before
            // returning.
            DesignerHelper.SetIsDraggable(newFieldDescriptor, true);
            parent.Update();
            return newFieldDescriptor;            
        }

        #endregion

        #region AddOutputType

        /// <summary>
        /// Adds the output type.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static IHierarchicalData AddOutputType(IHierarchicalData data)
        {
            Project project = Project.Current;

            // The output type is built against project.OutputTypes and gets a generated name plus
            // an empty condition that is parsed at once.
            var outputType = new OutputType(project.OutputTypes);

            // generate a name
            outputType.GenerateName();

            // Add a empty condition
            outputType.Condition = new BooleanExpression();
            // Parse is called right after the empty BooleanExpression is created, so the new
            // output type starts with a parsed condition.
            outputType.Condition.Parse();

            // Add the folder destination by default
            foreach (OutputDestination dest in project.OutputDestinations)
            {
                // Only the first destination with id "folder" is copied, and it is cloned so the
                // new type does not share the project's instance; with none, the type has no
                // destination.
                if (dest.Id == "folder")
                {
                    outputType.Destinations.Add((OutputDestination)dest.Clone());
                    break;
                }
            }

            // notify the tree
            project.OutputTypes.ForceRefresh();

            // expand the output types collection
            DesignerHelper.ProjectTree.Tree.ExpandItem(project.OutputTypes);

            UserSettings.Current.Achieve("AchievementFirstOutputType");

            // When invoked on an existing output type, the new one is moved from the last position
            // to right after it; for example, five types with the clicked one at index 1 gives
            // Move(4, 2).
            if (data is OutputType)
            {
                int index = data.Parent.Children.IndexOf(data);
                project.OutputTypes.Move(project.OutputTypes.Count - 1, index + 1);
            }
            return outputType;
        }


        #endregion

        #region AddDataSourceType

        /// <summary>
        /// Add a Data Source Type item to the project
        /// </summary>
        /// <returns>New Item to added</returns>
        private static IHierarchicalData AddDataSourceType()
        {
            // Uses the data-source flow with no parent; only an explicit true returns the wizard's
            // DataSourceType.
            var w = new WizardControl();
            w.Initialize(WizardFlow.addDataSourceType, null);
            bool? result = w.ShowDialog(800, 660);
            if (result == true)
            {
                return w.DataSourceType;
            }

            return null;
        }

        #endregion

        #region AddScriptType

        /// <summary>
        /// Add a Script to the Script Types collection.
        /// </summary>
        /// <returns>New Item to added</returns>
        private static IHierarchicalData AddScriptType()
        {
            // Without a loaded project nothing can be added and null is returned.
            if (Project.Current == null)
            {
                return null;
            }

            // Opens in the project folder and offers .dll, .cs and .vb files.
            var ofd = new OpenFileDialog
            {
                Title = Babl.GetString("SelectScript"),
                RestoreDirectory = true,
                InitialDirectory = Project.Current.Path,
                Filter = Babl.GetString("ScriptFiles") + "|*.dll;*.cs;*.vb",
            };

            if (ofd.ShowDialog() != true)
            {
                return null;
            }

            string prjDir = SystemVariables.ProjectDirectory;
            string fileName = ofd.FileName;
            // The project-directory prefix plus one character for the separator is stripped, so
            // "C:\P\script.cs" under "C:\P" becomes "script.cs"; a file elsewhere keeps its full
            // path and never matches below.
            if (fileName.StartsWith(prjDir, StringComparison.InvariantCultureIgnoreCase))
            {
                fileName = fileName.Substring(prjDir.Length + 1);
            }

            // A file named script.cs directly in the project directory is refused with a warning
            // and null is returned.
            if (fileName.Equals("script.cs", StringComparison.InvariantCultureIgnoreCase))
            {
                CMessageBox.Show(
                    Application.Current.MainWindow,
                    Babl.GetString("ReservedScriptName"),
                    Babl.GetString("ReservedScriptNameTitle"),
                    eMessageBoxButton.OK,
                    eMessageBoxImage.Warning);
                return null;
            }

            // The full chosen path is passed, not the shortened name; null means the script was
            // not added.
            var res = Project.Current.ScriptTypes.AddScript(ofd.FileName);
            if (res == null)
            {
                return null;
            }

            // After a successful add, scripts are validated, a managed project, if any, gets a
            // response under its id, and the project is refactored.
            Project.Current.ValidateScripts();
            var managedProject = ManagedProjectServiceFacade.ManagedProject;
            if (managedProject != null)
            {
                Project.Current.ScriptsWriteResponse(managedProject.Id.ToString(), true);
            }

            Project.Current.Refactor(); 

            return res;
        }

        #endregion
    }

}
