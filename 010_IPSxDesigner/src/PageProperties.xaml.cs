/*
 * Provides the property editor for a single page definition, which is used as its data context.
 * BeginEdit fills the condition editor with page and zone sample expressions, binds the name box
 * and snapshots the display name and fingerprint flag. EndEdit saves the description and name,
 * then compares against that snapshot to decide whether the project fingerprint must be reset
 * before the page is updated. BeginEdit must run before EndEdit for that comparison to mean
 * anything.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IPSxBase = RenvaVel;
using CyvaTixApi;
using IPSxCore;
using IPSxCore.Expression;
using RenvaVel;
using System.Linq.Expressions;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for PageProperties.xaml
    /// </summary>
    public partial class PageProperties : IPSxBase.EditableControl
    {
        private string displayName;
        private bool hasFingerprint;

        public PageProperties()
        {
            // A blank page definition is set before InitializeComponent, so XAML bindings never
            // start against a null context.
            DataContext = new PageDefinition();
            InitializeComponent();
        }

        private PageDefinition Page
        {
            get
            {
                return this.DataContext as PageDefinition;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public override void BeginEdit()
        {
            if (this.Page == null)
                return;

            if (Project.Current != null)
            {
                // We could have new expressions using zones, so we update the condition control here too
                ObservableCollection<ExpressionSample> exp = new ObservableCollection<ExpressionSample>();
                // The input file sample is offered only when the project scans from files.
                if (Project.Current.ScanFromFiles)
                {
                    exp.Add(new ExpressionSample("InputFile", "Input.PageIndex == 1"));
                }
                exp.Add(new ExpressionSample("PageBlank", "Page.IsBlank"));

                ExpressionControlEx.AddZones(ref exp, null);

                // Samples is cleared first, so AddExpressions is passed a null list rather than
                // the samples left from an earlier BeginEdit.
                this.Condition.Samples = null;
                this.Condition.Samples = RenvaVel.ExpressionExtension.AddExpressions(this.Condition.Samples, false, true, true, false, false);
                // Inserting each sample at index 0 reverses its order and places it ahead of the
                // generic expressions. For example, with InputFile, PageBlank and then the zones
                // in exp, the zones come first, then PageBlank, then InputFile.
                foreach (ExpressionSample sample in exp)
                {
                    this.Condition.Samples.Insert(0, sample);
                }
            }

            Condition.WizardObject = Page;
            Condition.Expression = this.Page.Condition;

            txtName.Object = this.Page;
            // These snapshots are what EndEdit compares against to detect a change of name or
            // fingerprint flag.
            this.displayName = this.Page.DisplayName;
            this.hasFingerprint = this.Page.HasFingerprint;

            // The confidence row shows only when Pages exists and is empty. For example, null or a
            // count of 3 collapses it, and a count of 0 shows it.
            lblConfidence.Visibility = this.Page.Pages == null || this.Page.Pages.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
            ctlConfidence.Visibility = this.Page.Pages == null || this.Page.Pages.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        public override void EndEdit()
        {
            PageDefinition lineDef = this.DataContext as PageDefinition;
            if (lineDef == null) return;                
            
            lineDef.Description = txtDescription.Text;
            // The name box writes its value first, so a renamed page is compared and updated with its new name.
            txtName.ForceSave();

            // if displayname or fp were changed, reset the FP
            if (displayName != this.Page.DisplayName || hasFingerprint != this.Page.HasFingerprint)
            {
                // The comparison still runs without a current project, but there is then no
                // fingerprint to reset.
                if(Project.Current != null)
                    Project.Current.ResetFingerPrint();
            }

            lineDef.Update();
        }

        /// <summary>
        /// The variables popup stays open only while the mouse button is held down.
        /// </summary>
        private void btnVariablesUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.popVariables.IsOpen = false;
        }

        private void btnVariablesDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The popup gets the current page as its context before it opens, so it shows this
            // page's variables.
            this.popVariables.DataContext = this.DataContext;
            this.popVariables.IsOpen = true;
        }
    }
}
