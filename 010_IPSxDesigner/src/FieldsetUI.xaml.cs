/*
 * Lays out the fields of a node's item as a WPF grid of label and editor rows, copies user edits
 * back into the field objects, validates the node, and handles keyboard navigation, table-row
 * commands and drag-and-drop of zones and fields. Set resolves the node's field collection and
 * descriptors, PrivateSet stores them, and Create rebuilds the grid through Clear, AddRow and the
 * per-type Create* factories, recording each editor in the controls dictionary keyed by its field.
 * Focus changes pass through SetFocused, which records FocusedItem, FocusedField and the static
 * Current; losing focus or pressing Enter calls Validate, which uses ReadValue and SetFieldValue
 * to write control contents into fields. Wide-string fields are shown as nested instances with
 * IsSubChild set. A static set of instances lets static members disable input, clear selection or
 * find a field's owner, and the isRefreshing flag mutes the control's own event handlers while the
 * grid or values are being rewritten.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using IPSx.Api;
using RenvaVel.Fields;
using IPSxCore.Expression;
using IPSxCore.Extensions;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Action = System.Action;
using ComboBox = System.Windows.Controls.ComboBox;
using Control = System.Windows.Controls.Control;
using KeyGesture = System.Windows.Input.KeyGesture;
using TextBox = System.Windows.Controls.TextBox;

namespace IPSxDesigner
{
    using IPSxCore;
    using RenvaVel;
    using IPSx.Api;
    using CyvaTixApi;

    public partial class FieldsetUI : EditableControl, IEventListener, IFieldsetUI
    {
        /// <summary>
        /// Handles the "UpdateFieldsetUIs" broadcast that SetFieldValue sends as {sender, field,
        /// value}. Every other fieldset that shows the same field redraws its control from the
        /// field, while the sender skips itself so its own edit is not redrawn. Returns true only
        /// when a control was actually updated, and false for any other event name.
        /// </summary>
        public bool OnEvent(string name, object parameter)
        {
            if (!name.Equals("UpdateFieldsetUIs")) { return false; }

            var parameters = parameter as object[];
            // Index 2 is read below, so arrays with fewer than three entries are rejected here
            // instead of throwing.
            if (parameters is null || parameters.Length <= 2) { return false; }

            var sender = parameters[0] as FieldsetUI;
            var field = parameters[1] as Field;
            var value = parameters[2];

            // A broadcast whose value is null is not passed on, so other fieldsets keep showing
            // their old control contents until their next rebuild.
            if (Equals(sender, this) || field is null || value is null) { return false; }
            if (!controls.Keys.Contains(field)) { return false; }
            var control = controls[field];
            Update(field, control);
            return true;
        }

        /// <summary>
        /// Raised at the end of SetFocused whenever a non-null field becomes focused. The event is
        /// static, so subscribers hear about focus changes in every instance.
        /// </summary>
        public new static event FocusChangedEventHandler FocusChangedEvent;
        /// <summary>
        /// Backing value for the static IsInputDisabled property. It changes only through
        /// DisableInput, which also toggles IsEnabled on every registered fieldset.
        /// </summary>
        private static bool _isInputDisabled = false;
        /// <summary>
        /// Gets or sets the last FieldsetUI that had focus.
        /// </summary>
        public static FieldsetUI Current { get; private set; }
        /// <summary>
        /// Gets or set whether the is constrained to a sub child.
        /// </summary>
        public bool IsSubChild
        {
            // Set to true by CreateFieldset for nested table fieldsets. When it is true, Create
            // hides the table header and skips the type selector, CreateLabel attaches no context
            // menu, GetImage asks the parent fieldset, and UpdateDrop never shows the insert
            // marker.
            get { return (bool) GetValue(IsSubChildProperty); }
            set { SetValue(IsSubChildProperty, value); }
        }

        /// <summary>
        /// Identifies the IsSubChild property.
        /// </summary>
        public static readonly DependencyProperty IsSubChildProperty =
            DependencyProperty.Register("IsSubChild", typeof(bool), typeof(FieldsetUI),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Gets or sets whether the fields must be arranged over two colums.
        /// </summary>
        public bool IsTwoColumns
        {
            // Read by AddRow and Clear. Changing it triggers OnTwoColumnChanged, which rebuilds
            // the whole grid.
            get { return (bool) GetValue(IsTwoColumnsProperty); }
            set { SetValue(IsTwoColumnsProperty, value); }
        }
        /// <summary>
        /// Identifies the IsTwoColumns property.
        /// </summary>
        public static readonly DependencyProperty IsTwoColumnsProperty =
            DependencyProperty.Register("IsTwoColumns", typeof(bool), typeof(FieldsetUI),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (o, e) => (o as FieldsetUI).OnTwoColumnChanged((bool) e.NewValue)));

        /// <summary>
        /// Grid cursor used by AddRow. _rowCount counts the rows requested since the last Clear,
        /// _row is the grid row for the element being placed, and _column is the first column of
        /// the current block: 0, or 4 once two-column mode overflows. Clear resets all three.
        /// </summary>
        private int _rowCount;
        private int _row;
        private int _column;

        /// <summary>
        /// A rebuild is needed because each element's row and column is assigned only when Create
        /// places it, so the existing elements cannot move to the new layout.
        /// </summary>
        private void OnTwoColumnChanged(bool value)
        {
            Refresh();
        }
        /// <summary>
        /// Gets or sets whether a popup must be shown when clicking on a field label.
        /// </summary>
        public bool HasActionsPopup
        {
            // When true, CreateLabel makes table-row labels clickable buttons as well. Without it,
            // those labels are plain Labels.
            get { return (bool) GetValue(HasActionsPopupProperty); }
            set { SetValue(HasActionsPopupProperty, value); }
        }

        /// <summary>
        /// Identifies the HasActionsPopup property.
        /// </summary>
        public static readonly DependencyProperty HasActionsPopupProperty =
            DependencyProperty.Register("HasActionsPopup", typeof(bool), typeof(FieldsetUI),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Gets or sets whether the text selects on focus.
        /// </summary>
        public bool IsSelectingText
        {
            // Registered under the name IsSelectingText, so bindings must use that name rather
            // than AutoSelect. When set, editors insert values through SelectedText instead of
            // replacing Text.
            get { return (bool) GetValue(AutoSelectProperty); }
            set { SetValue(AutoSelectProperty, value); }
        }

        /// <summary>
        /// Identifies the AutoSelect property.
        /// </summary>
        public static readonly DependencyProperty AutoSelectProperty =
            DependencyProperty.Register("IsSelectingText", typeof(bool), typeof(FieldsetUI),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Gets or sets whether the field focus must advance on text change.
        /// </summary>
        public bool AutoNextField
        {
            // Passed as the autoAdvance flag by SetField(string), so assigning text to the focused
            // field also moves focus to the next editable field.
            get { return (bool) GetValue(AutoNextFieldProperty); }
            set { SetValue(AutoNextFieldProperty, value); }
        }

        /// <summary>
        /// Identifies the AutoNextField property.
        /// </summary>
        public static readonly DependencyProperty AutoNextFieldProperty =
            DependencyProperty.Register("AutoNextField", typeof(bool), typeof(FieldsetUI),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Gets or sets the size of the status icons.
        /// </summary>
        public double IconSize
        {
            get { return (double) GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the IconSizeProperty
        /// </summary>
        public static readonly DependencyProperty IconSizeProperty =
            DependencyProperty.Register("IconSize", typeof(double), typeof(FieldsetUI),
                new FrameworkPropertyMetadata(16.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Fields currently shown, or null when no node is set. Nested table fieldsets take this
        /// from their table field in the constructor.
        /// </summary>
        private FieldCollection _fields;
        /// <summary>
        /// Descriptor list of the current indexing type. CreateField, DeleteFieldCmd_Executed and
        /// OnDrop edit it, and each of them first checks that it is non-null.
        /// </summary>
        private FieldDescriptorCollection _descriptors;
        /// <summary>
        /// While true, text, selection, focus and property-change handlers return early. This keeps
        /// the values that Create or ReadValue write into controls and fields from being treated as
        /// user edits.
        /// </summary>
        private bool isRefreshing;
        /// <summary>
        /// Validity of the focused field at the moment it gained focus, captured in SetFocused. In
        /// VelvaNia mode, Enter uses it to decide whether to overrule validation.
        /// </summary>
        private bool _wasValid;

        /// <summary>
        /// Synthetic field that labels the indexing-type selector row. It is compared by reference
        /// in the CanExecute handlers so that overrule and delete are never offered for it, and its
        /// name is what Update matches to select the item's type.
        /// </summary>
        private readonly Field fieldType = new Field(
            new FieldDescriptor("IndexingTypes", null) { Label = "Type" }, null);

        /// <summary>
        /// Maps each displayed field to its editor control. It is filled by Create and emptied by
        /// Clear, and a field with no entry here has no editor in the grid.
        /// </summary>
        private readonly Dictionary<Field, Control> controls = new Dictionary<Field, Control>(10);

        /// <summary>
        /// Grid row where the drag insert marker currently sits, or -1 when the marker is not
        /// shown.
        /// </summary>
        private int _insertRow = -1;

        /// <summary>
        /// Holds the node weakly, so this control does not keep it alive. Node returns null once
        /// the node has been collected.
        /// </summary>
        private WeakReference _node;
        /// <summary>
        /// Every instance built with storeInSet true. The static members use it to disable input,
        /// clear selection, move focus away from other fieldsets and find a field's owner.
        /// </summary>
        private static ISet<FieldsetUI> _fieldsets = new HashSet<FieldsetUI>();

        private BitmapImage attachImageSource;
        /// <summary>
        /// The styles are shared by all instances. textBoxStyle is reloaded by every constructor,
        /// while the others are looked up only while they are still null.
        /// </summary>
        private static Style textBoxStyle;
        private static Style draggableLabelStyle;
        private static Style hyperLinkStyle;
        private static Style calendarStyle;
        private static Style comboStyle;

        public Field Field { get; set; }
        public Control FocusedItem { get; set; }
        public Field FocusedField { get; private set; }

        /// <summary>
        /// With a null field, the fieldset gets its fields later through Set or Node rather than
        /// from a table field.
        /// </summary>
        public FieldsetUI()
            : this(null)
        {
        }

        public FieldsetUI(Field field)
            : this(field, true)
        {
        }

        /// <summary>
        /// A null field leaves Field and _fields unset. With storeInSet false the instance stays
        /// out of the static registry, so input disabling, focus clearing and GetOwner never see
        /// it.
        /// </summary>
        public FieldsetUI(Field field, bool storeInSet)
        {
            FocusedItem = null;
            if (field != null)
            {
                Field = field;
                _fields = field.Fields;
            }

            InitializeComponent();
            InitializeStyles();
            SetCommandBindings();

            // Using the control itself as DataContext lets markup bindings resolve against its own
            // dependency properties.
            DataContext = this;
            if (ToolsMenu != null) { ToolsMenu.DataContext = this; }

            if (storeInSet) { _fieldsets.Add(this); }
            // FindResource throws if the key is missing. The as cast gives null only when the
            // resource is not a BitmapImage, and Create then skips the formula indicator image.
            attachImageSource = Application.Current.FindResource("MetroAttachImage") as BitmapImage;
        }

        /// <summary>
        /// FindResource throws when a key is not found, while TryFindResource returns null. The
        /// combo and calendar styles can therefore be missing without failing construction.
        /// </summary>
        private void InitializeStyles()
        {
            textBoxStyle = this.FindResource("TextBoxFUIStyle") as Style;
            if (hyperLinkStyle == null) { hyperLinkStyle = this.FindResource("SmallButtonBaseStyle") as Style; }
            if (draggableLabelStyle == null) { draggableLabelStyle = this.FindResource("LabelStyle") as Style; }
            if (comboStyle == null) { comboStyle = this.TryFindResource("FieldStyleComboBox") as Style; }
            if (calendarStyle == null) { calendarStyle = this.TryFindResource("CalendarStyle") as Style; }
        }

        /// <summary>
        /// Binds each routed command to its handlers on this control. AssignValue has no CanExecute
        /// handler, so it is always enabled here.
        /// </summary>
        private void SetCommandBindings()
        {
            CommandBindings.Add(new CommandBinding(FieldsetCommands.CreateField, CreateFieldCmd_Executed,
                CreateField_CanExecute));

            CommandBindings.Add(new CommandBinding(FieldsetCommands.UpdateField, UpdateFieldCmd_Executed,
                UpdateField_CanExecute));

            CommandBindings.Add(new CommandBinding(FieldsetCommands.OverruleValidation,
                OverruleValidationCmd_Executed, OverruleValidation_CanExecute));

            CommandBindings.Add(new CommandBinding(FieldsetCommands.DeleteField, DeleteFieldCmd_Executed,
                DeleteField_CanExecute));

            CommandBindings.Add(new CommandBinding(ZoneCommands.AssignValue, OnAssignValue));

            CommandBindings.Add(new CommandBinding(FieldsetCommands.PreviousLine, PreviousLineCmd_Executed,
                PreviousLineCmd_CanExecute));
            CommandBindings.Add(new CommandBinding(FieldsetCommands.NextLine, NextLineCmd_Executed, NextLineCmd_CanExecute));

            CommandBindings.Add(new CommandBinding(FieldsetCommands.TableAddField, TableAddFieldCmd_Executed, TableAddFieldCmd_CanExecute));
            CommandBindings.Add(new CommandBinding(FieldsetCommands.TableInsertBefore, TableInsertBeforeCmd_Executed,
                TableInsertBeforeCmd_CanExecute));
            CommandBindings.Add(new CommandBinding(FieldsetCommands.TableInsertAfter, TableInsertAfterCmd_Executed,
                TableInsertAfterCmd_CanExecute));
            CommandBindings.Add(new CommandBinding(FieldsetCommands.TableDeleteField, TableDeleteFieldCmd_Executed,
                TableDeleteFieldCmd_CanExecute));
            CommandBindings.Add(new CommandBinding(FieldsetCommands.TableMoveUp, TableMoveUpCmd_Executed, TableMoveUpCmd_CanExecute));
            CommandBindings.Add(new CommandBinding(FieldsetCommands.TableMoveDown, TableMoveDownCmd_Executed, TableMoveDownCmd_CanExecute));
        }

        ~FieldsetUI()
        {
            _fieldsets.Remove(this);
        }

        /// <summary>
        /// True only when a project is loaded and has automatic capture switched on. OnDrop uses it
        /// to turn dropped temporary zones into project zones with formulas.
        /// </summary>
        private static bool AutoCapture => Project.Current != null && Project.Current.AutoCapture;
        /// <summary>
        /// Gets or sets whether the current context has design permission.
        /// </summary>
        public bool HasDesignPermission { get; set; }

        #region Create field

        /// <summary>
        /// Field creation requires design permission and does not need a focused field.
        /// </summary>
        private void CreateField_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = HasDesignPermission;
        }

        /// <summary>
        /// The command parameter, or else the focused field, gives the descriptor after which the
        /// new one is inserted. With neither, null is passed to CreateField.
        /// </summary>
        public void CreateFieldCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            FieldDescriptor other = null;
            var field = e.Parameter as Field ?? FocusedField;
            if (field != null) { other = field.Descriptor; }
            CreateField(other);
        }

        #endregion

        #region Update field

        private void UpdateField_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Editing a definition needs both a focused field and design permission.
            e.CanExecute = (FocusedField != null) && HasDesignPermission;
        }

        public void UpdateFieldCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var field = e.Parameter as Field ?? FocusedField;
            if (field == null) { return; }

            // Opens the definition editor. Anything other than true, such as a cancel or a null
            // result, leaves the fields unchanged.
            var valid = FieldDialog.Edit(field.Descriptor, false, null);
            if (valid != true) { return; }

            // Attention ! Il est possible qu'un ou plusieurs champs soient supprimés
            //             ou qu'un ou plusieurs champs soient ajoutés.
            RefreshFields();

            // The whole node is revalidated because the edited definition can change the rules its
            // fields are checked against.
            Node?.Validate(false);
        }

        #endregion

        #region Overrule field validation

        private void OverruleValidation_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var field = FocusedField;
            // Only an editable, currently invalid field other than the type selector row can have
            // its validation overruled.
            e.CanExecute = field != null && ! field.Descriptor.IsReadOnly && !field.IsValid && field != fieldType;
        }

        public void OverruleValidationCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var field = FocusedField;
            if (field == null) { return; }
            field.OverruleValidation();

            Control control;
            // RemoveFocus runs Validate on the field's control, which reads its contents and
            // revalidates the node so the overruled state shows at once.
            if (controls.TryGetValue(field, out control)) { RemoveFocus(control); }
        }

        #endregion

        #region Delete field

        private void DeleteField_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The type selector row cannot be deleted, because fieldType is compared by reference.
            e.CanExecute = FocusedField != null && FocusedField != fieldType && HasDesignPermission;
        }

        /// <summary>
        /// After the user confirms, removes the field's descriptor from the current indexing type
        /// and then rebuilds and revalidates the grid.
        /// </summary>
        public void DeleteFieldCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_descriptors == null) { return; }

            var field = e.Parameter as Field ?? FocusedField;
            if (field == null) { return; }

            // The confirmation text is the string looked up under DeleteFieldQuestion, formatted
            // with the field's name. Any answer other than Yes cancels.
            var msg = string.Format(Babl.GetString("DeleteFieldQuestion"), field.Name);
            var cap = Babl.GetString("ConfirmDeleteTitle");
            var result = CMessageBox.Show(msg, cap, eMessageBoxButton.YesNo, eMessageBoxImage.Question);
            if (result != eMessageBoxResult.Yes) { return; }

            // Values are saved by field name before the descriptor list changes and written back
            // by name afterwards, so the fields that remain keep what the user entered.
            SaveValues();
            _descriptors.Remove(field.Descriptor);
            LoadValues();
            // The deleted field must not stay the focus target, or later commands would act on a
            // field that is no longer shown.
            if (field == FocusedField) { FocusedField = null; }

            Refresh();
            Validate();
        }

        #endregion

        #region Table field add 
        private void TableAddFieldCmd_Executed(object sender, RoutedEventArgs e)
        {
            // Appends a row to the table field. This handler does no rebuild itself; the grid
            // updates only through FieldPropertyChanged if the field raises a FieldCount change.
            Field.AddFields();
        }
        #endregion


        #region Table field move up
        private void TableMoveUpCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Moving up needs a table field whose current row is not the first.
            e.CanExecute = Field != null && Field.FieldIndex > 0;
        }

        /// <summary>
        /// The table field's Value holds the rows as List&lt;List&lt;Field&gt;&gt;. This swaps the
        /// current row with the one above and moves FieldIndex with it, so the same row stays
        /// selected. For example, FieldIndex 2 of 4 swaps rows 1 and 2, FieldIndex becomes 1 and
        /// the header reads "2/4".
        /// </summary>
        private void TableMoveUpCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Field.FieldIndex < 1) { return; }
            var grid = Field.Value as List<List<Field>>;
            if (grid is null) { return; }

            var backup = grid[Field.FieldIndex - 1];
            grid[Field.FieldIndex - 1] = grid[Field.FieldIndex];
            grid[Field.FieldIndex] = backup;

            // Value is assigned again after the in-place swap so the field is told its rows
            // changed.
            Field.Value = grid;
            Field.FieldIndex -= 1;
            UpdateTableHeader();
            UpdateTable();
        }
        #endregion

        #region Table field move down
        private void TableMoveDownCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Moving down needs a current row before the last. With FieldCount 0 the limit is -1,
            // so the command is disabled.
            e.CanExecute = Field != null && Field.FieldIndex < Field.FieldCount - 1;
        }

        /// <summary>
        /// Mirror of the move-up handler: swaps the current row with the next one and increments
        /// FieldIndex. For example, FieldIndex 0 of 3 swaps rows 0 and 1 and the header reads
        /// "2/3".
        /// </summary>
        private void TableMoveDownCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Field.FieldIndex >= Field.FieldCount - 1) { return; }
            var grid = Field.Value as List<List<Field>>;
            if (grid is null) { return; }

            var backup = grid[Field.FieldIndex + 1];
            grid[Field.FieldIndex + 1] = grid[Field.FieldIndex];
            grid[Field.FieldIndex] = backup;

            Field.Value = grid;
            Field.FieldIndex += 1;
            UpdateTableHeader();
            UpdateTable();
        }
        #endregion


        #region Table field go up
        private void PreviousLineCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Ctrl+Left, bound in Create, reaches this command; it is disabled on the first row.
            e.CanExecute = Field != null && Field.FieldIndex > 0;
        }
        /// <summary>
        /// Only the current row index changes. The header counter is redrawn and the grid is
        /// rebuilt for the newly selected row.
        /// </summary>
        private void PreviousLineCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Field.FieldIndex < 1) { return; }
            Field.FieldIndex -= 1;
            UpdateTableHeader();
            UpdateTable();
        }
        #endregion

        #region Table field go down
        private void NextLineCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled on the last row, or when the table has no rows.
            e.CanExecute = Field != null && Field.FieldIndex < Field.FieldCount - 1;
        }
        /// <summary>
        /// Moves to the next row and rebuilds the grid for it, the mirror of
        /// PreviousLineCmd_Executed.
        /// </summary>
        private void NextLineCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Field.FieldIndex >= Field.FieldCount - 1) { return; }
            Field.FieldIndex += 1;
            UpdateTableHeader();
            UpdateTable();

        }
        #endregion

        #region Table field insert before

        private void TableInsertBeforeCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Inserting before is disabled on the first row.
            e.CanExecute = Field != null && Field.FieldIndex > 0;
        }
        private void TableAddFieldCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Adding a row only requires a table field.
            e.CanExecute = Field != null;
        }

        /// <summary>
        /// Inserts a new row before the current one by appending it and then moving it into place.
        /// The index is captured before AddFields because the current row position is needed
        /// afterwards.
        /// </summary>
        private void TableInsertBeforeCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Field.FieldIndex < 1) { return; }
            var index = Field.FieldIndex;
            Field.AddFields();

            // swap last items
            var grid = Field.Value as List<List<Field>>; if (grid is null) { return; }
            // The row at FieldIndex after AddFields is inserted at the captured index, and then
            // the last entry is dropped. With rows A B C D, index 2 and an appended E that
            // FieldIndex points to, the steps give A B E C D E and then A B E C D.
            grid.Insert(index, grid[Field.FieldIndex]);
            grid.RemoveAt(grid.Count-1);

            Field.Value = grid;
            // Selects the newly inserted row, which now sits at the captured index.
            Field.FieldIndex = index;
            UpdateTableHeader();
            UpdateTable();
        }
        #endregion

        #region Table field insert after

        private void TableInsertAfterCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Inserting after is allowed on any row, including the last.
            e.CanExecute = Field != null;
        }
        /// <summary>
        /// On the last row a plain append already places the new row after the current one.
        /// Otherwise the appended row is moved up to FieldIndex+1.
        /// </summary>
        private void TableInsertAfterCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Field.FieldIndex == Field.FieldCount - 1)
            {
                Field.AddFields();
            }
            else
            {
                var index = Field.FieldIndex+1;
                Field.AddFields();

                // swap last items
                var grid = Field.Value as List<List<Field>>;
                if (grid != null)
                {
                    // For rows A B C with FieldIndex 0, the target index is 1. An appended D is
                    // inserted there and the trailing copy removed, so A D B C D becomes A D B C.
                    grid.Insert(index, grid[Field.FieldIndex]);
                    grid.RemoveAt(grid.Count - 1);
                }

                Field.Value = grid;
                Field.FieldIndex = index;
            }

            UpdateTableHeader();
            UpdateTable();
        }
        #endregion

        #region Table field delete

        private void TableDeleteFieldCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // A missing table field leaves CanExecute at its default of false.
            if (Field == null) { return; }
            e.CanExecute = Field.FieldCount > 0;
        }

        private void TableDeleteFieldCmd_Executed(object sender, RoutedEventArgs e)
        {
            // Deletes rows through the table field. If that leaves no rows, an empty one is
            // appended so the table always shows at least one line.
            Field.DeleteFields();
            if (Field.FieldCount == 0)
            {
                Field.AddFields();
            }
        }

        private void TableToolsButton_Click(object sender, RoutedEventArgs e)
        {
            // The table tools menu opens anchored to this fieldset rather than to the button that
            // was clicked.
            TableToolsMenu.PlacementTarget = this;
            TableToolsMenu.IsOpen = true;
        }

        #endregion

        #region Assign

        /// <summary>
        /// Writes a zone's value into the focused field without advancing focus. With no focused
        /// field, the user gets a message box instead. The command parameter is cast directly to
        /// Zone.
        /// </summary>
        public void OnAssignValue(object sender, ExecutedRoutedEventArgs e)
        {
            var field = FocusedField;
            if (field == null)
            {
                CMessageBox.Show(Babl.GetString("SelectField"), "", eMessageBoxButton.OK, eMessageBoxImage.Error);
                return;
            }
            var zone = (Zone) e.Parameter;
            SetField(field, zone.Value, false);
        }

        public static void OnStaticAssignValue(object sender, ExecutedRoutedEventArgs e)
        {
            // Sends the command to the fieldset that last had focus, and does nothing when there
            // is none.
            Current?.OnAssignValue(sender, e);
        }

        /// <summary>
        /// Appends to the focused field's current text. With no focused field the combined string
        /// is just the new text, which SetValue then ignores.
        /// </summary>
        public void AppendValue(string text)
        {
            SetValue(FocusedField?.ValueAsString + text);
        }

        /// <summary>
        /// Ignored while the fieldset is hidden or the focused field is not editable. The value is
        /// written with select-all and no advance, and a date field's editor is then given focus.
        /// </summary>
        public void SetValue(string text)
        {
            if (!IsVisible) { return; }

            var field = FocusedField;
            if (field == null || !field.IsEditable) { return; }

            SetField(field, text, false, true, false);

            FocusDateTimeField(field);
        }

        #endregion

        #region Set focus

        /// <summary>
        /// Focuses the first field, in collection order, that is both editable and invalid. Returns
        /// false when there is none so the caller can fall back to FocusFirst.
        /// </summary>
        private bool FocusFirstInvalid()
        {
            if (_fields == null) { return false; }
            var field = _fields.FirstOrDefault(f => f.IsEditable && !f.IsValid);
            if (field == null) { return false; }

            FocusField(field);

            return true;
        }

        private void FocusFirst()
        {
            // Takes the first entry of the controls dictionary, so there is nothing to focus
            // before Create has added any editors.
            if (!controls.Any()) { return; }
            var pair = controls.First();
            FocusItem(pair.Value, pair.Key);
        }

        //
        // Summary:
        //     Responds to the System.Windows.UIElement.MouseDown event.
        //
        // Parameters:
        //   e:
        //     The event data.

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // A click on a fieldset that has editors but no focused field picks the first invalid
            // field, or failing that the first editor. Otherwise the fieldset only takes keyboard
            // focus itself.
            if (FocusedField == null && controls.Any())
            {
                if (!FocusFirstInvalid()) { FocusFirst(); }
            }
            else { Focus(); }
        }

        #endregion

        #region Key down

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While input is disabled for all fieldsets, every key is swallowed before any other
            // handling.
            if (IsInputDisabled)
            {
                e.Handled = true;
                return;
            }

            if (FocusedItem == null) { return; }

            //
            // Touche entrée
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Enter first writes the control's contents into its field and revalidates, so
                // navigation starts from the committed value.
                Validate(FocusedItem);

                if (SystemVariables.VelvaNia())
                {
                    if (FocusedField != null && !FocusedField.Descriptor.IsReadOnly)
                    {
                        // In VelvaNia mode, Enter on an editable field that was invalid when
                        // focused overrules its validation.
                        if (!_wasValid) { FocusedField.OverruleValidation(); }
                    }
                }

                // Moves to the next field after validation, which NextField carries out here.
                NavigationCommands.NextField.Execute(null);

                if (GlobalContext.Instance.IsPreScanning)
                {
                    // On voudrait bien ne pas laisser filtrer l'enter non plus mais la prescan
                    // plante lors de la capture d'une zone donc il faut la traiter au niveau du FieldSetUI.. (enfin un truc comme ca)
                    // Toutefois il ne faut pas prendre l'évènement trop tot sinon le textbox gère l'enter..
                    base.OnKeyDown(e);
                }
                else
                {
                    e.Handled = !GlobalContext.Instance.IsPreScanning;
                }
                return;
            }

            // Plain Tab and Shift+Tab are handled by OnTab. Ctrl+Tab, and any Tab during pre-scan,
            // go to the base handler instead.
            if (e.Key == Key.Tab && !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl) && !GlobalContext.Instance.IsPreScanning)
            {
                OnTab();
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Swallows keys pressed while Alt is held, which WPF reports as Key.System, except Alt
        /// with an arrow key. Those pass through so the Alt+Left and Alt+Right bindings added in
        /// Create can move table rows.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.System))
            {
                if (Keyboard.IsKeyDown(Key.Left) || Keyboard.IsKeyDown(Key.Right) ||
                    Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Up))
                {
                    return;
                }
                e.Handled = true;
            }
        }

        #endregion 
        #region Field changed

        /// <summary>
        /// Reacts to a shown field's FieldCount, FieldIndex, Value and ValueAsString changes and
        /// ignores every other property. Changes arriving during a rebuild or a drag are dropped.
        /// </summary>
        private void FieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isRefreshing || SimpleDragHelper.IsDragging) { return; }

            var fname = e.PropertyName;
            bool isFieldCount = fname.Equals(nameof(Field.FieldCount));
            bool isIndexOrRow = fname.Equals(nameof(Field.FieldIndex));
            bool isValue = fname.Equals(nameof(Field.Value)) || fname.Equals(nameof(Field.ValueAsString));

            if (!isFieldCount && !isIndexOrRow && !isValue) { return; }

            // The flag is restored in the finally block, so the early returns below still leave it
            // as it was.
            bool wasRefreshing = isRefreshing;
            try
            {
                isRefreshing = true;
                // A row-count change rebuilds the table synchronously. Because FieldCount is not a
                // value change, the else branch below also queues a second UpdateTable.
                if (isFieldCount)
                {
                    UpdateTable();
                    UpdateTableHeader();
                }

                // While the static IsScanning flag is set, value changes do not trigger validation
                // or control refreshes.
                if (IsScanning) { return; }

                if (isValue)
                {
                    UpdateTableInvalidLine();
                    var f = sender as Field;
                    if (f is null) { return; }
                    // Value and ValueAsString are both treated as value changes, so one edit that
                    // raises both would otherwise validate twice. A repeat for the same field with
                    // the same text is skipped.
                    if ((_lastField == f) && (_lastValue == f.ValueAsString)) { return; }

                    _lastField = f;
                    _lastValue = f.ValueAsString;

                    // The node to validate comes from the first entry of the current undo change
                    // set when that entry is a node property change; otherwise this control's own
                    // node is used.
                    Node node = null;
                    var cc = UndoManager.CurrentChange as ChangeCollection;
                    if (cc != null && cc.Any())
                    {
                        var c = cc.FirstOrDefault() as NodePropertyChange;
                        if (c != null) { node = c.Node; }
                    }
                    if (node == null) { node = Node; }

                    if (node != null)
                    {
                        // Validation and the control refresh are queued on the dispatcher, so they
                        // run after this notification returns and after the finally block has
                        // reset isRefreshing.
                        Dispatcher.BeginInvoke(() =>
                        {
                            node.Validate(false);
                            Update(f, false);
                        });
                    }
                }
                else
                {
                    // A FieldIndex change, or the extra call after a FieldCount change, rebuilds
                    // the table through the dispatcher instead of inside the notification.
                    Dispatcher.BeginInvoke(UpdateTable);
                }
            }
            finally
            {
                isRefreshing = wasRefreshing;
            }
        }

        private void OnFieldsChanged(object sender)
        {
            // Any change to the item's field collection rebuilds the whole grid from the node.
            Refresh();
        }

        private void OnFieldsDefinitionChanged(object sender)
        {
            // The FieldDescriptorValue property was changed and it's a change we would have done ourselves ReadValues() is not useful here
            // It's currently from the Variable formula field descriptor connected to the CaptureEngine value for example
            // So we need to do things that are normally done when this property is changed so it can be re-applied because it will be cleared for it's new value
            if (!CheckAccess())
            {
                // From a non-UI thread the rebuild is queued asynchronously, so the caller does
                // not wait for it.
                Dispatcher.BeginInvoke(ReadAndRefresh);
                return;
            }
            ReadAndRefresh();

        }

        /// <summary>
        /// Control contents are read into the fields before the rebuild, so edits not yet committed
        /// are not lost when Create reloads the editors from the fields.
        /// </summary>
        private void ReadAndRefresh()
        {
            ReadValues();
            Refresh();
        }

        /// <summary>
        /// Applies the type chosen in the selector to the item and then broadcasts
        /// "indexingTypeChanged" with the item's node. Selections made during a rebuild, empty
        /// selections and a missing item are ignored.
        /// </summary>
        private void OnIndexingTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = FieldsSource;
            if (isRefreshing || e.AddedItems.Count == 0 || item == null) { return; }
            var value = e.AddedItems[0] as IndexingType;

            // A selected entry that is not an IndexingType leaves the item's type unchanged, but
            // the broadcast below is still sent.
            if (value != null) { item.IndexingType = value; }
            GlobalContext.SendEvent("indexingTypeChanged", item.Node);

        }

        private void item_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right-click on a label opens the tools menu with that label focused, so the menu's
            // commands act on its field.
            var item = sender as Control;
            ShowToolsMenu(item);
        }

        /// <summary>
        /// The tooltip content is built fresh each time it opens, from the field bound to the
        /// hovered control. A DateControl whose popup is open is left as it is.
        /// </summary>
        private void OnToolTipOpening(object sender, ToolTipEventArgs e)
        {
            var item = (Control) sender;
            if (item is DateControl && ((item as DateControl).IsOpen)) { return; }

            var field = GetField(item);
            item.ToolTip = CreateToolTip(field);
        }

        /// <summary>
        /// Builds a stack of texts for a tooltip. It shows the description, or the display name
        /// when there is none, then a cropped image of the field's captured location when one is
        /// available, then the value for non-wide-string fields, and finally any error message in
        /// dark red.
        /// </summary>
        private ToolTip CreateToolTip(Field field)
        {
            if (field == null) { return null; }
            var descriptor = field.Descriptor;
            string text = descriptor.HasDescription ? descriptor.Description : descriptor.DisplayName;

            var stackPanel = new StackPanel();
            var textBlock1 = new TextBlock { Text = text, HorizontalAlignment = HorizontalAlignment.Center };
            stackPanel.Children.Add(textBlock1);

            var location = field.Location;
            if (location != Int32Rect.Empty)
            {
                BitmapSource image = GetImage(field);
                if (image != null)
                {
                    // The location is rescaled using the image's vertical DPI against 100. The
                    // crop is added only when the rescaled rectangle lies wholly inside the
                    // bitmap's pixel size, so CroppedBitmap never receives a rectangle outside the
                    // image.
                    location = location.GetScaled((int) image.DpiY, 100);
                    if (location.X >= 0 && location.Y >= 0 &&
                        location.X + location.Width <= image.PixelWidth &&
                        location.Y + location.Height <= image.PixelHeight)
                    {
                        stackPanel.Children.Add(new TextBlock { Text = "", Height = 10 });
                        stackPanel.Children.Add(new System.Windows.Controls.Image
                        {
                            Source = new CroppedBitmap(image, location)
                        });
                    }
                }
            }
            if (descriptor.Type.BaseType != BaseType.WideString)
            {
                string value = field.ValueAsString;
                // An empty value shows the string looked up under Unrecognized, so the tooltip
                // never has a blank value line.
                if (string.IsNullOrEmpty(value)) { value = Babl.GetString("Unrecognized"); }

                var textBlock2 = new TextBlock
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Text = value
                };
                stackPanel.Children.Add(textBlock2);
            }
            string errorMessage = CreateErrorMessage(field);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                var textBlock3 = new TextBlock
                {
                    Margin = margin,
                    Text = errorMessage,
                    Foreground = Brushes.DarkRed,
                    HorizontalAlignment = HorizontalAlignment.Center
                };
                stackPanel.Children.Add(textBlock3);
            }

            var toolTip = new ToolTip
            {
                Style = null,
                Content = stackPanel,
                Background = Brushes.White,
                BorderThickness = new Thickness(1),
                BorderBrush = Application.Current.TryFindResource("TextBoxSelectedBorderColor") as Brush,
                UseLayoutRounding = true,
                HasDropShadow = false
            };
            return toolTip;
        }

        /// <summary>
        /// Returns the field's own error message when it has one. Otherwise, for an invalid field,
        /// it returns a project parameter keyed by group, field name and interface language,
        /// falling back to a key without the group. A valid field with no message gets an empty
        /// string.
        /// </summary>
        private static string CreateErrorMessage(Field field)
        {
            if (field == null) { return string.Empty; }
            if (!string.IsNullOrEmpty(field.ErrorMessage)) { return field.ErrorMessage; }

            if (!field.IsValid)
            {
                if (Project.Current != null && IPSxGlobal.Instance.InterfaceCulture != null)
                {
                    // Extraction des paramètres projets Labels
                    var lang = IPSxGlobal.Instance.InterfaceCulture.TwoLetterISOLanguageName.ToUpper();

                    FieldDescriptor descriptor = field.ParentField != null ? field.ParentField.Descriptor : field.Descriptor;

                    if (descriptor?.Parent?.Parent != null)
                    {
                        string grpname = descriptor.Parent.Parent.DisplayName;
                        // The group comes from the parent field's descriptor for table rows, but
                        // the name always comes from the field's own descriptor. For a group
                        // "Invoice", a field "Total" and a French interface, the lookups are
                        // "Conditions.Invoice.Total[FR]" and then "Conditions.Total[FR]".
                        var pitem = Project.Current.Parameters.GetParameter("Conditions." + grpname
                                                                         + "." + field.Descriptor.Name + "[" + lang + "]");

                        if (string.IsNullOrEmpty(pitem?.Value))
                        {
                            // Recherche en générique.
                            pitem = Project.Current.Parameters.GetParameter(
                                "Conditions." + field.Descriptor.Name + "[" + lang + "]");
                        }

                        if (!string.IsNullOrEmpty(pitem?.Value)) { return pitem.Value; }
                    }

                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the field's own image, or else the first Image item found under the node, as a
        /// bitmap. It returns null when there is no node, no field or no image.
        /// </summary>
        private BitmapSource GetImage(Field field)
        {
            var node = Node;
            if (node == null || field == null) { return null; }
            if (this.IsSubChild)
            {
                // A nested table fieldset delegates to its nearest FieldsetUI ancestor, so the
                // image comes from the fieldset that holds the node.
                var parentsfieldset = RenvaVel.Helper.FindLogicalAncestor<FieldsetUI>(this);
                if (parentsfieldset != null)
                {
                    return parentsfieldset.GetImage(field);
                }
            }

            var image = field.Image ?? node.Find(ItemType.Image);
            if (image == null) { return null; }
            return (image.Item as IPSxCore.Image)?.GetBitmapSource();
        }

        #endregion

        #region Control events

        private void OnSetFocus(object sender, RoutedEventArgs e)
        {
            // Clicking a label button focuses the editor of the field bound to that label.
            var field = GetField(sender as FrameworkElement);
            FocusField(field);
        }

        private void ToolsMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
        }

        /// <summary>
        /// Typing into a text box removes its status icon and gives its width back. Text written
        /// during a rebuild leaves the icon in place.
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (isRefreshing) { return; }
            var item = sender as TextBox;
            RemoveIcon(item);
        }

        /// <summary>
        /// The status icon is stored in the control's Tag. Removing it restores the column span: 4
        /// for a wide-string nested fieldset, or 2 for a value editor that reclaims the icon
        /// column.
        /// </summary>
        private void RemoveIcon(Control item)
        {
            var image = item.Tag as System.Windows.Controls.Image;
            if (image == null) { return; }

            FieldsPanel.Children.Remove(image);
            item.Tag = null;

            var field = GetField(item);
            FieldDescriptor descriptor = null;
            if (field != null) { descriptor = field.Descriptor; }
            if ((descriptor != null) && ((descriptor.Type.BaseType == BaseType.WideString)))
            {
                Grid.SetColumnSpan(item, 4);
            }
            else
            {
                Grid.SetColumnSpan(item, 2);
            }
        }

        /// <summary>
        /// Adapter for ListControl, whose SelectionChanged event passes plain EventArgs. It
        /// forwards to OnSelectionChanged with the arguments cast to SelectionChangedEventArgs.
        /// </summary>
        private void SelectionChanged(object sender, EventArgs e)
        {
            OnSelectionChanged(sender, e as SelectionChangedEventArgs);
        }

        /// <summary>
        /// Writes a combo or list selection into the field straight away instead of waiting for
        /// focus loss. For a key/value pair the Key is stored; any other item is stored through
        /// ToString.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isRefreshing) { return; }

            var item = sender as ComboBox;
            if (e.AddedItems.Count == 0) { return; }
            var value = e.AddedItems[0];

            if (item.IsEditable) { item.Text = (value).ToString(); }

            // if sender is combobox with datasource, we must update binded field values.
            var field = GetField(item);
            // if the value is a key valuepair string and string, then use Key and Value !
            if (value is KeyValuePair<string, string>)
            {
                var pair = (KeyValuePair<string, string>) value;
                field?.SetUserValue(Node, pair.Key);
                item.SelectedItem = value;
            }
            else { field?.SetUserValue(Node, value.ToString()); }

            // Validation runs without ReadValue, because the field already holds the selected
            // value and reading the control again is not needed.
            Validate(item, false);
        }

        #endregion
        private void OnTab()
        {
            // Shift+Tab moves backward and plain Tab moves forward, both through the same
            // navigation commands that Enter uses.
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                NavigationCommands.PrevField.Execute(null);
                return;
            }
            NavigationCommands.NextField.Execute(null);
        }

        #region Grid create methods

        /// <summary>
        /// Fills the shared icon slots from application resources. FindResource throws if a key is
        /// missing. PrivateSet calls this only while the warning slot is still null.
        /// </summary>
        private static void LoadIcons()
        {
            Icons[Icon.Mandatory] = Application.Current.FindResource("MandatoryImage") as ImageSource;
            Icons[Icon.Warning] = Application.Current.FindResource("InvalidImage") as ImageSource;
        }

        /// <summary>
        /// Empties the grid and undoes everything Create attached. From another thread the call is
        /// queued asynchronously and returns immediately.
        /// </summary>
        private void Clear()
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(Clear);
                return;
            }
            // Forgetting the last field lets the first value change after a rebuild pass the
            // duplicate check in FieldPropertyChanged.
            _lastField = null;

            _rowCount = 0;
            _row = 0;
            _column = 0;
            // Two-column mode adds a second block of four columns at index 4. With 8 definitions,
            // removing 4 from index 4 leaves the base block, columns 0 to 3.
            if (FieldsPanel.ColumnDefinitions.Count > 4) { FieldsPanel.ColumnDefinitions.RemoveRange(4, 4); }

            // Handlers are detached from each old editor, so controls that are dropped here no
            // longer call back into this fieldset.
            foreach (var pair in controls)
            {
                var item = pair.Value;
                item.GotFocus -= OnGotFocus; // Event handler added when show actions popup

                // The event does not bubble on focus change inside the control, so need to bind to the Mouse enter event            
                var datePicker = item as DatePicker;
                if (datePicker != null)
                {
                    var textBox = datePicker.FindChild<TextBox>();
                    if (textBox != null) { textBox.GotFocus -= OnGotFocus; }
                }

                item.LostFocus -= OnValueLostFocus;

                var combo = item as ComboBox;
                if (combo != null) { combo.SelectionChanged -= OnSelectionChanged; }

                Field field = pair.Key;
                FieldDescriptor descriptor = null;
                if (field != null) { descriptor = field.Descriptor; }

                // For a wide-string field, the nested fieldset built for it is found in the
                // registry by its Field. It is removed and unregistered, and its field handlers
                // are detached, so the old nested instance no longer reacts to events.
                if ((descriptor != null) && (descriptor.Type.BaseType == BaseType.WideString))
                {
                    var fieldset = _fieldsets.FirstOrDefault(c => c.Field != null && c.Field == field);
                    if (fieldset != null)
                    {
                        _fieldsets.Remove(fieldset);
                        GlobalContext.Unregister(fieldset);

                        if (fieldset._fields != null)
                        {
                            foreach (var ff in fieldset._fields)
                            {
                                ff.PropertyChanged -= fieldset.FieldPropertyChanged;
                            }
                        }

                        field.PropertyChanged -= FieldPropertyChanged;
                        field.PropertyChanged -= fieldset.FieldPropertyChanged;
                    }
                }
                item.DataContext = null;
                item.ToolTip = null;
            }
            FieldsPanel.Children.Clear();
            FieldsPanel.RowDefinitions.Clear();

            // The first column, which holds the formula indicator, is 30 pixels wide in
            // single-column layout and collapsed to 0 in two-column layout.
            int labelSize = 30;
            if (IsTwoColumns) { labelSize = 0; }
            FieldsPanel.ColumnDefinitions[Column.Attached].Width = new GridLength(labelSize, GridUnitType.Pixel);

            controls.Clear();
        }


        /// <summary>
        /// Rebuilds the grid from the current fields. It sets up the table header, optionally adds
        /// the indexing-type selector row, picks an editor for each visible field, places labels
        /// and editors with AddRow, and hooks focus and property-change handlers. With no visible
        /// fields it only shows the type selector.
        /// </summary>
        public void Create()
        {
            Clear();
            if (SystemVariables.EnableDragAndDropOnFields && ToolTip == null)
            {
                ToolTip = Babl.GetString("ReorderFields");
            }
            var node = Node;
            if (Field == null)
            {
                // A top-level fieldset gives its label column automatic width in the shared size
                // group "Labels", so the label columns of grids in the same size scope line up.
                FieldsPanel.ColumnDefinitions[1].Width = new GridLength();
                FieldsPanel.ColumnDefinitions[1].SharedSizeGroup = "Labels";
            }

            // Drop to header create field
            SimpleDropHelper.SetIsDroppable(TableHeader, true);
            // Drops on the header go to OnDrop, which treats a drop on TableHeader as a request to
            // add a field.
            SimpleDropHelper.SetDropCallback(TableHeader, OnDrop);

            TableFieldName.Content = Field != null ? Field.Descriptor.Label : "";

            // The table row header is shown only in nested fieldsets, with the HasInvoiceAdv
            // feature and a LineItems project parameter of "Yes". For a read-only table field it
            // is also hidden when the table has no rows.
            var isMultiFields = IsSubChild && Feature.HasInvoiceAdv() && Project.Current.Parameters.FindParameter("LineItems", "Yes");
            // AccessDenied feature: Hide button/header table when field is read-only
            if (Field != null && Field.Descriptor.IsReadOnly)
            {
                var gridlist = Field.Value as List<List<Field>>;

                isMultiFields &= (gridlist != null) && (gridlist.Count != 0);
            }

            // The header row carrying the node's name is shown only on top-level fieldsets.
            TableHeader.Visibility = IsSubChild ? Visibility.Collapsed : Visibility.Visible;
            Name.DataContext = Node;

            TableFieldBorder.BorderThickness = isMultiFields ? new Thickness(0, 1, 0, 1) : new Thickness(0, 0, 0, 0);
            TableFieldBorder.Visibility = (IsSubChild && ! isMultiFields) ? Visibility.Collapsed : Visibility.Visible;

            TableFieldHeader.Visibility = isMultiFields ? Visibility.Visible : Visibility.Collapsed;
            TableToolsButton.Visibility = (Field != null && Field.Descriptor.IsReadOnly) ? Visibility.Collapsed : Visibility.Visible;

            UpdateTableHeader();

            // With no fields, or none visible, CreateDummy clears the grid again and shows only
            // the type selector.
            if (_fields == null || !_fields.HasVisible())
            {
                CreateDummy();
                return;
            }

            var timer = Log.Start("CreateFieldSet");

            // The flag stays set until the end of the build, so TextChanged, SelectionChanged and
            // focus events caused by filling the new editors are ignored.
            isRefreshing = true;
            showIndexingType = false;

            if (! IsSubChild && ! GlobalContext.Instance.IsPreScanning)
            {
                Field type;
                // The selector row is added only when the fields do not already contain an
                // editable or hidden field named like fieldType, compared case-insensitively. It
                // is added only on top-level fieldsets outside pre-scan.
                if (!_fields.TryFind(fieldType.Name, out type, StringComparison.CurrentCultureIgnoreCase) ||
                    (!type.IsEditable && !type.Descriptor.IsHidden))
                {
                    // The count stays 0 for node types other than batches and documents, so those
                    // never get the selector row.
                    int count = 0;
                    if ((node?.Item != null) && (Project.Current != null))
                    {
                        if (node.Item.Type == ItemType.Batch)
                        {
                            count = Project.Current.Batches.Count;
                        }

                        if (node.Item.Type == ItemType.Document)
                        {
                            count = Project.Current.Documents.Count;
                        }
                    }

                    // The selector appears only when the project has more than one batch, or more
                    // than one document.
                    if (count > 1)
                    {
                        AddRow();
                        CreateIndexingType();
                        showIndexingType = true;
                    }
                }
            }

            // first is decremented for each skipped field, so _row - first maps a grid row back to
            // a collection index. Without a selector row and with fields [A hidden, B], first
            // becomes -1 and B lands in row 0, giving index 1, which is B.
            int first = _row;
            foreach (var field in GetFields())
            {
                bool isHidden = field.Descriptor != null && field.Descriptor.IsHidden;
                // A matching external field, found by label, decides visibility and overrides the
                // descriptor's hidden flag.
                var externalField = node?.External?.Fields.FirstOrDefault(e => e.Label == field.Name);
                if (externalField != null) { isHidden = !externalField.IsVisible; }           

                if (field.IsDeleted || isHidden) 
                { 
                    first--; 
                    continue; 
                }
                    
                FieldDescriptor descriptor = field.Descriptor;

                Control content = null;
                // Multi-value fields and fields that edit external data use a list control, but
                // only when they have a data source. Without one they fall through to the
                // type-based choice below.
                if (descriptor.IsMultiValues || descriptor.IsEditExternalData)
                {
                    if (descriptor.HasDataSource) { content = CreateList(field); }
                }

                if (content == null)
                {
                    switch (descriptor.Type.BaseType)
                    {
                        case BaseType.Boolean:
                            content = CreateTrueFalse(field);
                            break;

                        case BaseType.DateTime:
                        case BaseType.DateTimeTz:
                            content = CreateDate(field);
                            break;

                        case BaseType.WideString:
                            var fieldset = CreateFieldset(field) as FieldsetUI;
                            GlobalContext.Register(fieldset);
                            content = fieldset;
                            break;

                        default:
                            if (descriptor.IsFormatted)
                            {
                                content = CreateRichTextBox(field);
                            }
                            else if (descriptor.IsReadOnlyValues && descriptor.HasDataSource)
                            {
                                content = CreateList(field);
                            }
                            else
                            {
                                // Read-only fields, and fields with neither history nor a data
                                // source, get a plain text box. Other fields get an editable
                                // values combo.
                                content = (descriptor.IsReadOnly || (!descriptor.HasHistory && !descriptor.HasDataSource))
                                          ? CreateTextBox(field)
                                          : CreateValuesCombo(field);
                            }
                            break;
                    }
                }

                if (content != null)
                {
                    // Every editor accepts drops, so a zone can be dropped directly onto the field
                    // it should fill.
                    SimpleDropHelper.SetIsDroppable(content, true);
                    SimpleDropHelper.SetDropCallback(content, OnDrop);
                    SimpleDropHelper.SetCanDropCallback(content, CanDrop);
                    content.IsHitTestVisible = true;

                    // Inside a table fieldset, Ctrl+Left and Ctrl+Right change the current row,
                    // and Alt+Left and Alt+Right move it. OnKeyDown(object, KeyEventArgs) lets
                    // these Alt+arrow keys through.
                    if (Field != null)
                    {
                        content.InputBindings.Add(new InputBinding(FieldsetCommands.PreviousLine,
                            new KeyGesture(Key.Left, ModifierKeys.Control, "Ctrl+" + Babl.GetString("Left"))));
                        content.InputBindings.Add(new InputBinding(FieldsetCommands.NextLine,
                            new KeyGesture(Key.Right, ModifierKeys.Control, "Ctrl+" + Babl.GetString("Right"))));

                        content.InputBindings.Add(new InputBinding(FieldsetCommands.TableMoveUp,
                            new KeyGesture(Key.Left, ModifierKeys.Alt, "Alt+" + Babl.GetString("Left"))));
                        content.InputBindings.Add(new InputBinding(FieldsetCommands.TableMoveDown,
                            new KeyGesture(Key.Right, ModifierKeys.Alt, "Alt+" + Babl.GetString("Right"))));
                    }

                    // When GetFields yields the same field twice, the first editor stays
                    // registered.
                    if (! controls.ContainsKey(field)) { controls.Add(field, content); }

                    AddRow();
                    // Wide-string fields get no row label, because their nested fieldset shows its
                    // own table header.
                    if (descriptor.Type.BaseType != BaseType.WideString)
                    {
                        // Label 
                        var label = CreateLabel(field, HorizontalAlignment.Left);
                        Grid.SetColumn(label, _column + Column.Label);
                        Grid.SetRow(label, _row);
                        FieldsPanel.Children.Add(label);
                    }

                    content.Margin = margin;
                    // WPF raises ToolTipOpening only when ToolTip is non-null. An empty ToolTip is
                    // set here so OnToolTipOpening can build the real content when the tooltip
                    // opens.
                    content.ToolTip = new ToolTip();
                    content.ToolTipOpening += OnToolTipOpening;
                    content.ToolTipClosing += OnToolTipClosing;
                    // Read-only or disabled editors still show their tooltip, so the field's
                    // description and error stay visible.
                    ToolTipService.SetShowOnDisabled(content, true);

                    var comboBox = content as ComboBox;
                    // Combo_Open handles F4 while a dropdown is opening.
                    if (comboBox != null) { comboBox.DropDownOpened += Combo_Open; }

                    // Content
                    if (descriptor.Type.BaseType == BaseType.WideString)
                    {
                        // A nested fieldset spans all four columns of its block; other editors sit
                        // in the value column.
                        Grid.SetColumn(content, _column);
                        Grid.SetColumnSpan(content, 4);
                    }
                    else { Grid.SetColumn(content, _column + Column.Value); }

                    Grid.SetRow(content, _row);

                    // An exception while adding the editor is logged and the build goes on with
                    // the remaining fields.
                    try { FieldsPanel.Children.Add(content); }
                    catch (Exception ex) { Log.TraceException(ex); }
                    content.DataContext = field;

                    // Removing the handler before adding it keeps exactly one subscription per
                    // field across repeated rebuilds.
                    field.PropertyChanged -= FieldPropertyChanged;
                    field.PropertyChanged += FieldPropertyChanged;

                    int i = _row - first;

                    // The formula indicator and the wider span apply only when the field at the
                    // mapped collection index has no rows of its own.
                    if (_fields != null && i < _fields.Count 
                        && _fields[i] != null && _fields[i].FieldCount == 0)
                    {
                        // Attachment
                        if (attachImageSource != null)
                        {
                            var image = new System.Windows.Controls.Image();
                            image.Source = attachImageSource;
                            image.Width = 18;
                            // The indicator's visibility is bound one-way to the descriptor's
                            // HasFormula, so it appears or disappears when a formula is set, for
                            // example by OnDrop.
                            Binding bindingHasFormula = new Binding(nameof(FieldDescriptor.HasFormula))
                            {
                                Source = field.Descriptor,
                                Converter = new BooleanToVisibilityConverter(),
                                Mode = BindingMode.OneWay, 
                                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.LostFocus,
                            };
                            image.SetBinding(UIElement.VisibilityProperty, bindingHasFormula);
                            Grid.SetColumn(image, _column);
                            Grid.SetRow(image, _row);
                            FieldsPanel.Children.Add(image);
                        }

                        // Without a status icon, the editor also covers the icon column.
                        if (descriptor.Type.BaseType != BaseType.WideString)
                        { Grid.SetColumnSpan(content, 2); }
                    }
                }
            }

            // Focus handlers are attached in a second pass after all editors exist. Clear detaches
            // the same handlers on the next rebuild.
            foreach (var pair in controls)
            {
                var item = pair.Value;
                item.GotFocus += OnGotFocus; // Event handler added when show actions popup

                // The event does not bubble on focus change inside the control, so need to bind to the Mouse enter event
                var datePicker = item as DatePicker;
                if (datePicker != null)
                {
                    // A DatePicker's inner text box exists only once its template is applied, so
                    // the handler is attached on Loaded instead of here.
                    datePicker.Loaded += (object o, RoutedEventArgs e) =>
                    {
                        var textBox = datePicker.FindChild<TextBox>();
                        if (textBox != null) { textBox.GotFocus += OnGotFocus; }
                    };
                }
                item.LostFocus += OnValueLostFocus;
            }
            // Listening to the table field itself means FieldCount and FieldIndex changes rebuild
            // this nested grid.
            if (Field != null)
            {
                Field.PropertyChanged -= FieldPropertyChanged;
                Field.PropertyChanged += FieldPropertyChanged;
            }

            isRefreshing = false;
            // During pre-scan the first editor is focused at once, so keyboard entry can start
            // without a click.
            if (GlobalContext.Instance.IsPreScanning) { FocusFirst(); }
            Log.Stop(timer);
        }

        /// <summary>
        /// Clearing the content means nothing from the last tooltip stays attached, and the next
        /// opening builds new content. Open DateControls are left alone, as when the tooltip opens.
        /// </summary>
        private void OnToolTipClosing(object sender, ToolTipEventArgs e)
        {
            var item = (Control) sender;
            if ((item is DateControl) && ((item as DateControl).IsOpen)) { return; }
            var toolTip = item.ToolTip as ToolTip;

            if (toolTip != null) { toolTip.Content = null; }
        }

        /// <summary>
        /// F4 normally toggles a WPF ComboBox. If F4 is held while a dropdown opens, the dropdown
        /// is closed again and an F4 key-down is raised on the main window instead, so window-level
        /// F4 handling still runs.
        /// </summary>
        private void Combo_Open(object sender, EventArgs e)
        {
            if (sender is System.Windows.Controls.ComboBox)
            {
                if ((Keyboard.GetKeyStates(System.Windows.Input.Key.F4) & KeyStates.Down) > 0)
                {
                    (sender as System.Windows.Controls.ComboBox).IsDropDownOpen = false;
                    System.Windows.Application.Current.MainWindow.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(this), 0, Key.F4) { RoutedEvent = Keyboard.KeyDownEvent });
                }
            }
        }

        /// <summary>
        /// Builds a nested table fieldset for a wide-string field and fills it at once. Its drops
        /// are routed to this fieldset's handlers, and it is not a separate focus scope, so focus
        /// inside it belongs to the parent's scope.
        /// </summary>
        private FrameworkElement CreateFieldset(Field field)
        {
            var fieldset = new FieldsetUI(field) { IsSubChild = true };
            SimpleDropHelper.SetDropCallback(fieldset, OnDrop);
            SimpleDropHelper.SetCanDropCallback(fieldset, CanDrop);
            System.Windows.Input.FocusManager.SetIsFocusScope(fieldset, false);
            fieldset.Create();
            return fieldset;
        }

        /// <summary>
        /// Creates the label for a field. The text comes from the descriptor or from a project
        /// parameter override. Table-row labels become plain Labels unless HasActionsPopup is set;
        /// all other labels are buttons that focus their field when clicked.
        /// </summary>
        private FrameworkElement CreateLabel(Field field, HorizontalAlignment alignment = HorizontalAlignment.Right)
        {
            FrameworkElement label;

            var descriptor = field.Descriptor;
            // isMultilabel is false only for rows inside a table, meaning fields whose parent
            // field is a wide string.
            var isMultilabel = ((field.ParentField?.Descriptor == null) || (field.ParentField.Descriptor.Type.BaseType != BaseType.WideString));

            string label2Show = descriptor.Label;

            #region Custom Label 
            if (Project.Current != null && IPSxGlobal.Instance.InterfaceCulture != null)
            {
                // Extraction des paramètres projets Labels
                var lang = IPSxGlobal.Instance.InterfaceCulture.TwoLetterISOLanguageName.ToUpper();

                FieldDescriptor descriptor_parent = field.ParentField != null ? field.ParentField.Descriptor : field.Descriptor;

                if (descriptor_parent?.Parent?.Parent != null)
                {
                    string grpname = descriptor_parent.Parent.Parent.DisplayName;
                    // The override is looked up under three keys in turn. For a group "Invoice", a
                    // field "Total" and an English interface, these are
                    // "Labels.Invoice.Total[EN]", then "Labels.Total[EN]", then
                    // "Invoice.Total[EN]".
                    var pitem = Project.Current.Parameters.GetParameter("Labels." + grpname
                                                                     + "." + descriptor.Name + "[" + lang + "]");

                    if (string.IsNullOrEmpty(pitem?.Value))
                    {
                        // Recherche en générique.
                        pitem = Project.Current.Parameters.GetParameter("Labels." + descriptor.Name + "[" + lang + "]");
                    }

                    if (string.IsNullOrEmpty(pitem?.Value))
                    {
                        // Recherche par nom de groupe dans document.
                        pitem = Project.Current.Parameters.GetParameter(grpname
                                                                     + "." + descriptor.Name + "[" + lang + "]");
                    }

                    if (!string.IsNullOrEmpty(pitem?.Value))
                    {
                        label2Show = pitem.Value;
                    }
                }
            }
            #endregion

            // WPF treats a single underscore in Label or Button content as an access-key marker.
            // Doubling it keeps underscores visible, so "VAT_Rate" shows as typed.
            if (!string.IsNullOrEmpty(label2Show)) { label2Show = label2Show.Replace("_", "__"); }

            if (!isMultilabel && !HasActionsPopup)
            {
                label = new Label
                {
                    DataContext = field,
                    Content = label2Show,
                    ToolTip = new ToolTip(),
                    Style = this.FindResource("LabelStyleSupp") as Style,
                    HorizontalAlignment = alignment
                };
            }
            else
            {
                var button = new Button
                {
                    DataContext = field,
                    Content = label2Show,
                    ToolTip = new ToolTip(),
                    IsTabStop = false,
                    HorizontalContentAlignment = HorizontalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    Style = draggableLabelStyle
                };
                button.Click += OnSetFocus;
                label = button;
            }
            // The ToolTip is also kept in Tag, so a label has the same tooltip hooks as the
            // editors.
            label.Tag = label.ToolTip;
            label.ToolTipOpening += OnToolTipOpening;
            label.ToolTipClosing += OnToolTipClosing;
            label.VerticalAlignment = VerticalAlignment.Center;
            // Only labels of non-table fields can be dragged to reorder, and only when field
            // drag-and-drop is enabled.
            if (SystemVariables.EnableDragAndDropOnFields && isMultilabel)
            {
                SimpleDragHelper.SetIsDraggable(label, true);
                SimpleDragHelper.SetCancelCallback(label, OnCancelDrop);
                SimpleDropHelper.SetIsDroppable(label, true);
                SimpleDropHelper.SetDropCallback(label, OnDrop);
                SimpleDropHelper.SetCanDropCallback(label, CanDrop);
            }
            // Nested fieldsets do not attach the tools menu to their labels.
            if (!IsSubChild)
            {
                label.ContextMenu = ToolsMenu;
                label.MouseRightButtonDown -= item_MouseRightButtonDown;
                label.MouseRightButtonDown += item_MouseRightButtonDown;
            }
            label.Margin = new Thickness(0, 0, 10, 0);
            // Labels of non-editable fields are disabled, which also disables the focusing button.
            label.IsEnabled = field.IsEditable;
            return label;
        }

        /// <summary>
        /// Builds a dotted automation id from the chain of parent fields. For a row field "Qty" in
        /// a table "Lines" whose descriptor's parent's parent is named "Invoice", the id is
        /// "Invoice.Lines.Qty". A descriptor with no parent gives just its name.
        /// </summary>
        private string GetAutomationId(Field field)
        {
            if (field.ParentField != null) 
            { return GetAutomationId(field.ParentField) + "." + field.Descriptor.Name; }

            if (field.Descriptor.Parent == null) { return  field.Descriptor.Name; }
            
            return field.Descriptor.Parent.Parent.DisplayName + "." + field.Descriptor.Name;
        }
        /// <summary>
        /// The automation name reflects the field's validity when the control is created, as
        /// "valid" or "invalid".
        /// </summary>
        private string GetAutomationName(Field field)
        {
            if (!field.IsValid) { return "invalid"; }
            return "valid";

        }
        /// <summary>
        /// The rich text box starts with an empty FlowDocument; the field's value is not loaded
        /// into it here.
        /// </summary>
        private RichTextBox CreateRichTextBox(Field field)
        {
            var item = new RichTextBox
            {
                DataContext = field
            };
            item.SetValue(AutomationProperties.NameProperty, GetAutomationName(field));
            item.SetValue(AutomationProperties.AutomationIdProperty, GetAutomationId(field));

            item.Document = new FlowDocument();
            return item;
        }

        /// <summary>
        /// Creates the editor for plain text fields. Multi-line values are stored with ';'
        /// separators, shown here as line breaks. Read-only fields are skipped by Tab.
        /// </summary>
        private TextBox CreateTextBox(Field field)
        {
            FieldDescriptor descriptor = field.Descriptor;
            var item = new TextBox
            {
                DataContext = field,
                Style = textBoxStyle
            };
            item.SetValue(AutomationProperties.NameProperty, GetAutomationName(field));
            item.SetValue(AutomationProperties.AutomationIdProperty, GetAutomationId(field));

            if (descriptor.IsReadOnly)
            {
                item.IsReadOnly = true;
                item.IsTabStop = false;
            }

            if (field.HasValue)
            {
                string value = field.ValueAsString;
                // A stored "a;b" is shown on two lines as "a" and "b". ReadValue turns the line
                // breaks back into ';'.
                if (descriptor.IsMultiLines) { value = value.Replace(";", Environment.NewLine); }
                if (IsSelectingText) { item.SelectedText = value; }
                else
                {
                    item.Text = value;
                    // After keydown character possibility of a breakline, we need to set the caret at the end,
                    // else, when text field already has focus, caret goes al the beginning of the text field.
                    if (IsCaretAtEnd)
                    {
                        // The caret goes to the end of the inserted value, so typing continues
                        // after it.
                        item.CaretIndex = value.Length;
                    }
                }

                if (descriptor.IsRightAligned) { item.TextAlignment = TextAlignment.Right; }
                // Red text is applied only when the field has a value that is negative and the
                // descriptor asks for it. Update and ReadValue reset it later.
                if (descriptor.IsNegativeInRed && field.IsNegative) { item.Foreground = Brushes.Red; }
            }
            item.AcceptsTab = IsAcceptingTab;

            if (descriptor.IsMultiLines)
            {
                item.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                item.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                item.AcceptsReturn = true;
            }
            else
            {
                // A single-line box is limited to 29.6 units scaled by the system's vertical
                // factor.
                item.MaxHeight = 29.6 * SystemVariables.ScaleFactorY;
                item.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }

            // More visible lines override that limit, unscaled, at 29.6 plus 20 per extra line.
            // For example, 3 lines give 69.6.
            if (descriptor.VisibleLines > 1) { item.MaxHeight = 29.6 + ((descriptor.VisibleLines - 1) * 20); }

            item.TextChanged += OnTextChanged;
            return item;
        }

        /// <summary>
        /// The list control is bound to its field. Its selection changes go through the
        /// SelectionChanged adapter into OnSelectionChanged.
        /// </summary>
        private ListControl CreateList(Field field)
        {
            var list = new ListControl(field) { DataContext = field };
            list.SelectionChanged += SelectionChanged;
            list.SetValue(AutomationProperties.NameProperty, GetAutomationName(field));
            list.SetValue(AutomationProperties.AutomationIdProperty, GetAutomationId(field));

            return list;
        }

        private DateControl CreateDate(Field field)
        {
            // The date control gets the node and the field, and starts from the field's string
            // value rather than from a parsed date.
            var date = new DateControl
            {
                DataContext = field,
                Field = field,
                Node = Node,
                SelectedText = field.ValueAsString
            };
            date.SetValue(AutomationProperties.NameProperty, GetAutomationName(field));
            date.SetValue(AutomationProperties.AutomationIdProperty, GetAutomationId(field));
            return date;
        }

        /// <summary>
        /// Read-only booleans show the text "True" or "False" in a text box. Editable ones get a
        /// combo with True at index 0 and False at index 1, the order that ReadValue and Update
        /// rely on. A field with no value starts with nothing selected.
        /// </summary>
        private Control CreateTrueFalse(Field field)
        {
            if (field.Descriptor.IsReadOnly)
            {
                var item = new TextBox();
                item.SetValue(AutomationProperties.NameProperty, GetAutomationName(field));
                item.SetValue(AutomationProperties.AutomationIdProperty, GetAutomationId(field));

                item.Style = textBoxStyle;
                item.IsTabStop = false;
                item.IsReadOnly = true;
                item.IsReadOnly = true;
                item.Text = field.ValueAsBool ? bool.TrueString : bool.FalseString;
                return item;
            }

            var combo = new ComboBox
            {
                Style = comboStyle,
                DataContext = field,
                VerticalContentAlignment = VerticalAlignment.Top
            };
            combo.SetValue(AutomationProperties.NameProperty, GetAutomationName(field));
            combo.SetValue(AutomationProperties.AutomationIdProperty, GetAutomationId(field));

            combo.Items.Add(bool.TrueString);
            combo.Items.Add(bool.FalseString);
            if (field.HasValue) { combo.SelectedIndex = field.ValueAsBool ? 0 : 1; }

            return combo;
        }

        /// <summary>
        /// Builds the combo for fields with history or a data source. UpdateValues refreshes the
        /// field's value list before the descriptor's values are read.
        /// </summary>
        private ComboBox CreateValuesCombo(Field field)
        {
            field.UpdateValues();
            FieldDescriptor descriptor = field.Descriptor;
            var values = descriptor.GetValues();
            var combo = new ComboBox
            {
                Style = comboStyle,
                DataContext = field,
                VerticalContentAlignment = VerticalAlignment.Top
            };
            
            combo.SetValue(AutomationProperties.NameProperty, GetAutomationName(field));
            combo.SetValue(AutomationProperties.AutomationIdProperty, GetAutomationId(field));

            // Here we want the string value. Design Screen will display the key value pair when KeyValuePairValue is set.            
            combo.MaxDropDownHeight = 200;
            if (descriptor.HasHistory || descriptor.HasDataSource) { combo.IsEditable = !descriptor.IsReadOnlyValues; }
            combo.ItemsSource = values;
            combo.SelectedItem = field.ValueAsString;
            combo.Text = field.ValueAsString;

            // With key/value pairs, the combo shows each pair's Value and selects by Key. The pair
            // whose Key equals the stored string is selected; if none matches, the stored key is
            // shown as raw text.
            if (field.Descriptor.HasKeyValuePairs)
            {
                combo.DisplayMemberPath = "Value";
                combo.SelectedValuePath = "Key";
                if (field.HasValue)
                {
                    bool pairfound = false;
                    foreach(KeyValuePair<string, string> pair in values)
                    {
                        if (pair.Key == field.ValueAsString )
                        {
                            combo.SelectedItem = pair;
                            pairfound = true;
                            break;
                        }
                    }
                    if (!pairfound)
                    {
                        // In this case we should not find the display string (dsiplay value)
                        // We got the key value but it's not the kown value.
                        combo.Text = field.ValueAsString;
                    }
                }
            }
            // The handler is attached only after the initial selection is set, so loading the
            // current value is not written back as a user choice.
            combo.SelectionChanged += OnSelectionChanged;
            combo.IsReadOnly = descriptor.IsReadOnly;
            combo.IsEditable = !descriptor.IsReadOnlyValues;

            return combo;
        }

        /// <summary>
        /// Adds the batch or document type selector to the current row. It is skipped in VelvaNia
        /// mode and when only one batch or document exists.
        /// </summary>
        private void CreateIndexingType()
        {
            if (SystemVariables.VelvaNia()) { return; }
            if (Node?.Item == null) { return; }

            // The synthetic type field holds the current indexing type, so its label and the
            // selector show the same value.
            fieldType.Value = IndexingType;
            IPSxCore.IndexingTypeCollection types = null;

            if (Node.Item.Type == ItemType.Batch)
            {
                if ((Project.Current != null) && (Project.Current.Batches.Count == 1)) { return; }
                types = TypesContext.BatchTypes;
            }

            if (Node.Item.Type == ItemType.Document)
            {
                if ((Project.Current != null) && (Project.Current.Documents.Count == 1)) { return; }
                types = TypesContext.DocumentTypes;
            }

            if (types == null) { return; }
            // When there is more than one type, the first is named "default" (case-insensitive)
            // and the item uses another type, the default entry is left out of the list. For
            // example, types [default, A, B] on an item typed A show [A, B].
            bool hidefault = false;
            if ((types.Count > 1) && types[0].HasName("default",
                StringComparison.InvariantCultureIgnoreCase))
            {
                var folder = Node.Item as ItemWithFields;
                if ((folder != null) && (folder.IndexingType != types[0])) { hidefault = true; }
            }

            var label = CreateLabel(fieldType, HorizontalAlignment.Left);
            // Neither the label nor the combo is given a row, so both are placed in row 0.
            Grid.SetColumn(label, _column + Column.Label);
            label.VerticalAlignment = VerticalAlignment.Top;
            FieldsPanel.Children.Add(label);
            if (SystemVariables.EnableDragAndDropOnFields)
            {
                // The type label is never draggable, so it cannot be dropped among the fields.
                SimpleDragHelper.SetIsDraggable(label, false);
            }
            var combo = new ComboBox
            {
                Margin = margin,
                VerticalAlignment = VerticalAlignment.Top,
                VerticalContentAlignment = VerticalAlignment.Top,
                ItemsSource = hidefault ? types.Skip(1) : types,
                IsReadOnly = true,
                SelectedItem = IndexingType
            };
            combo.SelectionChanged += OnIndexingTypeChanged;
            combo.DropDownOpened += Combo_Open;

            Grid.SetColumn(combo, _column + Column.Value);
            Grid.SetColumnSpan(combo, 2);
            FieldsPanel.Children.Add(combo);
        }


        /// <summary>
        /// Reserves the next grid row and sets _row and _column for it. In single-column layout
        /// each call appends a row. In two-column layout the first 8 calls add rows in block 0;
        /// later calls reuse those rows in a second block starting at column 4, whose four columns
        /// are added once.
        /// </summary>
        private void AddRow()
        {
            int counter = _rowCount++;
            if (!IsTwoColumns)
            {
                _row = FieldsPanel.RowDefinitions.Count;
                FieldsPanel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                return;
            }
            if (counter < 8)
            {
                FieldsPanel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            else
            {
                if (_column == 0)
                {
                    _column = 4;
                    FieldsPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Pixel) });
                    FieldsPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    FieldsPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    FieldsPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                }
                // For example, the tenth call has counter 9, which gives _row 1 with _column 4.
                counter -= 8;
            }
            _row = counter;
        }

        /// <summary>
        /// With the Conditional attribute, calls to this method are compiled away unless the BORDER
        /// symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("BORDER")]
        private void CreateBorder(int row)
        {
            var rect = new System.Windows.Shapes.Rectangle
            {
                Visibility = Visibility.Hidden,
                Stroke = Brushes.Red,
                StrokeThickness = 1,
                Fill = null,
                Margin = margin
            };
            Grid.SetRow(rect, row);
            Grid.SetColumn(rect, _column + Column.Label);
            FieldsPanel.Children.Add(rect);
        }

        /// <summary>
        /// Shows only the type selector. Clear is called again here because CreateDummy can also
        /// run on its own.
        /// </summary>
        private void CreateDummy()
        {
            Clear();
            CreateIndexingType();
        }

        /// <summary>
        /// Column offsets inside one four-column block. Each is added to _column, which is 0 or 4.
        /// </summary>
        private static class Column
        {
            public const int Attached = 0;
            public const int Label = 1;
            public const int Value = 2;
            public const int Icon = 3;
        }

        /// <summary>
        /// Indexes into the three-slot Icons array. LoadIcons fills only the Mandatory and Warning
        /// slots.
        /// </summary>
        private static class Icon
        {
            public const uint None = 0;
            public const uint Mandatory = 1;
            public const uint Warning = 2;
        }
        #endregion

        #region Drag Helper

        /// <summary>
        /// The drag insert marker is a borderless button holding a 1-pixel line. It is built once,
        /// reused, and accepts drops, so releasing over the marker itself still reaches OnDrop.
        /// </summary>
        private Button InsertPoint
        {
            get
            {
                if (_insertPoint != null) { return _insertPoint; }
                var rect = new System.Windows.Shapes.Rectangle
                {
                    Visibility = Visibility.Visible,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                    Height = 1,
                    Stroke = Application.Current.TryFindResource("InnerBackgroundColor_Pressed") as Brush,
                    StrokeThickness = 1,
                    Fill = Application.Current.TryFindResource("InnerBackgroundColor_Pressed") as Brush
                };
                _insertPoint = new Button
                {
                    Content = rect,  
                    IsTabStop = false, 
                    Style = null, 
                    BorderBrush = Brushes.Transparent, 
                    BorderThickness = new Thickness(0),
                    Background = Brushes.White, 
                    VerticalAlignment = VerticalAlignment.Stretch, 
                    HorizontalAlignment = HorizontalAlignment.Stretch, 
                    MinHeight = 10
                };
                SimpleDropHelper.SetIsDroppable(_insertPoint, true);
                SimpleDropHelper.SetDropCallback(_insertPoint, OnDrop);
                SimpleDropHelper.SetCanDropCallback(_insertPoint, CanDrop);

                return _insertPoint;
            }
        }

        /// <summary>
        /// Decides whether a dragged item may be dropped here and updates the insert marker. A
        /// field can be dropped only within the fieldset it started in, and a zone only over a row
        /// that maps to a field. isRefreshing is set for the duration so layout changes don't
        /// trigger handlers.
        /// </summary>
        public bool CanDrop(SimpleDropInfo info)
        {
            var wasRefreshing = isRefreshing;
            isRefreshing = true;

            // Drop between fields (self).
            bool dropBetweenMe = false;
            // The first CanDrop of a drag makes this fieldset the static drag source. Only later
            // calls from the same fieldset allow a drop between its own fields.
            if ((_dragSource == null) || Equals(_dragSource, this))
            {
                if (_dragSource == null) { _dragSource = this; }
                else { dropBetweenMe = true; }
            }

            var field = info.CurrentObject as Field;
            if ((field != null) && !Contains(field)) { dropBetweenMe = false; }

            // Dropping a zone ?
            if (info.CurrentObject is Zone && !dropBetweenMe)
            {
                var position = Mouse.GetPosition(FieldsPanel);
                // The row under the mouse is mapped to a collection index. With fields [A hidden,
                // B, C] and no selector row, mouse row 1 maps to index 2, which is C.
                int index = GetFieldIndex(_fields, GetRow(FieldsPanel, position));
                if (showIndexingType) { index--; }
                dropBetweenMe = (index > -1) && (index < _fields.Count);
            }

            UpdateDrop(info);

            isRefreshing = wasRefreshing;
            return dropBetweenMe;
        }

        public bool OnDrop(SimpleDropInfo info)
        {
            return OnDrop(info, false);
        }

        /// <summary>
        /// Completes a drop. A zone fills the field under it or, with design permission, creates a
        /// new field. A field dragged within this fieldset is moved to the marker's position.
        /// addField is forced on for drops on the table header.
        /// </summary>
        public bool OnDrop(SimpleDropInfo info, bool addField)
        {
            addField |= Equals(info.DropContainer, TableHeader);
            var field = GetField(info.DropContainer as FrameworkElement);
            var wasRefreshing = isRefreshing;
            isRefreshing = true;

            SimpleDragHelper.IsDragging = false;

            // The insert row is read before HideInsertPoint resets it. It is shifted down by one
            // when the selector occupies row 0.
            int row = showIndexingType ? _insertRow - 1 : _insertRow;
            HideInsertPoint(true);

            //
            // Dropping a zone
            if (info.CurrentObject is Zone)
            {
                var zone = (Zone) info.CurrentObject;
                var position = Mouse.GetPosition(FieldsPanel);

                // Automatic Image Capture
                if (zone.IsTemporary && AutoCapture && HasDesignPermission)
                {
                    // on the active page, get first extract data operation with zone collection
                    Settings operation = Project.Current.AllOperations.FirstOrDefault(s => s.Zones != null);

                    if (operation is null)
                    {
                        var factory = PluginManager.GetFactory("ExtractData");
                        operation = factory.CreateSettings();                 
                        operation.Parent = Project.Current.Operations;                       
                    }

                    zone.IsTemporary = false;
                    zone.Parent = operation.Zones;       
                    zone.GenerateName("Zone", zone.Parent); 
                    Project.Current.Refactor();
                } 

                // When the drop target carries no field and no new field is wanted, the row under
                // the mouse decides which field is filled.
                if (field == null && (! addField))
                {
                    row = GetFieldIndex(_fields, GetRow(FieldsPanel, position));
                    if (showIndexingType) { row--; }

                    if ((row > -1) && (row < _fields.Count))
                    {
                        field = _fields[row];
                    }
                }

                if (field != null)
                {
                    if (!field.Descriptor.IsReadOnly)
                    {
                        SetField(field, zone, false);
                        FocusDateTimeField(field);

                        // Associate formula
                        if (AutoCapture && HasDesignPermission)
                        {
                            // As a new image is captured, we need to reference it
                            field.Descriptor.Formula = new StringExpression("Image." + zone.DisplayName);
                        }
                    }
                }
                else if (HasDesignPermission && _descriptors != null)
                {
                    var descriptor = new FieldDescriptor(Babl.GetString(nameof(Translatables.Field)), null);                    
                    if (AutoCapture)
                    {
                        // As a new image is captured, we need to reference it
                        descriptor.Formula = new StringExpression("Image." + zone.DisplayName); 
                    }

                    // The new descriptor gets a unique name before insertion, so the field can be
                    // found again by that name below. Values are saved and restored around the
                    // insertion as in DeleteFieldCmd_Executed.
                    _descriptors.SetUniqueName(descriptor);

                    SaveValues();
                    _descriptors.AddAfter(descriptor, null);
                    LoadValues();
                    if (Project.Current != null) { Project.Current.Refactor(); }
                    if (zone != null)
                    {
                        field = _fields.FirstOrDefault(f => f.Descriptor.Name == descriptor.Name);
                        if (field != null) { SetField(field, zone, false); }
                    }
                }
            }

            //
            // Dropping a field
            if (info.CurrentObject is Field)
            {
                field = (Field) info.CurrentObject;

                // don't move at the same row.
                int a = _descriptors.IndexOf(field.Descriptor);
                if (a < 0) { a = _fields.IndexOf(field); }
                // b is the collection index of the marker's row, or the last index when there is
                // none.
                int b = GetFieldIndex(_fields, row);
                if (b < 0) { b = _descriptors.Count - 1; }
                if (b < 0) { b = _fields.Count - 1; }

                if ((b > -1) && (a > -1))
                {
                    // When moving down, removing the source shifts later items up by one. With a=1
                    // and the marker on row 4, b becomes 3, which places the field just before the
                    // item that was at row 4.
                    if (b > a) { b = Math.Max(0, --b); }

                    SaveValues();
                    _descriptors.Move(a, b);

                    // Attention ! Le kind peut avoir changé, reste dynamique...
                    a = (_fields.IndexOf(field));
                    // After the descriptor move, the field's current position is looked up again
                    // and the collection is moved to match. Values are then restored, dependencies
                    // updated and the grid rebuilt.
                    if ((a > -1) && (a < _fields.Count) && (b < _fields.Count)) { _fields.Move(a, b); }
                    LoadValues();
                    Update(field);
                    Create();
                }
            }

            // Focus state is cleared because the rebuild replaced the focused controls.
            FocusedField = null;
            EndDrop();

            isRefreshing = wasRefreshing;
            return true;
        }
        /// <summary>
        /// Only date editors are given focus here; other controls are left as they are.
        /// </summary>
        private void FocusDateTimeField(Field field)
        {
            Control control;
            if (!controls.TryGetValue(field, out control)) { return; }
            (control as DateControl)?.SetFocus();
        }

        private void OnCancelDrop(SimpleDropInfo info)
        {
            EndDrop();
        }

        /// <summary>
        /// Clearing the static drag source means the next drag starts from whichever fieldset calls
        /// CanDrop first.
        /// </summary>
        private void EndDrop()
        {
            _dragSource = null;
            HideInsertPoint(true);
        }

        /// <summary>
        /// Forces a layout pass, then retries up to 10 times, 100 ms apart, until every row has a
        /// height and every column except the last has a width. It sleeps on the calling thread, so
        /// the worst case blocks for about one second.
        /// </summary>
        private static void WaitForLayout(Grid grid)
        {
            grid.UpdateLayout();

            for (var tries = 0; tries < 10; tries++)
            {
                bool ready = true;

                for (int i = 0; ready && (i < grid.RowDefinitions.Count); ready = grid.RowDefinitions[i].ActualHeight != 0, i++) { }
                for (int i = 0; ready && (i < grid.ColumnDefinitions.Count - 1); ready = grid.ColumnDefinitions[i].ActualWidth != 0, i++) { }
                if (ready) { return; }
                Thread.Sleep(100);
                grid.UpdateLayout();
            }
        }

        /// <summary>
        /// Finds the row under a vertical position by subtracting row heights in order. With
        /// heights 30, 30 and 40 and y=65, the remainders are 35, 5 and -35, giving row 2. A
        /// position below every row returns the row count.
        /// </summary>
        private static int GetRow(Grid grid, Point position)
        {
            WaitForLayout(grid);

            double y = position.Y;
            for (int i = 0; i < grid.RowDefinitions.Count; i++)
            {
                y -= grid.RowDefinitions[i].ActualHeight;
                if (y < 0) { return i; }
            }

            return grid.RowDefinitions.Count;
        }

        /// <summary>
        /// Shifts every child in rows from up to to by delta. Elements are collected before any is
        /// moved, so an element shifted into a later row of the range is not moved twice. to is
        /// clamped to the row count.
        /// </summary>
        private static void MoveRows(Grid grid, int from, int to, int delta)
        {
            var elements = new List<UIElement>();
            to = Math.Min(to, grid.RowDefinitions.Count);

            for (int i = from; i < to; i++)
            {
                elements.AddRange(grid.Children.Cast<UIElement>().Where(x => Grid.GetRow(x) == i).ToArray());
            }

            foreach (UIElement element in elements)
            {
                Grid.SetRow(element, Grid.GetRow(element) + delta);
            }
        }

        /// <summary>
        /// Shows the marker at row. The previous marker is hidden first, which restores the rows it
        /// had shifted. The marker is then added with one spare row definition, every element from
        /// row onward moves down one row, and the marker fills the freed row.
        /// </summary>
        private void ShowInsertPoint(int row)
        {
            HideInsertPoint();
            if (InsertPoint.Parent == null)
            {
                FieldsPanel.Children.Add(InsertPoint);
                FieldsPanel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            MoveRows(FieldsPanel, row, FieldsPanel.RowDefinitions.Count - 1, 1);

            Grid.SetRow(InsertPoint, row);
            Grid.SetColumn(InsertPoint, _column + Column.Label);
            Grid.SetColumnSpan(InsertPoint, 2);

            ((InsertPoint.Content as FrameworkElement)).Width = FieldsPanel.ColumnDefinitions[1].ActualWidth - 16;

            _insertRow = row;
        }

        /// <summary>
        /// Removes the marker, moves the rows below it back up and drops the spare row definition.
        /// Without reset, _insertRow keeps its old value; ShowInsertPoint overwrites it right
        /// after.
        /// </summary>
        private void HideInsertPoint(bool reset = false)
        {
            if (_insertRow == -1) { return; }
            FieldsPanel.Children.Remove(InsertPoint);
            MoveRows(FieldsPanel, _insertRow, FieldsPanel.RowDefinitions.Count, -1);
            FieldsPanel.RowDefinitions.RemoveAt(FieldsPanel.RowDefinitions.Count - 1);

            if (reset) { _insertRow = -1; }
        }

        private void UpdateDrop(SimpleDropInfo info)
        {
            // Nested fieldsets never show the marker.
            if (IsSubChild) { return; }

            var position = Mouse.GetPosition(FieldsPanel);
            bool isZone = info.CurrentObject is Zone;
            var field = info.CurrentObject as Field;
            // Zones and fields from other fieldsets are dropped onto fields rather than between
            // them, so the marker is hidden.
            if (isZone || (field != null && !Contains(field)))
            {
                HideInsertPoint(true);
                return;
            }
            var row = GetRow(FieldsPanel, position);
            // Hovering over the marker's own row, or the row it pushed down, would make it jump
            // back and forth, so those rows leave it in place.
            if (row == _insertRow || row == _insertRow + 1) { return; }
            ShowInsertPoint(row);
        }
        #endregion

        #region Focus / Traversal

        /// <summary>
        /// Moves focus to the next editable field in collection order. Past the last field it runs
        /// NextPage and returns false. For fields [A, B read-only, C] with A focused, B is skipped
        /// and C is chosen.
        /// </summary>
        public bool NextField()
        {
            var control = FocusedItem;
            if (control == null) { return false; }

            var field = GetField(control);

            // A control whose field is not in the collection gives index -1, so the search starts
            // at the first field.
            int fieldIndex = _fields.IndexOf(field);
            
            do
            {
                ++fieldIndex;
                if (fieldIndex >= _fields.Count)
                {
                    NavigationCommands.NextPage.Execute(null);
                    return false;
                }
            }
            while (! _fields[fieldIndex].IsEditable);

            Control nextControl;
            if (!controls.TryGetValue(_fields[fieldIndex], out nextControl)) { return false; }

            // The target editor is only scrolled into view. Apart from the DatePicker case, focus
            // moves by WPF tab traversal, which skips read-only text boxes because their IsTabStop
            // is false.
            nextControl.BringIntoView();
            
            if (control is DatePicker)
            {
                // From a DatePicker, the target is set as the focused element of this focus scope
                // directly instead of using traversal.
                System.Windows.Input.FocusManager.SetFocusedElement(this, nextControl);
                return true;
            }
            return control.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        public bool PreviousField()
        {
            var control = FocusedItem;
            // Relies entirely on WPF's backward tab traversal from the focused editor.
            return (control != null) && control.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
        }
        #endregion

        #region Get / Set field

        /// <summary>
        /// Gets or sets the use of this dialog to edit fields
        /// </summary>
        public static ContentDialog EditDialog { get; set; }

        /// <summary>
        /// Reloads the descriptors and fields from the node and rebuilds. It is skipped while
        /// scanning unless FieldsPanelRefresh is set. Calls from other threads wait on
        /// Dispatcher.Invoke, unlike Clear, which queues.
        /// </summary>
        public void Refresh()
        {
            if (GlobalContext.Instance.IsScanning && !SystemVariables.FieldsPanelRefresh) { return; }
            if (!CheckAccess())
            {
                Dispatcher.Invoke(Refresh);
                return;
            }
            var node = Node;
            if (node == null) { return; }

            _descriptors = IndexingType.Fields;
            PrivateSet(Node.GetFields(node));
        }

        /// <summary>
        /// Writes to the focused editor, using AutoNextField to decide whether to advance and
        /// IsSelectingText as the select-all flag.
        /// </summary>
        public bool SetField(string text)
        {
            return SetField(text, AutoNextField, IsSelectingText);
        }

        /// <summary>
        /// Returns false when the field has no editor here, for example a hidden field or one shown
        /// by another fieldset.
        /// </summary>
        public bool SetField(Field field, string text, bool autoAdvance = false, bool autoSelectText = true,
                             bool focused = false)
        {
            Control item;
            if (!controls.TryGetValue(field, out item)) { return false; }

            return SetField(item, text, autoAdvance, autoSelectText, focused);
        }

        /// <summary>
        /// Name-to-value snapshot taken by SaveValues. Each save replaces it, and when names repeat
        /// the last field wins.
        /// </summary>
        private Dictionary<string, object> _values;

        private void SaveValues()
        {
            if (_fields == null) { return; }

            _values = new Dictionary<string, object>();
            foreach (var field in _fields)
            {
                _values[field.Name] = field.Value;
            }
        }

        /// <summary>
        /// Writes back only the names that were saved. A field added since the snapshot keeps the
        /// value it was created with.
        /// </summary>
        private void LoadValues()
        {
            if (_fields == null || _values == null) { return; }

            foreach (var field in _fields)
            {
                if (_values.ContainsKey(field.Name)) { field.Value = _values[field.Name]; }
            }
        }

        /// <summary>
        /// Creates a descriptor with a unique name, lets the user edit it, and inserts it after
        /// other. Cancelling the dialog leaves the descriptors untouched. Values are preserved
        /// around the insertion and the project is refactored.
        /// </summary>
        private void CreateField(FieldDescriptor other)
        {
            if (_descriptors == null) { return; }

            var descriptor = new FieldDescriptor(Babl.GetString(nameof(Translatables.Field)), null);
            _descriptors.SetUniqueName(descriptor);

            var valid = FieldDialog.Edit(descriptor, true, null);
            if (valid != true) { return; }

            SaveValues();
            _descriptors.AddAfter(descriptor, other);
            LoadValues();
            if (Project.Current != null) { Project.Current.Refactor(); }

            Node?.Validate(false);
        }

        /// <summary>
        /// Redraws the field's editor from the field. Fields with no editor in this fieldset are
        /// ignored.
        /// </summary>
        public void Update(Field field, bool isHighlightingZone = true)
        {
            Control item;
            if (controls.TryGetValue(field, out item)) { Update(field, item); }
        }

        /// <summary>
        /// Last field and text handled by FieldPropertyChanged, used to drop repeated notifications
        /// for the same value.
        /// </summary>
        private Field _lastField;
        private string _lastValue;

        private static Thickness margin = new Thickness(4, 0, 4, 1);
        /// <summary>
        /// One slot per Icon constant, shared by all instances and filled lazily by LoadIcons.
        /// </summary>
        private static readonly ImageSource[] Icons = new ImageSource[3];
        
        /// <summary>
        /// Switches to another node. The previous node is validated, its editing is ended and its
        /// events are detached. The new node's fields are then resolved, copied to global
        /// variables, its editing begun and its events attached. Finally the grid is rebuilt and
        /// validated. A null node clears the node and fields and returns before any rebuild.
        /// </summary>
        public void Set(Node node)
        {
            var item = this.Node;
            if (item != null && node != item)
            {
                // Finir l'édition du champs courant
                Validate();

                // Handle event and notify
                if (GlobalContext.Instance.IsScanning == false && SystemVariables.EventHandling) { Core.Validate(item); }

                // EndEdit here pairs with the BeginEdit below, which runs only when the node
                // actually changes.
                item.EndEdit();
                var field = FieldsSource;
                if (field != null)
                {
                    field.FieldsDefinitionChangedEvent -= OnFieldsDefinitionChanged;
                    field.FieldsChangedEvent -= OnFieldsChanged;
                }
                FocusedField = null;
            }

            if (node == null)
            {
                _node = null;
                _fields = null;
                return;
            }

            // The existing weak reference is reused by retargeting it.
            if (_node == null) { _node = new WeakReference(node); }
            else { _node.Target = node; }

            FieldCollection fields = null;
            _descriptors = null;

            // Only batches, documents and pages with a fields item and a type get fields. Any
            // other node leaves fields null, so Create shows only the type selector.
            if ((node.Type == ItemType.Batch) || (node.Type == ItemType.Document) || (node.Type == ItemType.Page))
            {
                if ((FieldsSource != null) && (IndexingType != null))
                {
                    _descriptors = IndexingType.Fields;

                    // If Fields is null it can happen because the item's kind was not initialized.
                    if (FieldsSource.Fields == null) { FieldsSource.SetKind(IndexingType); }
                    // An item whose fields were never created gets its kind set from the type
                    // first, so Fields is populated.
                    fields = FieldsSource.Fields;

                    if ((fields != null) && (!IsScanning)) { fields.CopyToGlobalVariables(); }
                    // Setting the same node again skips BeginEdit and the subscriptions, which
                    // prevents double handlers.
                    if (node != item)
                    {
                        node.BeginEdit();
                        FieldsSource.FieldsDefinitionChangedEvent += OnFieldsDefinitionChanged;
                        FieldsSource.FieldsChangedEvent += OnFieldsChanged;
                    }
                }
            }

            if (SystemVariables.EventHandling) { Core.Select(node); }
            PrivateSet(fields);

            Validate();
        }

        private void PrivateSet(FieldCollection fields)
        {
            _fields = fields;
            // The icons are loaded on first use, checked through the Warning slot.
            if (Icons[Icon.Warning] == null) { LoadIcons(); }
            Create();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Publishes the item's type and every field's value into the global variables under each
        /// descriptor's variable name. SetDependencies and naming expressions then evaluate against
        /// the current values.
        /// </summary>
        private void SetVariables()
        {
            if (_fields == null) { return; }

            var field = Node?.GetItemWithFields();
            if (field != null)
            {
                switch (field.Type)
                {
                    case ItemType.Batch:
                        GlobalContext.Instance.Variables["Batch.Type"] = field.Kind;
                        break;

                    case ItemType.Page:
                        GlobalContext.Instance.Variables["Page.Type"] = field.Kind;
                        break;

                    default:
                        GlobalContext.Instance.Variables["Document.Type"] = field.Kind;
                        break;
                }
            }
            foreach (var item in _fields)
            {
                GlobalContext.Instance.Variables[item.Descriptor.Variable] = item.Value;
            }
        }

        /// <summary>
        /// Static defaults: focus goes to the first field and to the first invalid field, the caret
        /// goes to the end, Tab is not accepted inside editors, and no scanning is active.
        /// </summary>
        static FieldsetUI()
        {
            IsSetFocus = true;
            IsFocusOnFirstInvalid = true;
            IsCaretAtEnd = true;
            IsAcceptingTab = false;
            IsScanning = false;
    
            Current = null;
        }

        /// <summary>
        /// Static, so while one fieldset is updating dependencies, nested Update(Field) calls from
        /// any fieldset return at once.
        /// </summary>
        private static bool _refreshingDependencies;

        /// <summary>
        /// Re-evaluates fields that depend on this one and refreshes the grid if any changed. It
        /// also renames the node from its type's naming expression when that expression uses this
        /// field's variable.
        /// </summary>
        private void Update(Field field)
        {
            if (_refreshingDependencies) { return; }
            _refreshingDependencies = true;
            SetVariables();
            var changed = field.SetDependencies(GlobalContext.Instance.Variables, _fields, true);

            var pitem = Node;
            // The node is renamed only when it has no children or one of its children is selected.
            // Pages are never renamed.
            if (pitem != null && (!pitem.HasChildren() || pitem.HasSelectedChildren()))
            {
                // si le node possède des enfants, il ne faut pas le renommer.
                if (pitem.Type != ItemType.Page && pitem.Item is ItemWithFields)
                {
                    var item = (ItemWithFields) pitem.Item;
                    if (field.Descriptor != null)
                    {
                        var naming = item.IndexingType?.Naming;
                        if (naming != null)
                        {
                            var vn = field.Descriptor.Variable;
                            if (naming.DependsOn(vn))
                            {
                                // The variable is updated before evaluating, so the new name
                                // reflects the value just entered.
                                GlobalContext.Instance.Variables[vn] = field.Value;
                                var name = naming.Evaluate(GlobalContext.Instance.Variables, false) as string;
                                if (!string.IsNullOrEmpty(name)) { pitem.Rename(name, true, true); }
                            }
                        }
                    }
                }
            }
            if (changed) { Refresh(); }
            _refreshingDependencies = false;
        }

        /// <summary>
        /// Pushes a field's value into its editor. Data-source fields first re-evaluate
        /// dependencies, and list controls redraw themselves. Booleans select index 0 or 1. Dates
        /// go to a DatePicker as a nullable date, or to a DateControl as a date, falling back to
        /// text. Other fields go through combo, text box or content-control handling.
        /// </summary>
        private void Update(Field field, Control item)
        {
            FieldDescriptor descriptor = field.Descriptor;
            if (descriptor != null && descriptor.HasDataSource) { Update(field); }

            var explList = item as ListControl;
            if (explList != null)
            {
                explList.Update();
                return;
            }

            switch (descriptor.Type.BaseType)
            {
                case BaseType.Boolean:
                    var combo1 = item as ComboBox;
                    if (combo1 != null && field.HasValue) { combo1.SelectedIndex = (bool) field.Value ? 0 : 1; }
                    break;

                case BaseType.DateTime:
                case BaseType.DateTimeTz:
                    var datePicker = item as DatePicker;
                    var dateControl = item as DateControl;
                    if (field.HasValue)
                    {
                        var date = field.Value as DateTime?;
                        if (datePicker != null) { datePicker.SelectedDate = date; }
                        else if (dateControl != null)
                        {
                            if(date != null) { dateControl.SelectedDate = (DateTime) date; }
                            else { dateControl.SelectedText = field.ValueAsString; }
                        }
                    }
                    break;

                default:
                    var combo = item as ComboBox;
                    var test = item as TextBox;
                    var content = item as ContentControl;
                    if (combo != null)
                    {
                        // The type selector's combo selects the item's current type rather than a
                        // field value.
                        if (descriptor.Name.Equals("IndexingTypes", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var node = Node;
                            if (node != null)
                            {
                                combo.SelectedItem = (node.Item as Folder).IndexingType;
                            }
                        }
                        else { update(combo, field); }
                    }
                    else if (test != null)
                    {
                        string value = field.ValueAsString;
                        if (field.Descriptor.IsMultiLines) { value = value.Replace(";", Environment.NewLine); }
                        // Text boxes get the same ';' to line-break conversion and caret placement
                        // as in CreateTextBox.
                        if (IsSelectingText) { test.SelectedText = value; }
                        else
                        {
                            test.Text = value;
                            if (IsCaretAtEnd)
                            {
                                test.CaretIndex = value.Length;
                            }
                        }
                        // Red is applied or removed on every update, so the color follows the
                        // value's sign.
                        if(descriptor.IsNegativeInRed)
                        {
                            if (field.IsNegative)
                            {
                                test.Foreground = Brushes.Red;
                            }
                            else
                            {
                                test.ClearValue(TextBox.ForegroundProperty);
                            }
                        }
                    }
                    else if (content != null)
                    {
                        // For a content control wrapping a DockPanel that holds a combo, the field
                        // is cleared and the combo deselected.
                        var panel = content.Content as DockPanel;
                        if (panel != null)
                        {
                            var box = panel.Children.OfType<ComboBox>().FirstOrDefault();
                            if (box != null) { item = box; }
                        }
                        if (item is ComboBox)
                        {
                            field.Clear();
                            (item as ComboBox).SelectedIndex = -1;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reloads a combo's values and reselects the field's value. With key/value pairs, the pair
        /// whose Key matches is selected by index. For values [("FR","France"), ("DE","Germany")]
        /// and "DE", index 1 is selected.
        /// </summary>
        private void update(Control control, Field field)
        {
            if (control == null || field == null) { return; }

            if (control is ListControl) { (control as ListControl).Update(); }

            if (control is ComboBox)
            {
                var combo = control as ComboBox;
                var values = field.Descriptor.GetValues();
                combo.ItemsSource = values;
                int selectedindex = -1;
                if (field.Descriptor.HasKeyValuePairs)
                {
                    int index = 0;
                    foreach (KeyValuePair<string, string> pair in values)
                    {
                        if (pair.Key == field.ValueAsString)
                        {
                            combo.SelectedIndex = index;
                            selectedindex = index;
                            break;
                        }
                        index++;
                    }
                }

                if (selectedindex < 0)
                {
                    // Case not found: you need to select the null string value or the string value !
                    string returnedvalue = field.ValueAsString;

                    // When no pair matched, the raw string is selected instead, or nothing when
                    // the value is empty.
                    combo.SelectedItem = string.IsNullOrEmpty(returnedvalue) ?  null : returnedvalue;
                }
            }
        }

        /// <summary>
        /// Rebuilds the item's fields from their definitions after a definition edit, carrying
        /// values over by name as strings. The whole tree is then validated from its root node.
        /// </summary>
        private void RefreshFields()
        {
            var item = FieldsSource;
            if (item == null) { return; }

            var values = new Dictionary<string, object>();
            foreach (var field in item.Fields)
            {
                values[field.Name] = field.ValueAsString;
            }

            item.CreateFields();
            foreach (var field in item.Fields)
            {
                if (values.ContainsKey(field.Name)) { field.Value = values[field.Name]; }
            }

            item.Node.RootNode.Validate(false);
        }


        /// <summary>
        /// Writes text into a field and mirrors it in that field's editor. The field gets the value
        /// first, then the control shows it. From another thread the call is queued without
        /// focusing and returns true immediately.
        /// </summary>
        private bool SetField(Control item, string text, bool autoAdvance = false, bool autoSelectText = true, bool focused = false)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke((Action) (() => SetField(item, text, autoAdvance, autoSelectText, false)));
                return true;
            }

            if (focused) { Focus(item); }

            var field = GetField(item);

            field.SetUserValue(Node, text);
            field.PropertyChanged -= FieldPropertyChanged;
            field.PropertyChanged += FieldPropertyChanged;

            // Single-line fields keep only the first line of the text.
            if (! field.Descriptor.IsMultiLines) { text = text.FirstLine(); }
            var datePicker = item as DatePicker;

            if (datePicker != null)
            {
                // Date text the picker cannot take is ignored; the field already holds the value.
                try { datePicker.Text = text;}
                catch(Exception)
                {
                }
                if (autoAdvance) { NextField(); }
                return true;
            }

            var dateControl = item as DateControl;
            if (dateControl != null)
            {
                try { dateControl.SelectedText = text; }
                catch (Exception)
                {
                }
                if (autoAdvance) { NextField(); }
                return true;
            }

            var combo = item as ComboBox;

            if (combo != null)
            {
                if(combo.IsEditable)
                {
                    combo.Text = text;
                }
                else
                {
                    // A non-editable combo selects by SelectedValue, which means by Key for pair
                    // combos.
                    combo.SelectedValue = text;
                }
                if (autoAdvance) { NextField(); }
                return true;
            }

            var list = item as ListControl;
            if (list != null)
            {
                list.Update();
            }

            var test = item as TextBox;
            if (test != null)
            {
                // Multi-line text with ';' separators is shown with line breaks, as in
                // CreateTextBox.
                if (field.Descriptor.IsMultiLines)
                {
                    text = text.Replace(";", Environment.NewLine);
                }

                test.Text = text;

                if (IsSelectingText)
                { test.SelectedText = text; }
                else
                {
                    test.Text = text;
                    if (IsCaretAtEnd)
                    {
                        test.CaretIndex = text.Length;
                    }
                }
                // Without advancing, the text can be selected in full, so the next keystroke
                // replaces it.
                if (autoAdvance) { NextField(); } 
                else if (autoSelectText) { test.SelectAll(); }
                return true;
            }
            return false;
        }

        private bool SetField(string value, bool autoAdvance = false, bool autoSelectText = true, bool focused = false)
        {
            var item = FocusedItem;
            return item != null && SetField(item, value, autoAdvance, autoSelectText, focused);
        }

        /// <summary>
        /// Fills a field from a zone. It uses the zone's value, or computes it at once after
        /// cancelling any pending computation. The zone's detected rectangle is converted from
        /// pixels to centi-inches before it is stored as the field's location. A zone without a
        /// value stores its bounding rectangle unconverted and writes empty text.
        /// </summary>
        private bool SetField(Field field, Zone zone, bool autoAdvance = false, bool autoSelectText = true, bool focused = false)
        {
            var text = "";
            IpsRect rect;
            if (zone.HasValue)
            {
                text = zone.Value;
                if (string.IsNullOrEmpty(text))
                {
                    Zone.TryCancelGetValue();
                    Zone.ClearGetValueCancellationTokenSource();

                    text = zone.GetValue(null);
                }
                rect = zone.DetectedRect;
                if (zone.Parent is ZoneCollection)
                {
                    // We need to use zone ImageInfo if we can, but for LiteDesigner we need to use Temporary Image Info, because we can drag and drop image where zone collection does not exists yet.
                    var imageInfo = zone.ImageInfo;
                    // The zone's own image info is used when there is one, and the temporary
                    // zone's otherwise.
                    if (imageInfo == null && Zone.Temporary != null)
                    {
                        imageInfo = Zone.Temporary.ImageInfo;
                    }
                    imageInfo?.ConvertPixelToCentiInch(rect);
                }
            }
            else { rect = zone.BoundingRect; }

            field.SetLocation(rect);
            return SetField(field, text, autoAdvance, autoSelectText, focused);
        }

        #endregion

        //
        // Retourne le champ associé à un contrôle
        private static Field GetField(UIElement item)
        {
            // Each editor has its field as DataContext, set by the factories and by Create. Inner
            // elements of an editor inherit it, so they resolve to the same field.
            return ((item as Control)?.DataContext as Field);
        }

        //
        // Retourne la liste des champs
        private IEnumerable<Field> GetFields()
        {
            // A table fieldset shows the fields of its current row; any other fieldset shows its
            // collection.
            if (Field?.CurrentFields != null) { return Field.CurrentFields; }
            return _fields;
        }

        /// <summary>
        /// Writes a value as a user edit, passing the previous text along. It then broadcasts
        /// {this, field, value} so the other fieldsets showing this field redraw it through
        /// OnEvent.
        /// </summary>
        private void SetFieldValue(Field field, object value, bool withoutValidation = false)
        {
            field.SetUserValue(Node, value, withoutValidation, field.ValueAsString);

            object[] parameters = { this, field, value };

            GlobalContext.SendEvent("UpdateFieldsetUIs", parameters);
        }

        //
        // Force la relecture d'une valeur vers le de données.
        private void ReadValue(Control item)
        {
            // Copies an editor's contents into its field. Unbound and non-editable fields are
            // ignored. isRefreshing is held during the write, so FieldPropertyChanged does not
            // queue its own validation while the caller validates.
            var field = GetField(item);
            if (field == null || !field.IsEditable) { return; }

            bool wasRefreshing = isRefreshing;
            isRefreshing = true;
            FieldDescriptor descriptor = field.Descriptor;

            switch (descriptor.Type.BaseType)
            {
                case BaseType.Boolean:
                    var booleanCombo = item as ComboBox;
                    var selectedIndex = booleanCombo?.SelectedIndex;
                    // Index 0 means true and index 1 false. With no selection the index is -1, or
                    // null for a non-combo, and the field is left unchanged.
                    if (selectedIndex >= 0) { SetFieldValue(field, selectedIndex == 0); }
                    break;

                case BaseType.DateTime:
                case BaseType.DateTimeTz:
                    var calendar = item as Calendar;

                    if (item is DateControl)
                    {
                        var dateControl = item as DateControl;
                        SetFieldValue(field, dateControl.SelectedText);
                    }
                    else if (calendar != null)
                    {
                        var date = calendar.SelectedDate;
                        if (date != null) { SetFieldValue(field, calendar.SelectedDate); }
                    }
                    else
                    {
                        // The item may be the inner text box of a DatePicker. The picker's date is
                        // written first, and then the text box's text, so the text is what the
                        // field ends with.
                        var datePicker = Helper.GetParent<DatePicker>(item);
                        if (datePicker != null)
                        {
                            var date = datePicker.SelectedDate;
                            if (date != null) { SetFieldValue(field, datePicker.SelectedDate); }
                        }

                        var textBox = item as TextBox;
                        if (textBox != null)
                        {
                            SetFieldValue(field, textBox.Text);
                        }
                    }
                    break;

                default:
                    var combo = item as ComboBox;
                    var textInput = item as TextBox;
                    // For the inner text box of an editable combo, which inherits the field as
                    // DataContext, the registered combo is used instead.
                    if (combo == null && controls.ContainsKey(field)) { combo = controls[field] as ComboBox; }

                    if (combo != null)
                    {
                        string assocvalue = null; 
                        object value = combo.IsEditable ? combo.Text :  combo.SelectedItem;

                        // Deal with editable combo and regular
                        var possibleValues = field.Descriptor.GetValues();

                        // A pair stores its Key. Typed text equal to a pair's Value is also mapped
                        // to its Key, so typing "Germany" in a ("DE","Germany") list stores "DE"
                        // and shows "Germany".
                        if (value is KeyValuePair<string, string>)
                        {

                            var pair = (KeyValuePair<string, string>)value;
                            value = pair.Key;
                            assocvalue = pair.Value;
                        }
                        else if (field.Descriptor?.HasKeyValuePairs == true && value is string)
                        {
                            foreach(KeyValuePair<string, string> pair in possibleValues)
                            {
                                if (pair.Value == (string)value)
                                {
                                    value = pair.Key;
                                    assocvalue = pair.Value;
                                    break;
                                }
                            }
                        }

                        // Special case: Editable Combobox.
                        // For editable combobox (with Values or DataSource), we need to add value to the history (if new)
                        // and refill the combobox list
                        if ((field.Descriptor != null) &&
                            ((field.Descriptor.HasHistory || field.Descriptor.HasDataSource)) 
                            && (controls.Keys.Contains(field) && controls[field] is System.Windows.Controls.ComboBox)
                            )
                        {
                            // The combo's text is reset to the pair's display text, or to the
                            // field's stored string when no pair matched.
                            SetFieldValue(field, value);
                            if(assocvalue == null)
                            {
                                assocvalue = field.ValueAsString;
                            }
                            combo.Text = assocvalue;
                        }
                    }
                    else if (textInput != null)
                    {
                        string value = textInput.Text;
                        // Line breaks go back to ';'. For example, "a" and "b" on two lines are
                        // stored as "a;b".
                        if (descriptor.IsMultiLines) { value = value.Replace(Environment.NewLine, ";"); }
                        SetFieldValue(field, value);

                        // update control text
                        if (field.HasValue && field.IsValid)
                        {
                            value = field.ValueAsString;
                            if (descriptor.IsMultiLines) { value = value.Replace(";", Environment.NewLine);}
                            textInput.Text = value;

                            if (IsCaretAtEnd)
                            {
                                textInput.CaretIndex = value.Length;
                            }
                        }

                        if (controls.Keys.Contains(field) && controls[field] is System.Windows.Controls.ComboBox
                            && field.Descriptor != null && (field.Descriptor.HasHistory || field.Descriptor.HasDataSource))
                        {
                            var control = controls[field] as System.Windows.Controls.ComboBox;
                            var displaytest = field.ValueAsString;
                            control.Text = displaytest;
                        }
                    }

                    if (descriptor.IsNegativeInRed)
                    {
                        if (field.IsNegative)
                        {
                            item.Foreground = Brushes.Red;
                        }
                        else
                        {
                            item.ClearValue(Control.ForegroundProperty);
                        }
                    }
                    break;
            }

            // Non-data-source fields update their dependants here. Data-source fields do so in
            // Update(Field, Control) instead.
            if (field.Descriptor != null && !field.Descriptor.HasDataSource) { Update(field); }

            isRefreshing = wasRefreshing;
        }

        private void ReadValue(Field field)
        {
            Control control;
            if (field.IsEditable && controls.TryGetValue(field, out control)) { ReadValue(control); }
        }

        /// <summary>
        /// Reads every editor into its field. It is skipped during a rebuild and when the grid
        /// holds at most one element. Validation is ignored while reading and the flag is reset in
        /// finally, even if a read throws.
        /// </summary>
        private void ReadValues()
        {
            if (isRefreshing || FieldsPanel.Children.Count <= 1) { return; }

            try
            {
                isRefreshing = true;
                Field.IsIgnoringValidation = true;

                foreach (var field in _fields) { ReadValue(field); }
            }
            finally
            {
                Field.IsIgnoringValidation = false;
                isRefreshing = false;
            }
        }

        /// <summary>
        /// Rebuilds a table fieldset for its current row and focuses the first editor, so keyboard
        /// entry continues in the new row. It throws when the field is not a wide string.
        /// </summary>
        private void UpdateTable()
        {
            var field = Field;
            if (field == null || field.IsDeleted) { return; }

            if (field.Descriptor.Type.BaseType != BaseType.WideString) { throw new Exception(); }
            Create();

            if (!controls.Any()) { return; }
            var pair = controls.First();
            Focus(pair.Value);
        }

        private void UpdateTableHeader()
        {
            string counter = null;
            if (Field != null)
            {
                // The row number is clamped to the row count. FieldIndex 2 of 5 shows "3/5", and
                // an empty table shows "0/0".
                counter = string.Format("{0}/{1}", Math.Min(Field.FieldIndex + 1, Field.FieldCount), Field.FieldCount);
            }
            TableFieldCounter.Content = counter;
            UpdateTableInvalidLine();
        }

        private void UpdateTableInvalidLine()
        {
            // The invalid marker is set through the dispatcher and shown only when the table field
            // exists and is invalid.
            Dispatcher.BeginInvoke((Action) (() => imgExpressionInvalid.Visibility = Field == null || Field.IsValid ? Visibility.Collapsed : Visibility.Visible));
        }

        /// <summary>
        /// Focuses a field's editor. A field without an editor clears the focus state and returns
        /// false. A field that is already focused only makes the fieldset take focus.
        /// </summary>
        public bool FocusField(Field field)
        {
            Control item;
            // try to get view for the givne field..
            if (!controls.TryGetValue(field, out item)) { SetFocused(null, null); return false; }

            Focus();
            if (FocusedField != field) { FocusItem(item, field); }
            return true;
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Only registered editors become the focused item, so inner template elements do not
            // replace it.
            if (isRefreshing) { return; }
            base.OnLostKeyboardFocus(e);

            var control = e.NewFocus as Control;
            if (control != null && controls.ContainsValue(control)) { SetFocused(control); }
        }

        /// <summary>
        /// Validates the element that lost focus when focus moves to another control. When the new
        /// focus is not a control, no validation runs.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            if (isRefreshing) { return; }
            base.OnLostKeyboardFocus(e);

            var newFocusedItem = e.NewFocus as Control;
            if (newFocusedItem != null)
            {
                var oldFocusedItem = e.OldFocus as Control;
                if (oldFocusedItem != null)
                {
                    // If the old and new focus is within the same DateControl, the focus did not really change and validation should not occur
                    var newFocusedDateControl = Helper.GetParent<DateControl>(newFocusedItem);
                    if (newFocusedDateControl != null && Helper.GetParent<DateControl>(oldFocusedItem) == newFocusedDateControl)
                    {
                        return;
                    }

                    Validate(oldFocusedItem);
                }
            }
        }

        //
        // Gestion du focus d'une zone de saisie.
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Marked handled because GotFocus bubbles, so outer fieldsets do not re-record focus
            // for this editor.
            SetFocused(sender as Control);
            e.Handled = true;
        }

        private void OnValueLostFocus(object sender, RoutedEventArgs e)
        {
            // Reacts only when the editor itself lost focus, not one of its inner elements, so
            // moving focus inside an editor does not validate.
            if (isRefreshing || e.OriginalSource != e.Source) { return; }
            RemoveFocus(sender as Control);
        }

        /// <summary>
        /// Clears focus in every registered fieldset, including this one, before recording the new
        /// item, so only one fieldset holds a focused field at a time.
        /// </summary>
        private void SetFocused(Control item)
        {
            if (item == null || item == FocusedItem) { return; }

            // deselect focus in other fieldsets
            foreach (var fieldset in _fieldsets) { fieldset.SetFocused(null, null); }
            SetFocused(item, GetField(item));
        }

        /// <summary>
        /// Records item and field as the focused pair. It deselects the old field and runs
        /// validation first when event handling is on. It marks the new field selected, refreshes
        /// data-source values, and raises FocusChangedEvent.
        /// </summary>
        private void SetFocused(Control item, Field field)
        {
            var focused = FocusedItem;
            if (focused != null)
            {
                var focusedField = GetField(focused);
                if (focusedField != null)
                {
                    focusedField.IsSelected = false;
                }

                if (SystemVariables.EventHandling) { Validate(item); }
            }

            if (field == null && item != null) { field = GetField(item); }

            FocusedItem = item;
            OnPropertyChanged("FocusedItem");
            if (item != null)
            {
                // The enclosing fieldset, if any, records this nested fieldset and its table field
                // as its own focus, so parent commands such as update or delete act on the table
                // field.
                var fieldset = Helper.FindLogicalAncestor<FieldsetUI>(this);
                if (fieldset != null) { 
                    fieldset.FocusedItem = this;
                    fieldset.FocusedField = DataContext as Field;
                }
                Current = this;
            }

            FocusedField = field;
            // With no field, the snapshot defaults to valid, so Enter does not overrule anything.
            _wasValid = field?.IsValid ?? true;

            OnPropertyChanged("FocusedField");
            if (field == null) { return; }
            field.IsSelected = true;

            if (field.Descriptor != null && field.Descriptor.HasDataSource)
            {
                // Focusing a data-source field reloads its combo values and reselects the current
                // value.
                update(item, field);
            }

            if (FocusChangedEvent != null) { FocusChangedEvent(this); }
        }

        private void RemoveFocus(Control item)
        {
           Validate(item);
        }

        private void Focus(IInputElement item)
        {
            // Exceptions from Focus are swallowed, so a control that can't take focus does not
            // break navigation.
            try { item.Focus(); }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives keyboard focus to a field's editor and records it. Date and list controls use
        /// their own SetFocus. A text box is focused at once and again at Input priority; other
        /// controls only through the queued call, which runs after pending input work.
        /// </summary>
        private void FocusItem(Control item, Field field = null)
        {
            Focus();
            Current = this;
            // on veut que le libelle de la date soit editable et affiche le listcontrol des options dateTime lors du focus.
            if (item is ContentControl)
            {
                // For a content control wrapping a combo in a DockPanel, the inner combo is the
                // element that receives focus.
                var panel = (item as ContentControl).Content as DockPanel;
                if (panel != null)
                {
                    var box = panel.Children.OfType<ComboBox>().FirstOrDefault();
                    if (box != null) { item = box; }
                }
            }

            // Bug d'affichage tibétain quand resize sur le reflow document viewer et item.Focus
            item.BringIntoView();
            if (item is DateControl) { ((DateControl) item).SetFocus(); }
            else if (item is ListControl) { ((ListControl) item).SetFocus(); }
            else
            {
                if (item is TextBox) { Focus(item); }
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => Focus(item)));
            }
            if (field == null) { field = GetField(item); }
            SetFocused(item, field);
        }

        /// <summary>
        /// Valide le contrôle.
        /// </summary>
        /// <returns>true, est valide</returns>
        private bool Validate(Control item, bool readValue = true)
        {
            // Reads the control into its field unless input is disabled or the caller passes
            // readValue false. It then validates the node, the enclosing batch and the global
            // variables. It returns true when there is no node.
            if (!IsInputDisabled & readValue) { ReadValue(item); }

            var node = Node;
            if (node == null) { return true; }
            bool changed = false;

            // Handle event and notify
            if (SystemVariables.EventHandling) { changed = Core.Validate(node); }

            // Valide le node
            node.Validate(false);

            // For nodes below a batch, the batch is revalidated too, and the node's fields are
            // copied to the global variables.
            if (node.Type != ItemType.Batch)
            {
                var batch = node.GetAncestor(ItemType.Batch);
                if (batch != null) { batch.Validate(false); }

                var fields = node.GetFields();
                if (fields != null) { fields.CopyToGlobalVariables(); }
            }

            // When Core.Validate reports a change, the grid is rebuilt so the editors reflect the
            // changed fields.
            if (changed) { Create(); }

            return (!node.IsInvalid);
        }

        /// <summary>
        /// Valide les contrôles.
        /// </summary>
        /// <returns>true, est valide</returns>
        public bool Validate()
        {
            // Reads every editor unless input is disabled, then validates the node. Returns false
            // if any field is still invalid, and true when there are no fields.
            if (_fields == null) { return true; }
            
            if (!IsInputDisabled) { ReadValues(); }

            var node = Node;
            if (node != null) { node.Validate(false); }
            
            return !_fields.IsInvalid();
        }

        public override bool CanAccept()
        {
            // Outside pre-scan the base rule applies. During pre-scan, acceptance is refused while
            // the item has invalid fields.
            if (!GlobalContext.Instance.IsPreScanning) { return base.CanAccept(); }

            Validate();
            return !FieldsSource.HasInvalidFields;
        }

        #region Popup

        public void ShowToolsMenu(Control sender = null)
        {
            // The current editor is validated before the menu opens.
            if (FocusedItem != null) { RemoveFocus(FocusedItem); }
            if (sender != null)
            {
                Focus(sender);
                try { FocusItem(sender); }
                catch {}
            }

            ToolsMenu.PlacementTarget = this;
            ToolsMenu.IsOpen = true;
            // Menu items 0, 1, 2, 4 and 5 get their visibility from HasDesignPermission. Item 3
            // and any later items are left as they are.
            Helper.SetVisibility(HasDesignPermission, 
                ToolsMenu.Items[0] as FrameworkElement,
                ToolsMenu.Items[1] as FrameworkElement,
                ToolsMenu.Items[2] as FrameworkElement,
                ToolsMenu.Items[4] as FrameworkElement,
                ToolsMenu.Items[5] as FrameworkElement
                );
        }

        #endregion

        /// <summary>
        /// Sends the update to whichever registered fieldset contains the field; nothing happens
        /// when none does.
        /// </summary>
        public void UpdateField(Field field, bool highlight)
        {
            var fieldset = GetOwner(field);
            fieldset?.Update(field, highlight);
        }

        /// <summary>
        /// Disables/Enables user input for all Fieldsets.
        /// </summary>
        public static bool IsInputDisabled
        {
            get { return _isInputDisabled; }
            // Setting the value toggles IsEnabled on every registered fieldset, and OnKeyDown also
            // swallows keys.
            set { DisableInput(value); }
        }

        private static void DisableInput(bool value)
        {
            // Setting the current value again does nothing, so IsEnabled is not rewritten.
            if (value == IsInputDisabled) { return; }

            _isInputDisabled = value;
            foreach (var fieldset in _fieldsets) { fieldset.IsEnabled = (!value); }
        }

        /// <summary>
        /// Gets or sets whether the first field should always gain focus.
        /// </summary>
        public static bool IsSetFocus { get; set; }

        /// <summary>
        /// Gets or sets whether the first invalid field should always gain focus.
        /// </summary>
        public static bool IsFocusOnFirstInvalid { get; set; }

        /// <summary>
        /// Gets or sets whether the field caret should always be pointing at the end for editable fields with focus.
        /// </summary>
        public static bool IsCaretAtEnd { get; set; }
        /// <summary>
        /// Gets or sets whether the Tab key is allowed in editable fields.
        /// </summary>
        public static bool IsAcceptingTab { get; set; }

        /// <summary>
        /// Gets the fieldset that is in focus.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static FieldsetUI GetOwner(Field field)
        {
            if (field == null) { return null; }

            // The first registered fieldset containing the field wins. HashSet order is
            // unspecified, so which one wins is not defined when several contain it.
            return _fieldsets.FirstOrDefault(f => f.Contains(field));
        }

        private bool Contains(Field field)
        {
            // False when no fields are set, so a fieldset without a node owns nothing.
            return _fields != null && _fields.Contains(field);
        }

        /// <summary>
        /// Removes field focus on all caught fieldsets.
        /// </summary>
        public static void UnselectField()
        {
            // Clears IsSelected on the first selected field in each registered fieldset.
            foreach (var fieldset in _fieldsets)
            {
                var field = fieldset._fields?.FirstOrDefault(f => f.IsSelected);
                if (field != null)
                {
                    field.IsSelected = false;
                }
            }
        }

        /// <summary>
        ///  Gets or sets a value that indicates whether this Fieldset has scanning property.
        /// </summary>
        public static bool IsScanning { get; set; }

        /// <summary>
        ///  Converts a non-empty field index to an index corresponding to the underlying field collection.
        /// </summary>
        private static int GetFieldIndex(FieldCollection fields, int index)
        {
            // Converts a visible row number into a collection index by counting only fields that
            // are not deleted and not hidden. For fields [A hidden, B, C], row 0 gives index 1 and
            // row 1 gives index 2. A row past the last visible field gives -1.
            for (var i = 0; i < fields.Count; i++)
            {
                if (!fields[i].IsDeleted && fields[i].Descriptor != null && !fields[i].Descriptor.IsHidden)
                {
                    if (--index < 0) { return i; }
                }
            }
            return -1;
        }

        #region VelvaNia

        /// <summary>
        /// Gets the FieldSource Node.
        /// </summary>        
        public Node Node
        {
            // Null when no node was set or the weakly held node has been collected. Setting it
            // goes through Set.
            get { return _node?.Target as Node; }
            set { Set(value); }
        }

        /// <summary>
        /// Gets the FieldSource item.
        /// </summary>
        public ItemWithFields FieldsSource
        {
            // The node's item when it holds fields, otherwise null.
            get { return Node?.Item as ItemWithFields; }
        }

        /// <summary>
        /// Gets the IndexType of the current item,
        /// or the default IndexType
        /// </summary>
        public IndexingType IndexingType
        {
            get
            {
                var field = FieldsSource;
                // Without an item, the default document type is used, so the descriptor lookups
                // still have a type.
                if (field == null) { return IndexingTypeCollection.DefaultDocumentType; }
                
                return field.IndexingType;
            }
        }
        /// <summary>
        /// Set by Create when the selector occupies row 0. CanDrop and OnDrop then shift
        /// row-to-field mapping by one.
        /// </summary>
        private bool showIndexingType;

        #endregion
        /// <summary>
        /// Created lazily by InsertPoint and reused for every drag.
        /// </summary>
        private Button _insertPoint;
        /// <summary>
        /// Shared by all fieldsets. It is set by the first CanDrop of a drag and cleared by
        /// EndDrop, so a drop between fields is allowed only in the fieldset that started the drag.
        /// </summary>
        private static FieldsetUI _dragSource;
    }
}
