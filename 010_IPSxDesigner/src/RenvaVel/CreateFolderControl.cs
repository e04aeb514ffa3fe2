/*
 * Shows a modal dialog for naming and typing a new batch or document folder. ShowDialog stores the
 * parent node, the type name and the dialog in static fields, builds the control, and adjusts the
 * start-scan checkbox from the managed project's activities. The constructor copies the folder's
 * field values into variables, proposes a name through the core context and offers the indexing
 * types. While the dialog is open, IsValid checks the typed name against siblings and invalid
 * characters. EndEdit applies the chosen type and name, clears the parent and remembers the
 * start-scan choice; the statics hold state for the dialog opened last.
 */
namespace RenvaVel
{
    using System;
    using System.Linq;
    using System.Windows;
    using IPSxCore;
    using CyvaTixApi;
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// Interaction logic for CreateFolderControl.xaml
    /// </summary>
    public partial class CreateFolderControl : EditableControl
    {
        /// <summary>
        /// Variables used to evaluate naming expressions; ShowDialog always passes a non-null
        /// collection.
        /// </summary>
        public VariableCollection Variables;
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(CreateFolderControl));
        /// <summary>
        /// Remembers the start-scan checkbox from the last EndEdit so the next dialog opens with
        /// the same choice; it starts as true.
        /// </summary>
        private static bool _startScanning = true;

        /// <summary>
        /// The name after the constructor's setup; validateName accepts this name unchanged without
        /// further checks.
        /// </summary>
        private string oldName;

        private Folder folder;
        /// <summary>
        /// These statics are set by ShowDialog and read by IsValid and validateName.
        /// </summary>
        private static string type = null;
        private static ContentDialog dlg = null;
        private static Node parent = null;

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public CreateFolderControl()
            : this(null, null)
        {
        }

        public CreateFolderControl(Folder folder, VariableCollection variables)
        {
            this.DataContext = this;
            InitializeComponent();
            this.Variables = variables;

            IndexingTypeCollection types = null;
            if (folder != null)
            {
                // Each field becomes a variable named TypeName.FieldName, so the naming expression
                // can refer to it when GetName runs below.
                foreach (Field field in folder.Fields)
                    variables[folder.TypeName + "." + field.Name] = field.Value;

                if (folder.Type == ItemType.Batch)
                {
                    // With a single batch type in the project, the type picker is hidden and types
                    // stays null.
                    if (Project.Current != null && Project.Current.Batches.Count == 1)
                    {
                        this.lblTypes.Visibility = Visibility.Hidden;
                        this.cbxTypes.Visibility = Visibility.Hidden;
                    }
                    else
                        types = TypesContext.BatchTypes;

                    this.Name = Core.Context.GetName(folder.Type, this.Variables, null);

                }
                else if (folder.Type == ItemType.Document)
                {
                    if (Project.Current != null && Project.Current.Documents.Count == 1)
                    {
                        this.cbxTypes.Visibility = Visibility.Hidden;
                        this.lblTypes.Visibility = Visibility.Hidden;
                    }
                    else
                        types = TypesContext.DocumentTypes;

                    this.Name = Core.Context.GetName(folder.Type, this.Variables, null);
                }

                // When there are several types and the first is named default in any casing, it is
                // left out of the picker; for example default, Invoice, Order shows Invoice and
                // Order.
                if (types != null && types.Count > 1 && types[0].HasName("default", StringComparison.InvariantCultureIgnoreCase))
                    this.cbxTypes.ItemsSource = types.Skip(1);
                else
                    this.cbxTypes.ItemsSource = types;
                // The node is renamed to the proposed name before Folder is assigned, because the
                // Folder setter's Update reads the node's LongName back into Name.
                folder.Node.Rename(Name, true, true);
                this.Folder = folder;
                // Captured after Update, so the name shown at opening counts as valid.
                oldName = this.Name;
            }
            // The static Current points at the newest instance, including one built by the
            // parameterless constructor.
            Current = this;

            this.txtName.Focus();
            this.txtName.SelectAll();

            // Checked only if the project enables scanning at creation and the previous dialog
            // left the box checked.
            this.chkStartScan.IsChecked = Project.Current.IsStartScanAtCreationEnabled && _startScanning;
        }

        public Folder Folder
        {
            get
            {
                return folder;
            }

            set
            {
                // Assigning the same folder again skips Update.
                if (this.folder == value)
                {
                    return;
                }

                this.folder = value;

                this.Update(this.folder);
            }
        }

        public bool IsStartScanAtCreationEnabled
        {
            get { return this.chkStartScan.IsChecked.Value; }
        }

        public static CreateFolderControl Current { get; private set; }

        private void Update(Folder folder)
        {
            if (folder == null)
            {
                return;
            }

            // If the folder's indexing type is not in the picker, the first entry is chosen.
            // Setting SelectedItem can raise the selection handler, which computes a name;
            // assigning LongName afterwards keeps the node's name.
            this.cbxTypes.SelectedItem = folder.IndexingType;
            if (this.cbxTypes.SelectedIndex < 0)
            {
                this.cbxTypes.SelectedIndex = 0;
            }

            this.Name = folder.Node.LongName;

        }

        public bool ShowRename
        {
            get
            {
                return SystemVariables.ShowRename;
            }
        }

