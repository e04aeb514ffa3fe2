/*
 * Turns a blank page found by auto-learning into rules for the current project. Validate requires
 * at least one of document separation, batch separation or deletion, and makes sure an
 * ExtractBlank step sits in the operations. It copies the blank page image into the samples
 * folder, then adds a Delete step on Page.IsBlank and/or OR-s Page.IsBlank into the condition of
 * the first batch and document definitions. It ends with a Refactor of the project.
 */
using IPSxCore;
using DraneTia;
using CyvaTixApi;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
    /// <summary>
    /// Logica di interazione per AutoLearningBlankPageControl.xaml
    /// </summary>
    public partial class AutoLearningBlankPageControl : RenvaVel.WizardPageControl
    {
        private readonly AutoLearningContext _context;
        /// <summary>
        /// Index of the blank page. It is passed by ref to GetImage, so any change GetImage makes
        /// to it is kept in this field for later calls.
        /// </summary>
        private int _index;

        /// <param name="index">index of the blank page</param>
        public AutoLearningBlankPageControl(AutoLearningContext context, int index)
        {
            _index = index;
            _context = context;

            DataContext = this;
            InitializeComponent();
        }

        #region IWizardPageControl Members

        public override bool Validate()
        {
            // Both guards return false before anything in the project is touched.
            if (btnDocSeparation.IsChecked != true && btnBtcSeparation.IsChecked != true && btnDelete.IsChecked != true)
            {
                return false;
            }

            if (Project.Current == null || !Project.Current.AutoLearning)
            {
                return false;
            }

            ExtractBlankSettings extractBlank = Project.Current.Operations.OfType<ExtractBlankSettings>().FirstOrDefault();
            if (extractBlank == null)
            {
                extractBlank = PluginManager.GetFactory("ExtractBlank").CreateSettings() as ExtractBlankSettings;
                if (extractBlank == null)
                {
                    return false;
                }
            }

            // Parent is assigned whether the step was found or just created, so an existing
            // ExtractBlank step is parented to the same operations again.
            extractBlank.Parent = CyvaTixApi.Project.Current.Operations;

            // Salvo l'immagine per renderizzare il box sulla working area
            Node nodeAsset = _context.GetImage(ref _index);
            if (nodeAsset != null)
            {
                string ext = Path.GetExtension(nodeAsset.Item.PathOnDisk);
                // The sample always gets the fixed name blankPage plus the source extension, and
                // File.Copy overwrites, so a later run replaces the file copied by an earlier one.
                string name = "blankPage" + ext;
                string destPath = Path.Combine(CyvaTixApi.Project.Current.Path, "samples", name);

                File.Copy(nodeAsset.Item.PathOnDisk, destPath, true);
                new ImageDefinition(destPath, CyvaTixApi.Project.Current.Images);
            }

            if (btnDelete.IsChecked == true)
            {
                Settings delete = PluginManager.GetFactory("Delete").CreateSettings();
                delete.SetOption("condition", "Page.IsBlank");
                delete.SetOption("page", "true");
                delete.Parent = CyvaTixApi.Project.Current.Operations;
            }

            if (btnBtcSeparation.IsChecked == true)
            {
                BatchDefinition separationCriteria = null;
                if (CyvaTixApi.Project.Current.Batches.Count > 0)
                {
                    separationCriteria = CyvaTixApi.Project.Current.Batches[0];
                }

                if (separationCriteria == null)
                {
                    separationCriteria = new BatchDefinition(null, CyvaTixApi.Project.Current.Batches);
                    separationCriteria.DisplayName = CyvaTixApi.Project.Current.GetUniqueBatchDefinitionName(null);
                }

                if (separationCriteria.Condition == null)
                {
                    separationCriteria.Condition = new IPSxCore.Expression.BooleanExpression();
                }

                // An empty condition becomes Page.IsBlank; otherwise the test is OR-ed on, so
                // (!IsNullOrEmpty(Image.Barcode)) becomes (!IsNullOrEmpty(Image.Barcode)) ||
                // Page.IsBlank. Nothing checks for an earlier Page.IsBlank, so each run appends it
                // again.
                if (string.IsNullOrEmpty(separationCriteria.Condition.Expression))
                {
                    separationCriteria.Condition.Expression = "Page.IsBlank";
                }
                else
                {
                    separationCriteria.Condition.Expression += " || Page.IsBlank";
                }

                separationCriteria.Condition.Parse();
            }

            if (btnDocSeparation.IsChecked == true)
            {
                // Applies the same edit as for batches to the first document definition, or to a
                // new one with a unique display name.
                DocumentDefinition docDef = null;
                if (CyvaTixApi.Project.Current.Documents.Count > 0)
                {
                    docDef = CyvaTixApi.Project.Current.Documents[0];
                }

                if (docDef == null)
                {
                    docDef = new DocumentDefinition(CyvaTixApi.Project.Current.Documents);
                    docDef.DisplayName = CyvaTixApi.Project.Current.GetUniqueDocumentDefinitionName(null);
                }

                if (docDef.Condition == null)
                {
                    docDef.Condition = new IPSxCore.Expression.BooleanExpression();
                }

                if (string.IsNullOrEmpty(docDef.Condition.Expression))
                {
                    docDef.Condition.Expression = "Page.IsBlank";
                }
                else
                {
                    docDef.Condition.Expression += " || Page.IsBlank";
                }

                docDef.Condition.Parse();
            }

            if (CyvaTixApi.Project.Current != null)
            {
                // Refactor runs last, after every operation and condition has been added.
                CyvaTixApi.Project.Current.Refactor();
            }

            return true;
        }

        #endregion
    }
}
