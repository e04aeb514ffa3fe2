/*
 * Shows the publish settings of the shared FxForm.Current instance in a dialog and lets the user
 * edit the output expression and choose between the current form and all forms. The constructor
 * binds the view to FxForm.Current and fills the controls from it. BeginEdit snapshots the two
 * editable values, and CancelEdit writes that snapshot back. IsValid accepts only an output
 * without errors that also passes the form's own output check. ShowDialog wraps a new instance in
 * a ContentDialog and returns its result.
 */
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using WPFLocalizeExtension.Engine;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PriroVex
{
    /// <summary>
    /// FxPublish.xaml の相互作用ロジック
    /// </summary>
    public partial class FxPublish : EditableControl
    {
        private string _backupExpression;
        private bool _backupCurrentForm;

        public FxPublish()
        {
            this.DataContext = FxForm.Current;

            InitializeComponent();

            // The "all" option only appears when the form's Sql has an expression, so without one
            // only the current-form choice stays visible.
            this.ctlAll.Visibility = FxForm.Current.Sql.Expression != null ? Visibility.Visible : Visibility.Collapsed;
            // The two checks mirror the single CurrentForm flag, so exactly one of them starts
            // checked.
            this.ctlAll.IsChecked = !FxForm.Current.CurrentForm;
            this.ctlCurrent.IsChecked = FxForm.Current.CurrentForm;

            this.ctlOutput.Expression = FxForm.Current.Output;

            // Example output paths: the output directory plus the document name, optionally
            // followed by the document index.
            this.ctlOutput.Samples = new System.Collections.ObjectModel.ObservableCollection<ExpressionSample>
            {
                new ExpressionSample("", "System.OutputDirectory + \"\\\" + Document.Name"),
                new ExpressionSample("", "System.OutputDirectory + \"\\\" + Document.Name + Document.Index"),
            };
        }

        public override void BeginEdit()
        {
            // CancelEdit restores these fields, so BeginEdit must run first; otherwise the restore
            // writes null and false.
            this._backupExpression = FxForm.Current.Output.Expression;
            this._backupCurrentForm = FxForm.Current.CurrentForm;
        }

        public override void CancelEdit()
        {
            FxForm.Current.Output.Expression = this._backupExpression;
            FxForm.Current.CurrentForm = this._backupCurrentForm;
        }

        public override bool IsValid()
        {
            return !FxForm.Current.Output.HasError
                && FxForm.Current.CheckOutputValid();
        }

        public override bool CanCancel()
        {
            return true;
        }

        public static bool ShowDialog(Window owner = null)
        {
            if (owner == null)
            {
                owner = Application.Current.MainWindow;
            }

            ContentDialog dlg = new ContentDialog(new FxPublish(), Babl.GetString("Publish"))
            {
                SizeToContent = SizeToContent.Height,
                Owner = owner,
                Width = 480,
                ResizeMode = ResizeMode.NoResize
            };

            return dlg.ShowDialog().Value;
        }
    }
}
