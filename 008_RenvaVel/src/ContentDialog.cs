using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RenvaVel
{
    /// <summary>
    /// A window that hosts a control above an OK/Cancel row. An IEditableObject content is put in
    /// edit mode when shown, committed on Accept and rolled back when the dialog closes otherwise;
    /// an EditableControl content decides when Accept and Cancel are allowed.
    /// </summary>
    public class ContentDialog : Window
    {
        private static readonly List<ContentDialog> Instances = new List<ContentDialog>();

        private bool _accepted;
        private readonly Button _accept;
        private readonly Button _cancel;
        private readonly StackPanel _buttons;
        private readonly TextBlock _description;

        /// <summary>The same dialog by the older names of its flags (validation: the OK button; cancel: the Cancel button).</summary>
        public ContentDialog(object content, string title, ScrollBarVisibility horizontal, ScrollBarVisibility vertical, bool closeOnValidate, bool showValidation, bool showCancel, bool icon)
            : this(content, title, horizontal, vertical, closeOnValidate, showValidation, showCancel, icon, null, false)
        {
        }

        public ContentDialog(object content, string title, ScrollBarVisibility horizontal = ScrollBarVisibility.Auto, ScrollBarVisibility vertical = ScrollBarVisibility.Auto,
            bool commit = false, bool ok = true, bool cancel = true, bool allowRef = false, object returnKey = null, bool isDesignerCommitDialog = false)
        {
            Title = title;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            _accept = new Button { Content = WPFLocalizeExtension.Engine.Babl.GetString("OK"), Command = ContentDialogCommands.Accept, IsDefault = true, MinWidth = 80, Margin = new Thickness(4), Visibility = ok ? Visibility.Visible : Visibility.Collapsed };
            _cancel = new Button { Content = WPFLocalizeExtension.Engine.Babl.GetString("Cancel"), Command = ContentDialogCommands.Cancel, MinWidth = 80, Margin = new Thickness(4), Visibility = cancel ? Visibility.Visible : Visibility.Collapsed };
            _buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            _buttons.Children.Add(_accept);
            _buttons.Children.Add(_cancel);
            _description = new TextBlock { Margin = new Thickness(8), TextWrapping = TextWrapping.Wrap, Visibility = Visibility.Collapsed };

            var panel = new DockPanel();
            DockPanel.SetDock(_description, Dock.Top);
            DockPanel.SetDock(_buttons, Dock.Bottom);
            panel.Children.Add(_description);
            panel.Children.Add(_buttons);
            panel.Children.Add(new ScrollViewer { Content = content, HorizontalScrollBarVisibility = horizontal, VerticalScrollBarVisibility = vertical });
            Content = panel;
            UserContent = content;

            CommandBindings.Add(new CommandBinding(ContentDialogCommands.Accept, (s, e) => Accept(), (s, e) => e.CanExecute = !(UserContent is EditableControl c) || c.CanAccept()));
            CommandBindings.Add(new CommandBinding(ContentDialogCommands.Cancel, (s, e) => Close(false), (s, e) => e.CanExecute = !(UserContent is EditableControl c) || c.CanCancel()));

            InputBindings.Add(new KeyBinding(ContentDialogCommands.Cancel, Key.Escape, ModifierKeys.None));

            Loaded += (s, e) => (UserContent as IEditableObject)?.BeginEdit();
            Closed += (s, e) =>
            {
                Instances.Remove(this);
                if (!_accepted) (UserContent as IEditableObject)?.CancelEdit();
            };
            Instances.Add(this);
        }

        /// <summary>The hosted control.</summary>
        public object UserContent { get; }

        /// <summary>A text shown above the content; empty hides it.</summary>
        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; _description.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible; }
        }

        public ImageSource UserIcon
        {
            get { return Icon; }
            set { Icon = value; }
        }

        public void SetAcceptLabel(string label) => _accept.Content = label;

        public void SetCancelLabel(string label) => _cancel.Content = label;

        /// <summary>Hides the OK/Cancel row, for content that closes the dialog itself.</summary>
        public void CollapseButtons() => _buttons.Visibility = Visibility.Collapsed;

        /// <summary>Commits an editable content and closes with a true result.</summary>
        public void Accept()
        {
            if (UserContent is EditableControl c && !c.CanAccept()) return;
            (UserContent as IEditableObject)?.EndEdit();
            _accepted = true;
            Close(true);
        }

        private bool _modal;

        public new bool? ShowDialog()
        {
            _modal = true;
            try { return base.ShowDialog(); }
            finally { _modal = false; }
        }

        private void Close(bool result)
        {
            // DialogResult may only be set on a window shown with ShowDialog.
            if (_modal) DialogResult = result; else Close();
        }

        /// <summary>Hides every open dialog.</summary>
        public static void DoHideAllInstances()
        {
            foreach (var dialog in Instances.ToList()) dialog.Hide();
        }

        /// <summary>
        /// Hands a value (e.g. text read from a zone) to the newest open dialog whose content has a
        /// SetValue(string) method. False when no dialog takes it.
        /// </summary>
        public static bool SetValue(string value)
        {
            for (int i = Instances.Count - 1; i >= 0; i--)
            {
                var content = Instances[i].UserContent;
                var method = content?.GetType().GetMethod("SetValue", new[] { typeof(string) });
                if (method == null || !Instances[i].IsVisible) continue;
                method.Invoke(content, new object[] { value });
                return true;
            }
            return false;
        }
    }
}
