/*
 * Wizard page that lists the current project's page definitions and hands the chosen one to the
 * wizard. When the wizard carries a base expression, Validate either makes it the page's condition
 * (zone-operation flow) or appends a page-type test to it. It remembers the text it wrote, so
 * repeated validation replaces its own test instead of stacking another.
 */
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using RenvaVel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
    public partial class SelectPageControl : WizardPageControl
    {
        WizardControl wizard = null;
        List<PageDefinition> pages = null;
        string baseExpression = null;
        string appliedExpression = null;

        /// <summary>
        /// Built on first read and cached afterwards; stays null while no project is open.
        /// </summary>
        public List<PageDefinition> Pages
        {
            get
            {
                if (Project.Current != null && pages == null)
                {
                    pages = new List<PageDefinition>();
                    Project.Current.GetPages(ref pages);
                }
                return pages;
            }
        }

        public SelectPageControl(WizardControl wizard)
        {
            this.wizard = wizard;
            this.DataContext = this;
            this.InitializeComponent();
            lstPages.ItemsSource = Pages;
            lstPages.SelectedIndex = 0;
        }

        void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (wizard != null)
                wizard.OnNext();
        }

        public override bool CanNext()
        {
            // Next is allowed only while this is not the wizard's last step.
            return wizard.Step < wizard.Pages.Count - 1;
        }

        public override bool IsValid()
        {
            if (Project.Current == null)
                return false;
            return lstPages.SelectedItem != null;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
                return false;
            if (lstPages.SelectedItem == null)
                return false;

            wizard.PageDefinition = lstPages.SelectedItem as PageDefinition;

            if (wizard.ExpressionBase != null)
            {
                if (wizard.Flow == WizardFlow.zoneOperation)
                {
                    wizard.PageDefinition.Condition = wizard.ExpressionBase as BooleanExpression;
                    return true;
                }

                string current = wizard.ExpressionBase.Expression;
                // Example: base "A" becomes A && Page.Type == "X". If Validate runs again while
                // the expression is still exactly that text, the saved "A" is reused as the base.
                // If the text was changed elsewhere, the changed text becomes the new base.
                if (appliedExpression != null && current == appliedExpression)
                    current = baseExpression;
                baseExpression = current;
                string result = current;
                // An empty base yields the page-type test alone, with no leading operator.
                if (!string.IsNullOrEmpty(result))
                    result += " && ";
                result += "Page.Type == \"" + wizard.PageDefinition.DisplayName + "\"";
                wizard.ExpressionBase.Expression = result;
                appliedExpression = result;
            }

            return true;
        }
    }
}
