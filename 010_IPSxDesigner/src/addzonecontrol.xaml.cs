/*
 * Wizard page for choosing a zone's type, with one option per type that is read from wizard.Zone
 * and later written back to it. The constructor checks the option matching the current type and
 * calls UpdateControls. UpdateControls sets checkmark and anchor visibility from system variables
 * and, for a new zone, copies settings from an earlier zone of the same type. Next writes the
 * chosen type through Validate and then calls AddZoneProperties with the create flag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using IPSxCore;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddZoneControl.xaml
    /// </summary>
    public partial class AddZoneControl : RenvaVel.WizardPageControl
    {
        readonly WizardControl _wizard;
        /// <summary>
        /// True when the zone is being created rather than edited; it enables settings inheritance
        /// and is passed on to AddZoneProperties.
        /// </summary>
        readonly bool _create;

        public AddZoneControl(WizardControl wizard, bool create)
        {
            _wizard = wizard;
            _create = create;

            DataContext = this;
            InitializeComponent();

            ctlText.IsChecked = wizard.Zone.Type == ZoneType.Text;
            ctlHand.IsChecked = wizard.Zone.Type == ZoneType.HandPrint;
            ctlBarCode.IsChecked = wizard.Zone.Type == ZoneType.BarCode;
            ctlPatchCode.IsChecked = wizard.Zone.Type == ZoneType.PatchCode;
            ctlCheckMark.IsChecked = wizard.Zone.Type == ZoneType.Checkmark;
            ctlAnchor.IsChecked = wizard.Zone.Type == ZoneType.Anchor;
            ctlAnchorText.IsChecked = wizard.Zone.Type == ZoneType.AnchorText;
            ctlTextFinder.IsChecked = (wizard.Zone.Type == ZoneType.TextFinder);
            UpdateControls();
        }

        // NB: This doesn't really belong here, but it's a good place to present the user
        // with contextual inheritance options.
        private void UpdateControls()
        {
            var zone = _wizard.Zone;
            var zones = zone.Parent as ZoneCollection;
            // Zones without a ZoneCollection parent get neither the visibility changes nor any
            // inherited settings.
            if (zones == null) return;

            RenvaVel.Helper.SetVisibility(SystemVariables.ShowCheckMarks, ctlCheckMark);
            RenvaVel.Helper.SetVisibility(SystemVariables.ShowAnchors, ctlAnchor, ctlAnchorText);

            // Only inherit settings when we are freshly-created.
            if (!_create) return;

            if (ctlCheckMark.IsChecked == true)
            {
                // LastOrDefault picks the last other zone of the same type in the collection,
                // excluding the zone being edited.
                var parent = zones.LastOrDefault(z => z != zone && z.Type == ZoneType.Checkmark);
                if (parent != null)
                {
                    zone.CopyCheckmarkSettings(parent);
                    return;
                }
            }
            else if (ctlAnchor.IsChecked == true)
            {
                var parent = zones.LastOrDefault(z => z != zone && z.Type == ZoneType.Anchor);
                if (parent != null)
                {
                    zone.CopyAnchorSettings(parent);
                    return;
                }
            }
            else if (ctlAnchorText.IsChecked == true)
            {
                // Anchor text zones also copy anchor settings from their predecessor.
                var parent = zones.LastOrDefault(z => z != zone && z.Type == ZoneType.AnchorText);
                if (parent != null)
                    zone.CopyAnchorSettings(parent);
            }
        }

        /// <summary>
        /// Event-handler form, so the same update can run from control events.
        /// </summary>
        private void UpdateControls(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        public override bool Next()
        {
            // The result of Validate is ignored; the type is applied only when a project is open,
            // and zone properties are added afterwards.
            Validate();
            _wizard.AddZoneProperties(_create);
            return true;
        }

        public override bool Validate()
		{
			if (Project.Current == null)
				return false;

            // Each checked option overwrites the type, so with none checked the zone keeps its old
            // type, and with several checked the last one in this order wins.
            if (ctlText.IsChecked == true) _wizard.Zone.Type = ZoneType.Text;
            if (ctlHand.IsChecked == true) _wizard.Zone.Type = ZoneType.HandPrint;
            if (ctlBarCode.IsChecked == true) _wizard.Zone.Type = ZoneType.BarCode;
            if (ctlPatchCode.IsChecked == true) _wizard.Zone.Type = ZoneType.PatchCode;
            if (ctlCheckMark.IsChecked == true) _wizard.Zone.Type = ZoneType.Checkmark;
            if (ctlAnchor.IsChecked == true) _wizard.Zone.Type = ZoneType.Anchor;
            if (ctlAnchorText.IsChecked == true) _wizard.Zone.Type = ZoneType.AnchorText;
            if (ctlTextFinder.IsChecked == true) _wizard.Zone.Type = ZoneType.TextFinder;
			return true;
		}
	}
}
