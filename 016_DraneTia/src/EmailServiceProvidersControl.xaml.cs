/*
 * Lists the email service providers and lets the user add, edit, delete and choose the default.
 * Creating opens the settings dialog on a new provider and adds it only if accepted. Editing works
 * on a clone and copies back only if accepted, so cancelling leaves the original unchanged. The
 * default provider cannot be deleted and is shown in bold by a style built on Loaded. ShowDialog
 * selects the first item and hosts the control in a fixed-size ContentDialog.
 */
using IPSxCore;
using RenvaVel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
	/// <summary>
	/// Interaction logic for EmailServiceProvidersControl.xaml
	/// </summary>
	public partial class EmailServiceProvidersControl : UserControl
	{
		public static readonly DependencyProperty ProvidersProperty =
			DependencyProperty.Register("Providers", typeof(EmailServiceProviderCollection), typeof(EmailServiceProvidersControl));
		public EmailServiceProviderCollection Providers
		{
			get { return (EmailServiceProviderCollection)GetValue(ProvidersProperty); }
			set { SetValue(ProvidersProperty, value); }
		}

		public EmailServiceProvidersControl()
		{
			// The control is its own DataContext, so XAML bindings reach the Providers property.
			this.DataContext = this;

			InitializeComponent();

			CommandBindings.Add(new CommandBinding(Commands.AddMailServiceProvider.Command, OnCreateProvider));
			CommandBindings.Add(new CommandBinding(Commands.EditProvider.Command, this.OnEditProvider, HasSelectedProvider));
			CommandBindings.Add(new CommandBinding(Commands.DeleteProvider.Command, this.OnDeleteProvider, this.CanDeleteProvider));

			Loaded += (e, o) =>
			{
				/*add style for highlighting default provider */
				Style itemContainerStyle = ConnectorMail.IsPegasusMode ? new Style(typeof(ListViewItem), Application.Current.TryFindResource("PegasusListViewItemStyleStructured") as Style) : new Style(typeof(ListViewItem));
				// The trigger makes an item bold when its IsDefault property is true.
				DataTrigger trigger = new DataTrigger { Value = "True", Binding = new System.Windows.Data.Binding { Path = new PropertyPath("IsDefault") } };
				Setter setter = new Setter { Property = FontWeightProperty, Value = FontWeights.Bold };

				trigger.Setters.Add(setter);

				// Only the default-highlight trigger remains on the style.
				itemContainerStyle.Triggers.Clear();
				itemContainerStyle.Triggers.Add(trigger);
				ServiceProviders.ItemContainerStyle = itemContainerStyle;
			};
		}

		private void OnDeleteProvider(object o, ExecutedRoutedEventArgs e)
		{
			// The index is taken before removal. With three items and index 2 deleted, the count
			// becomes 2, so index 1 is selected. With index 0 deleted, index 0 is selected again,
			// which is the next item.
			int index = ServiceProviders.SelectedIndex;

			Providers.Remove(ServiceProviders.SelectedItem as EmailServiceProvider);

			if (Providers.Any())
			{
				if (Providers.Count > index)
				{
					ServiceProviders.SelectedIndex = index;

					return;
				}

				ServiceProviders.SelectedIndex = index - 1;
			}
		}
		private void OnCreateProvider(object o, ExecutedRoutedEventArgs e)
		{
			var provider = new EmailServiceProvider();

			// The provider joins the list only when the dialog returns true.
			if (EmailServiceProviderSettingsControl.ShowDialog(provider, Providers, true).Value)
			{
				this.Providers.Add(provider);
				this.ServiceProviders.SelectedItem = provider;
				this.ServiceProviders.ScrollIntoView(provider);
			}
		}
		private void OnEditProvider(object o, ExecutedRoutedEventArgs e)
		{
			var selected = (EmailServiceProvider)ServiceProviders.SelectedItem;
			// The dialog edits a clone, and Copy moves its values into the selected item only on
			// acceptance.
			var provider = selected.Cloned;

			if (EmailServiceProviderSettingsControl.ShowDialog(provider, Providers).Value) { selected.Copy(provider); }
		}
		private void HasSelectedProvider(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = (ServiceProviders.SelectedItem != null); }
		private void CanDeleteProvider(object sender, CanExecuteRoutedEventArgs e)
		{
			// The current default provider cannot be deleted.
			if (ServiceProviders.SelectedItem is EmailServiceProvider provider) e.CanExecute = !provider.IsDefault;
			else e.CanExecute = false;
		}
		private void SetAsDefaultService_Checked(object sender, RoutedEventArgs e)
		{
			// The first existing default is cleared before the selected item is marked, so one
			// default is kept where there was one.
			var current = Providers.FirstOrDefault(p => p.IsDefault);

			// Choosing the provider that is already the default changes nothing.
			if (current == ServiceProviders.SelectedItem) return;

			if (current != null) current.IsDefault = false;

			((EmailServiceProvider)ServiceProviders.SelectedItem).IsDefault = true;
		}

		public static bool? ShowDialog(EmailServiceProviderCollection providers, Window owner = null, string title = null, string description = null)
		{
			EmailServiceProvidersControl providerListCtrl = new EmailServiceProvidersControl
			{
				Providers = providers
			};
			
			providerListCtrl.ServiceProviders.SelectedIndex = 0;

			if (title == null) title = Babl.GetString("MailServiceProviders");

			ContentDialog dlg = new ContentDialog(providerListCtrl, title, ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, false, true, true, false, null, true)
			{
				Owner = (owner != null ? owner : Application.Current.MainWindow),
				Width = 480,
				Height = 292,
				ResizeMode = ResizeMode.NoResize
			};

			return dlg.ShowDialog();
		}

		private void ServiceProviders_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			EmailServiceProvider provider = ServiceProviders.SelectedItem as EmailServiceProvider;

			// The option is disabled when nothing is selected or the selection is already the
			// default.
			this.SetAsDefaultService.IsEnabled = provider != null && !provider.IsDefault;
		}
	}
}
