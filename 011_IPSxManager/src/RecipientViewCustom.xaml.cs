/*
 * Edits a recipient in a modal dialog that binds to a clone, so edits reach the original only on
 * accept. ShowDialog builds the view with ProjectManagerHelper.SaveConfiguration as its save
 * action and hosts it in a fixed-size ContentDialog. EndEdit copies the clone back through
 * UpdateFrom and saves, while CancelEdit leaves the original unchanged. For a new recipient,
 * CancelEdit also detaches it from its parent before saving.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
	/// <summary>
	/// Interaction logic for RecipientViewCustom.xaml
	/// </summary>
	public partial class RecipientViewCustom { 
	  private readonly Action saveConfig;
        private readonly bool _isNew;
        /// <summary>
        /// Static, so each constructed view overwrites it with the id of its recipient, and all
        /// instances share it.
        /// </summary>
        public static Guid Guid;

        private readonly Recipient _recipient;
        private readonly Recipient _recipientEdit;

        public RecipientViewCustom(Recipient recipient, Action saveConfig, bool isNew)
        {
            InitializeComponent();
            this._recipient = recipient;
            this._recipientEdit = recipient.Clone() as Recipient;
            Guid = recipient.Id;
            this._isNew = isNew;

            // The handler is attached before DataContext is assigned, so the icon selection is
            // synced for the clone on that first assignment.
            DataContextChanged += OnDataContextChanged;
            DataContext = this._recipientEdit;
            this.saveConfig = saveConfig;
            // Only a new recipient can have its name typed; an existing one keeps its name fixed.
            if (!isNew)
            {
                NameBox.IsReadOnly = true;
                NameBox.IsEnabled = false;
            }

            CommandBindings.Add(new CommandBinding(Commands.ChangeSecret.Command, OnChangeSecret, CanChangePassword));
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var img =
                ProjectManagerHelper.GetRecipientIcon(cbIcons.ItemsSource, DataContext as Recipient);
            if (img != null)
            {
                // When no icon matches the recipient, the first entry in the list is selected.
                cbIcons.SelectedItem = img;
            }
            else { cbIcons.SelectedIndex = 0; }
        }

        private void CanChangePassword(object sender, CanExecuteRoutedEventArgs e)
        {
            // The change-secret command is always enabled.
            e.CanExecute = true;
        }
        private void OnChangeSecret(object sender, ExecutedRoutedEventArgs e)
        {
            ProjectManagerHelper.ChangeSecret(DataContext as Recipient);
        }


        private void cbIcons_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ProjectManagerHelper.SetRecipientIcon(cbIcons.SelectedItem as BitmapImage, DataContext as Recipient);

        }
        private static bool IsValid(DependencyObject obj)
        {
            // Recursive walk: obj is valid only if neither it nor any logical descendant has a
            // validation error; children that are not DependencyObjects are skipped.
            return !Validation.GetHasError(obj) && LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(IsValid);
        }

        public override void CancelEdit()
        {
            var rec = DataContext as Recipient;
            if (rec != null)
            
            {
                // Cancelling a new recipient removes it from its parent's Children. The
                // configuration is saved in either case, but only when DataContext is a Recipient.
                if (_isNew && _recipient.Parent != null)
                {
                    _recipient.Parent.Children.Remove(_recipient);
                }
                saveConfig();
            }
        }

        public override void EndEdit()
        {
            // The original receives the clone's values only here, after which they are persisted.
            _recipient.UpdateFrom(_recipientEdit);

            saveConfig();
        }


        [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
        public override bool CanAccept()
        {
            // Only NameBox and its logical descendants are checked for validation errors.
            return IsValid(NameBox);
        }

        public static bool ShowDialog(Recipient recipient, bool isNew)
        {
            var content = new RecipientViewCustom(recipient, ProjectManagerHelper.SaveConfiguration, isNew);
            // Returns true only if the dialog result is true; false or null both give false.
            return (new ContentDialog(
                content,
                Babl.GetString("Recipient"),
                ScrollBarVisibility.Disabled,
                ScrollBarVisibility.Disabled,
                true,
                true,
                true,
                false,
                null,
                true)
            {
                Owner = Application.Current.MainWindow,
                Width = 700,
                Height = 200,
                MinHeight = 200,
                MinWidth = 700,
                ResizeMode = ResizeMode.NoResize
            }.ShowDialog() == true);
        }
    }
}
