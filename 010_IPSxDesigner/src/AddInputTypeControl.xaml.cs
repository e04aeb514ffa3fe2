/*
 * Wizard page where the user picks one input type from the shared InputType.AllInputTypes list.
 * Next adds a clone of the pick to the wizard's input type settings. Validate sets the wizard's
 * InputType to a clone only when none is set yet.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace IPSxDesigner
{
    public partial class AddInputTypeControl : WizardPageControl
    {
        public ObservableCollection<InputType> InputTypes
        {
            get { return InputType.AllInputTypes; }
        }

        WizardControl wizard;
        
        public AddInputTypeControl(WizardControl wizard)
        {
            this.wizard = wizard;
            DataContext = this;
            InitializeComponent();
        }
        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (wizard != null)
            {
                wizard.OnNext();
            }
        }

        /// <summary>
        /// Returns true even when nothing is selected, in which case no settings are added.
        /// </summary>
        public override bool Next()
        {
            InputType settings = lstInputTypes.SelectedItem as InputType;
            if (settings != null)
            {
                wizard.AddInputTypeSettings(settings.Clone() as InputType, true);
            }
            return true;
        }

        public override bool IsValid()
        {
            return lstInputTypes.SelectedItem != null;
        }

        /// <summary>
        /// An input type already on the wizard is kept; the selection only fills an empty slot.
        /// </summary>
        public override bool Validate()
        {
            if (wizard != null && wizard.InputType == null)
            {
                InputType type = lstInputTypes.SelectedItem as InputType;
                if (type != null)
                {
                    wizard.InputType = type.Clone() as InputType;
                }
            }
            return true;
        }
    }
}
