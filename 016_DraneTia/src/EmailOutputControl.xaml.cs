/*
 * Edits a mail output step in a wizard: it fills the To, Cc, Subject and Body expression editors
 * from the given ConnectorMailSettings, adds sample expressions to each, and switches delivery
 * between MAPI and SMTP. The To and Cc commands open one shared address book dialog. The page
 * never allows moving on, because CanNext returns false. It is valid only when To has text and
 * none of the four expressions reports an error. The SMTP password box has no binding, so its
 * value is copied in by BeginEdit and copied back when the box loses focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IPSxCore;
using IPSxCore.Expression;

using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
	/// <summary>
	/// Interaction logic for EmailOutputControl.xaml
	/// </summary>
	public partial class EmailOutputControl : WizardPageControl, System.ComponentModel.IEditableObject
    {
		public static readonly DependencyProperty SettingsProperty =
			DependencyProperty.Register("Settings", typeof(ConnectorMailSettings), typeof(EmailOutputControl));
		public ConnectorMailSettings Settings
		{
			get { return (ConnectorMailSettings)GetValue(SettingsProperty); }
			set { SetValue(SettingsProperty, value); }
		}

		public EmailOutputControl(ConnectorMailSettings settings)
		{
			Settings = settings;
			// The DataContext is the settings object itself, and the To and Cc command handlers
			// cast it back to ConnectorMailSettings.
			DataContext = Settings;
			InitializeComponent();
			CommandBindings.Add(new CommandBinding(Commands.EmailTo.Command, To_Click));
			CommandBindings.Add(new CommandBinding(Commands.EmailCC.Command, Cc_Click));

			// Each editor is handed the matching expression from settings. IsValid reads HasError
			// from the Settings expressions, not from the editors.
			this.To.Expression = settings.To;
			this.Cc.Expression = settings.Cc;
			this.Body.Expression = settings.Body;
			this.Subject.Expression = settings.Subject;
			// Both radio buttons are set from the single IsMapi flag, so exactly one of them
			// starts checked.
			this.MapiOption.IsChecked = Settings.IsMapi;
			this.SmtpOption.IsChecked = !Settings.IsMapi;
			// All four editors get their sample lists extended with the same five flag arguments.
			this.To.Samples = this.To.Samples.AddExpressions(false, true, true, false, false);
			this.Cc.Samples = this.Cc.Samples.AddExpressions(false, true, true, false, false);
			this.Subject.Samples = this.Subject.Samples.AddExpressions(false, true, true, false, false);
			this.Body.Samples = this.Body.Samples.AddExpressions(false, true, true, false, false);
			settings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(settings_PropertyChanged);
			// This runs after InitializeComponent, so PasswordBox exists when the stored password
			// is copied into it.
			BeginEdit();
		}
		public override bool CanNext()
		{
			return false;
		}
		public override bool IsValid()
		{
			// Only To must be non-empty. For example, To "" fails even if no expression has an
			// error, while an empty Cc still passes.
			return !String.IsNullOrEmpty(this.Settings.To.Expression) && !this.Settings.To.HasError &&
				!this.Settings.Cc.HasError && !this.Settings.Body.HasError && !this.Settings.Subject.HasError;
		}
		void settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("HasError"))
			{
			}

		}
		private void To_Click(object sender, RoutedEventArgs e)
		{
			(DataContext as ConnectorMailSettings).RecipientButton = Commands.EmailTo;
			MapiAddressBookControl.ShowDialog(DataContext as ConnectorMailSettings);
		}
		private void Cc_Click(object sender, RoutedEventArgs e)
		{
			(DataContext as ConnectorMailSettings).RecipientButton = Commands.EmailCC;
			MapiAddressBookControl.ShowDialog(DataContext as ConnectorMailSettings);
		}

		#region IEditableObject Members

		public void BeginEdit()
		{
			/*keep password visible even in view mode */
			if (Settings != null && Settings.CustomSmtpProvider != null && !string.IsNullOrEmpty(Settings.CustomSmtpProvider.Password))
			{
				this.PasswordBox.Password = Settings.CustomSmtpProvider.Password;
			}
		}

		public void CancelEdit()
		{
		}

		public void EndEdit()
		{
		}

		#endregion

		private void MapiOption_Checked(object sender, RoutedEventArgs e)
		{
			// Only the MAPI handler clears the other radio button. The SMTP handler only updates
			// IsMapi.
			Settings.IsMapi = MapiOption.IsChecked.Value;
			SmtpOption.IsChecked = !Settings.IsMapi;
		}

		private void SmtpOption_Checked(object sender, RoutedEventArgs e)
		{
			Settings.IsMapi = !SmtpOption.IsChecked.Value;
		}

		private void PasswordBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			/*add workaround for PasswordBox as it has no binding */
			if (Settings != null && Settings.CustomSmtpProvider != null)
			{
				// Nothing is stored when there is no CustomSmtpProvider.
				Settings.CustomSmtpProvider.Password = PasswordBox.Password;
			}
		}
	}
}
