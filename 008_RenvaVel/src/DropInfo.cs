/*
 * A mutable record of one drag-and-drop operation, passed to the DropInfo callbacks that
 * DropHelper stores. It holds what is dragged and where it is, the source and target
 * ItemsControls, the indices and the state flags.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace RenvaVel
{
    public class DropInfo
    {
        ItemsControl dropContainer;

        public object CurrentObject { get; set; }

        public List<object> CurrentMultiSelection { get; set; }

        internal UIElement CurrentObjectUI { get; set; }

        public Point Position { get; set; }

        public bool IsDroppable { get; set; }

        public ItemsControl DropRootContainer { get; set; }

        public UIElement DropRootContainerUI { get; set; }

        /// <summary>
        /// The setter assigns only when the reference differs; no notification or other side effect
        /// follows either way.
        /// </summary>
        public ItemsControl DropContainer
        {
            get { return dropContainer; }
            set
            {
                if (value != dropContainer)
                {
                    dropContainer = value;
                }
            }
        }

        public ItemsControl DragContainer { get; set; }

        public ItemsControl ActualDragContainer { get; set; }

        public ItemsControl ActualDropContainer { get; set; }

        public int DropIndex { get; set; }

        public int OpenIndex { get; set; }

        public int DragIndex { get; set; }

        public bool IsImmediate { get; set; }

        public bool IsMultiSelection { get; set; }

        public bool IsCancelled { get; set; }

        /// <summary>
        /// Nullable, so having no offset is distinct from a zero offset.
        /// </summary>
        public Point? Offset { get; set; }

        /// <summary>
        /// This and the other internal members are hidden from other assemblies.
        /// </summary>
        internal object DropDummyObject { get; set; }

        public DropInfo()
        {
            this.DropDummyContainer = null;
        }

        internal ItemsControl DropDummyContainer { get; set; }

        internal TreeViewItem ItemToRestoreAfterExpand { get; set; }

        internal int DropDummyIndex { get; set; }
    }
}