        public static Nullable<bool> ShowDialog(Folder folder, Window owner = null, string title = null, string description = null, WindowStartupLocation location = WindowStartupLocation.CenterOwner, Node parent = null, VariableCollection variables = null)
        {
            // Without an owner, the application's main window is used, which the CenterOwner
            // default centres on.
            if (owner == null)
                owner = Application.Current.MainWindow;

            CreateFolderControl.parent = parent;
            // folder is dereferenced here, so it must not be null; its TypeName fills the default
            // title and description and is reused by IsValid.
            type = folder.TypeName;

            if (string.IsNullOrEmpty(title))
                title = Babl.GetString("Create") + " " + type;

            if (string.IsNullOrEmpty(description))
                description = string.Format(Babl.GetString("EnterTypeName"), type);

            // ??= gives the constructor and the later assignment the same non-null collection.
            CreateFolderControl ctl = new CreateFolderControl(folder, variables ??= new VariableCollection());

            dlg = new ContentDialog(ctl, title, System.Windows.Controls.ScrollBarVisibility.Auto, System.Windows.Controls.ScrollBarVisibility.Auto, closeOnValidate: true, showValidation: true, showCancel: true, icon: false)
            {
                Owner = owner,
                UserIcon = Application.Current.TryFindResource("DocumentImage") as System.Windows.Media.ImageSource,
                WindowStartupLocation = location,
                Description = null,
                Width = 355,
                Height = 240,
                ResizeMode = ResizeMode.NoResize
            };
            ctl.Variables = variables;

            // For batches, a single capture activity that is not both manual and authorized is
            // enough to uncheck and disable the start-scan box.
            if (folder.Type == ItemType.Batch)
            {
                ctl.chkStartScan.Visibility = Visibility.Visible;
                ManagedProject project = ManagedProjectServiceFacade.ManagedProject;
                if (project != null)
                {
                    // Activities are refreshed from the service before they are checked.
                    project.UpdateActivitiesFromService();
                    foreach (Activity activity in project.Activities)
                    {
                        bool hasScanRight = activity.IsManual && activity.IsAuthorized;
                        if (activity.IsCapture && !hasScanRight)
                        {
                            ctl.chkStartScan.IsChecked = false;
                            ctl.chkStartScan.IsEnabled = false;
                        }
                    }
                }
            }
            else
            {
                ctl.chkStartScan.Visibility = Visibility.Hidden;
            }

            // Without the purchased feature, the whole control is disabled.
            ctl.IsEnabled = Feature.IsActivated(FeatureType.Purchased);

            return dlg.ShowDialog();
        }

        public override void BeginEdit()
        {
            this.txtName.Focus();
            this.txtName.SelectAll();
        }

        public override void EndEdit()
        {
            // The selected type is applied to the folder before the node is renamed.
            IndexingType type = this.cbxTypes.SelectedItem as IndexingType;
            ItemWithFields folder = this.Folder;
            if (type != null && folder != null)
            {
                folder.SetKind(type.Name);
            }
            // The node is renamed only when the entered name differs from the node's Name.
            if (this.Folder != null && this.Folder.Node != null && this.Folder.Node.Name != this.Name)
            {
                this.Folder.Node.LongName = this.Name;
            }
            // Clearing parent and Folder ends this session; assigning null to Folder skips Update,
            // which returns on null.
            parent = null;
            _startScanning = this.chkStartScan.IsChecked == true;
            this.Folder = null;
        }

        public override bool CanCancel()
        {
            return true;
        }

        public override bool IsValid()
        {
            // The text box is read directly, so the check sees the current text.
            this.Name = txtName.Text;

            bool isValid = true;
            string errMessage = this.validateName();

            if (!string.IsNullOrEmpty(errMessage))
            {
                // The dialog's description line doubles as the error display and goes back to the
                // prompt once the name is valid.
                dlg.Description = errMessage;
                isValid = false;
            }
            else
                dlg.Description = string.Format(Babl.GetString("EnterTypeName"), type);

            return isValid;
        }

        private string validateName()
        {
            string sNameOk = null;

            // Keeping the name proposed at opening always passes, even if a sibling already has
            // it.
            if (Name == oldName)
                return null;

            string message = null;

            if (string.IsNullOrWhiteSpace(Name))
            {
                // Example: "   " reports spaces only, while "" reports empty.
                if (!string.IsNullOrEmpty(Name))
                    return "The name contains only spaces";

                return "The name is empty";
            }

            // PhysicalPath reduces the entry to its Name; any difference from the entered text is
            // reported as invalid characters.
            PhysicalPath path = new PhysicalPath(this.Name);
            sNameOk = path.Name;

            Node node = null;
            // The parent passed to ShowDialog takes precedence; otherwise the folder node's real
            // parent is searched.
            if (parent != null)
            {
                node = parent.TryGetChild(sNameOk);
            }
            else if (Folder?.Node?.RealParent != null)
            {
                node = this.Folder.Node.RealParent.TryGetChild(sNameOk);
            }

            // A sibling with the same name that is not this folder's own node is reported as a
            // duplicate, which takes priority over the invalid-characters message.
            if (node != null && this.Folder != null && node != this.Folder.Node)
            {
                sNameOk = this.Folder.Node.GetIdentifier(sNameOk);

                message = string.Format(Babl.GetString("ErrNodeExists"), this.Folder.Node.TypeName);
            }
            else if (sNameOk != Name)
            {
                message = string.Format(Babl.GetString("ErrNameInvalidCharacters"));
            }

            return message;
        }

        private void cbxTypes_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Picking another type regenerates the proposed name from the variables and that
            // type's display name, replacing what was typed; documents use the document item type,
            // everything else the batch type.
            if (Variables != null)
            {
                IndexingType type = this.cbxTypes.SelectedItem as IndexingType;
                if (type != null)
                {
                    if (Folder is Document)
                        this.Name = Core.Context.GetName(ItemType.Document, this.Variables, type.DisplayName);
                    else
                        this.Name = Core.Context.GetName(ItemType.Batch, this.Variables, type.DisplayName);
                }
            }
        }
    }
}
