/*
 * Lists address-book providers with add, edit and delete commands, shown modally through the
 * static ShowDialog. Create opens the settings dialog in creation mode and adds the new provider
 * only when the dialog returns true. Edit hands the dialog a clone and copies it back only on
 * true, so cancelling leaves the listed provider untouched. On Loaded, the list gets an item style
 * that shows the default provider in bold.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
	/// <summary>
	/// Interaction logic for EmailAddressBookProvidersControl.xaml
	/// </summary>
	public partial class EmailAddressBookProvidersControl
	{
		public static readonly DependencyProperty ProvidersProperty = DependencyProperty.Register("Providers", typeof(EmailAddressBookProviderCollection), typeof(EmailAddressBookProvidersControl));

		public EmailAddressBookProvidersControl () 
		{
			DataContext = this;
			InitializeComponent();

			CommandBindings.Add(new CommandBinding(RenvaVel.Commands.AddContactProvider.Command,	OnCreateProvider));
			CommandBindings.Add(new CommandBinding(RenvaVel.Commands.EditProvider.Command,		OnEditProvider, HasSelectedProvider));
			CommandBindings.Add(new CommandBinding(RenvaVel.Commands.DeleteProvider.Command,		OnDeleteProvider, CanDeleteProvider));

			// To choose bold style for default provider
			Loaded += (e, o) =>
			{
				// In Pegasus mode the style is based on the named resource if it is found;
				// otherwise it has no base style.
				var styleItem = ConnectorMail.IsPegasusMode ? new Style(typeof(ListViewItem), Application.Current.TryFindResource("PegasusListViewItemStyleStructured") as Style) : new Style(typeof(ListViewItem));
				// Items whose IsDefault binding is true get a bold font.
				var trigger = new DataTrigger	{
					Value = "True",
					Binding = new Binding { Path = new PropertyPath("IsDefault") }
				};
				var setter = new Setter	{ Property = ListViewItem.FontWeightProperty, Value = FontWeights.Bold };

				trigger.Setters.Add(setter);
				styleItem.Triggers.Clear();
				styleItem.Triggers.Add(trigger);
				AddressBookProviders.ItemContainerStyle = styleItem;
			};
		}

		public EmailAddressBookProviderCollection	Providers
		{
			get => (EmailAddressBookProviderCollection)GetValue(ProvidersProperty);
			set => SetValue(ProvidersProperty, value);
		}

		private void OnDeleteProvider (object o, ExecutedRoutedEventArgs e)
		{
			// The index is captured before removal. With three items, deleting index 2 leaves a
			// count of 2, so index 1 is selected. Deleting index 0 selects the item that moved
			// into index 0.
			var index = AddressBookProviders.SelectedIndex;
			Providers.Remove(AddressBookProviders.SelectedItem as EmailAddressBookProvider);
			if (Providers.Any()) {
				if (Providers.Count() > index) {
					AddressBookProviders.SelectedIndex = index;
				} else {
					AddressBookProviders.SelectedIndex = index - 1;
				}
			}
		}

		private void OnCreateProvider (object o, ExecutedRoutedEventArgs e)
		{
			var provider = EmailAddressBookProvidersSettings.CreateEmailAddressBookProvider(null);

			// The new provider joins the collection, and is selected and scrolled into view, only
			// when the dialog result is true.
			if (EmailAddressBookProviderSettingsControl.ShowDialog(provider, Providers, true).Value) {
				Providers.Add(provider);
				AddressBookProviders.SelectedItem = provider;
				AddressBookProviders.ScrollIntoView(provider);
			}
		}

		private void OnEditProvider (object o, ExecutedRoutedEventArgs e)
		{
			var provider	= AddressBookProviders.SelectedItem as EmailAddressBookProvider;
			// The clone takes the edits, so the original changes only through Copy after
			// acceptance.
			var clone		= provider.Cloned;

			if (EmailAddressBookProviderSettingsControl.ShowDialog(clone, Providers).Value)
				provider.Copy(clone);
		}

		private void HasSelectedProvider (object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = AddressBookProviders.SelectedItem != null;
		}

		private void CanDeleteProvider (object sender, CanExecuteRoutedEventArgs e)
		{
			var provider = AddressBookProviders.SelectedItem as EmailAddressBookProvider;
			// The default provider cannot be deleted.
			e.CanExecute = provider != null && !provider.IsDefault;
		}

		private void SetAsDefaultProvider_Checked (object sender, RoutedEventArgs e)
		{
			// Keeps a single default by clearing the old one before marking the selected one.
			// Nothing changes when the selection is already the default.
			var current = Providers.FirstOrDefault(p => p.IsDefault);
			if (current == AddressBookProviders.SelectedItem)
				return;

			if (current != null)
				current.IsDefault = false;

			((EmailAddressBookProvider)AddressBookProviders.SelectedItem).IsDefault = true;
		}

		public static bool? ShowDialog (EmailAddressBookProviderCollection providers, Window owner = null, string title = null, string description = null)
		{
			var content = new EmailAddressBookProvidersControl();
			content.Providers = providers;
			// Selecting the first item up front lets edit and delete become available immediately.
			content.AddressBookProviders.SelectedIndex = 0;

			// With no title passed, the localized "ContactsProviders" text is used.
			if (title == null)
				title = Babl.GetString("ContactsProviders");

			var dlg = new ContentDialog(
				content,
				title,
				ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, false, true, true, false, null, true)
			{
				Owner = owner != null ? owner : Application.Current.MainWindow,
				Width		= 480,
				Height		= 292,
				ResizeMode	= ResizeMode.NoResize
			};
			return dlg.ShowDialog();
		}
	}
}
