/*
 * Shows a group's permissions in a fixed-size modal ContentDialog, opened by the static
 * ShowDialog. The parameterless constructor binds the control to itself, so bindings read its
 * Group property. The other constructor binds straight to the given group and leaves Group unset.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Engine = WPFLocalizeExtension.Engine;

namespace IPSxManager
{
	/// <summary>
	/// Interaction logic for GroupPermissionsControl.xaml
	/// </summary>
	public partial class GroupPermissionsControl : UserControl
	{
		public Group Group { get; set; }

		public GroupPermissionsControl()
		{
			DataContext = this;
			InitializeComponent();
		}

		public GroupPermissionsControl(Group group)
		{
			// DataContext is set before InitializeComponent, so the XAML bindings resolve against
			// the group from the start.
			DataContext = group;
			InitializeComponent();
		}

        

		public static bool ShowDialog(Group group)
		{
			var dlg = new ContentDialog(new GroupPermissionsControl(group), Engine.Babl.GetString("Permissions"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, true, true, true, false, null, true)
			{
				Width = 600,
				Height = 480,
                ResizeMode = ResizeMode.NoResize,
				Description = Engine.Babl.GetString("Permissions"),
                WindowStartupLocation = WindowStartupLocation.CenterScreen
			};

			// ShowDialog returns a nullable result; a closed or cancelled dialog (false or null)
			// gives false.
			return dlg.ShowDialog() == true;
		}
	}
}
