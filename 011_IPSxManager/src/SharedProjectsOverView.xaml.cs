/*
 * Lists shared projects in a sortable grid and opens a fixed-size editing dialog on double-click.
 * The Delete command is handed to ProjectManagerHelper. Selection is mirrored into the static
 * SelectedProject, and the double-click path also sets it before building the
 * SharedProjectViewCustom editor. Each header click moves that column one step through none,
 * ascending and descending, after resetting the previously sorted column. Each binding target
 * update enables or disables the column filter buttons and resets every column's sort.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Commands = RenvaVel.Commands;
using CMessageBox = RenvaVel.CMessageBox;
using eMessageBoxButton = RenvaVel.eMessageBoxButton;
using eMessageBoxImage = RenvaVel.eMessageBoxImage;
using eMessageBoxResult = RenvaVel.eMessageBoxResult;
using Utilities = RenvaVel.Utilities;

namespace IPSxManager
{
    public partial class SharedProjectsOverView
	{
		#region Enums

		private enum SortDirection
		{
			None = 0,

			Ascending = 1,

			Descending = 2
		}

		#endregion Enums

		#region Fields

		/// <summary>
		/// Static, so it is shared by every instance. It is cleared by the constructor and whenever
		/// the selection becomes empty.
		/// </summary>
		public static ManagedProject? SelectedProject = null;

		private SortDirection sortDirection = SortDirection.None;
		private GridViewColumnHeader? lastHeaderClicked;

		#endregion Fields

		#region Constructors

		public SharedProjectsOverView()
		{
			this.InitializeComponent();

			SelectedProject = null;

			this.CommandBindings.Add( new CommandBinding( Commands.Delete.Command, this.OnDeleteSharedProject, this.CanDeleteSharedProject ) );
		}

		#endregion Constructors

		#region Methods

		#region Private Methods

		private void CanDeleteSharedProject( object sender, CanExecuteRoutedEventArgs e )
		{
            // ProjectManagerHelper decides whether delete is enabled, not this list's selection.
            e.CanExecute = ProjectManagerHelper.CanDeleteElement();
        }

		private void OnDeleteSharedProject( object sender, ExecutedRoutedEventArgs e )
		{
			// only if one and only one is selected
			if ( ProjectList.SelectedItems.Count == 1 )
			{
                // DeleteElement takes no argument, so the helper decides which element is removed.
                ProjectManagerHelper.DeleteElement();
            }
		}

		private void ProjectList_PreviewMouseDoubleClick( object sender, MouseButtonEventArgs e )
		{
			if ( ProjectList.SelectedItem != null )
			{
				// An item that is not a ManagedProject makes the cast null, and the dialog is
				// skipped.
				SelectedProject = ProjectList.SelectedItem as ManagedProject;
				if ( SelectedProject == null )
				{
					return;
				}

				var content = new SharedProjectViewCustom( SelectedProject );
				// The dialog is owned by the main window and fixed at 550 by 450, with resizing
				// off.
				var dlg = new RenvaVel.ContentDialog( content, SelectedProject.DisplayName, ScrollBarVisibility.Disabled, ScrollBarVisibility.Disabled, false, true )
				          {
					          Owner = Application.Current.MainWindow,
					          Width = 550,
					          Height = 450,
					          MinHeight = 200,
					          MinWidth = 400,
					          ResizeMode = ResizeMode.NoResize
				          };
				dlg.ShowDialog();
			}
		}

		private void OnColumnHeaderClick( object sender, RoutedEventArgs e )
		{
			if ( e.OriginalSource is not GridViewColumnHeader headerClicked ||
				headerClicked.Role == GridViewColumnHeaderRole.Padding )
			{
				return;
			}

			if ( this.lastHeaderClicked != null &&
				headerClicked != this.lastHeaderClicked )
			{
				this.Sort( this.lastHeaderClicked, SortDirection.None );
			}

			// The reset above already set sortDirection to None, so a newly clicked column starts
			// at Ascending.
			SortDirection direction = this.sortDirection switch {
				SortDirection.None => SortDirection.Ascending,
				SortDirection.Ascending => SortDirection.Descending,
				_ => SortDirection.None
			};

			this.Sort( headerClicked, direction );
		}

		private void Sort( GridViewColumnHeader columnHeader, SortDirection direction )
		{
			var property = columnHeader.Column.DisplayMemberBinding is Binding binding ? binding.Path.Path : columnHeader.Column.Header as string;
			// A column with neither a binding nor a string header sorts by Name.
			property ??= "Name";

			this.SortBy( property, direction );

			if ( columnHeader.Column.HeaderTemplate == null )
			{
				return;
			}

			var presenter = Utilities.FindVisualChild<ContentPresenter>( columnHeader );
			var arrowUp = (Path)columnHeader.Column.HeaderTemplate.FindName( "ArrowUp", presenter );
			var arrowDown = (Path)columnHeader.Column.HeaderTemplate.FindName( "ArrowDown", presenter );

			// Ascending shows ArrowDown, Descending shows ArrowUp, and None hides both.
			if ( direction == SortDirection.Ascending )
			{
				arrowUp.Visibility = Visibility.Hidden;
				arrowDown.Visibility = Visibility.Visible;
			}
			else if ( direction == SortDirection.Descending )
			{
				arrowDown.Visibility = Visibility.Hidden;
				arrowUp.Visibility = Visibility.Visible;
			}
			else
			{
				arrowDown.Visibility = Visibility.Hidden;
				arrowUp.Visibility = Visibility.Hidden;
			}

			this.lastHeaderClicked = columnHeader;
		}

		private void SortBy( string property, SortDirection direction )
		{
			this.sortDirection = direction;

			ListSortDirection dir = ListSortDirection.Ascending;
			if ( this.sortDirection == SortDirection.Ascending )
			{
				dir = ListSortDirection.Ascending;
			}
			else if ( this.sortDirection == SortDirection.Descending )
			{
				dir = ListSortDirection.Descending;
			}

			this.ProjectList.Items.SortDescriptions.Clear();
			// For None or an empty property, only the clear above takes effect.
			if ( direction != SortDirection.None && !string.IsNullOrEmpty( property ) )
			{
				this.ProjectList.Items.SortDescriptions.Add( new SortDescription( property, dir ) );
			}
		}

		private void BatchList_TargetUpdated( object? sender, DataTransferEventArgs e )
		{
			// Filters are enabled when there is no ItemsSource yet, or when there is at least one
			// item. For example, a bound source with 0 items gives false, and so does a sender
			// that is not an ItemsControl.
			var areColumnFiltersEnabled = sender is ItemsControl senderAsItemsControl && ( senderAsItemsControl.ItemsSource == null || senderAsItemsControl.Items.Count > 0 );

			if ( ProjectList.View is GridView gridView )
			{
				foreach ( var gridViewColumn in gridView.Columns )
				{
					// Only columns whose Header is a GridViewColumnHeader object are touched.
					if ( gridViewColumn.Header is not GridViewColumnHeader gridViewColumnHeader )
					{
						continue;
					}

					var presenter = Utilities.FindVisualChild<ContentPresenter>( gridViewColumnHeader );
					if ( gridViewColumnHeader.Column == null )
					{
						continue;
					}

					if ( gridViewColumnHeader.Column.HeaderTemplate?.FindName( "FilterButton", presenter ) is Button button )
					{
						ContentPresenter? buttonPresenter = Utilities.FindVisualChild<ContentPresenter>( button );
						if ( buttonPresenter != null )
						{
							if ( button.ContentTemplate.FindName( "FilterCheckedIcon", buttonPresenter ) is Path path )
							{
								// Hides the icon inside the filter button.
								path.Visibility = Visibility.Hidden;
							}
						}

						button.IsEnabled = areColumnFiltersEnabled;
					}

					// Resets each column to None. This clears the list's sort descriptions, sets
					// sortDirection to None and, for templated headers, moves lastHeaderClicked
					// along.
					this.Sort( gridViewColumnHeader, SortDirection.None );
				}
			}
		}

		private void ProjectList_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
			if ( this.ProjectList.SelectedItem != null )
			{
				SelectedProject = this.ProjectList.SelectedItem as CyvaTixApi.ManagedProject;
            }
            else
			{
				SelectedProject = null;
			}
		}

		#endregion Private Methods

		#endregion Methods
	}
}
