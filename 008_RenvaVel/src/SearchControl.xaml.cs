/*
 * A WPF search box that passes the typed text to a static search callback, lists the returned
 * results in a popup list, and steps through them with previous and next buttons or commands,
 * handing each chosen result to a static navigate callback. Typing stores the raw query in
 * searchString, and Return runs Search, which rewrites the box as the query plus a localized count
 * and sets isResults. A later key press or gaining focus puts the raw query back. isRefreshing
 * keeps TextChanged quiet while the code sets the text itself, and closing the popup navigates to
 * the selected item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for SearchControl.xaml
    /// </summary>
    public partial class SearchControl : UserControl
    {
        public class ResultContainer
        {
            public IPSxCore.Node Node { get; private set; }
            public object Field { get; private set; }

            public ResultContainer(object field, IPSxCore.Node node)
            {
                Field = field;
                Node = node;
            }

            public string DisplayList {get {return ToString();}}

            /// <summary>
            /// With a field the label reads "RealParent - node - field : value"; without one it
            /// reads "Parent - node", or just the node name when there is no parent.
            /// </summary>
            public override string ToString()
            {
                var field = Field as IPSxCore.Field;
                var node = Node;
                if (field != null)
                {
                    return node.RealParent.Name + " - " + node.Name + " - " + field.Name + " : " + field.ValueAsString;
                }
                else
                {
                    if (node.Parent != null)
                    {
                        return node.Parent.Name + " - " + node.Name;
                    }
                    else
                    {
                        return node.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Static, so every SearchControl instance shares it; if it is null, Search ends with zero
        /// results.
        /// </summary>
        public static Func<string, IEnumerable<ResultContainer>> SearchCallback { get; set; }
        public static Action<ResultContainer> NavigateCallback { get; set; }

        public IEnumerable<ResultContainer> Results { get {return results;} }

        private bool isRefreshing;
        private bool isResults;
        private string searchString;
        private int resultsCount;
        private ResultContainer[] results;
        public SearchControl()
        {
            DataContext = this;

            InitializeComponent();
            // The handlers take RoutedEventArgs, so they also accept the ExecutedRoutedEventArgs
            // these commands pass, and the commands act exactly like the buttons.
            CommandBindings.Add(new System.Windows.Input.CommandBinding(
                NavigationCommands.SearchPreviousText,btnPrev_Click));
            CommandBindings.Add(new System.Windows.Input.CommandBinding(
                NavigationCommands.SearchNextText,btnNext_Click));
        }

        public void ClearResults()
        {
            results = null;
            lstResults.ItemsSource = null;
            txtSearch.Text = string.Empty;
        }
        private void DeleteButton_OnClick(object sender, RoutedEventArgs e)
        {
            ClearResults();
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // SetText raises this event too; without the guard, searchString would pick up the
            // appended result count.
            if (isRefreshing)
            {
                return;
            }

            // Any edit disables stepping until Return runs the search again.
            btnNext.IsEnabled = false;
            btnPrev.IsEnabled = false;
            DropDownButton.IsEnabled = false;

            searchString = txtSearch.Text;

            grdButtons.Visibility = string.IsNullOrEmpty(searchString) ? Visibility.Collapsed : Visibility.Visible;
        }
  
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!string.IsNullOrEmpty(searchString))
                {
                    Search();
                }
            }
            else if (isResults)
            {
                // Any other key while the count is shown first puts back the bare query, so
                // editing starts from it rather than from the count suffix.
                RestoreText();
            }
        }

        private void RestoreText()
        {
            SetText(searchString);
        }

        private void SetText(string text, bool isResults = false)
        {
            if (null == text)
            {
                text = "";
            }
            isRefreshing = true;

            // In results mode the caret stays where it was; otherwise it moves to the end of the
            // new text.
            var c = isResults ? txtSearch.CaretIndex : text.Length;
            txtSearch.Text = text;
            txtSearch.CaretIndex = c;
            isRefreshing = false;
            this.isResults = isResults;
        }

        private void Search()
        {
            // Starts as an empty array so resultsCount is 0 when the callback is missing or
            // returns null.
            results = new ResultContainer[0];
            if (null != SearchCallback)
            {
                var r = SearchCallback(searchString);
                if (null != r)
                {
                    // The first result is navigated to before the list is refilled, so button
                    // states set inside Navigate are overwritten below; an empty sequence passes
                    // null to NavigateCallback.
                    var first = r.FirstOrDefault();
                    Navigate(first);
                    results = r.ToArray();
                }
            }
            resultsCount = results.Length;
            
            lstResults.ItemsSource = null;
            lstResults.ItemsSource = results;
            lstResults.SelectedIndex = 0;
            // The localized format receives the count as its argument, and the result is appended
            // to the query with isResults set.
            SetText(searchString + string.Format(
                WPFLocalizeExtension.Engine.Babl.GetString("SearchResultsCount"), 
                resultsCount), true);
            // With a single result there is nowhere to step.
            btnNext.IsEnabled = resultsCount > 1;
            btnPrev.IsEnabled = resultsCount > 1;
            DropDownButton.IsEnabled = resultsCount > 0;
        }

        private void OpenPopup()
        {
            // With StaysOpen false, a click elsewhere closes the popup, which raises Closed and
            // navigates to the current selection.
            Popup.StaysOpen = false;
            Popup.PlacementTarget = txtSearch;
            Popup.IsOpen = true;
        }

        private void DropDownButton_Click(object sender, RoutedEventArgs e)
        {
            OpenPopup();
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            if (lstResults.SelectedIndex > 0)
            {
                lstResults.SelectedIndex -= 1;
                Navigate(lstResults.SelectedItem as ResultContainer);
            }
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // For example, with 3 results index 2 is last, so Next moves only from index 0 or 1.
            if (lstResults.SelectedIndex < resultsCount - 1)
            {
                lstResults.SelectedIndex += 1;
                Navigate(lstResults.SelectedItem as ResultContainer);
            }
        }

        private void lstResults_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Closing the popup fires Popup_Closed, which navigates, so choosing an item from the
            // list navigates to it.
            Popup.IsOpen = false;
        }

        private void Popup_Closed(object sender, EventArgs e)
        {
            Navigate(lstResults.SelectedItem as ResultContainer);
        }

        private void Navigate(ResultContainer result)
        {
            if (null != NavigateCallback)
            {
                NavigateCallback(result);
            }
            btnPrev.IsEnabled = lstResults.SelectedIndex != 0;
            btnNext.IsEnabled = lstResults.SelectedIndex < resultsCount - 1;
        }

        protected void txtSearch_GotFocus(object sender, RoutedEventArgs e)
        {
            // Drops the count suffix and clears isResults.
            RestoreText();
        }
    }

}
