/*
 * Builds the condition expression for a new output type from colour-mode and page-side checkboxes,
 * and chooses which type-selection pages the wizard adds next. The constructor reads the current
 * project and shows each page, batch or document type option only when the project has more than
 * one of that kind. UpdateBpp and UpdateControls keep the Automatic box and the three colour boxes
 * mutually exclusive. Validate writes the resulting expression into the wizard's shared
 * ExpressionBase, and Next asks the wizard to select a type for each ticked option.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore.Expression;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddOutputTypeConditionControl.xaml
    /// </summary>
    public partial class AddOutputTypeConditionControl : WizardPageControl
    {
        /// <summary>
        /// Shared wizard that receives the built expression and the type-selection requests.
        /// </summary>
        private readonly WizardControl _wizard;

        public AddOutputTypeConditionControl(WizardControl wizard)
        {
            _wizard = wizard;
            DataContext = this;

            InitializeComponent();

            var project = Project.Current;

            // With no open project the method returns here, so the visibility rules and
            // UpdateControls are skipped and the controls keep their XAML state.
            if (project == null) return;

            var pages = new List<PageDefinition>();

            // GetPages fills the list passed by reference; its count decides whether the page type
            // option is offered.
            project.GetPages(ref pages);

            PageType.Visibility = pages.Count > 1 ?
                                  Visibility.Visible :
                                  Visibility.Collapsed;

            BatchType.Visibility = project.Batches.Count > 1 ?
                                  Visibility.Visible :
                                  Visibility.Collapsed;

            DocumentType.Visibility = project.Documents.Count > 1 ?
                                      Visibility.Visible :
                                      Visibility.Collapsed;

            // The ApplyTo and EveryPage controls appear whenever at least one of the three type
            // options is shown.
            var visible = pages.Count > 1
                          || project.Batches.Count > 1
                          || project.Documents.Count > 1;

            ApplyTo.Visibility = visible
                                 ? Visibility.Visible
                                 : Visibility.Collapsed;
            EveryPage.Visibility = visible
                                   ? Visibility.Visible
                                   : Visibility.Collapsed;

            UpdateControls();
        }

        private void UpdateControls()
        {
            // The colour mode boxes are enabled only while Automatic is not ticked.
            var disable = Automatic.IsChecked == true;

            Color.IsEnabled = !disable;
            Grayscale.IsEnabled = !disable;
            BlackAndWhite.IsEnabled = !disable;
        }

        /// <summary>
        /// Shared handler for the Automatic and colour boxes; ticking any colour box unticks
        /// Automatic, and the colour boxes are then re-enabled or disabled to match.
        /// </summary>
        private void UpdateBpp(object sender, RoutedEventArgs e)
        {
            // Automatic can still be null while InitializeComponent is running, because checkbox
            // events may fire before the named field is assigned.
            if (Automatic == null) return;

            if (Automatic != sender) Automatic.IsChecked = false;

            UpdateControls();
        }

        /// <summary>
        /// More than one option may be ticked, and each ticked option triggers its own wizard call,
        /// in the order page, batch, document.
        /// </summary>
        public override bool Next()
        {
            if (PageType.IsChecked == true)
            {
                _wizard.SelectPageType();
            }
            if (BatchType.IsChecked == true)
            {
                _wizard.SelectBatchType();
            }
            if (DocumentType.IsChecked == true)
            {
                _wizard.SelectDocumentType();
            }

            return true;
        }

        /// <summary>
        /// Further wizard pages exist only when at least one type option is ticked.
        /// </summary>
        public override bool CanNext()
        {
            return PageType.IsChecked == true
                || BatchType.IsChecked == true
                || DocumentType.IsChecked == true;
        }

        /// <summary>
        /// At least one colour choice, or Automatic, must be ticked for the page to be valid.
        /// </summary>
        public override bool IsValid()
        {
            return (Automatic.IsChecked == true)
                || (Color.IsChecked == true)
                || (Grayscale.IsChecked == true)
                || (BlackAndWhite.IsChecked == true);
        }

        public override bool Validate()
        {
            if (Project.Current == null) return true;
            if (_wizard.ExpressionBase == null) return true;

            // Counts the colour modes joined into the expression.
            var randomCount = 0;
            var bpp = "";

            // Automatic replaces all explicit colour modes with a single term.
            if (Automatic.IsChecked == true)
            {
                bpp = "Image.IsBest";
            }
            else
            {
                if (BlackAndWhite.IsChecked == true)
                {
                    if (bpp.Length > 0) bpp += " || ";
                    bpp += "Image.IsBitonal";
                    ++randomCount;
                }

                if (Grayscale.IsChecked == true)
                {
                    if (bpp.Length > 0) bpp += " || ";
                    bpp += "Image.IsGrayscale";
                    ++randomCount;
                }

                if (Color.IsChecked == true)
                {
                    if (bpp.Length > 0) bpp += " || ";
                    bpp += "Image.IsColor";
                    ++randomCount;
                }
            }

            // With all three modes ticked every image matches, so the colour filter is dropped:
            // BlackAndWhite, Grayscale and Color give a count of 3 and an empty string.
            if (randomCount > 2) bpp = "";

            // A side term is added only when exactly one of Front and Rear is ticked; both or
            // neither means no side filter.
            var side = "";

            if (Front.IsChecked == true && Rear.IsChecked != true)
                side = "Image.Front";

            if (Front.IsChecked != true && Rear.IsChecked == true)
                side = "Image.Rear";

            if (!string.IsNullOrEmpty(side))
            {
                // Example: BlackAndWhite and Color with only Front ticked give "(Image.IsBitonal
                // || Image.IsColor) && Image.Front"; all three colours with Front give just
                // "Image.Front".
                bpp = string.IsNullOrEmpty(bpp) ? side : "(" + bpp + ") && " + side;
            }

            // When no term applies, an empty expression is stored.
            _wizard.ExpressionBase.Expression = bpp;

            return true;
        }
    }
}
