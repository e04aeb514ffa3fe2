/*
 * Implements a WPF tooltip control that summarizes an Item's tree node: setting the Item property
 * fills the name, icon and detail rows, and clearing it releases the icon and thumbnail.
 * UpdateControls first finds an image for the node, then lifts an image node to its parent and
 * shows or hides each label/value pair by the node's type. Documents also get their activity line
 * from the matching managed batch, page parts get image details, and a thumbnail appears only
 * while ShowImage is true. ShowImage is read during the update, so set it before Item.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore;
using IPSxCore.Extensions;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    ///     Interaction logic for ItemToolTip.xaml
    /// </summary>
    public partial class ItemToolTip : UserControl
    {
        /// <summary>
        /// Registered without a change callback, so only the CLR Item setter below refreshes the
        /// controls; setting the property any other way leaves them unchanged.
        /// </summary>
        public static readonly DependencyProperty ItemProperty =
            DependencyProperty.Register("Item", typeof(Item), typeof(ItemToolTip));

        public static readonly DependencyProperty ShowImageProperty =
                DependencyProperty.Register("ShowImage", typeof(bool), typeof(ItemToolTip));

        public ItemToolTip()
        {
            InitializeComponent();
        }

        public Item Item
        {
            get { return (Item)GetValue(ItemProperty); }
            set
            {
                SetValue(ItemProperty, value);
                if (value != null)
                    UpdateControls(value.Node);
                else
                    FreeControls();
            }
        }

        public bool ShowImage
        {
            get { return (bool)GetValue(ShowImageProperty); }
            set { SetValue(ShowImageProperty, value); }
        }

        /// <summary>
        /// Detaches the icon's node and clears the thumbnail when the item is set to null.
        /// </summary>
        private void FreeControls()
        {
            ctlIcon.Node = null;
            ctlImage.Set(null, null);
        }

        /// <summary>
        /// Each row group below reassigns bIsDocument to its own type test before toggling that
        /// group's visibility.
        /// </summary>
        private void UpdateControls(Node node)
        {
            if (node == null)
                return;

            var img = node.Item as IPSxCore.Image;
            // For non-image items, descend through first children until reaching a PAGEPART or a
            // leaf, e.g. DOCUMENT to PAGEGROUP to its first PAGEPART, and take that item's best
            // image.
            if (img == null)
            {
                var curr = node;
                while (curr.Type != ItemType.PAGEPART && curr.Children != null && curr.Children.Count > 0)
                    curr = curr.Children[0];
                img = curr.Item.GetBestImage();
            }

            // An IMAGE node is presented by its parent's name and icon.
            var tree = node.Type == ItemType.IMAGE && node.Parent != null ? node.Parent : node;

            ctlName.Text = tree.Name;
            ctlIcon.Node = tree;

            if (node.Type == ItemType.IMAGE && node.Parent != null)
                node = node.Parent;

            if (node.Type == ItemType.DOCUMENT)
            {
                // Matches the document item's Guid against the managed project's batch ids; with
                // no project or no match, the activity line keeps its current value.
                var manageProject = ManagedProjectServiceFacade.ManagedProject;
                var mb = manageProject?.Batches.ToArray()?.FirstOrDefault(m => m.Id == node.Item.Guid);

                if (mb != null)
                {
                    // Stored on the item itself, so the activity row below reads it back.
                    node.Item.ActivityStatusLine = $"{mb.CurrentActivityLocalizedName} - {mb.CurrentActivityStatusDisplayName}";
                }

            }

            var bIsDocument = node.Type == ItemType.DOCUMENT;
            if (bIsDocument)
                ctlDocuments.Text = node.Children?.Count.ToString() ?? "0";

            Helper.SetVisibility(bIsDocument, lblDocuments, ctlDocuments);

            bIsDocument = node.Type == ItemType.DOCUMENT || node.Type == ItemType.PAGEGROUP;
            // Pages that are deleted or have a deleted side are not counted.
            if (bIsDocument)
                ctlPages.Text = node.GetPageCount(n => !n.IsDeleted && !n.HasDeletedSide).ToString();


            Helper.SetVisibility(bIsDocument, lblPages, ctlPages);

            bIsDocument &= (node.Type == ItemType.DOCUMENT || node.Type == ItemType.PAGEGROUP);
            if (bIsDocument)
            {
                ctlStatus.Text = node.Item.Status;
                // The status row stays hidden when the status is empty.
                bIsDocument &= !string.IsNullOrEmpty(ctlStatus.Text);
            }
            Helper.SetVisibility(bIsDocument, lblStatus, ctlStatus);

            bIsDocument = node.Type == ItemType.DOCUMENT; 
            if (bIsDocument)
            {
                ctlActivity.Text = node.Item.ActivityStatusLine;
                // The activity row stays hidden when no activity line has been set.
                bIsDocument &= !string.IsNullOrEmpty(ctlActivity.Text);
            }
            Helper.SetVisibility(bIsDocument, lblActivity, ctlActivity);

            bIsDocument = node.Type == ItemType.DOCUMENT || node.Type == ItemType.PAGEGROUP || node.Type == ItemType.PAGEPART;
            if (bIsDocument)
            {
                ctlConfidence.Text = node.Item.Confidence.ToString();

                var localCreationDateString = node.Item.Creation.ToString(false, null);
                ctlCreated.Text = localCreationDateString;
            }
            Helper.SetVisibility(bIsDocument, lblConfidence, ctlConfidence, lblCreated, ctlCreated);

            // The image count row applies to page parts only.
            bIsDocument = node.Type == ItemType.PAGEPART;
            if (bIsDocument)
            {
                var imgs = node.GetImageCount();
                ctlImages.Text = imgs.ToString();
            }
            Helper.SetVisibility(bIsDocument, lblImages, ctlImages);

            // Image details need both a page part and an image found above; otherwise all these
            // rows are hidden.
            bIsDocument = node.Type == ItemType.PAGEPART && img != null;
            if (bIsDocument)
            {
                ctlBpp.Text = img.BitsPerPixel.ToString();
                ctlPageType.Text = ((ItemWithFields)node.Item).Kind;
                ctlFormat.Text = img.DisplayFormat;
                ctlResolution.Text = $"{img.Resolution} DPI";
                ctlDimensions.Text = $"{img.PixelSize.Width}x{img.PixelSize.Height}";
                ctlSize.Text = img.DisplaySize;
                // Shows "Front" only when the node is a front side that has a FrontNode; every
                // other case shows "Rear".
                ctlSide.Text = node.IsFront && node.FrontNode != null ? Babl.GetString("Front") : Babl.GetString("Rear");
            }

            Helper.SetVisibility(bIsDocument, lblBpp, ctlBpp, lblSize, ctlSize, lblSide, ctlSide, lblFormat, ctlFormat, lblResolution, ctlResolution, lblDimensions, ctlDimensions, lblPageType, ctlPageType);

            // The thumbnail is shown for any node type with an image, but only while ShowImage is
            // true.
            bIsDocument = ShowImage && img != null;
            Helper.SetVisibility(bIsDocument, ctlImage);
            if (bIsDocument)
                ctlImage.Set(img.Node, img.GetThumbnail(128d, -1d));
        }

        /// <summary>
        /// Returns the managed batch whose Id equals the document item's Guid, or null for a null
        /// or non-document node, a missing project, or no match.
        /// </summary>
        private static ManagedBatch GetManagedBatch(Node node)
        {
            if (node == null || node.Type != ItemType.DOCUMENT)
                return null;
            var manageProject = ManagedProjectServiceFacade.ManagedProject;
            var mb = manageProject?.Batches.ToArray()?.FirstOrDefault(m => m.Id == node.Item.Guid);
            return mb;
        }
    }
}
