/*
 * A tree-row icon that shows either a page image or a folder-style image for the bound node,
 * depending on its type, children, expansion and front/rear state. The images are looked up from
 * resources by the first instance and kept in static fields shared by every instance. Assigning a
 * non-null Node through the property setter calls Update, which moves itself onto the UI thread if
 * needed, shows either the Page or the Folder element, and sets that element's image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IPSxCore;
using RenvaVel;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for TreeIcon.xaml
    /// </summary>
    public partial class TreeIcon : CustomControl
    {
        /// <summary>
        /// Filled lazily by the constructor and shared by all instances, so each resource lookup
        /// happens at most once per process.
        /// </summary>
        private static ImageSource _batch;
        private static ImageSource _folder;
        private static ImageSource _folderClosed;
        private static ImageSource _folderOpened;
        private static ImageSource _page;
        private static ImageSource _rear;

        /// <summary>
        /// Registered without metadata or a change callback, so a binding or a direct SetValue
        /// skips the CLR setter below and does not call Update.
        /// </summary>
        public static readonly DependencyProperty NodeProperty =
            DependencyProperty.Register
            (
                "Node",
                typeof(Node),
                typeof(TreeIcon)
            );

        public Node Node
        {
            get
            {
                return (Node)GetValue(NodeProperty);
            }
            set
            {
                SetValue(NodeProperty, value);
                // Update dereferences Node, so a null assignment only stores the value and leaves
                // the current images as they are.
                if (value != null)
                {
                    Update();
                }
            }
        }

        public TreeIcon()
        {
            // Runs before InitializeComponent and before the control has a parent, so these keys
            // must resolve from application-level resources; FindResource throws if a key is not
            // found.
            if (_batch == null)
            {
                _batch = (ImageSource)FindResource("FolderImage");
            }
            if (_folder == null)
            {
                _folder = (ImageSource)FindResource("FolderEmptyImage");
            }
            if (_folderClosed == null)
            {
                _folderClosed = (ImageSource)FindResource("FolderClosedImage");
            }
            if (_folderOpened == null)
            {
                _folderOpened = (ImageSource)FindResource("FolderOpenedImage");
            }
            if (_page == null)
            {
                _page = (ImageSource)FindResource("PageImage");
            }
            if (_rear == null)
            {
                _rear = (ImageSource)FindResource("RearImage");
            }

            // Lets the control's own XAML bindings reach its properties, such as Node.
            DataContext = this;
            InitializeComponent();
        }

        //
        // Private Functions
        //

        private void Update()
        {
            // Node can be set from a worker thread; Invoke blocks until Update has run on the UI
            // thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(Update));
                return;
            }

            Page.Visibility = (Node.Type == ItemType.PAGE) ?
                Visibility.Visible : Visibility.Collapsed;
            Folder.Visibility = (Node.Type != ItemType.PAGE) ?
                Visibility.Visible : Visibility.Collapsed;

            switch (Node.Type)
            {
                    case ItemType.BATCH:
                        FolderIcon.Source = _batch; break;

                    case ItemType.FOLDER:
                    // A folder with a null or empty Children list always gets the empty-folder
                    // image, whatever its IsExpanded value.
                    if (Node.Children == null || Node.Children.Count < 1)
                    {
                        FolderIcon.Source = _folder;
                    }
                    else
                    {
                        FolderIcon.Source = (Node.IsExpanded) ?
                            _folderOpened : _folderClosed;
                    }
                        break;

                    default:
                        // With SideIcon on, a node gets the page image only if IsFront is true and
                        // FrontNode is set; a front node without a FrontNode, or any rear node,
                        // gets the rear image.
                        if (SystemVariables.SideIcon)
                        {
                            PageIcon.Source =
                                (Node.IsFront && Node.FrontNode != null) ?
                                _page : _rear;
                        }
                        else
                        {
                            PageIcon.Source = _page;
                        }
                        break;
            }
        }
    }
}
