using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RenvaVel
{
    /// <summary>
    /// SimpleDropInfo provides information about dragged items and drop targets.
    /// </summary>
    public class SimpleDropInfo
    {
        List<FrameworkElement> selectedItems;


        /// <summary>
        /// Gets the dragged data object.
        /// </summary>
        public Object CurrentObject { get; internal set; }

        /// <summary>
        /// Gets the UIElement related to the current data object. This usually is a ContentPresenter.
        /// </summary>
        public UIElement CurrentObjectUI { get; internal set; }

        /// <summary>
        /// Gets the multiple selection of the current drag and drop operation.
        /// All FrameworkElements in the collection are bound to IDropable objects.
        /// </summary>
        public IEnumerable<FrameworkElement> SelectedItems { get { return selectedItems; } }

        ///<summary>
        /// Gets or sets the container of the current DropTarget. If the parent is null, a new container will be created.
        /// </summary>
        public UIElement DropContainer { get; set; }

        /// <summary>
        /// Gets the curent drop target.
        /// </summary>
        public UIElement DropTarget { get; internal set; }

        /// <summary>
        /// Gets the drop target related padding. This is useful if the drop target is a TreeViewItem for example.
        /// </summary>
        public Point Padding { get; internal set; }

        /// <summary>
        /// Gets the relative position of the dragged item.
        /// </summary>
        public Point DragPosition { get; internal set; }

        /// <summary>
        /// Gets the position of the current drop position.
        /// </summary>
        public Point DropPosition { get; internal set; }

        /// <summary>
        /// Gets whether the item is droppable. Topmost parent must be IsDroppable for dropping.
        /// </summary>
        public bool IsDroppable { get; internal set; }

        /// <summary>
        /// Gets whether the item is being dropped or not.
        /// </summary>
        public bool IsImmediate { get; internal set; }

        /// <summary>
        /// Gets whether the operation has been canceled or not.
        /// </summary>
        public bool IsCanceled { get; internal set; }

        /// <summary>
        /// A descriptive Text displayed within the adorner.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Copies the selection into a new list, so later changes to the caller's sequence do not
        /// change SelectedItems, and makes sure the dragged element is part of it. CurrentObjectUI
        /// is read here, so set it before calling this.
        /// </summary>
        internal void SetSelection(IEnumerable<FrameworkElement> selection)
        {
            // A null selection clears any earlier one, and SelectedItems then returns null rather
            // than an empty sequence.
            selectedItems = null;
            if (selection != null)
            {
                selectedItems = selection.ToList();
                FrameworkElement currentElement = this.CurrentObjectUI as FrameworkElement;
                // The dragged element is appended last only when absent, so it appears once.
                // Example: selection {A, B} while dragging C gives {A, B, C}; while dragging B it
                // stays {A, B}.
                if (!selection.Contains(currentElement))
                    selectedItems.Add(currentElement);
            }
        }

    }


}
