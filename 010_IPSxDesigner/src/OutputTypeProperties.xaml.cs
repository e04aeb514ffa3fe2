/*
 * Property panel for one output type: its name, filename expression, condition, format, checksum,
 * archive and list of destinations. Initialize assigns OutputType, whose setter fills the
 * condition and naming expression editors with sample expressions, then binds the destination list
 * and selects its first entry. Selecting a destination asks the plugin factory named by that
 * destination for a settings control, which is exposed through UserInterface. Routed commands
 * registered in the constructor drive add, delete and rename, and open modal dialogs for format,
 * checksum and archive settings, with CanExecute handlers gating several of them.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;


namespace IPSxDesigner
{
	public partial class OutputTypeProperties : EditableControl
	{
		#region Variables
		private UserControl _userInterface;
		private OutputType _outputType;
		#endregion

		#region	Properties
		private ObservableCollection<ExpressionSample> _namingSamples = new ObservableCollection<ExpressionSample>();
		public ObservableCollection<ExpressionSample> NamingSamples
		{
			get { return _namingSamples; }
			set { _namingSamples = value; OnPropertyChanged(nameof(NamingSamples)); }
		}

		/// <summary>
		/// Holds the plugin-built settings control for the selected destination, or null when
		/// nothing is selected, and raises change notification so the bound view swaps its content.
		/// </summary>
		public UserControl UserInterface
		{
			get { return _userInterface; }
			set { _userInterface = value; OnPropertyChanged(nameof(UserInterface)); }
		}

		public OutputType OutputType
		{
			get { return _outputType; }
			set
			{
				_outputType = value;
				// Sample setup needs both a current project and a non-null value; otherwise only
				// the field is stored and the change is raised.
				if (Project.Current != null && value != null)
				{
					var samples = new ObservableCollection<ExpressionSample>()
					{
						new ExpressionSample(Babl.GetString("VariableImageIsBest"), "Image.IsBest"),
						new ExpressionSample(Babl.GetString("VariableImageIsTrueColor"), "Image.IsColor"),
						new ExpressionSample(Babl.GetString("VariableImageIsGrayscale"), "Image.IsGrayscale"),
						new ExpressionSample(Babl.GetString("VariableImageIsBitonal"), "Image.IsBitonal"),
						new ExpressionSample(Babl.GetString("VariableImageIsChecked"), "Image.IsChecked"),
						new ExpressionSample(Babl.GetString("VariableImageIsVisible"), "Image.IsVisible")
					};
					// The list is passed by ref so these helpers can add page, document and batch
					// type samples to it.
					ExpressionControlEx.AddPageTypes(ref samples);
					ExpressionControlEx.AddDocumentTypes(ref samples);
					ExpressionControlEx.AddBatchTypes(ref samples);
					// Samples is set to null and then handed to AddExpressions, so the list from a
					// previously shown output type is not what the call receives.
					Condition.Samples = null;
					Condition.Samples = ExpressionExtension.AddExpressions(Condition.Samples, false, true, true, false, false);
					// Each insert at index 0 pushes the earlier ones down, so these samples end up
					// in reverse order and all of them ahead of the general expressions.
					foreach (var sample in samples)
					{
						Condition.Samples.Insert(0, sample);
					}

					// The name editor, the filename expression and the naming wizard all point at
					// the new output type.
					txtName.Object = OutputType;
					Naming.Expression = OutputType.Filename;
					Naming.WizardObject = value;
					AddNamingSamples();
				}
				OnPropertyChanged(nameof(OutputType));
			}
		}
		#endregion

		/// <summary>
		/// Builds the naming samples the same way as the condition samples. After the three inserts
		/// at index 0, the order is Output.Type + " " + Document.Count, then Document.Name + " " +
		/// Image.Index, then Document.Name, followed by the general expressions. Document.Name is
		/// also the default.
		/// </summary>
		private void AddNamingSamples()
		{
			var samples = new ObservableCollection<ExpressionSample>();
			samples.Add(new ExpressionSample("", "Document.Name"));
			samples.Add(new ExpressionSample("", "Document.Name + \" \" + Image.Index"));
			samples.Add(new ExpressionSample("", "Output.Type + \" \" + Document.Count"));
			Naming.Samples = null;
			Naming.Samples = ExpressionExtension.AddExpressions(Naming.Samples, false, true, true, false, false);
			foreach (var sample in samples)
			{
				Naming.Samples.Insert(0, sample);
			}
			Naming.DefaultValue = "Document.Name";
		}

		public OutputTypeProperties()
		{
			// Binding to itself lets the XAML reach NamingSamples, UserInterface and OutputType;
			// command bindings are registered once, here.
			DataContext = this;
			InitializeComponent();
			KeyDown += OutputTypeProperties_KeyDown;
			SetCommandBindings();
		}

		/// <summary>
		/// Assigning OutputType first runs the setter's sample setup, and only then is the
		/// destination list bound. Selecting index 0 raises the list's SelectionChanged, which
		/// loads the first destination's settings control.
		/// </summary>
		public void Initialize(OutputType outputType)
		{
			OutputType = outputType;
			DataContext = this;

			ListDestinations.ItemsSource = outputType.Destinations;
			if (outputType != null)
			{
				Naming.Expression = OutputType.Filename;
			}
			if (ListDestinations.Items.Count == 1)
			{
				ListDestinations.SelectedIndex = 0;
			}
			if (ListDestinations.HasItems)
			{
				ListDestinations.SelectedIndex = 0;
			}
			// With no destinations or no selection there is no settings control to frame, so the
			// content border is given zero thickness.
			if (ListDestinations.Items.Count == 0 || ListDestinations.SelectedIndex == -1)
				brdContent.BorderThickness = new Thickness(0, 0, 0, 0);
		}

		/// <summary>
		/// Delete inside the destination list removes the selected destination after confirmation.
		/// Delete elsewhere in the panel is marked handled so it is not processed further up the
		/// tree. Other keys pass through.
		/// </summary>
		void OutputTypeProperties_KeyDown(object sender, KeyEventArgs e)
		{
			if (ListDestinations.IsKeyboardFocusWithin && e.Key == Key.Delete)
			{
				DeleteDestination();
				e.Handled = true;
			}
			else if (IsKeyboardFocusWithin && e.Key == Key.Delete)
			{
				e.Handled = true;
			}
		}

		private void btnVariablesUp(object sender, MouseButtonEventArgs e)
		{
			popVariables.IsOpen = false;
		}

		private void btnVariablesDown(object sender, MouseButtonEventArgs e)
		{
			popVariables.DataContext = this;
			popVariables.IsOpen = true;
		}

		public override void EndEdit()
		{
			// ForceSave commits the name editor's pending text before the output type is
			// refreshed.
			txtName.ForceSave();
			OutputType?.ForceRefresh();
		}

		/// <summary>
		/// Shows the format plugin's settings UI in a modal dialog 580 pixels wide and sized to its
		/// content height. It returns silently if GetFactory finds no factory for the format name.
		/// A null Format.UserInterface falls back to "IPSx".
		/// </summary>
		private void EditFormat(object sender, RoutedEventArgs e)
		{
			var factory = PluginManager.GetFactory(OutputType.Format.Name);
			if (factory == null) return;
			var control = new ContentDialog(factory.CreateUserInterface(OutputType.Format.Settings, OutputType.Format.UserInterface ?? "IPSx"),
                            Babl.GetString("Settings"), ScrollBarVisibility.Auto, ScrollBarVisibility.Disabled, true, true, true, false, null, true)
			{				
				Owner = Application.Current.MainWindow,
				Width = 580,
				ResizeMode = ResizeMode.NoResize,
				SizeToContent = SizeToContent.Height,
			};
			control.ShowDialog();
		}

		/// <summary>
		/// Same dialog layout, hosting a ChecksumSettingsControl that holds this output type's
		/// Checksum and Archive objects, so its EndEdit writes into them directly.
		/// </summary>
		private void EditChecksum(object sender, RoutedEventArgs e)
		{
			var control = new ContentDialog(new ChecksumSettingsControl(OutputType),
                            Babl.GetString("Settings"), ScrollBarVisibility.Auto, ScrollBarVisibility.Disabled, true, true, true, false, null, true)
			{				
				Owner = Application.Current.MainWindow,
				Width = 580,
				ResizeMode = ResizeMode.NoResize,
				SizeToContent = SizeToContent.Height,
			};
			control.ShowDialog();
		}

		private void EditArchive(object sender, RoutedEventArgs e)
		{
			var control = new ContentDialog(new ArchiveSettingsControl(OutputType),
                            Babl.GetString("Settings"), ScrollBarVisibility.Auto, ScrollBarVisibility.Disabled, true, true, true, false, null, true)
			{
				Owner = Application.Current.MainWindow,
				Width = 580,
				ResizeMode = ResizeMode.NoResize,
				SizeToContent = SizeToContent.Height,
			};
			control.ShowDialog();
		}

		/// <summary>
		/// On a true wizard result the selection moves to the last list entry. ForceRefresh runs
		/// whether or not the wizard succeeded.
		/// </summary>
		private void btnAdd_Click(object sender, RoutedEventArgs e)
		{
			var controlWizard = new WizardControl(_outputType);
			var result = controlWizard.ShowDialog(800, 660);
			if (result == true)
			{
				ListDestinations.SelectedIndex = ListDestinations.Items.Count - 1;
			}
			OutputType.ForceRefresh();
		}

		private void btnDelete_Click(object sender, RoutedEventArgs e)
		{
			DeleteDestination();
			OutputType.ForceRefresh();
		}

		private void btnRename_Click(object sender, RoutedEventArgs e)
		{
			var destination = ListDestinations.SelectedItem as OutputDestination;
			if (destination == null) return;

			var displayName = RenameSampleControl.ShowDialog(destination.DisplayName);
			// A null or empty result from the rename dialog leaves the current name in place.
			if (!string.IsNullOrEmpty(displayName)) destination.DisplayName = displayName; 
		}

		/// <summary>
		/// Removes the selected destination after a Yes confirmation and moves the selection to the
		/// previous entry. When the first entry was deleted, the selection stays at index 0. For
		/// example, deleting index 2 of 4 selects 1, deleting index 0 selects the new item 0, and
		/// an empty list clears the selection.
		/// </summary>
		private void DeleteDestination()
		{
			var Index = ListDestinations.SelectedIndex;
			var destination = ListDestinations.SelectedItem as OutputDestination;
			if (destination == null) return;

			if (
				CMessageBox.Show(
					Babl.GetString("Delete") + " " + destination.DisplayName + "?",
					Babl.GetString("ConfirmDeleteTitle"),
					eMessageBoxButton.YesNo,
					eMessageBoxImage.Question
				) != eMessageBoxResult.Yes
				)
				return;
			// Any answer other than Yes has already returned, so removal only follows
			// confirmation.
			_outputType.RemoveDestination(destination);
			int newPosition = Index - 1;
			if (_outputType.Destinations.Count > 0)
				ListDestinations.SelectedIndex = newPosition >= 0 ? newPosition : Index;
			else
				ListDestinations.SelectedIndex = -1;

			// Only the destination named "ConnectorDrareNo" makes the current project rebuild its
			// data sources after removal.
			if (destination.Name != "ConnectorDrareNo")
				return;
			if (Project.Current != null)
				Project.Current.UpdateDataSources(true);
		}

		/// <summary>
		/// Before the plugin builds its settings control, the destination's settings get the
		/// current format id under the "formatid" option. If no factory matches, UserInterface
		/// keeps whatever control it already held.
		/// </summary>
		private void ListDestinations_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var destination = ListDestinations.SelectedItem as OutputDestination;
			if (destination == null)
			{
				UserInterface = null;
				return;
			}
			var factory = PluginManager.GetFactory(destination.Name);
			if (factory != null)
			{
				destination.Settings.SetOption("formatid", OutputType.Format.Id);
				UserInterface = (UserControl)factory.CreateUserInterface(destination.Settings, "IPSx");
			}
		}

		/// <summary>
		/// A change of output format pushes the new format id into every bound destination through
		/// UpdateDestinations.
		/// </summary>
		private void ListOutputs_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdateDestinations(OutputType.Format.Id);
		}

		/// <summary>
		/// With no hash algorithm selected, the per-batch flag is cleared so a stale per-batch
		/// setting cannot remain.
		/// </summary>
		private void ListChecksum_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (OutputType.Checksum.HashAlgorithm.HashAlgorithmType == eHashAlgorithmType.None)
			{
				OutputType.Checksum.PerBatch = false;
			}
		}

		/// <summary>
		/// Writes into every destination whether archiving is on, as bool.ToString gives "True" or
		/// "False" when the format is not None, together with the current format id.
		/// </summary>
		private void ListArchiveFormats_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (ListDestinations.ItemsSource == null) return;

			foreach (OutputDestination destination in ListDestinations.ItemsSource)
			{
				destination.Settings.SetOption("archive", (OutputType.Archive.ArchiveFormat.Format != eArchiveType.None).ToString());
				destination.Settings.SetOption("formatId", OutputType.Format.Id);
			}
		}

		/// <summary>
		/// Returns early when no destination list is bound yet; otherwise sets the "formatId"
		/// option on each destination.
		/// </summary>
		private void UpdateDestinations(string formatId)
		{
			if (ListDestinations.ItemsSource == null) return;

			foreach (OutputDestination destination in ListDestinations.ItemsSource)
			{
				destination.Settings.SetOption("formatId", formatId);
			}
		}

		/// <summary>
		/// Add and remove are bound without a CanExecute handler, so WPF treats them as executable
		/// whenever this panel handles them. Rename, format, checksum and archive each get a
		/// CanExecute check.
		/// </summary>
		private void SetCommandBindings()
		{
			CommandBindings.Add(new CommandBinding(Commands.AddDestination.Command, btnAdd_Click));
			CommandBindings.Add(new CommandBinding(Commands.RemoveDestination.Command, btnDelete_Click));
			CommandBindings.Add(new CommandBinding(Commands.RenameDestination.Command, btnRename_Click, CanRenameDestination));
			CommandBindings.Add(new CommandBinding(Commands.FormatSettings.Command, EditFormat, CanEditFormat));
			CommandBindings.Add(new CommandBinding(Commands.ChecksumSettings.Command, EditChecksum, CanEditChecksum));
			CommandBindings.Add(new CommandBinding(Commands.ArchiveSettings.Command, EditArchive, CanEditArchive));
		}

		/// <summary>
		/// Disabled when there is no output type or the format id is "png" or "bmp"; enabled for
		/// any other format id.
		/// </summary>
		private void CanEditFormat(object sender, CanExecuteRoutedEventArgs e)
		{
			if (OutputType == null)
			{
				e.CanExecute = false;
				return;
			}

			var formatId = OutputType.Format.Id;
			if (formatId == "png" || formatId == "bmp")
			{
				e.CanExecute = false;
				return;
			}

			e.CanExecute = true;
		}

		private void CanEditArchive(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = OutputType != null && OutputType.Archive.ArchiveFormat.Id != "0";
		}

		private void CanEditChecksum(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = OutputType != null && OutputType.Checksum.HashAlgorithm.Id != "0";
		}

		/// <summary>
		/// Rename needs a selected destination, because btnRename_Click returns without one.
		/// </summary>
		private void CanRenameDestination(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
		{
			canExecuteRoutedEventArgs.CanExecute = ListDestinations.SelectedItem != null;
		}
	}
}
