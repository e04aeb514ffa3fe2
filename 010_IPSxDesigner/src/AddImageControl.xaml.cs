/*
 * Names an image and lets the user choose whether it goes to a page, batch or document definition
 * of the current project, then sets the wizard's flow to match. Each target option is enabled only
 * when the project has at least one definition of that kind. When the chosen kind has exactly one
 * definition, Validate assigns it to the wizard directly. When it has more, CanNext reports true
 * and Next moves the wizard to the matching type-selection step.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddImageControl.xaml
    /// </summary>
    public partial class AddImageControl : WizardPageControl
    {
        private WizardControl wizard;
        public PageDefinitionCollection Pages
        {
            get
            {
                if (Project.Current == null)
                {
                    return null;
                }

                return Project.Current.Pages;
            }
        }


        /// <summary>
        /// DisplayName reads and writes wizard.ImageName directly, so edits in the bound text go
        /// straight to the wizard.
        /// </summary>
        public string DisplayName
        {
            get { return this.wizard.ImageName; }
            set { this.wizard.ImageName = value; }
        }

        public AddImageControl(WizardControl wizard)
        {
            this.wizard = wizard;
            // The default name is the file name without its extension: scan01.tif gives scan01. A
            // wizard Node, when present, overrides it with the node's Name.
            string pathOnDisk = System.IO.Path.GetFileNameWithoutExtension(wizard.PathOnDisk);
            if (wizard.Node != null)
            {
                pathOnDisk = wizard.Node.Name;
            }

            this.DisplayName = pathOnDisk;
            DataContext = this;
            this.InitializeComponent();

            // An option with no definitions behind it is disabled.
            this.ctlPage.IsEnabled = Project.Current.Pages.Count > 0;
            this.ctlBatch.IsEnabled = Project.Current.Batches.Count > 0;
            this.ctlDocument.IsEnabled = Project.Current.Documents.Count > 0;
        }

        /// <summary>
        /// True only when the checked target has two or more definitions, because only then is a
        /// further choice needed.
        /// </summary>
        public override bool CanNext()
        {
            if (ctlPage.IsChecked.Value && Project.Current.Pages.Count > 1)
            {
                return true;
            }
            else if (ctlBatch.IsChecked.Value && Project.Current.Batches.Count > 1)
            {
                return true;
            }
            else if (ctlDocument.IsChecked.Value && Project.Current.Documents.Count > 1)
            {
                return true;
            }

            return false;
        }

        public override bool Next()
        {
            // The page flow is set here only when there are several pages. The batch and document
            // flows are set whenever checked, but their selection steps run only when there are
            // several definitions.
            if (ctlPage.IsChecked.Value && Project.Current.Pages.Count > 1)
            {
                wizard.Flow = WizardFlow.addImageToPage;
                wizard.SelectPageType();
            }

            if (ctlBatch.IsChecked.Value)
            {
                wizard.Flow = WizardFlow.addImageToBatch;
                if (Project.Current.Batches.Count > 1)
                {
                    wizard.SelectBatchType();
                }
            }

            if (ctlDocument.IsChecked.Value)
            {
                wizard.Flow = WizardFlow.addImageToDocument;

                if (Project.Current.Documents.Count > 1)
                {
                    wizard.SelectDocumentType();
                }
            }

            return true;
        }

        public override bool Validate()
        {
            if (ctlPage.IsChecked.Value)
            {
                wizard.Flow = WizardFlow.addImageToPage;

                // Count > 0 && Count < 2 means exactly one definition, which is then assigned
                // without asking.
                if (Project.Current.Pages.Count > 0 && Project.Current.Pages.Count < 2)
                {
                    wizard.PageDefinition = Project.Current.Pages[0];
                }
            }

            if (ctlBatch.IsChecked.Value)
            {
                wizard.Flow = WizardFlow.addImageToBatch;
                if (Project.Current.Batches.Count > 0 && Project.Current.Batches.Count < 2)
                {
                    wizard.BatchDefinition = Project.Current.Batches[0];
                }
            }

            if (ctlDocument.IsChecked.Value)
            {
                wizard.Flow = WizardFlow.addImageToDocument;

                if (Project.Current.Documents.Count > 0 && Project.Current.Documents.Count < 2)
                {
                    wizard.DocumentDefinition = Project.Current.Documents[0];
                }
            }

            return true;
        }
    }
}
