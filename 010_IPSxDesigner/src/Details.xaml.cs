/*
 * Shows details for the single node being viewed: its name, a rotated thumbnail, status and
 * activity lines, and a reset-export button. Set moves the PropertyChanged subscription from the
 * old node to the new one and stores the node in Object.DataContext, which the Node property reads
 * back. OnPropertyChanged reruns UpdateControls when Item or Orientation changes. Refresh is
 * driven by NodeSelection, shows a count for multi-selection and calls Set only when exactly one
 * node is selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IPSxCore;
using RenvaVel;
using System.ComponentModel;
using CyvaTixApi;
using Image = IPSxCore.Image;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for Details.xaml
    /// </summary>
    public partial class Details : UserControl
    {
        /// <summary>
        /// While true, Set returns at once; OnClickImage raises it around its node event.
        /// </summary>
        bool _isRefreshing;

        public Details()
        {
            InitializeComponent();
            Set(null);

            CommandBindings.Add(new CommandBinding(Commands.ResetExportFlag.Command, OnClickReset));
        }

        public Node Node
        {
            get { return Object.DataContext as Node; }
            set { Set(value); }
        }

        public void Set(Node node)
        {
            if (_isRefreshing)
                return;
            // Non-batch nodes directly under a project are ignored, and the node already shown
            // stays displayed and subscribed. A batch under a project still passes.
            if (node != null && node.Type != ItemType.Batch && node.RealParent != null && node.RealParent.Type == ItemType.Project)
                return;

            // The old node is unsubscribed first, so its later changes no longer redraw this
            // control.
            Node guest = Object.DataContext as Node;
            if (guest != null)
                guest.PropertyChanged -= OnPropertyChanged;
            if (node != null)
                node.PropertyChanged += OnPropertyChanged;
            Object.DataContext = node;
            UpdateControls(node);
        }

        void UpdateControls(Node node)
        {
            // PropertyChanged can arrive off the UI thread, so the update is queued on the
            // dispatcher and the method returns.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(() => UpdateControls(node)));
                return;
            }

            if (node == null || node.Type == ItemType.Project)
            {
                Selection.Visibility = System.Windows.Visibility.Visible;
                Selection.Text = Babl.GetString("NoSelection");

                Thumbnail.Visibility = System.Windows.Visibility.Hidden;
                Properties.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                bool hasDetails = !String.IsNullOrEmpty(node.Item.DetailChildren);

                var name = node.Item.Description;
                if (node.Type == ItemType.Zone)
                {
                    // "Front" is used only when IsFront is set and FrontNode exists; otherwise the
                    // zone is labelled "Rear".
                    string face = node.IsFront && node.FrontNode != null ? Babl.GetString("Front") : Babl.GetString("Rear");
                    name += " - " + face;
                }
                Name0.Text = name;
                Name1.Visibility = hasDetails ? Visibility.Visible : Visibility.Collapsed;

                if (node.Type == ItemType.Batch)
                {
                    // ToArray takes a snapshot before searching. With no managed project or no
                    // batch matching the item's Guid, ActivityStatusLine is left unchanged.
                    var batchProgress = ManagedProjectServiceFacade.ManagedProject?.Batches.ToArray().FirstOrDefault(m => m.Id == node.Item.Guid);
                    if (batchProgress != null)
                        node.Item.ActivityStatusLine = batchProgress.CurrentActivityLocalizedName + " - " + batchProgress.CurrentActivityStatusDisplayName;
                }

                // A symbology node is its own thumbnail. Other nodes search for a front image and,
                // if that finds no item, a text image.
                Node thumbnail = node;
                if (thumbnail.Type != ItemType.Symbology)
                {
                    thumbnail = FindImage(node, ImageSide.Front);
                    if (thumbnail?.Item == null)
                        thumbnail = FindImage(node, ImageSide.Text);
                }
                if (thumbnail?.Item is Image)
                {
                    var image = (Image)thumbnail.Item;
                    ctlImage.Source = image.GetThumbnail(64, -1);
                    ImageRotate.Angle = thumbnail.OrientationInDegrees;
                }

                // A batch offers reset if it or any child is exported, and a document if it is
                // exported. Every other type hides the button.
                bool reset = false;
                if (node.Type == ItemType.Batch)
                    reset = node.IsExported || (node.Children != null && node.Children.Any(n => n.IsExported));
                else if (node.Type == ItemType.Document)
                    reset = node.IsExported;

                ResetExportFlag.Visibility = reset ? Visibility.Visible : Visibility.Hidden;

                Selection.Visibility = System.Windows.Visibility.Hidden;
                Thumbnail.Visibility = System.Windows.Visibility.Visible;
                Properties.Visibility = System.Windows.Visibility.Visible;

                // The status line shows only for batches and documents with a non-empty Status,
                // and the activity line only for batches with a non-empty ActivityStatusLine.
                bool show = node.Type == ItemType.Batch || node.Type == ItemType.Document;
                if (show) show &= !String.IsNullOrEmpty(node.Item.Status);
                RenvaVel.Helper.SetVisibility(show, txtStatus);

                show = node.Type == ItemType.Batch;
                if (show) show &= !String.IsNullOrEmpty(node.Item.ActivityStatusLine);
                RenvaVel.Helper.SetVisibility(show, txtActivity);
                if (node.Item != null)
                    _ctlActivityStatusLine.Text = node.Item.ActivityStatusLine;

            }
        }

        /// <summary>
        /// The default display image type is searched first. If that yields no item, the side alone
        /// is searched, and that result is returned even when its Item is null.
        /// </summary>
        static Node FindImage(Node node, ImageSide side)
        {
            var img = node.Find(new ImageSearch(IPSxCore.Page.DefaultDisplayImageType, side));
            return img?.Item == null ? node.Find(new ImageSearch(side)) : img;
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ordinal comparison, so only exact property names trigger a redraw.
            if (!string.Equals(e.PropertyName, "Item", StringComparison.Ordinal) &&
                !string.Equals(e.PropertyName, "Orientation", StringComparison.Ordinal))
                return;
            UpdateControls(sender as Node);
        }


        /// <summary>
        /// The reset button stays visible only if every selected node is a batch or document. An
        /// empty selection leaves it visible. With one node, Set then runs UpdateControls, which
        /// recomputes the button from export state.
        /// </summary>
        public void Refresh()
        {
            bool multiSelect = true;
            foreach (Node n in NodeSelection.Nodes)
            {
                if (n.Type != ItemType.Batch && n.Type != ItemType.Document)
                    multiSelect = false;
            }
            ResetExportFlag.Visibility = multiSelect ? Visibility.Visible : Visibility.Collapsed;

            int count = NodeSelection.Nodes.Count;
            Selection.Text = String.Format(Babl.GetString("SelectedItemCount"), count);
            Selection.Visibility = count > 1 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            Helper.SetVisibility(count == 1, Thumbnail, Properties);
            if (count == 1)
                Set(NodeSelection.Nodes[0]);
        }

        /// <summary>
        /// Applies to every selected node, not only the one displayed.
        /// </summary>
        void OnClickReset(object sender, RoutedEventArgs e)
        {
            foreach (Node n in NodeSelection.Nodes)
                n.ResetExportFlag(true);
        }

        void OnClickImage(object sender, MouseButtonEventArgs e)
        {
            var node = Node;
            if (node == null) return;
            // A Set call caused by the ShowInLightTable event is ignored, so the displayed node is
            // kept.
            _isRefreshing = true;
            Node.RaiseNodeEvent(this, new NodeEventArgs(node, NodeEvent.ShowInLightTable));
            _isRefreshing = false;
        }

    }
}
