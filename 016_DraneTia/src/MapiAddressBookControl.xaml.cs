/*
 * Lets the user pick an address book from a tree, load its contacts in the background, filter them
 * by name, and append the chosen addresses to a semicolon-separated text box. A tree selection
 * change calls Set, which starts LoadEmailAddresses; the continuation of that load calls
 * SetupView. SetupView moves itself onto the UI thread, drops results for books that are no longer
 * current, shows an error text or the contacts, and hides the hourglass. The fields current,
 * isRefreshing and view are the state these steps share. EndEdit writes the text, quoted, into
 * Settings.To or Settings.Cc, depending on which command the recipient button is bound to.
 */
using IPSxCore.Expression;
using RenvaVel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for AddressBookControl.xaml
    /// </summary>
    public partial class MapiAddressBookControl : EditableControl
    {
        /// <summary>
        /// Default collection view over the current book's Contacts, with FilterList attached; it
        /// stays null until a book's contacts have been shown once, and DoSearch refreshes it.
        /// </summary>
        private ICollectionView view;

        /// <summary>
        /// The book whose contacts are being loaded or shown; SetupView compares it with the book a
        /// finished load belongs to and with the tree's selection, so stale results are dropped.
        /// </summary>
        private EmailAddressBook current = null;
        /// <summary>
        /// True from the start of a load until its continuation runs; while it is set,
        /// TreeView_SelectedItemChanged ignores selection changes, and SetupView picks up the
        /// latest selection instead.
        /// </summary>
        private bool isRefreshing = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapiAddressBookControl"/> class.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public MapiAddressBookControl(ConnectorMailSettings settings)
        {
            // The DataContext is assigned before InitializeComponent, so bindings declared in XAML
            // find the settings as soon as they are created.
            this.DataContext = settings;
            InitializeComponent();
            // BeginEdit and EndEdit compare this DataContext with Commands.EmailTo and
            // Commands.EmailCC to decide which recipient field the text belongs to.
            btnRecipient.DataContext = settings.RecipientButton;

            // Executing the recipient button's command routes to AppendAddress_Click, which
            // appends the selected contact.
            this.CommandBindings.Add(new CommandBinding(settings.RecipientButton.Command, new ExecutedRoutedEventHandler(this.AppendAddress_Click)));

            // using default style as a start point
            waiter.Style = Application.Current.TryFindResource("CircleWaitAnimation") as Style;

            // update treeviewitem style
            this.Loaded += (e, o) =>
            {
                // In Pegasus mode the item style is based on the PegasusTreeViewItemStyle
                // resource; otherwise it starts from the plain TreeViewItem style.
                Style nestedTreeItemStyle = ConnectorMail.IsPegasusMode ? new Style(typeof(TreeViewItem), Application.Current.TryFindResource("PegasusTreeViewItemStyle") as Style) : new Style(typeof(TreeViewItem));

                // Binds each tree item's IsExpanded and IsSelected to the same-named properties of
                // its book, so UpdateSelection and ExpandTo can open and select nodes by changing
                // the data.
                Setter eh = new Setter();
                eh.Property = TreeViewItem.IsExpandedProperty;
                eh.Value = new Binding("IsExpanded");
                nestedTreeItemStyle.Setters.Add(eh);

                eh = new Setter();
                eh.Property = TreeViewItem.IsSelectedProperty;
                eh.Value = new Binding("IsSelected");
                nestedTreeItemStyle.Setters.Add(eh);

                eh = new Setter();
                eh.Property = Control.FontWeightProperty;
                // FontWeight is an inherited property, so setting it to Normal here stops tree
                // items from taking a weight from their ancestors.
                eh.Value = FontWeights.Normal;
                nestedTreeItemStyle.Setters.Add(eh);

                EventSetter eventSetter = new EventSetter();
                eventSetter.Event = TreeViewItem.RequestBringIntoViewEvent;
                eventSetter.Handler = new RequestBringIntoViewEventHandler(this.TreeViewItem_RequestBringIntoView);
                // Routes each item's RequestBringIntoView to a handler that cancels it.
                nestedTreeItemStyle.Setters.Add(eventSetter);

                this.EmailBooks.ItemContainerStyle = nestedTreeItemStyle;
            };
        }

        /// <summary>
        /// Handles the RequestBringIntoView event for the treeview item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewItem_RequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops the enclosing scroll viewer from scrolling to an
            // item when it is selected or focused.
            e.Handled = true;
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public ConnectorMailSettings Settings
        {
            // Returns null when the DataContext has been replaced by something other than
            // ConnectorMailSettings.
            get { return this.DataContext as ConnectorMailSettings; }
            set { this.DataContext = value; }
        }

        #region Load data

        /// <summary>
        /// Loads the contacts for an address book
        /// </summary>
        /// <param name="book">The address book.</param>
        private void LoadEmailAddresses(EmailAddressBook book)
        {
            // The flag is set before the load starts, so selection changes made during the load
            // are deferred to SetupView.
            isRefreshing = true;
            // ContinueWith without options runs whether the load succeeded or faulted, so the flag
            // is cleared and SetupView runs in both cases.
            book.GetContactsAsync().ContinueWith(s =>
            {
                isRefreshing = false;
                SetupView(book);
            });
        }

        private void SetupView(EmailAddressBook selected)
        {
            // The load continuation can run off the UI thread, so the call is posted to the
            // dispatcher and repeated there. ShowProgress, HideProgress and ShowContacts use the
            // same guard.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() => { SetupView(selected); }));
                return;
            }

            // A newer book has been chosen since this load started; its own load shows it.
            if (selected != current)
            {
                return;
            }

            // The tree selection may have moved while this book was loading; load that book now.
            var pending = this.EmailBooks.SelectedItem as EmailAddressBook;
            // Example: the user picks book A, then picks B while A is loading. The handler ignored
            // B, so when A finishes, current is A and pending is B, and B is loaded here.
            if (pending != null && pending != current)
            {
                ErrorMessage.Text = null;
                current = pending;
                Set(this.current);
                return;
            }

            // Only the first matching message is shown, in this order: provider error, provider
            // root is a leaf, selected book is not a leaf, selected book is empty. Contacts are
            // shown only when no message was set.
            if (!string.IsNullOrEmpty(selected.Provider.ErrorMessage))
            {
                ErrorMessage.Text = selected.Provider.ErrorMessage;
            }
            else if (selected.Provider.EmailAddressBook.IsLeaf)
            {
                ErrorMessage.Text = Babl.GetString("ProviderBookError");
            }
            else if (!selected.IsLeaf)
            {
                ErrorMessage.Text = Babl.GetString("ChooseBook");
            }
            else if (selected.IsEmpty)
            {
                ErrorMessage.Text = Babl.GetString("BookEmpty");
            }

            if (string.IsNullOrEmpty(ErrorMessage.Text))
            {
                ShowContacts();
            }
            // Reached on both the error path and the contacts path. The early returns above leave
            // the hourglass visible while the next load runs.
            HideProgress();
        }

        private void ShowProgress()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() => { ShowProgress(); }));
                return;
            }

            HourGlass.Visibility = System.Windows.Visibility.Visible;
        }

        private void HideProgress()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() => { HideProgress(); }));
                return;
            }

            HourGlass.Visibility = System.Windows.Visibility.Hidden;
        }

        private void ShowContacts()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() => { ShowContacts(); }));
                return;
            }

            // ItemsSource and the default view come from the same collection, so the filter
            // attached to the view applies to the list on screen.
            this.EmailList.ItemsSource = this.current.Contacts;
            this.view = CollectionViewSource.GetDefaultView(this.current.Contacts);
            if (this.view != null)
            {
                this.view.Filter = this.FilterList;
            }
        }

        private void Set(EmailAddressBook book)
        {
            // The old book's contacts are cleared at once, and only books that have a provider are
            // loaded.
            this.EmailList.ItemsSource = null;
            if (book.Provider != null)
            {
                LoadEmailAddresses(book);
            }
        }

        #endregion Load data

        #region Handle Controls

        /// <summary>
        /// Runs UpdateSelection only when the DataContext holds ConnectorMailSettings, because the
        /// selection helpers read Settings.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.Settings != null)
            {
                UpdateSelection();
            }
        }

        /// <summary>
        /// emails the list control_ double click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AppendAddress_Click(object sender, RoutedEventArgs e)
        {
            var selected = this.EmailList.SelectedItem as EmailAddress;
            if (selected != null && !string.IsNullOrEmpty(selected.Address))
            {
                var buffer = new StringBuilder(this.EmailAddressString.Text);
                if (buffer.Length > 0)
                {
                    buffer.Append(";");
                }

                buffer.Append(selected.Address);
                this.EmailAddressString.Text = buffer.ToString();
                this.EmailAddressString.ScrollToEnd();
            }
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A load is running; SetupView reads the tree's SelectedItem when that load finishes.
            if (isRefreshing)
            {
                return;
            }

            ErrorMessage.Text = null;
            ShowProgress();

            // Tree items must be EmailAddressBook instances, or this cast throws. Clearing the
            // selection, or reselecting the current book, does not reload.
            var newSelection = (EmailAddressBook)e.NewValue;
            if (newSelection == null || newSelection == current)
            {
                return;
            }
            current = newSelection;

            Set(this.current);
        }

        #endregion Handle Controls

        #region filter and search

        private bool FilterList(object obj)
        {
            // A blank search accepts every item. Otherwise the match is a case-insensitive
            // substring test on Name, so "ann" matches "Joanne". Items that are not EmailAddress
            // are rejected.
            if (string.IsNullOrWhiteSpace(this.SearchString.Text))
            {
                return true;
            }
            EmailAddress contact = obj as EmailAddress;
            return contact != null && contact.Name.ToUpper().Contains(this.SearchString.Text.ToUpper());
        }

        /// <summary>
        /// Reapplies FilterList to the current contacts; it does nothing before any contacts have
        /// been shown.
        /// </summary>
        private void DoSearch(object sender, RoutedEventArgs e)
        {
            if (this.view != null)
            {
                this.view.Refresh();
            }
        }

        /// <summary>
        /// Enters the pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void SearchString_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Handling Enter in the preview phase stops the key from reaching the search box and
            // the elements around it.
            if (e.Key == System.Windows.Input.Key.Enter || e.Key == System.Windows.Input.Key.Return)
            {
                e.Handled = true;
            }
        }

        #endregion filter and search

        #region Selection

        /// <summary>
        /// Uses the first book already marked IsSelected, or Settings.MapiAddressBook if none is
        /// marked. It then marks that book selected and expands its ancestors, so the bound tree
        /// can show and select it.
        /// </summary>
        private EmailAddressBook UpdateSelection()
        {
            EmailAddressBook selected = GetSelected();
            if (selected == null)
            {
                selected = Settings.MapiAddressBook;
            }

            if (selected != null)
            {
                selected.IsSelected = true;
                ExpandTo(selected);
            }
            return selected;
        }

        private EmailAddressBook GetSelected()
        {
            return GetSelected(Settings.EmailAddressBooks);
        }

        /// <summary>
        /// Depth-first search. A selected book at this level ends the loop. Children of an
        /// unselected book are searched only while nothing has been found, so a selected later
        /// sibling overrides a result found nested under an earlier one. Null entries are skipped.
        /// </summary>
        private EmailAddressBook GetSelected(IEnumerable<EmailAddressBook> books)
        {
            EmailAddressBook res = null;
            foreach (var book in books)
            {
                if (book != null)
                {
                    if (book.IsSelected)
                    {
                        res = book;
                        break;
                    }
                    else if (res == null)
                    {
                        res = GetSelected(book.EmailAddressBookCollection);
                    }
                }
            }
            return res;
        }

        private void ExpandTo(EmailAddressBook selected)
        {
            ExpandTo(Settings.EmailAddressBooks, selected);
        }

        /// <summary>
        /// Returns true when selected lies in this subtree, and sets IsExpanded on every book along
        /// the path, including selected. Example: root &gt; A &gt; B with B selected expands B,
        /// then A, then root.
        /// </summary>
        private bool ExpandTo(IEnumerable<EmailAddressBook> books, EmailAddressBook selected)
        {
            if (books != null)
            {
                foreach (var book in books)
                {
                    if (book == selected || ExpandTo(book.EmailAddressBookCollection, selected))
                    {
                        book.IsExpanded = true;
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion Selection

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="owner">The owner.</param>
        /// <returns></returns>
        public static bool? ShowDialog(ConnectorMailSettings settings, Window owner = null, string title = null, string description = null)
        {
            // The title falls back to the localized "SelectRecipient" text when it is null or
            // empty. The dialog is resizable, with a minimum size of 570 by 400.
            return (new ContentDialog(new MapiAddressBookControl(settings), string.IsNullOrEmpty(title) ? Babl.GetString("SelectRecipient") : title, ScrollBarVisibility.Auto, ScrollBarVisibility.Disabled, true)
            {
                Owner = owner != null ? owner : Application.Current.MainWindow,
                ResizeMode = ResizeMode.CanResizeWithGrip,
                Width = 800,
                Height = 700,
                MinWidth = 570,
                MinHeight = 400,
                Description = description
            }).ShowDialog().Value;
        }

        public override void BeginEdit()
        {
            // Both the To and the Cc command start with an empty text; any other command leaves
            // the text unchanged.
            if (btnRecipient.DataContext.Equals(Commands.EmailTo))
            {
                EmailAddressString.Text = "";
            }
            else if (btnRecipient.DataContext.Equals(Commands.EmailCC))
            {
                EmailAddressString.Text = "";
            }
        }

        public override void EndEdit()
        {
            if (btnRecipient.DataContext.Equals(Commands.EmailTo))
            {
                Settings.To.Expression = !string.IsNullOrEmpty(EmailAddressString.Text) ? "\"" + EmailAddressString.Text + "\"" : "";
            }
            else if (btnRecipient.DataContext.Equals(Commands.EmailCC))
            {
                Settings.Cc.Expression = !string.IsNullOrEmpty(EmailAddressString.Text) ? "\"" + EmailAddressString.Text + "\"" : "";
            }
        }
    }
}
