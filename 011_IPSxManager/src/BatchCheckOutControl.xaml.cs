/*
 * Lets the user pick one or more project batches from a sortable list and hands them to a callback
 * when the dialog is accepted. ShowDialog builds the control around the DoCheckOut delegate and
 * keeps the ContentDialog in a static field, which a double-click on a row accepts. Column header
 * clicks cycle the sort through ascending, descending and none via Sort and SortBy, which share
 * sortDirection and lastHeaderClicked. IsValid gates the selection, EndEdit passes it to the
 * delegate, and a Delete command removes batches it can lock through the local service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Path = System.Windows.Shapes.Path;

namespace IPSxManager
{
    public partial class BatchCheckOutControl : EditableControl
    {
        /// <summary>
        /// Receives the selected batches as an array from EndEdit.
        /// </summary>
        public delegate void DoCheckOut(ManagedBatch[] batches);
        private readonly DoCheckOut doCheckOut;

        /// <summary>
        /// None means no SortDescription is applied at all, not an ascending default.
        /// </summary>
        private enum SortDirection
        {
            None,
            Ascending,
            Descending,
        }

        /// <summary>
        /// Static, so it refers to the dialog created by the latest ShowDialog call, and
        /// double-clicks accept that one.
        /// </summary>
        private static ContentDialog contentDialog;
        private string sortProperty;
        private SortDirection sortDirection;
        private GridViewColumnHeader lastHeaderClicked;

        public BatchCheckOutControl(DoCheckOut doCheckOut)
        {
            this.doCheckOut = doCheckOut;
            this.DataContext = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.ProjectBatches;
            this.CommandBindings.Add(new CommandBinding(RenvaVel.Commands.Delete.Command, OnDelete, CanDelete));

            InitializeComponent();

            // Runs after InitializeComponent because BatchList exists only then, putting the
            // newest CurrentActivityStart first. It leaves sortDirection at Descending, so the
            // first header click computes None and clears the sort; a second click on that header
            // gives Ascending.
            this.SortBy("CurrentActivityStart", SortDirection.Descending);
        }

        public static bool? ShowDialog(DoCheckOut doCheckout, string title = "", Window owner = null)
        {
            if (string.IsNullOrEmpty(title))
            {
                title = Babl.GetString("Open");
            }

            if (owner == null)
            {
                owner = Application.Current.MainWindow;
            }

            BatchCheckOutControl ctrl = new BatchCheckOutControl(doCheckout);
            contentDialog = new ContentDialog(ctrl, title)
            {
                Owner = owner,
                Height = 488,
                Width = 822
            };

            // The accept button shows the localized Open text whatever title was given.
            contentDialog.SetAcceptLabel(Babl.GetString("Open"));
            return contentDialog.ShowDialog();
        }

        private void CanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            var batch = this.BatchList.SelectedItem as ManagedBatch;
            // Only the single SelectedItem is checked: the command is enabled when it is a batch
            // that is not checked out.
            e.CanExecute = batch != null && !batch.CheckedOut;
        }

        private void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteBatch();
        }

        private void DeleteBatch()
        {
            var service = ManagedProjectServiceFacade.LocalService;
            if (service == null)
            {
                return;
            }
            // Stops at the first null entry or failed lock; batches deleted earlier in the loop
            // stay deleted.
            foreach (var batch in this.BatchList.SelectedItems)
            {
                if (batch == null)
                {
                    return;
                }
                ManagedBatch selectedBatch = (ManagedBatch)batch;

                if (!service.TryLockBatch(selectedBatch))
                {
                    CMessageBox.Show(String.Format(Babl.GetString("UnableLockBatch"), selectedBatch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                    return;
                }

                // Each deletion task is run synchronously before the next batch is locked.
                service.DeleteManagedBatch(selectedBatch.Id).RunSynchronously();
            }
        }

        private void listViewItem_MouseDoubleClick(Object sender, RoutedEventArgs e)
        {
            contentDialog.Accept();
        }

        private void OnColumnHeaderClick(Object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader columnHeader = e.OriginalSource as GridViewColumnHeader;

            if (columnHeader == null || columnHeader.Role == GridViewColumnHeaderRole.Padding)
            {
                return;
            }

            SortDirection direction = SortDirection.None;

            // Switching headers first clears the old header's arrows and resets sortDirection to
            // None, so the new header starts at Ascending.
            if (lastHeaderClicked != null && columnHeader != lastHeaderClicked)
            {
                this.Sort(lastHeaderClicked, SortDirection.None);
            }

            // Cycle: None goes to Ascending, Ascending to Descending, Descending back to None.
            if (sortDirection == SortDirection.None)
            {
                direction = SortDirection.Ascending;
            }
            else if (sortDirection == SortDirection.Ascending)
            {
                direction = SortDirection.Descending;
            }
            else
            {
                direction = SortDirection.None;
            }

            this.Sort(columnHeader, direction);
        }

        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            string property;
            var binding = columnHeader.Column.DisplayMemberBinding;

            // The property path comes from the column's display binding, else its header text,
            // else the colName or colStatus fallbacks; if none apply, property stays null and
            // SortBy clears the sort.
            if (binding != null)
            {
                property = ((Binding)binding).Path.Path;
            }
            else
            {
                property = columnHeader.Column.Header as string;
            }

            if (property == null)
            {
                if (columnHeader.Name == "colName")
                {
                    property = "Name";
                }
                else if (columnHeader.Name == "colStatus")
                {
                    property = "CurrentActivityStatusComment";
                }
            }

            this.SortBy(property, direction);

            // The arrow shapes are found inside the header template, and lastHeaderClicked is
            // recorded only for columns that have one.
            if (columnHeader.Column.HeaderTemplate != null)
            {
                var presenter = Utilities.FindVisualChild<ContentPresenter>(columnHeader);
                Path arrowUp = (Path)columnHeader.Column.HeaderTemplate.FindName("ArrowUp", presenter);
                Path arrowDown = (Path)columnHeader.Column.HeaderTemplate.FindName("ArrowDown", presenter);

                if (direction == SortDirection.Ascending)
                {
                    arrowDown.Visibility = Visibility.Hidden;
                    arrowUp.Visibility = Visibility.Visible;
                }
                else if (direction == SortDirection.Descending)
                {
                    arrowUp.Visibility = Visibility.Hidden;
                    arrowDown.Visibility = Visibility.Visible;
                }
                else
                {
                    arrowUp.Visibility = Visibility.Hidden;
                    arrowDown.Visibility = Visibility.Hidden;
                }

                lastHeaderClicked = columnHeader;
            }
        }

        private void SortBy(string property, SortDirection direction)
        {
            sortProperty = property;
            sortDirection = direction;
            // The Ascending default never takes effect for None, since no SortDescription is added
            // then.
            ListSortDirection sd = ListSortDirection.Ascending;

            if (sortDirection == SortDirection.Ascending)
            {
                sd = ListSortDirection.Ascending;
            }
            else if (sortDirection == SortDirection.Descending)
            {
                sd = ListSortDirection.Descending;
            }

            this.BatchList.Items.SortDescriptions.Clear();
            if (sortDirection != SortDirection.None && !string.IsNullOrEmpty(property))
            {
                this.BatchList.Items.SortDescriptions.Add(new SortDescription(property, sd));
            }
        }

        public override bool IsValid()
        {
            if (this.BatchList.SelectedItems.Count == 0)
            {
                return false;
            }

            // One invalid entry rejects the whole selection: non-batches, checked-out batches and
            // archived exportation batches all fail.
            for (int i = 0; i < this.BatchList.SelectedItems.Count; i++)
            {
                ManagedBatch batch = this.BatchList.SelectedItems[i] as ManagedBatch;

                if (batch == null)
                {
                    return false;
                }
                if (batch.CheckedOut)
                {
                    return false;
                }
                // A null CurrentActivity makes the comparison false, so such batches pass this
                // check.
                if (batch.CurrentActivity?.IsExportation == true && batch.CurrentActivityStatus == ActivityStatus.Archived)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool CanCancel()
        {
            return true;
        }

        public override void EndEdit()
        {
            if (this.BatchList.SelectedItems == null)
            {
                return;
            }
            if (this.BatchList.SelectedItems.Count == 0)
            {
                return;
            }

            List<ManagedBatch> batches = new List<ManagedBatch>();

            // Copies the selection into an array; each item is cast to ManagedBatch, so any other
            // type throws InvalidCastException.
            for (int i = 0; i < this.BatchList.SelectedItems.Count; i++)
            {
                ManagedBatch ti = (ManagedBatch)this.BatchList.SelectedItems[i];
                batches.Add(ti);
            }

            doCheckOut(batches.ToArray());
        }
    }
}
