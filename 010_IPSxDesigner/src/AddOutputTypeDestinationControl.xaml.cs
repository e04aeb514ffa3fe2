/*
 * Lets the user pick where a new output type sends its results and hands a copy of the chosen
 * destination to the wizard. The Destinations list depends on whether a Plugins folder exists in
 * the project directory. A double-click on a list item advances the wizard, and IsValid requires a
 * selection. Validate stores a copy as the wizard's OutputDestination only when none is set, while
 * Next passes another copy to AddOutputTypeDestination.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddOutputTypeDestinationControl.xaml
    /// </summary>
    public partial class AddOutputTypeDestinationControl : WizardPageControl
    {
        private WizardControl wizard;
        
        public System.Collections.ObjectModel.ObservableCollection<OutputDestination> Destinations
        {
            get
            {
                // Without a Plugins folder the destination with Id "BOF" (compared ignoring case)
                // is filtered out; each read builds a new collection in that case.
                if (Directory.Exists(Path.Combine(SystemVariables.ProjectDirectory, "Plugins")))
                {
                    return OutputDestination.AllDestinations;
                }
                else
                {
                    return new System.Collections.ObjectModel.ObservableCollection<OutputDestination>
                    (
                        from d in OutputDestination.AllDestinations where !d.Id.Equals("BOF", System.StringComparison.InvariantCultureIgnoreCase) select d
                    );
                }
            }
        }

        public AddOutputTypeDestinationControl(WizardControl wizard)
        {
            this.wizard = wizard;
            DataContext = this;

            InitializeComponent();
        }

        /// <summary>
        /// A double-click triggers the same path as pressing Next in the wizard.
        /// </summary>
        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (wizard != null)
            {
                wizard.OnNext();
            }
        }

        public override bool Next()
        {
            if (lstDestinations.SelectedItem != null)
            {
                var destination = lstDestinations.SelectedItem as OutputDestination;

                // A new OutputDestination built from the selection is passed, so the entry shared
                // in AllDestinations is not handed over itself.
                wizard.AddOutputTypeDestination(new OutputDestination(destination), false, true);
            }

            return true;
        }

        public override bool IsValid()
        {
            return lstDestinations.SelectedItem != null;
        }

        public override bool Validate()
        {
            if (lstDestinations.SelectedItem != null)
            {
                var destination = lstDestinations.SelectedItem as OutputDestination;

                // An existing wizard destination is kept; only an empty slot is filled.
                if (wizard.OutputDestination == null)
                {
                    wizard.OutputDestination = new OutputDestination(destination);
                }
            }

            return true;
        }
    }
}
