/*
 * Asks the user for a search text in a small dialog and returns it. The control is its own
 * DataContext, so the text box edits Text directly.
 */
using IPSxCore;
using RenvaVel;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace PriroVex
{
    /// <summary>
    /// FxSearch.xaml の相互作用ロジック
    /// </summary>
    public partial class FxSearch : EditableControl
    {
        public string Text { get; set; }

        public FxSearch()
        {
            this.DataContext = this;
            InitializeComponent();
        }

        public override void BeginEdit()
        {
            this.ctlSearch.Focus();
            // Placing the caret after any existing text lets further typing append to it.
            this.ctlSearch.CaretIndex = this.ctlSearch.Text.Length;
        }

        public static string ShowDialog(Window owner = null)
        {
            if (owner == null)
            {
                owner = Application.Current.MainWindow;
            }

            FxSearch fx = new FxSearch();

            ContentDialog dlg = new ContentDialog(fx, Babl.GetString("Search"))
            {
                SizeToContent = SizeToContent.Height,
                Owner = owner,
                Width = 320,
                ResizeMode = ResizeMode.NoResize
            };

            // Null signals a cancelled dialog, which keeps it distinct from an accepted empty
            // string.
            return dlg.ShowDialog().Value ? fx.Text : null;
        }
    }
}
