/*
 * Dialog content for creating or editing one email service provider. ShowDialog builds the control
 * and wraps it in a fixed-size ContentDialog held in a static field, which IsValid uses to show
 * error text. Acceptance requires a trimmed, non-empty name that no other provider uses (ignoring
 * case) and a trimmed, non-empty host. BeginEdit and EndEdit move the password between the
 * provider and the password box, which has no binding.
 */
using IPSxCore;
using IPSxCore.Extensions;
using RenvaVel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
	/// <summary>
	/// Interaction logic for EmailServiceProviderSettingsControl.xaml
	/// </summary>
	public partial class EmailServiceProviderSettingsControl : EditableControl
	{
		public static readonly DependencyProperty ProviderProperty =
			DependencyProperty.Register("Provider", typeof(EmailServiceProvider), typeof(EmailServiceProviderSettingsControl));
		public EmailServiceProvider Provider
		{
			get { return (EmailServiceProvider)GetValue(ProviderProperty); }
			set { SetValue(ProviderProperty, value); }
		}

		public static readonly DependencyProperty ProvidersProperty =
			DependencyProperty.Register("Providers", typeof(EmailServiceProviderCollection), typeof(EmailServiceProviderSettingsControl));
		public EmailServiceProviderCollection Providers
		{
			get { return (EmailServiceProviderCollection)GetValue(ProvidersProperty); }
			set { SetValue(ProvidersProperty, value); }
		}

		public bool IsCreationMode { get; set; }

		/// <summary>
		/// Each ShowDialog call replaces this field, and IsValid writes to whichever dialog was
		/// created last.
		/// </summary>
		private static ContentDialog dlg;

		private EmailServiceProviderSettingsControl(EmailServiceProvider provider, EmailServiceProviderCollection providers, bool create = false)
		{
			this.Provider = provider;
			this.Providers = providers;
			this.IsCreationMode = create;
			this.DataContext = Provider;

			InitializeComponent();
		}
		public static bool? ShowDialog(EmailServiceProvider provider, EmailServiceProviderCollection providers, bool create = false, Window owner = null,
			string title = null, string description = null)
		{
			EmailServiceProviderSettingsControl providerCtrl = new EmailServiceProviderSettingsControl(provider, providers, create);
			// The title depends only on creation mode: "create" for new providers and "edit"
			// otherwise.
			dlg = new ContentDialog(providerCtrl, providerCtrl.IsCreationMode ? Babl.GetString("CreateMailServiceProvider") : Babl.GetString("EditMailServiceProvider"),
				ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, true, true, true, false, null, true)
			{ 
				Owner = owner != null ? owner : Application.Current.MainWindow, 
				Width = 480, 
				Height = 360, 
				ResizeMode = ResizeMode.NoResize 
			};
			
			return dlg.ShowDialog();
		}
		/// <summary>
		/// Each validate getter returns a field name when its box is empty and null when it is
		/// fine. The setters do nothing.
		/// </summary>
		private string validateName
		{
			get
			{
				if (string.IsNullOrEmpty(NameBox.Text)) return nameof(this.Provider.Name);

				return null;
			}
			set { }
		}
		private string validateHost
		{
			get
			{
				if (string.IsNullOrEmpty(HostBox.Text)) return "Host";

				return null;
			}
			set { }
		}
		private string validatePort
		{
			get
			{
				// The port counts as invalid when it converts to zero or a negative number.
				if (PortBox.Value.ToInt() <= 0) return "Port";

				return null;
			}
			set { }
		}
		private string getErrorMessage()
		{
			string error = null;

			// Example: with name and host both empty, the result is "Please check the following
			// field(s): Name, Host". With only the host empty, it is "...: Host". Null means no
			// error.
			if (validateName != null) error = (error == null ? "Please check the following field(s): " : error + ", ") + "Name";
			if (validateHost != null) error = (error == null ? "Please check the following field(s): " : error + ", ") + "Host";

			return error;
		}
		#region EditableControl
		public override void BeginEdit()
		{
			string password = String.Empty;

			/*keep password visible even in view mode */
			if (!string.IsNullOrEmpty(Provider.Password)) password = Provider.Password;

			this.NewPasswordBox.Password = password;
		}
		/// <summary>
		/// An empty box stores null rather than an empty string.
		/// </summary>
		public override void EndEdit() { Provider.Password = (!string.IsNullOrEmpty(this.NewPasswordBox.Password)) ? this.NewPasswordBox.Password : null; }
		public override bool IsValid()
		{
			string msg = getErrorMessage();

			if (msg != null)
			{
				dlg.Description = msg;

				return false;
			}

			return true;
		}
		public override bool CanAccept()
		{
			string name = this.NameBox.Text;
			
			// Surrounding spaces are trimmed before the emptiness and uniqueness checks, so "  "
			// counts as empty.
			if (!string.IsNullOrEmpty(name)) name = name.Trim();

			if (string.IsNullOrEmpty(name)) return false;

			// The provider being edited is skipped by Id, so a clone keeping its own name passes.
			// A new "gmail" is rejected when "Gmail" already exists.
			if (this.Providers.Any(p => !p.Id.Equals(Provider.Id) && string.Equals(p.Name, name, System.StringComparison.InvariantCultureIgnoreCase))) return false;

			string host = this.HostBox.Text;

			if (!string.IsNullOrEmpty(host)) host = host.Trim();

			if (string.IsNullOrEmpty(host)) return false;

			return true;
		}
		#endregion EditableControl
	}
}
