/*
 * Panel listing a project's output types, with a command that creates a new one and a check box
 * mirroring the project's delete-batch-on-export flag. BeginEdit copies that flag from
 * Project.Current into DeleteBatchOnExport, and the property's change callback writes user changes
 * back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using RenvaVel;

namespace IPSxDesigner
{
	public partial class OutputTypesControl : RenvaVel.EditableControl
	{
		private OutputTypeCollection outputs;
		/// <summary>
		/// The callback writes to the current project only when the value differs, so BeginEdit's
		/// copy from the project does not write the same value back.
		/// </summary>
		public static readonly DependencyProperty DeleteBatchOnExportProperty = DependencyProperty.Register(
			nameof(DeleteBatchOnExport),
			typeof(bool),
			typeof(OutputTypesControl),
			new PropertyMetadata(OnDeleteBatchOnExportPropertyChanged));
		public bool DeleteBatchOnExport
		{
			get => (bool)GetValue(DeleteBatchOnExportProperty);
			set => SetValue(DeleteBatchOnExportProperty, value);
		}

		private static void OnDeleteBatchOnExportPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			var project = Project.Current;
			if (project == null) return;

			var newValue = (bool)e.NewValue;
			if (project.DeleteBatchOnExport != newValue) project.DeleteBatchOnExport = newValue;
		}

		public OutputTypeCollection Outputs
		{
			set
			{
				outputs = value;
				outputsList.ItemsSource = outputs;
			}
		}

		/// <summary>
		/// Each constructor call overwrites this, so it refers to the list of the most recently
		/// created panel.
		/// </summary>
		public static ListView CurrentListView { get; private set; }

		public OutputTypesControl()
		{
			InitializeComponent();
			CurrentListView = outputsList;
			SetCommandBindings();
			chkDelBatch.DataContext = this;
		}

		/// <summary>
		/// Builds an output type with a freshly parsed condition and a generated name. It gives the
		/// new type a clone of the first project destination whose Id is "folder", if there is one,
		/// then refreshes and expands the project's output types in the tree.
		/// </summary>
		private void Add_Click(object sender, RoutedEventArgs e)
		{
			var project = Project.Current;

			var item = new OutputType(project.OutputTypes);
			item.Condition = new BooleanExpression();
			item.Condition.Parse();
			item.GenerateName();
			foreach (OutputDestination destination in project.OutputDestinations)
			{
				if (destination.Id != "folder")
				{
					continue;
				}

				item.Destinations.Add((OutputDestination)destination.Clone());
				break;
			}

			project.OutputTypes.ForceRefresh();

			UserSettings.Current.Achieve("AchievementFirstOutputType");
			DesignerHelper.ProjectTree.Tree.ExpandItem(project.OutputTypes);
		}

		private void outputsList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (outputsList.SelectedItem != null)
			{
				DesignerHelper.SelectItem(outputsList.SelectedItem as IHierarchicalData);
			}
		}

		private void SetCommandBindings()
		{
			CommandBindings.Add(new CommandBinding(Commands.CreateOutput.Command, Add_Click));
		}

		public override void BeginEdit()
		{
			var project = Project.Current;
			if (project == null) return;

            DeleteBatchOnExport = project.DeleteBatchOnExport;
		}
	}
}
