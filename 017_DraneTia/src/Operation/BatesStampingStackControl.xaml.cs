/*
 * A WPF user control that shows the elements of a Bates stamping stack as a list of child element
 * controls and lets the user add, clear, delete, select and expand them. Assigning Settings moves
 * the stack and collection handlers from the old stack to the new one and rebuilds the list. Add
 * and clear arrive through command bindings, change the stack, send an application event through
 * PluginManager and rebuild. Child controls report delete, select and expand back through
 * ElementChanged, which edits the stack, refreshes every child and re-evaluates whether Clear is
 * enabled.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using RenvaVel;
using WPFLocalizeExtension.Engine;
using StackOperationElement = DraneTia.StackElement;

#nullable enable

namespace DraneTia.Operation
{
	public partial class BatesStampingStackControl : UserControl, INotifyPropertyChanged
	{
		BatesStampingStackSettings? _settings;

		public BatesStampingStackSettings? Settings
		{
			get => _settings;
			set
			{
				// Unsubscribing from the previous stack first keeps a replaced stack from still
				// driving this control.
				if (_settings != null)
				{
					_settings.Stack.PropertyChanged -= StackPropertyChanged;
					_settings.Stack.Elements.CollectionChanged -= CollectionChanged;
				}

				_settings = value;

				if (_settings != null)
				{
					_settings.Stack.PropertyChanged += StackPropertyChanged;
					_settings.Stack.Elements.CollectionChanged += CollectionChanged;
				}

				OnPropertyChanged(nameof(Settings));
				Update();
			}
		}
		
		public event PropertyChangedEventHandler? PropertyChanged;

		public BatesStampingStackControl()
		{
			// DataContext is set before InitializeComponent so the XAML bindings resolve against
			// this control.
			DataContext = this;
			InitializeComponent();

			CommandBindings.Add(new(Commands.Add.Command, Add_OnClick));
			CommandBindings.Add(new(Commands.Delete.Command, Clear_OnClick));
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		void Add_OnClick(object sender, RoutedEventArgs e)
		{
			// Settings must be non-null here or the next line throws.
			AppEvent appEvent = new("addBates", Settings);
			Settings!.Stack.Add("HeaderOrFooter", true);
			PluginManager.SendEvent(appEvent);
			Update();
		}

		void Clear_OnClick(object sender, RoutedEventArgs e)
		{
			eMessageBoxResult result = CMessageBox.Show(Babl.GetString("ClearStack"), Babl.GetString("Confirmation"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None);

			if (result != eMessageBoxResult.Yes)
				return;

			Settings!.Stack.Elements.Clear();
			PluginManager.SendEvent(new AppEvent("updateOperationStack", Settings));
			Update();
		}

		void Update()
		{
			// Every child control is discarded and one new control is made per stack element, in
			// stack order.
			Elements.Children.Clear();

			if (Settings != null)
			{
				foreach (StackOperationElement stackElement in Settings.Stack.Elements)
				{
					BatesStampingStackElement control = new() { Element = stackElement };
					control.ElementChanged += ElementChanged;
					Elements.Children.Add(control);
					control.Update();
				}
			}

			UpdateControls();
		}

		void StackPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property change on the stack is forwarded as a "bates" event carrying the
			// current settings.
			GlobalContext.SendEvent("bates", Settings!);
		}

		void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// While a drag is in progress, collection changes are ignored, so Clear's state is not
			// re-evaluated mid-drag.
			if (DragHelper.IsDragging)
				return;

			UpdateControls();
		}
		
		void UpdateControls()
		{
			int count = 0;

			if (Settings?.Stack.Elements != null)
			{
				StackOperationElement? selectedElement = GetSelectedElement();

				if (selectedElement != null)
				{
					int selectedElementIndex = Settings.Stack.Elements.IndexOf(selectedElement);
				}

				count = Settings.Stack.Elements.Count;
			}

			// Clear is enabled only when the stack holds at least one element; with null settings
			// the count stays 0, so it is disabled.
			Clear.IsEnabled = count > 0;
		}

		void ElementChanged(BatesStampingStackElement element, OperationStackEvent operationEvent)
		{
			StackOperationElement? stackElement = element.Element;

			if (stackElement == null)
				return;

			// Delete removes both the child control and its stack element, so no full rebuild is
			// needed.
			if (operationEvent == OperationStackEvent.Delete)
			{
				Elements.Children.Remove(element);
				Settings!.Stack.Elements.Remove(stackElement);
				PluginManager.SendEvent(new AppEvent("updateOperationStack", Settings!));
			}

			if (operationEvent == OperationStackEvent.Select)
			{
				// Selection is exclusive: all elements are reset, then only the sender's element
				// is set, so selecting the third of three leaves exactly one selected.
				foreach (StackOperationElement s in Settings!.Stack.Elements)
					s.IsSelected = false;

				stackElement.IsSelected = true;
			}

			if (operationEvent == OperationStackEvent.Expand)
			{
				foreach (StackOperationElement s in Settings!.Stack.Elements)
					s.IsExpanded = false;

				stackElement.IsExpanded = true;
			}

			// Every child is refreshed so that flags reset on other elements show up too.
			foreach (BatesStampingStackElement control in Elements.Children.OfType<BatesStampingStackElement>())
			{
				control.Update();
			}

			UpdateControls();
		}
		
		StackOperationElement? GetSelectedElement()
		{
			// Returns the first selected element, or null when none is selected.
			return Settings!.Stack.Elements.FirstOrDefault(element => element.IsSelected);
		}
	}
}
