/*
 * Lists the current configuration's recipients in a grid that can be sorted and resized, and
 * routes the delete, edit, copy and paste commands to them. The constructor binds the recipient
 * collection as data context and wires the four commands. It also restores the two saved column
 * widths and hooks header size changes so that later resizing is written back to user settings.
 * Selection is mirrored into the static SelectedRecipient, which the copy path reads. Copy puts
 * only the recipient Id on the clipboard, and paste looks that Id up again and clones the match.
 * Each header click moves that column one step through none, ascending and descending.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Clipboard = System.Windows.Clipboard;
using Commands = RenvaVel.Commands;
using CMessageBox = RenvaVel.CMessageBox;
using eMessageBoxButton = RenvaVel.eMessageBoxButton;
using eMessageBoxImage = RenvaVel.eMessageBoxImage;
using eMessageBoxResult = RenvaVel.eMessageBoxResult;
using Helper = RenvaVel.Helper;
using Utilities = RenvaVel.Utilities;

namespace IPSxManager
{
    public partial class RecipientsOverView
	{
		#region Enums

		/// <summary>
		/// The three steps of a column's sort cycle. None means the list carries no sort
		/// description at all.
		/// </summary>
		private enum SortDirection
		{
			None = 0,

			Ascending = 1,

			Descending = 2
		}

		#endregion Enums

		#region Fields

		/// <summary>
		/// Static, so it is shared by every instance. It is cleared by the constructor and on
		/// delete, but selection changes only ever set it. After the list selection is emptied, it
		/// can still hold the last recipient.
		/// </summary>
		public static Recipient? SelectedRecipient = null;

		/// <summary>
		/// The direction applied by the last SortBy call, which OnColumnHeaderClick reads to pick
		/// the next step. There is one value for the whole view, not one per column.
		/// </summary>
		private SortDirection sortDirection = SortDirection.None;
		/// <summary>
		/// The header whose arrows were last updated, so that a click on a different header can
		/// first reset it to None.
		/// </summary>
		private GridViewColumnHeader? lastHeaderClicked;

		#endregion Fields

		#region Constructors

		public RecipientsOverView()
		{
			this.InitializeComponent();

			// Drops a selection left over from an earlier instance, because the field is static.
			SelectedRecipient = null;

			this.DataContext = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Recipients;

			if ( SystemVariables.IsServer )
			{
				this.GridButtons.Visibility = Visibility.Collapsed;
			}

			this.CommandBindings.Add( new CommandBinding( Commands.Delete.Command, this.OnDelete, this.CanDelete ) );
			this.CommandBindings.Add( new CommandBinding( Commands.Edit.Command, this.OnEdit, this.CanEdit ) );
			this.CommandBindings.Add( new CommandBinding( Commands.Copy.Command, OnCopy, CanCopy ) );
			this.CommandBindings.Add( new CommandBinding( Commands.Paste.Command, OnPaste, CanPaste ) );

			// Makes WPF re-evaluate CanExecute right away, so command sources reflect the new
			// bindings.
			CommandManager.InvalidateRequerySuggested();

			if ( this.RecipientList.View is GridView gridView )
			{
				// A stored width of -1 or less means nothing was saved, so the XAML width stays. A
				// stored 180, for example, restores a first column 180 units wide.
				if ( UserSettings.Current.RecipientsColumn0 > -1 )
				{
					gridView.Columns[0].Width = UserSettings.Current.RecipientsColumn0;
				}

				if ( UserSettings.Current.RecipientsColumn1 > -1 )
				{
					gridView.Columns[1].Width = UserSettings.Current.RecipientsColumn1;
				}

				// The as-cast gives null when the header is not a GridViewColumnHeader, and
				// ListenToSizeChanged ignores null.
				ListenToSizeChanged( gridView.Columns[0].Header as GridViewColumnHeader );
				ListenToSizeChanged( gridView.Columns[1].Header as GridViewColumnHeader );
			}
		}

		#endregion Constructors

		#region Methods

		#region Private Methods

		private static void ListenToSizeChanged( FrameworkElement? header )
		{
			if ( header == null )
			{
				return;
			}

			header.SizeChanged += OnSizeChanged;
		}

		private void ContextMenu_Opened( object sender, RoutedEventArgs e )
		{
			this.BringIntoView();
			// Re-evaluates copy from the static selection each time the menu opens.
			this.itCopy.IsEnabled = CanCopy();
		}

		/// <summary>
		/// The server and the client use different clipboard format names, so an Id copied by one
		/// is not found by the other's GetData.
		/// </summary>
		private static string ClipboardName => SystemVariables.IsServer ? "IPSxSvrRecipientCopy" : "IPSxRecipientCopy";

		private static void CanPaste( object sender, CanExecuteRoutedEventArgs e )
		{
			var recipientId = Clipboard.GetData( ClipboardName );
			// Paste is offered only while the clipboard Id still resolves to a recipient, so
			// deleting the copied recipient disables paste.
			e.CanExecute = recipientId != null && ProjectManagerHelper.FindRecipient( (Guid)recipientId ) != null;
		}

		private static void OnPaste( object sender, ExecutedRoutedEventArgs e )
		{
			object recipientId = Clipboard.GetData( ClipboardName );
			if ( recipientId == null )
			{
				return;
			}

			if ( ProjectManagerHelper.FindRecipient( (Guid)recipientId ).Clone() is not Recipient newRecipient )
			{
				return;
			}

			// Gives the clone a new Id so that it does not share identity with its source.
			newRecipient.Id = Guid.NewGuid();

			// Points the clone's Parent at the configuration's recipient collection, then calls
			// GenerateName with the source's name as the base.
			newRecipient.Parent = ProjectManagerHelper.Configuration.Recipients;
			newRecipient.GenerateName( newRecipient.Name );
		}

		private static void Copy()
		{
			if ( SelectedRecipient == null )
			{
				return;
			}

			// Only the Id is stored, so paste resolves the recipient as it exists at paste time.
			Clipboard.SetData( ClipboardName, SelectedRecipient.Id );
		}

		private static bool CanCopy()
		{
			return SelectedRecipient != null;
		}

		private static void CanCopy( object sender, CanExecuteRoutedEventArgs e )
		{
			e.CanExecute = CanCopy();
		}

		private static void OnCopy( object sender, ExecutedRoutedEventArgs e )
		{
			Copy();
		}

		private void itCopy_Click( object sender, RoutedEventArgs e )
		{
			Copy();
		}

		private void RecipientList_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
			if ( this.RecipientList.SelectedItem != null )
			{
				// An empty selection leaves the previous value in place.
				SelectedRecipient = this.RecipientList.SelectedItem as CyvaTixApi.Recipient;
            }
        }

		private void CanDelete( object sender, CanExecuteRoutedEventArgs e )
		{
			// Delete needs the selection to be a Recipient, while CanEdit accepts any selection;
			// EditRecipient then ignores anything that is not a Recipient.
			e.CanExecute = this.RecipientList.SelectedItem is CyvaTixApi.Recipient;
		}

		private void OnDelete( object sender, ExecutedRoutedEventArgs e )
		{
			this.DeleteRecipient();
		}

		private void CanEdit( object sender, CanExecuteRoutedEventArgs e )
		{
			e.CanExecute = this.RecipientList.SelectedItem != null;
		}

		private void OnEdit( object sender, ExecutedRoutedEventArgs e )
		{
			this.EditRecipient();
		}

		private void RecipientList_PreviewMouseDoubleClick( object sender, MouseButtonEventArgs e )
		{
			this.EditRecipient();
		}

		private void Button_Click( object sender, RoutedEventArgs e )
		{
			// Adds a recipient with a null first argument, an empty name and a localized
			// description. It selects the new recipient so EditRecipient finds it, opens the
			// editor in new mode, and saves the configuration once EditRecipient returns.
			Recipient? recipient = ProjectManagerHelper.Configuration.AddRecipient( null, "", Babl.GetString("RecipientDescription") );

			this.RecipientList.SelectedItem = recipient;

            EditRecipient( true );
            ProjectManagerHelper.SaveConfiguration();
        }

		private void RecipientList_KeyDown( object sender, KeyEventArgs e )
		{
			if ( e.Key != Key.Delete )
			{
				return;
			}

			// The key is marked handled even when nothing is selected.
			e.Handled = true;
			var recipient = this.RecipientList.SelectedItem as Recipient;
			if ( recipient == null )
			{
				return;
			}

			this.DeleteRecipient();
		}

		private void EditRecipient( bool isNew = false )
		{
			if ( this.RecipientList.SelectedItem is not Recipient recipient )
			{
				return;
			}

            RecipientViewCustom.ShowDialog( recipient, isNew );
		}

		private void DeleteRecipient()
		{
			if ( this.RecipientList.SelectedItem is not Recipient recipient )
			{
				return;
			}

			// Removes the recipient from the live configuration and accepts the enclosing
			// ContentDialog if there is one. It then saves and clears the static selection, which
			// disables copy.
			ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Recipients.Remove( recipient );

			Helper.FindAncestor<RenvaVel.ContentDialog>( this )?.Accept();

			ProjectManagerHelper.SaveConfiguration();
            SelectedRecipient = null;
		}

		private static void OnSizeChanged( object sender, SizeChangedEventArgs e )
		{
			// A Padding header is the filler past the last column, and its size changes are not
			// stored.
			if ( e.OriginalSource is not GridViewColumnHeader headerClicked ||
				headerClicked.Role == GridViewColumnHeaderRole.Padding )
			{
				return;
			}

			// Only the headers named col0 and col1 are persisted, into the two settings that the
			// constructor restores.
			if ( headerClicked.Name == "col0" )
			{
				UserSettings.Current.RecipientsColumn0 = e.NewSize.Width;
			}

			if ( headerClicked.Name == "col1" )
			{
				UserSettings.Current.RecipientsColumn1 = e.NewSize.Width;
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

			// The cycle is None, then Ascending, then Descending, then None. The reset above
			// already set sortDirection to None, so a newly clicked column always starts at
			// Ascending.
			SortDirection direction = this.sortDirection switch {
				SortDirection.None => SortDirection.Ascending,
				SortDirection.Ascending => SortDirection.Descending,
				_ => SortDirection.None
			};

			this.Sort( headerClicked, direction );
		}

		private void Sort( GridViewColumnHeader columnHeader, SortDirection direction )
		{
			// The sort property comes from the binding path, or else from a string header.
			// Template-headed columns fall back by name: col0 sorts by DisplayName and col1 by
			// Description. Any other name stays null, and SortBy then only clears the sort.
			var property = columnHeader.Column.DisplayMemberBinding is Binding binding ? binding.Path.Path : columnHeader.Column.Header as string;
			if ( property == null )
			{
				if ( columnHeader.Name == "col0" )
				{
					property = "DisplayName";
                }

                if ( columnHeader.Name == "col1" )
				{
					property = "Description";
                }
            }

			this.SortBy( property, direction );

			// Without a header template there are no arrows, and lastHeaderClicked is not updated
			// either.
			if ( columnHeader.Column.HeaderTemplate == null )
			{
				return;
			}

			// The arrows live inside the template instance, so FindName needs the header's
			// ContentPresenter as its scope.
			var presenter = this.FindVisualChild<ContentPresenter>( columnHeader );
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

		private void SortBy( string? property, SortDirection direction )
		{
			this.sortDirection = direction;
			// For None, dir stays Ascending, but no description is added below.
			ListSortDirection dir = ListSortDirection.Ascending;
			if ( this.sortDirection == SortDirection.Ascending )
			{
				dir = ListSortDirection.Ascending;
			}
			else if ( this.sortDirection == SortDirection.Descending )
			{
				dir = ListSortDirection.Descending;
			}

			// Clearing first keeps at most one sort description on the list.
			this.RecipientList.Items.SortDescriptions.Clear();
			if ( direction != SortDirection.None && !string.IsNullOrEmpty( property ) )
			{
				this.RecipientList.Items.SortDescriptions.Add( new SortDescription( property, dir ) );
			}
		}

		private T? FindVisualChild<T>( DependencyObject obj )
			where T : DependencyObject
		{
			// Searches depth-first and returns the first match in child order, or null.
			for ( int i = 0; i < VisualTreeHelper.GetChildrenCount( obj ); i++ )
			{
				DependencyObject child = VisualTreeHelper.GetChild( obj, i );
				if ( child is T objAsT )
				{
					return objAsT;
				}

				T? result = this.FindVisualChild<T>( child );
				if ( result != null )
				{
					return result;
				}
			}

			return null;
		}

		#endregion Private Methods

		#endregion Methods
	}
}
