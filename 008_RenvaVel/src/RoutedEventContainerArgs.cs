using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RenvaVel
{
    /// <summary>
    /// Provides a Routed Event that stores an Argument within itself that is of type T.
    /// <para>
    /// There are various ways on enabling events to bubble. This RoutedEventContainerArgs provides
    /// a generic solution as you do not need to inherit from the RoutedEventArgs anymore.
    /// Instead, you specify the RoutedEventContainerArgs as the RoutedEventArgs for
    /// your event and instantiate the object from within the code.
    /// </para>
    /// </summary>
    public class RoutedEventContainerArgs<T> : RoutedEventArgs
    {
        /// <summary>
        /// Gets or Sets the inner object of the Routed Event.
        /// </summary>
        public T InnerObject { get; set; }

        /// <summary>
        /// Initializes a new instance of RoutedEventContainerArgs.
        /// </summary>
        /// <param name="value">The value to assign.</param>
        public RoutedEventContainerArgs(T value)
        {
            // The value is stored as given, so a later change to a reference type shows through
            // InnerObject.
            this.InnerObject = value;
        }
    }

    #region Mutli Selections for Elementslv
    /// <summary>
    /// Named type for the selected set, used as a parameter of SelectionsChangedEventArgs.
    /// </summary>
    public class SelectedItemsCollection : System.Collections.ObjectModel.ObservableCollection<IPSxCore.IHierarchicalData> { }


    public class SelectionsChangedEventArgs : SelectionChangedEventArgs
    {
        /// <summary>
        /// Provides a Observable Collection of type IHierarchicalData which will hold all the Selected Items within a
        /// TreeView Control.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IPSxCore.IHierarchicalData> SelectedItems { get; set; }

        /// <summary>
        /// Modfication of SelectionChangedEvent to allow for Multi Selections
        /// </summary>
        public SelectionsChangedEventArgs(RoutedEvent routedEvent, System.Collections.IList removedItems, System.Collections.IList addedItems, SelectedItemsCollection selectedItems)
            : base(routedEvent, removedItems, addedItems)
        {
            // A new collection is built, so handlers get a snapshot of the selection at the time
            // of the event. Later changes to selectedItems do not show up in it. A null
            // selectedItems throws in the loop.
            this.SelectedItems = new System.Collections.ObjectModel.ObservableCollection<IPSxCore.IHierarchicalData>();

            // Every element must be an IHierarchicalData, otherwise the cast in foreach throws
            // InvalidCastException.
            foreach (IPSxCore.IHierarchicalData i in selectedItems)
            {
                this.SelectedItems.Add(i);
            }
        }
    }
    #endregion
}
