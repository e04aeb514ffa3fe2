/*
 * Wizard page where the new output type is named; it binds the name box to the wizard's
 * OutputType, and its data context is the wizard rather than the page itself. On Next, it adds the
 * condition page only when the project has more than one document type, and it is valid while the
 * name box reports no error.
 */
using System;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore.Expression;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddOutputTypeControl.xaml
    /// </summary>
    public partial class AddOutputTypeControl : WizardPageControl
    {
        private readonly WizardControl wizard;
        /// <summary>
        /// Passes through to the output type held by the wizard, so edits in the name box change
        /// that shared object.
        /// </summary>
        public OutputType OutputType
        {
            get { return wizard.OutputType; }
        }

        public AddOutputTypeControl(WizardControl wizard)
        {
            this.wizard = wizard;
            DataContext = wizard;
            
            InitializeComponent();

            txtName.Object = OutputType;
        }

        public override bool Next()
        {
            if (Project.Current != null && Project.Current.Documents.Count > 1)
            {
                wizard.AddOutputTypeCondition();
            }

            return true;
        }

        public override bool IsValid()
        {
            return !txtName.HasError;
        }
    }
}
