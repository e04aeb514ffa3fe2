/*
 * Edits one group's name, description, permission flags and icon, with the group itself as
 * DataContext, so edits change it directly. The constructor snapshots name, description,
 * permissions and icon path. CancelEdit writes the snapshot back, and EndEdit compares permissions
 * against it. Both call the saveConfig delegate that ShowDialog supplies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using Group = CyvaTixApi.Group;
using WPFLocalizeExtension.Engine;
using Engine = WPFLocalizeExtension.Engine;

namespace IPSxManager
{
	/// <summary>
	/// Logique d'interaction pour GroupViewCustom.xaml
	/// </summary>
	public partial class GroupViewCustom : EditableControl
	{
		/// <summary>
		/// Called on both accept and cancel, so a cancelled edit is also saved once the snapshot is
		/// restored.
		/// </summary>
		private readonly Action saveConfig;

		/// <summary>
		/// Static and read by GroupNameValidator. It changes only when a constructor receives a
		/// non-null group, so it keeps the last such group's id.
		/// </summary>
		public static Guid currentId;
		private string oldName;
		private string oldDescription;
		/// <summary>
		/// A copied collection, so later changes to the group's own collection don't reach this
		/// snapshot.
		/// </summary>
		private ObservableCollection<Guid> oldPermissions;
		private string oldIconPath;

		private bool isNew;

		public GroupViewCustom(Group group, Action saveConfig, bool isNew)
		{
			if (group != null)
			{
				currentId = group.Id;
				oldName = group.Name;
				oldDescription = group.Description;
				oldPermissions = new ObservableCollection<Guid>(group.Permissions);
				oldIconPath = group.IconPath;
			}
			InitializeComponent();
			// Subscribing after InitializeComponent creates cbIcons, but before DataContext is
			// set, makes the handler run for the initial group.
			DataContextChanged += OnDataContextChanged;
			DataContext = group;
			this.isNew = isNew;
			this.saveConfig = saveConfig ;
			CommandBindings.Add(new CommandBinding(Commands.SelectAllPermissionsCommand, OnSelectAll, CanSelectAll));
			CommandBindings.Add(new CommandBinding(Commands.UnselectAllPermissionsCommand, OnUnselectAll, CanUnselectAll));
		}

		/// <summary>
		/// Toggles all permissions. If every item is active, all are deactivated; otherwise all are
		/// activated. Example: 3 of 5 active gives 5 active, and a second call gives 0.
		/// </summary>
		private void Test(object sender, RoutedEventArgs e)
		{
			bool allActive = true;
			foreach (var permission in PermissionList.Items)
			{
				if (((GroupPermission)permission).Active == false)
				{
					allActive = false;
				}
			}
			if (allActive == true)
			{
				foreach (var item in PermissionList.Items)
				{
					if (((GroupPermission)item).Active == true)
					{
						((GroupPermission)item).Active = false;
					}
				}
			}
			else
			{
				foreach (var item in PermissionList.Items)
				{
					if (((GroupPermission)item).Active == false)
					{
						((GroupPermission)item).Active = true;
					}
				}
			}
			((Group)DataContext).UpdatePermissions();
			PermissionList.Items.Refresh();
		}


		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// With no matching icon (null), the first entry is selected instead.
			var iconPath = ProjectManagerHelper.GetGroupIcon(cbIcons.ItemsSource, this.DataContext as Group);
			if (iconPath != null)
				cbIcons.SelectedItem = iconPath;
			else
				cbIcons.SelectedIndex = 0;
		}

		private void CanSelectAll(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		private void OnSelectAll(object sender, ExecutedRoutedEventArgs e)
		{
			foreach (var item in PermissionList.Items)
			{
				if (((GroupPermission)item).Active == false)
				{
					((GroupPermission)item).Active = true;
				}
			}
			PermissionList.Items.Refresh();
			((Group)DataContext).UpdatePermissions();
		}

		private void CanUnselectAll(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		private void OnUnselectAll(object sender, ExecutedRoutedEventArgs e)
		{
			foreach (var item in PermissionList.Items)
			{
				if (((GroupPermission)item).Active == true)
				{
					((GroupPermission)item).Active = false;
				}
			}

			PermissionList.Items.Refresh();
			((Group)DataContext).UpdatePermissions();
		}


		/// <summary>
		/// on change l'icon found on change.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void cbIcons_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ProjectManagerHelper.SetGroupIcon(cbIcons.SelectedItem as BitmapImage, this.DataContext as Group);
		}


        /// <summary>
        /// True only if this element and every logical descendant has no validation error.
        /// </summary>
        private bool IsValid(DependencyObject obj)
        {
            return !Validation.GetHasError(obj) &&
                   LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(IsValid);
        }



		#region EditControl

		/// <summary>
		/// Restores the snapshot, removes a new group from its parent, then saves. If DataContext
		/// isn't a Group, nothing is restored or saved.
		/// </summary>
		public override void CancelEdit()
		{
			Group data = DataContext as Group;

			if (data != null)
			{
				data.Name = oldName;
				data.Description = oldDescription;
				data.Permissions = oldPermissions;
				data.IconPath = oldIconPath;

				// Remove current node.
				if (isNew && data.Parent != null)
					data.Parent.Children.Remove(data);

				saveConfig();
			}
		}

		/// <summary>
		/// The comparison ignores order, and a null on either side counts as changed. Example: old
		/// {A,B}, current {B,A} gives false; current {A} differs in count, giving true.
		/// </summary>
		private bool PermissionChanged(Collection<Guid> current)
		{
			if (current == null || oldPermissions == null)
				return true;

			if (oldPermissions.Count != current.Count)
				return true;

			foreach (Guid id in oldPermissions)
				if (!current.Contains(id))
					return true;

			return false;
		}

		/// <summary>
		/// Saves first. The restart prompt appears only if the current user belongs to the edited
		/// group and its permissions differ from the snapshot.
		/// </summary>
		public override void EndEdit() 
		{
			saveConfig();

			Group data = DataContext as Group;
			if (UserEx.IsMemberOf(ProjectManager.CurrentUser, data))
			{
				// Prompt to restart IPSx.
				if (PermissionChanged(data.Permissions))
				{
					eMessageBoxResult result = CMessageBox.Show(Application.Current.MainWindow, Engine.Babl.GetString("GroupPermissionChange"), Engine.Babl.GetString("Info"), eMessageBoxButton.YesNo, eMessageBoxImage.Information);
					if (result == eMessageBoxResult.Yes)
					{
						// Modules[0] is the main module, so path is the running executable,
						// relaunched below with "/restart".
						string path = Process.GetCurrentProcess().Modules[0].FileName;
						// If the executable name ends in "vshost.exe", an error is shown and no
						// restart happens.
						if (string.Compare(path.Substring(path.Length - 10), "vshost.exe", StringComparison.Ordinal) == 0)
						{
							CMessageBox.Show(Application.Current.MainWindow, "Restart doesn't work if the application is launched from Visual Studio", Engine.Babl.GetString("Info"), eMessageBoxButton.OK, eMessageBoxImage.Error);
							return;
						}

						// Save configuration before restarting application.
						ProjectManagerHelper.SaveConfiguration();

						// Save user settings before restarting application.
						UserSettings.Save();

						// Restart application.
						Process.Start(path, "/restart");
						// Shutdown follows both saves and Process.Start, so the new instance
						// starts from the saved state.
						Application.Current.Shutdown();
					}
				}
			}
		}

		/// <summary>
		/// Only NameBox and its logical children are validated.
		/// </summary>
		public override bool CanAccept()
		{
			return IsValid(NameBox);
		}

		/// <summary>
		/// The editor saves through ProjectManagerHelper.SaveConfiguration and is owned by the main
		/// window.
		/// </summary>
		public static bool ShowDialog(Group group, bool isNew = false)
		{
			var dialog = new ContentDialog(new GroupViewCustom(group, ProjectManagerHelper.SaveConfiguration, isNew), Engine.Babl.GetString("Group"), ScrollBarVisibility.Disabled, ScrollBarVisibility.Disabled, true, true, true, false, null, true)
			{
				Owner = Application.Current.MainWindow,
				Width = 700,
				Height = 400,
				MinHeight = 400,
				MinWidth = 700,
				ResizeMode = ResizeMode.NoResize
			};
			return dialog.ShowDialog() == true;
		}
		#endregion

		/// <summary>
		/// The supervisors group becomes read-only: its name and description boxes, permission rows
		/// and btnCheck are locked.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if ((this.DataContext as Group).IsSupervisors)
			{
				NameBox.IsReadOnly = true;
				DescriptionBox.IsReadOnly = true;
				foreach (var item in PermissionList.Items)
				{
					// ContainerFromItem returns null for rows without a generated container; those
					// rows stay enabled.
					ListViewItem lstitem = this.PermissionList.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
					if (lstitem != null)
						lstitem.IsEnabled = false;
				}
				btnCheck.IsEnabled = false;


			}
		}
	}
}
