/*
 * A popup control that edits either a date filter or a list of checkable items for a grid column.
 * Each Show overload shows one panel, hides the other, anchors the popup to the sender and opens
 * it. The list overload subscribes to every item's change notifications so the tri-state IsChecked
 * summary stays current, and closing the popup detaches those handlers again. Date edits and item
 * checks raise FilterPopupChangedEvent, and closing raises FilterPopupClosedEvent. Search text
 * narrows the visible items by a case-insensitive substring match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using RenvaVel;

namespace IPSxManager
{
    public partial class GridViewColumnFilterControl : UserControl, INotifyPropertyChanged
    {
        private DateFilter _dateFilterContext;
        public GridViewColumnFilterControl()
        {
            // The control is its own data context, so the XAML bindings resolve against these
            // properties.
            DataContext = this;
            InitializeComponent();
            DateCustomLast.ValueChanged += OnValueChanged;
            DateCustomUnit.SelectionChanged += OnSelectionChanged;
            // Installing the predicate on the list's item view lets the search box hide entries
            // without changing the source list.
            EnumFilterList.Items.Filter = Filter;

            PreviewKeyDown += OnKeyDown;
        }

        public bool? IsChecked
        {
            get
            {
                // Returns the indeterminate value while the list element does not exist yet.
                if (EnumFilterList == null)
                {
                    return null;
                }
                var checkCount = 0;
                // Items enumerates the filtered view, so only entries that match the search are
                // counted. For example, if 2 of 5 items match and both are checked, the result is
                // true, and an empty view gives 0 == 0, which is also true.
                foreach (var item in EnumFilterList.Items)
                {
                    if (((EnumItem)item).IsChecked)
                    {
                        checkCount++;
                    }
                }
                if (checkCount == EnumFilterList.Items.Count)
                {
                    return true;
                }
                else if (checkCount == 0)
                {
                    return false;
                }
                return null;
            }
            set
            {
                // Writing null or false unchecks every visible item, and only true checks them.
                // Each change then comes back through ItemOnPropertyChanged.
                foreach (EnumItem item in EnumFilterList.Items)
                {
                    item.IsChecked = value == true;
                }
                OnPropertyChanged("IsChecked");
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                FilterPopup.IsOpen = false;
                e.Handled = true;
            }
        }

        public DateFilter DateFilterContext
        {
            get { return _dateFilterContext; }
            set { _dateFilterContext = value; OnPropertyChanged("DateFilterContext"); }
        }

        public void Show(UIElement sender, DateFilter filter)
        {
            if (sender == null) { return; }

            DateFilterContext = null;
            DateFilterContext = filter;
            DateFilter.Visibility = Visibility.Visible;
            EnumFilter.Visibility = Visibility.Collapsed;
            FilterPopup.PlacementTarget = sender;
            FilterPopup.IsOpen = true;
            // Refreshes the select-all summary for the newly opened panel.
            OnPropertyChanged("IsChecked");
        }

        private void OnDateFilterChanged(object sender, RoutedEventArgs e)
        {
            FilterPopupChanged();
        }

        public void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> args)
        {
            FilterPopupChanged();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs arg)
        {
            FilterPopupChanged();
        }

        public void Show(UIElement sender, ref List<EnumItem> items)
        {
            if (sender == null) { return; }
            // Clearing the search first ensures the new list opens unfiltered.
            Search.Text = "";
            EnumFilterList.ItemsSource = null;
            EnumFilterList.ItemsSource = items;
            // These handlers keep IsChecked notifications flowing while the popup is open, and
            // FilterPopupClosed removes them.
            foreach (var item in items)
            {
                item.PropertyChanged += ItemOnPropertyChanged;
            }
            OnPropertyChanged("IsChecked");
            EnumFilter.Visibility = Visibility.Visible;
            DateFilter.Visibility = Visibility.Collapsed;
            FilterPopup.PlacementTarget = sender;
            FilterPopup.IsOpen = true;
        }

        private bool Filter(object item)
        {
            var enumItem = item as EnumItem;
            // Non-item objects and an empty search always pass the filter.
            if (enumItem == null || string.IsNullOrEmpty(Search.Text))
            {
                return true;
            }
            // Upper-casing both sides makes the match case-insensitive, so "ab" matches "CAB".
            return enumItem.Name.ToUpper().Contains(Search.Text.ToUpper());
        }

        private void OnEnumFilterClicked(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // The row button must carry its checkbox in Tag; any other click is ignored.
            if (button == null || !(button.Tag is CheckBox)) { return; }
            var checkBox = (CheckBox)button.Tag;
            checkBox.IsChecked = !checkBox.IsChecked;
            OnPropertyChanged("IsChecked");
        }

        private void OnEnumFilterChanged(object sender, RoutedEventArgs e)
        {
            FilterPopupChanged();
            OnPropertyChanged("IsChecked");
        }

        private void OnClearClicked(object sender, RoutedEventArgs e)
        {
            Search.Text = "";
        }

        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing and reassigning the same predicate makes the view re-run it against the new
            // search text.
            EnumFilterList.Items.Filter = null;
            EnumFilterList.Items.Filter = Filter;
            OnPropertyChanged("IsChecked");
        }

        public event FilterPopupClosedEventHandler FilterPopupClosedEvent;
        public event FilterPopupChangedEventHandler FilterPopupChangedEvent;

        /// <summary>
        /// Focuses the search box when the list panel is shown, and otherwise the select-all
        /// control, both logically and for the keyboard.
        /// </summary>
        void FilterPopupOpened(object sender, EventArgs e)
        {
            if (EnumFilter.Visibility == Visibility.Visible)
            {
                Search.Focus();
                Keyboard.Focus(Search);
            }
            else
            {
                SelectAll.Focus();
                Keyboard.Focus(SelectAll);
            }
        }

        void FilterPopupClosed(object sender, EventArgs e)
        {
            // Listeners are told about the close before the item handlers are detached.
            if (FilterPopupClosedEvent != null)
            {
                FilterPopupClosedEvent(this);
            }

            if (EnumFilterList == null) { return; }

            foreach (var item in EnumFilterList.Items)
            {
                ((EnumItem)item).PropertyChanged -= ItemOnPropertyChanged;
            }
        }

        /// <summary>
        /// Forwards only checkbox changes, so the select-all summary is re-read after any single
        /// item toggles.
        /// </summary>
        private void ItemOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == "IsChecked")
            {
                OnPropertyChanged("IsChecked");
            }
        }

        private void FilterPopupChanged()
        {
            if (FilterPopupChangedEvent != null)
            {
                FilterPopupChangedEvent(this);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
