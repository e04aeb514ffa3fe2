/*
 * Hosts a multiple-selection tree that shows the children of a hierarchical data root, and exposes
 * static drag-and-drop delegates for it. Setting Source unbinds and then rebinds the tree's
 * ItemsSource, and SelectedItems reads straight through to the tree. Each static
 * Droppable…Callback property hands out a predicate over SimpleDropInfo.CurrentObject that decides
 * whether a drop is accepted. The drag start and finish callbacks share the UndoManager: start
 * records a move change, and finish withdraws it if the drag was canceled. The Refactor handler
 * forwards to the current project when one is open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;
using IPSxAPI = IPSxCore;
using IPSxCore;

using CyvaTixApi;
using RenvaVel;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for TreeDocumentViewControl.xaml
    /// </summary>
    public partial class TreeDocumentViewControl : UserControl
    {
        /// <summary>
        /// Exposes the tree field, and the setter replaces it, so SelectedItems and Source act on
        /// whichever tree was assigned last.
        /// </summary>
        public MultipleSelectionTreeView Tree
        {
            get { return tree; }
            set { tree = value; }
        }

        public TreeDocumentViewControl()
        {
            // Loads the XAML content of the control; the members below dereference tree, so it
            // must be set by then or through Tree.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the items currently selected in the Tree.
        /// </summary>
        /// <returns>Selected Items</returns>
        public IEnumerable<IPSxCore.IHierarchicalData> SelectedItems
        {
            get
            {
                // Reads the selection from the tree on each access; this control caches nothing.
                return tree.SelectedItems;
            }
        }

        /// <summary>
        /// Source for the Tree View. Used by the ViewManager and the Synchronizer to assign/update the view.
        /// </summary>
        public IHierarchicalData Source
        {
            // Write-only: a null root, or a root with no Children collection, unbinds the tree so
            // it shows nothing instead of binding to null children.
            set
            {
                if (value == null || value.Children == null)
                {
                    tree.ItemsSource = null;
                    return;
                }
                // bug WPF 3.5 in VirtualizingStackPanel which manages item of ItemsSource. There is a inconsistancy in a treeview when we update intensively, 
                //so we use a temp to initialize the treeview, and to not use the resuable item of previous source of the itemssource.
                tree.ItemsSource = null;
                // Only the root's children are bound, so the root itself never appears as a node;
                // a root whose Children holds three items shows three top-level nodes.
                tree.ItemsSource = value.Children;
            }
        }

        /// <summary>
        /// Accepts a drop for any info, including one whose CurrentObject is null, because the
        /// argument is never inspected.
        /// </summary>
        public static Func<SimpleDropInfo, bool> DroppableOutputTypeCallback { get { return CanDropOutputType; } }
        private static bool CanDropOutputType(SimpleDropInfo info) { return true; }

        /// <summary>
        /// Rejects every drop; each predicate below whose body is a fixed false behaves the same
        /// way whatever is dragged.
        /// </summary>
        public static Func<SimpleDropInfo, bool> DroppableScriptTypeCallback { get { return CanDropScriptType; } }
        private static bool CanDropScriptType(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableDataSourceTypeCallback { get { return CanDropDataSourceType; } }
        private static bool CanDropDataSourceType(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableSupplierCollectionCallback { get { return CanDropSupplierCollection; } }
        private static bool CanDropSupplierCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableSupplierCallback { get { return CanDropSupplier; } }
        private static bool CanDropSupplier(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableHintCallback { get { return CanDropHint; } }
        private static bool CanDropHint(SimpleDropInfo info) { return false;}

        public static Func<SimpleDropInfo, bool> DroppableFormControlCallback { get { return CanDropFormControl; } }
        /// <summary>
        /// Type tests are false for a null CurrentObject, so a drop with nothing under it is
        /// refused; here only a FieldDescriptor is accepted.
        /// </summary>
        private static bool CanDropFormControl(SimpleDropInfo info) { return info.CurrentObject is FieldDescriptor; }

        public static Func<SimpleDropInfo, bool> DroppableFieldDescriptorCallback { get { return CanDropFieldDescriptor; } }
        /// <summary>
        /// Accepts either a FieldDescriptor or a Zone as the current object.
        /// </summary>
        private static bool CanDropFieldDescriptor(SimpleDropInfo info) { return info.CurrentObject is FieldDescriptor || info.CurrentObject is Zone; }

        public static Func<SimpleDropInfo, bool> DroppableBatchDefinitionCallback { get { return CanDropBatchDefinition; } }
        /// <summary>
        /// Accepts only a single BatchDefinition, not a collection of them.
        /// </summary>
        private static bool CanDropBatchDefinition(SimpleDropInfo info) { return info.CurrentObject is BatchDefinition; }

        public static Func<SimpleDropInfo, bool> DroppableDocumentDefinitionCallback { get { return CanDropDocumentDefinition; } }
        private static bool CanDropDocumentDefinition(SimpleDropInfo info) { return info.CurrentObject is DocumentDefinition; }

        public static Func<SimpleDropInfo, bool> DroppablePageDefinitionCallback { get { return CanDropPageDefinition; } }
        /// <summary>
        /// Accepts a single PageDefinition or a whole PageDefinitionCollection.
        /// </summary>
        private static bool CanDropPageDefinition(SimpleDropInfo info) { return info.CurrentObject is PageDefinition || info.CurrentObject is PageDefinitionCollection; }

        public static Func<SimpleDropInfo, bool> DroppableZoneCallback { get { return CanDropZone; } }
        /// <summary>
        /// Accepts a Zone, a ZoneCollection or a FieldDescriptor; FieldDescriptor is also accepted
        /// by the form-control and field-descriptor predicates.
        /// </summary>
        private static bool CanDropZone(SimpleDropInfo info) { return info.CurrentObject is Zone || info.CurrentObject is ZoneCollection || info.CurrentObject is FieldDescriptor; }

        public static Func<SimpleDropInfo, bool> DroppableProjectPropertiesCallback { get { return CanDropProjectProperties; } }
        private static bool CanDropProjectProperties(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableDocumentDefinitionCollectionCallback { get { return CanDropDocumentDefinitionCollection; } }
        private static bool CanDropDocumentDefinitionCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableOutputTypeCollectionCallback { get { return CanDropOutputTypeCollection; } }
        private static bool CanDropOutputTypeCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableScriptTypeCollectionCallback { get { return CanDropScriptTypeCollection; } }
        private static bool CanDropScriptTypeCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableDataSourceTypeCollectionCallback { get { return CanDropDataSourceTypeCollection; } }
        private static bool CanDropDataSourceTypeCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableBatchDefinitionCollectionCallback { get { return CanDropBatchDefinitionCollection; } }
        private static bool CanDropBatchDefinitionCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppablePageDefinitionCollectionCallback { get { return CanDropPageDefinitionCollection; } }
        private static bool CanDropPageDefinitionCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableProjectCallback { get { return CanDropProject; } }
        private static bool CanDropProject(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableISettingsCollectionCallback { get { return CanDropISettingsCollection; } }
        private static bool CanDropISettingsCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableISettingsCallback { get { return CanDropISettings; } }
        /// <summary>
        /// The as-cast yields null for an object that is not IHierarchicalData, and null fails the
        /// is test, so this is true only for an object that is both IHierarchicalData and Settings.
        /// </summary>
        private static bool CanDropISettings(SimpleDropInfo info) { return info.CurrentObject as IHierarchicalData is Settings; }

        public static Func<SimpleDropInfo, bool> DroppableFieldDescriptorCollectionCallback { get { return CanDropFieldDescriptorCollection; } }
        private static bool CanDropFieldDescriptorCollection(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableSampleCallback { get { return CanDropSample; } }
        private static bool CanDropSample(SimpleDropInfo info) { return false; }

        public static Func<SimpleDropInfo, bool> DroppableSampleCollectionCallback { get { return CanDropSampleCollection; } }
        private static bool CanDropSampleCollection(SimpleDropInfo info) { return false; }

        /// <summary>
        /// The started and finished callbacks work as a pair around one drag, because finish acts
        /// on whichever undo entry was added most recently.
        /// </summary>
        public static Action<SimpleDropInfo> SimpleDragStartedCallback { get { return DragStarted; } }
        private static void DragStarted(SimpleDropInfo info)
        {
            // Only hierarchical items get an undo entry; for any other CurrentObject the drag goes
            // ahead with nothing recorded.
            IHierarchicalData item = info.CurrentObject as IHierarchicalData;
            // The entry is added when the drag starts, before the drop outcome is known, and
            // DragFinished removes it if the drag is then canceled.
            if (item != null) UndoManager.Add(new MoveHierarchicalChange(item));
        }

        public static Action<SimpleDropInfo> SimpleDragFinishedCallback { get { return DragFinished; } }
        /// <summary>
        /// Depends on the last UndoManager entry being the one DragStarted added, so that an
        /// aborted drag leaves no undo step behind.
        /// </summary>
        private static void DragFinished(SimpleDropInfo info) { if (info.IsCanceled) UndoManager.CancelLast(); }


        private void Refactor(object sender, RoutedEventArgs e)
        {
            // With no current project the handler does nothing.
            if (Project.Current != null)
            {
                Project.Current.Refactor();
            }
        }
    }
}
