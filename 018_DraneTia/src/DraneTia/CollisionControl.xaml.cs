/*
 * Asks the user how to handle a file copy whose target already exists, and returns the answer as a
 * CollisionHandling value. ShowDialog builds the control, puts it in a modal ContentDialog titled
 * with the localized CopyFile text, and reads Handling once the dialog closes. Each choice button
 * records either its plain or its "always" variant, depending on the Always checkbox, and then
 * accepts the enclosing dialog. EndEdit and CancelEdit supply a result when the dialog closes
 * without a choice button.
 */
using System;
using System.IO;
using System.Windows;
using RenvaVel;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public partial class CollisionControl : EditableControl
    {
        /// <summary>
        /// Keeps its initial value until a choice button, EndEdit or CancelEdit assigns it;
        /// ShowDialog returns whatever it holds when the dialog closes.
        /// </summary>
        public CollisionHandling Handling { get; private set; }
        public string Target { get; set; }

        public CollisionControl(string source, string target)
        {
            this.Target = target;
            
            DataContext = this;
            InitializeComponent();
            // The Append button's visibility is set only when a source is given. The extension is
            // lower-cased first, so "REPORT.PDF" and "report.pdf" both show the button, while
            // ".zip" hides it.
            if (source != null)
            {
                var extension = Path.GetExtension(target).ToLower();
                Helper.SetVisibility(extension.Equals(".csv") || extension.Equals(".pdf") || extension.Equals(".tif") || extension.Equals(".doc") || extension.Equals(".xls") || extension.Equals(".ppt") || extension.Equals(".docx") || extension.Equals(".xlsx") || extension.Equals(".txt") || extension.Equals(".pptx"), btnAppend);
            }
        }

        public override void EndEdit()
        {
            // Fills in a result only when no button has chosen one, so a choice made before
            // acceptance is kept; the fallback is the same as SkipClick's.
            if (Handling == CollisionHandling.None)
            {
                Handling = Always.IsChecked == true ? CollisionHandling.Skip : CollisionHandling.Stop;
            }
        }

        public override void CancelEdit()
        {
            Handling = CollisionHandling.Cancel;
        }

        void Accept()
        {
            var contentDialog = Helper.FindAncestor<ContentDialog>(this);
            contentDialog?.Accept();
        }

        private void ShowSaveAsClick(object sender, RoutedEventArgs e)
        {
            Handling = (Always.IsChecked == true) ? CollisionHandling.SaveAsAlways : CollisionHandling.SaveAs;
            Accept();
        }

        private void OverwriteClick(object sender, RoutedEventArgs e)
        {
            Handling = (Always.IsChecked == true) ? CollisionHandling.OverwriteAlways : CollisionHandling.Overwrite;
            Accept();
        }

        private void SkipClick(object sender, RoutedEventArgs e)
        {
            // Here the two outcomes are Stop without Always and Skip with it, unlike the paired
            // plain and ...Always values of the other buttons.
            Handling = (Always.IsChecked == true) ? CollisionHandling.Skip : CollisionHandling.Stop;
            Accept();
        }

        private void AppendClick(object sender, RoutedEventArgs e)
        {
            Handling = (Always.IsChecked == true) ? CollisionHandling.AppendAlways : CollisionHandling.Append;
            Accept();
        }

        private void AutoRenameClick(object sender, RoutedEventArgs e)
        {
            Handling = (Always.IsChecked == true) ? CollisionHandling.AutoRenameAlways : CollisionHandling.AutoRename;
            Accept();
        }

        public static CollisionHandling ShowDialog(string source, string target)
        {
            Window activeWindow = Application.Current.MainWindow;

            // A minimized main window is restored first, so that the owned dialog centred on it
            // can be seen.
            if (activeWindow != null && activeWindow.WindowState == WindowState.Minimized)
            {
                activeWindow.WindowState = WindowState.Normal;
            }

            var collisionControl = new CollisionControl(source, target);
            var dialog = new ContentDialog(collisionControl, Babl.GetString("CopyFile"), System.Windows.Controls.ScrollBarVisibility.Auto, System.Windows.Controls.ScrollBarVisibility.Disabled, true, true, true, false, null, true)
            {
                Owner = activeWindow,
                Width = 480,
                Height = 420,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ResizeMode = ResizeMode.NoResize
            };
            // No accept label is given and only Cancel is labelled, because the control's own
            // buttons call Accept themselves.
            dialog.SetAcceptLabel(null);
            dialog.SetCancelLabel(Babl.GetString("Cancel"));
            dialog.ShowDialog();

            // The modal ShowDialog call blocks until the dialog closes, so this is the final value
            // left by a button, EndEdit or CancelEdit.
            return collisionControl.Handling;
        }
    }
}
