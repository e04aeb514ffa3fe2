/*
 * Creates the dialog that hosts a new CountDownControl and shows it when asked. InitDialog must
 * run before Show, because Show does nothing while the static dialog field is still null.
 */
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    public partial class CountDownControl
    {
        /// <summary>
        /// Each call replaces the static dialog, so Show and the control's handlers act only on the
        /// most recently created dialog. An empty or null title falls back to the localized
        /// "CountDown" string, and a null owner falls back to the application's main window.
        /// </summary>
        public static CountDownControl InitDialog(string title = "", Window owner = null)
        {
            if (string.IsNullOrEmpty(title))
                title = Babl.GetString("CountDown");
            if (owner == null)
                owner = Application.Current.MainWindow;

            var c = new CountDownControl();
            _countDownDialog = new ContentDialog(c, title)
            {
                Owner = owner,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.CanResize,
                Width = 285,
                Height = 160,
            };
            _countDownDialog.CollapseButtons();

            return c;
        }

        public static void Show()
        {
            if (_countDownDialog == null)
                return;
            _countDownDialog.Show();
        }
    }
}
