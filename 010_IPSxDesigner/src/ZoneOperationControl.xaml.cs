/*
 * Wizard page that builds a condition from a zone's current value and lets the user say whether it
 * applies to page, batch or document definitions. A temporary zone is made permanent on
 * construction, attached to the wizard's extract settings (created here if missing) and named, and
 * Cancel undoes this. Validate stores the edited condition on the wizard and sets it directly
 * wherever exactly one definition of a ticked kind exists. Next sends the wizard to a selection
 * step for any ticked kind with several definitions.
 */
using IPSxCore;
using IPSxCore.Expression;
using RenvaVel;
using DraneTia;
using CyvaTixApi;
using System.Windows.Controls;

namespace IPSxDesigner
{
    public partial class ZoneOperationControl : WizardPageControl
    {
        /// <summary>
        /// The zone's temporary flag as it was before this page changed it; Cancel restores it.
        /// </summary>
        readonly bool _isTemporary;
        readonly WizardControl _wizard;
        /// <summary>
        /// Set only when this page created the extract settings itself, so Cancel detaches only
        /// settings made here.
        /// </summary>
        readonly ExtractSettings _settings;

        public ZoneOperationControl(WizardControl wizard)
        {
            _wizard = wizard;

            DataContext = this;
            InitializeComponent();

            _isTemporary = wizard.Zone.IsTemporary;

            if (_isTemporary)
            {
                if (wizard.ExtractSettings == null)
                {
                    wizard.ExtractSettings = ExtractDataFactory.MyCreateSettings();
                    wizard.ExtractSettings.Parent = Project.Current.Operations;
                    _settings = wizard.ExtractSettings;
                }

                wizard.Zone.IsTemporary = false;
                wizard.Zone.Parent = wizard.ExtractSettings.Zones;
                wizard.Zone.GenerateName("Zone", wizard.Zone.Parent);
                Project.Current.Refactor();
            }

            // An empty value yields a presence test such as !IsNullOrEmpty(Image.Zone1); any other
            // value yields an equality test against it.
            var value = wizard.Zone.GetValue(null);
            if (string.IsNullOrEmpty(value))
                wizard.ExpressionBase = new BooleanExpression("!IsNullOrEmpty(Image." + wizard.Zone.DisplayName + ")");
            else
            {
                // Check-mark states are compared as codes: checked 1, unchecked 2, denied 3,
                // cancelled 4; other values pass through unchanged.
                if (wizard.Zone.IsCheckMark)
                    switch (value)
                    {
                        case "checked":
                            value = "1";
                            break;
                        case "unchecked":
                            value = "2";
                            break;
                        case "denied":
                            value = "3";
                            break;
                        case "cancelled":
                            value = "4";
                            break;
                    }
                wizard.ExpressionBase = new BooleanExpression("Image." + wizard.Zone.DisplayName + " == \"" + value + "\"");
            }
            Condition.Expression = wizard.ExpressionBase;
        }

        public override void Cancel()
        {
            _wizard.Zone.IsTemporary = _isTemporary;
            // Only a zone that was temporary to begin with is detached again.
            if (_wizard.Zone.IsTemporary)
                _wizard.Zone.Parent = null;
            if (_settings != null)
                _settings.Parent = null;
            Project.Current.Refactor();
        }

        public override bool Next()
        {
            // A selection step is added only when there are several definitions to choose from;
            // with exactly one, Validate assigns the condition directly.
            if (Page.IsChecked == true && Project.Current.Pages.Count > 1)
                _wizard.SelectPageType();

            if (Batch.IsChecked == true && Project.Current.Batches.Count > 1)
                _wizard.SelectBatchType();

            if (Document.IsChecked == true && Project.Current.Documents.Count > 1)
                _wizard.SelectDocumentType();

            return true;
        }

        public override bool CanNext()
        {
            if (!IsValid())
                return false;

            // Matches the conditions in Next, so Next is offered only when at least one selection
            // step would follow.
            return ((Page.IsChecked == true && Project.Current.Pages.Count > 1)
                    || (Batch.IsChecked == true && Project.Current.Batches.Count > 1)
                    || (Document.IsChecked == true && Project.Current.Documents.Count > 1));
        }

        public override bool IsValid()
        {
            return !Condition.Expression.HasError;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
                return false;

            _wizard.ExpressionBase = Condition.Expression;

            if (Page.IsChecked == true)
            {
                // With no page definitions, one is constructed from the project's page collection
                // and given a unique name.
                if (Project.Current.Pages.Count == 0)
                {
                    var pageDefinition = new PageDefinition(Project.Current.Pages) { DisplayName = Project.Current.GetUniquePageDefinitionName(null) };
                }
                if (Project.Current.Pages.Count == 1)
                {
                    Project.Current.Pages[0].Condition = (BooleanExpression)_wizard.ExpressionBase;
                }
            }

            // Unlike pages, no batch or document definition is created when none exist; with zero
            // or several, nothing is assigned here.
            if (Batch.IsChecked == true && Project.Current.Batches.Count == 1)
            {
                Project.Current.Batches[0].Condition = (BooleanExpression)_wizard.ExpressionBase;
            }


            if (Document.IsChecked == true && Project.Current.Documents.Count == 1)
            {
                Project.Current.Documents[0].Condition = (BooleanExpression)_wizard.ExpressionBase;
            }

            return true;
        }
    }
}
