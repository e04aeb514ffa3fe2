/*
 * Edits the settings of one address-book provider in a modal form, opened through the static
 * ShowDialog, which wraps a new instance in a ContentDialog and keeps that dialog in a static
 * field. The constructor stores the provider, the provider collection and the creation flag before
 * InitializeComponent and makes the control its own DataContext, so the XAML bindings see them.
 * Picking another type in the combo box swaps Provider for a newly created provider of that type.
 * A typed password reaches the provider only when its box loses focus. IsValid and CanAccept both
 * check the name.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
	/// <summary>
	/// Interaction logic for EmailAddressBookProviderSettingsControl.xaml
	/// </summary>
	public partial class EmailAddressBookProviderSettingsControl
	{
		public static readonly DependencyProperty ProviderProperty = DependencyProperty.Register("Provider", typeof(EmailAddressBookProvider), typeof(EmailAddressBookProviderSettingsControl));

		public static readonly DependencyProperty ProvidersProperty = DependencyProperty.Register("Providers", typeof(EmailAddressBookProviderCollection), typeof(EmailAddressBookProviderSettingsControl));

		/// <summary>
		/// Shared by every instance and overwritten on each ShowDialog call, so IsValid writes its
		/// message to the most recently opened dialog.
		/// </summary>
		private static ContentDialog dlg;

		private EmailAddressBookProviderSettingsControl(EmailAddressBookProvider provider, EmailAddressBookProviderCollection providers, bool create = false)
		{
			Provider	= provider;
			Providers	= providers;
			IsCreationMode = create;

			DataContext = this;
			InitializeComponent();

			// The SelectionChanged this raises does not replace Provider, because the combo box is
			// not yet visible during construction.
			if (EmailAddressBookProvidersSettings.AvailableEmailAddressBookProviders.Any())
				TypeComboBox.SelectedIndex = 0;
		}

		public EmailAddressBookProvider	Provider
		{
			get => (EmailAddressBookProvider)GetValue(ProviderProperty);
			set => SetValue(ProviderProperty, value);
		}

		public EmailAddressBookProviderCollection	Providers
		{
			get => (EmailAddressBookProviderCollection)GetValue(ProvidersProperty);
			set => SetValue(ProvidersProperty, value);
		}
		
		public bool		IsCreationMode { get; set; }

		public static bool? ShowDialog (EmailAddressBookProvider provider, EmailAddressBookProviderCollection providers, bool create = false, Window owner = null, string title = null, string description = null)
		{
			dlg = new ContentDialog(
				new EmailAddressBookProviderSettingsControl(provider, providers, create),
				create ? Babl.GetString("CreateContactProvider") : Babl.GetString("EditContactProvider"),
				ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, true, true, true, false, null, true)
			{
				Owner = owner != null ? owner : Application.Current.MainWindow,
				ResizeMode = ResizeMode.NoResize,
				Width	 = 480,
				Height	 = 360,
			};
			return dlg.ShowDialog();
		}

		private string getErrorMessage ()
		{
			string	error = null;

			if (validateName != null)
				error = (error == null ? Babl.GetString("CheckFields") + " " : error) + "Name";

			return error;
		}

		private string	validateName
		{
			// Returns "Name" for null or empty text, meaning invalid. Whitespace-only text passes
			// here, but CanAccept rejects it after trimming.
			get => string.IsNullOrEmpty(NameBox.Text) ? "Name" : null;
			set { }
		}

		private string	validateLogin
		{
			get { return null; }
			set { }
		}

		private string	validatePassword
		{
			get { return null; }
			set { }
		}

		private void TypeComboBox_SelectionChanged (object sender, SelectionChangedEventArgs e)
		{
			// Provider must be non-null. Reselecting the current type keeps the existing object
			// and its entered values. Otherwise the bound object is replaced, so the form shows
			// the new provider's values.
			if (TypeComboBox.IsVisible && !Provider.Type.Equals(e.AddedItems[0])) {
				var provider = EmailAddressBookProvidersSettings.CreateEmailAddressBookProvider((string)e.AddedItems[0]);
				Provider = provider;
			}
		}

		private void NewPasswordBox_PasswordChanged (object sender, RoutedEventArgs e)
		{
			// Remembering a password is offered only when one is typed, and clearing the box also
			// unchecks it.
			RememberPasswordBox.IsEnabled = !string.IsNullOrEmpty(NewPasswordBox.Password);
			if (!RememberPasswordBox.IsEnabled)
				RememberPasswordBox.IsChecked = false;
		}

		private void NewPasswordBox_LostFocus (object sender, RoutedEventArgs e)
		{
			Provider.Password = NewPasswordBox.Password;
		}

		public override void BeginEdit ()
		{
			// Fills the password box by hand, since PasswordBox.Password cannot be data-bound.
			NewPasswordBox.Password = Provider.Password;
		}

		public bool	IsValid ()
		{
			var	error = getErrorMessage();

			if (error != null) {
				dlg.Description = error;
				return false;
			}

			return true;
		}

		public bool	CanAccept ()
		{
			if (string.IsNullOrEmpty(NameBox.Text.Trim()))
				return false;

			// Checks against the global settings list rather than Providers. The provider's own Id
			// is skipped, so an edited clone may keep its name. "Work" is rejected if another
			// provider is named "work".
			if (EmailAddressBookProvidersSettings.Instance.EmailAddressBookProviders.Any(p => !p.Id.Equals(Provider.Id) && string.Equals(p.Name, Provider.Name, StringComparison.InvariantCultureIgnoreCase)))
				return false;

			return true;
		}
	}
}
