/*
 * Shows a list of choices and, when the user moves on, uses the selected choice's Name to set the
 * shared wizard's Flow and replace every page after index 0 with the pages for that flow. Load
 * resets Flow to choice each time this page is shown, and Validate relies on that to tell whether
 * Next has already run. CanFinish and Validate together let the image choice and the three type
 * choices finish straight from this page. Other choices must go through Next and the pages it
 * adds.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;

namespace IPSxDesigner
{
    public partial class ChoiceControl : WizardPageControl
    {
        /// <summary>
        /// Shared wizard whose Flow and Pages this page rewrites. Only the double-click handler
        /// checks it for null; every other method assumes it is set.
        /// </summary>
        WizardControl wizard;

        /// <summary>
        /// Items shown in lstChoices; each item's Name must match one of the strings compared in
        /// Next, CanFinish and Validate.
        /// </summary>
        public ObservableCollection<WizardChoice> Choices { get; set; }

        public ChoiceControl(WizardControl wizard)
        {
            // Created before DataContext and InitializeComponent so the bindings find a collection
            // when the markup loads.
            Choices = new ObservableCollection<WizardChoice>();

            this.wizard = wizard;
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// A double-click on an item acts like pressing Next.
        /// </summary>
        private void lstChoices_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if(wizard != null)
                wizard.OnNext();
        }

        private void AddImage()
        {
            // Flow is set before the pages are built because some page constructors, such as
            // AddNamingControl, are given wizard.Flow.
            wizard.Flow = WizardFlow.addImage;

            // Drops every page after index 0, so pages from an earlier choice do not remain when
            // the user goes back and picks another. With 3 pages, index 1 is removed twice,
            // leaving 1; the Add below then makes 2.
            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddImageControl(wizard), "WizardAddImage"));
        }

        private void AddOperation()
        {
            wizard.Flow = WizardFlow.addOperation;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddOperationPageControl(wizard, null), "WizardAddOperation"));
        }

        private void AddImageOperation()
        {
            wizard.Flow = WizardFlow.addImageOperation;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddImageOperationControl(wizard, false), "WizardAddImageOperation"));
        }

        private void AddPageType()
        {
            wizard.Flow = WizardFlow.addPageType;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddPageTypeControl(wizard), "WizardAddPageType"));
        }

        private void AddBatchType()
        {
            wizard.Flow = WizardFlow.addBatchType;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddBatchTypeControl(wizard), "WizardAddBatchType"));
            // Receives wizard.Flow, which is addBatchType at this point, so this line must stay
            // after the assignment at the top of the method.
            wizard.Pages.Add(new WizardPage(new AddNamingControl(wizard, wizard.Flow), "WizardAddBatchNaming"));
        }

        /// <summary>
        /// Changes only Flow and leaves the wizard's current pages as they are.
        /// </summary>
        private void AddBatchSeparation()
        {
            wizard.Flow = WizardFlow.addBatchSeparation;
        }

        private void AddBatchSeparationBasedOnZone()
        {
            wizard.Flow = WizardFlow.addBatchSeparationBasedOnZone;
        }

        private void AddDocumentType()
        {
            wizard.Flow = WizardFlow.addDocumentType;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddDocumentTypeControl(wizard), "WizardAddDocumentType"));
            wizard.Pages.Add(new WizardPage(new AddNamingControl(wizard, wizard.Flow), "WizardAddDocumentNaming"));
        }

        private void AddDocumentSeparation()
        {
            wizard.Flow = WizardFlow.addDocumentSeparation;
        }

        private void AddDocumentSeparationBasedOnZone()
        {
            wizard.Flow = WizardFlow.addDocumentSeparationBasedOnZone;
        }

        private void AddOutputType()
        {
            wizard.Flow = WizardFlow.addOutputType;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddOutputTypeControl(wizard), "WizardAddOutputType"));
            wizard.Pages.Add(new WizardPage(new AddOutputTypeDestinationControl(wizard), "WizardAddOutputTypeDestination"));

            // Runs after both pages are added and gives the output type a unique display name. It
            // is skipped when either the output type or the current project is null.
            if(wizard.OutputType != null && Project.Current != null)
                wizard.OutputType.DisplayName = Project.Current.GetUniqueOutputTypeName(null);
        }

        #region New Data Source methods

        /// <summary>
        /// Every data source method below adds the same AddDataSourceTypeControl page and differs
        /// only in the Flow value it sets first.
        /// </summary>
        private void AddDataSourceType()
        {
            wizard.Flow = WizardFlow.addDataSourceType;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddDataSourceTypeControl(wizard), "WizardAddDataSourceType"));
        }

        private void AddDataSourceList()
        {
            wizard.Flow = WizardFlow.addDataSourceList;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddDataSourceTypeControl(wizard), "WizardAddDataSourceType"));
        }

        private void AddDataSourceOdbc()
        {
            wizard.Flow = WizardFlow.addDataSourceOdbc;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddDataSourceTypeControl(wizard), "WizardAddDataSourceType"));
        }

        private void AddDataSourceExcel()
        {
            wizard.Flow = WizardFlow.addDataSourceExcel;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddDataSourceTypeControl(wizard), "WizardAddDataSourceType"));
        }

        private void AddDataSourceFolders()
        {
            wizard.Flow = WizardFlow.addDataSourceFolders;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddDataSourceTypeControl(wizard), "WizardAddDataSourceType"));
        }

        private void AddDataSourceDrareNo()
        {
            wizard.Flow = WizardFlow.addDataSourceDrareNo;

            while (wizard.Pages.Count > 1)
                wizard.Pages.RemoveAt(1);

            wizard.Pages.Add(new WizardPage(new AddDataSourceTypeControl(wizard), "WizardAddDataSourceType"));
        }

        #endregion

        #region WizardPageControl overrides

        /// <summary>
        /// Resetting Flow to choice on every load makes Validate below treat the page as freshly
        /// shown until Next changes Flow.
        /// </summary>
        public override bool Load()
        {
            wizard.Flow = WizardFlow.choice;

            return base.Load();
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected item is not a WizardChoice.
        /// Callers use null to refuse Next or Finish.
        /// </summary>
        private string GetChoice()
        {
            WizardChoice choice = lstChoices.SelectedItem as WizardChoice;

            if (choice == null)
                return null;

            return choice.Name;
        }

        /// <summary>
        /// With no selection this returns false and the wizard stays put. A name that matches no
        /// branch changes nothing but still returns true.
        /// </summary>
        public override bool Next()
        {
            var choice = GetChoice();

            if (choice == null) 
                return false;

            // string.Equals compares ordinally and is case-sensitive, so each literal must match a
            // choice's Name exactly.
            if (choice.Equals("addImage")) 
                AddImage();
            else if (choice.Equals("addOperation")) 
                AddOperation();
            else if (choice.Equals("addImageOperation"))
                AddImageOperation();
            else if (choice.Equals("addPageType")) 
                AddPageType();
            else if (choice.Equals("addDocumentType")) 
                AddDocumentType();
            else if (choice.Equals("addDocumentSeparation"))
                AddDocumentSeparation();
            else if (choice.Equals("addDocumentSeparationBasedOnZone"))
                AddDocumentSeparationBasedOnZone();
            else if (choice.Equals("addBatchType"))
                AddBatchType();
            else if (choice.Equals("addBatchSeparation"))
                AddBatchSeparation();
            else if (choice.Equals("addBatchSeparationBasedOnZone"))
                AddBatchSeparationBasedOnZone();
            else if (choice.Equals("addOutputType"))
                AddOutputType();
            else if (choice.Equals("addDataSource"))
                AddDataSourceType();
            else if (choice.Equals("addDataSourceList"))
                AddDataSourceList();
            else if (choice.Equals("addDataSourceOdbc"))
                AddDataSourceOdbc();
            else if (choice.Equals("addDataSourceExcel"))
                AddDataSourceExcel();
            else if (choice.Equals("addDataSourceFolers"))
                AddDataSourceFolders();
            else if (choice.Equals("addDataSourceDrareNo"))
                AddDataSourceDrareNo();

            return true;
        }

        public override bool CanNext()
        {
            return IsValid();
        }

        /// <summary>
        /// Finish is allowed for addImage only when the file at wizard.PathOnDisk exists. It is
        /// always allowed for the page, batch and document type choices and never for any other
        /// choice.
        /// </summary>
        public override bool CanFinish()
        {
            var choice = GetChoice();

            if (choice == null)
                return false;

            if (choice.Equals("addImage"))
                return File.Exists(wizard.PathOnDisk);

            if (choice.Equals("addPageType") || choice.Equals("addBatchType") || choice.Equals("addDocumentType"))
                return true;

            return false;
        }

        public override bool IsValid()
        {
            return lstChoices.SelectedItem != null;
        }

        /// <summary>
        /// Only acts while Flow is still choice, that is, before Next has run since Load. Once Next
        /// has set another flow, this returns true without checks.
        /// </summary>
        public override bool Validate()
        {
            if (wizard.Flow == WizardFlow.choice)
            {
                var choice = GetChoice();

                if (choice == null)
                    return false;

                // Only the four choices CanFinish can accept are mapped here; these are separate
                // ifs, but at most one can match a given name.
                if (choice.Equals("addImage"))
                    wizard.Flow = WizardFlow.addImage;
                if (choice.Equals("addPageType"))
                    wizard.Flow = WizardFlow.addPageType;
                if (choice.Equals("addBatchType"))
                    wizard.Flow = WizardFlow.addBatchType;
                if (choice.Equals("addDocumentType"))
                    wizard.Flow = WizardFlow.addDocumentType;

                // Choices not mapped above leave Flow at choice and return false. For example,
                // "addOperation" fails here and must go through Next instead.
                return wizard.Flow != WizardFlow.choice;
            }

            return true;
        }

        #endregion
    }
}
