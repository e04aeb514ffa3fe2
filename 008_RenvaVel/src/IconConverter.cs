/*
 * Maps tree items to icon images for binding. Convert picks an image from a fixed table by the
 * item's type. For any other type it falls back to a folder icon chosen by whether the node has
 * children. The table is filled lazily from application resources on the first conversion, and all
 * instances share it through static state.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using IPSxCore;

namespace RenvaVel
{
    public class IconConverter : IValueConverter
    {
        /// <summary>
        /// Each member is an index into Images; Count is the table size, not an icon.
        /// </summary>
        protected enum SytemIcon
        {
            Home,
            Batch,
            BatchEmpty,
            FolderClosed,
            FolderEmpty,
            FolderOpened,
            Document,
            Page,
            Image,
            Loading,
            Warning,
            Count
        };

        /// <summary>
        /// Stays null until Load runs; after that, slots with no assignment, such as Document, hold
        /// null.
        /// </summary>
        protected static Object[] Images;

        protected static void Load()
        {
            // The table is built once; later calls return at once.
            if (Images != null) return;

            Images = new Object[(Int32)SytemIcon.Count];
            Images[(Int32)SytemIcon.Home] = Application.Current.FindResource("FolderHomeImage");
            Images[(Int32)SytemIcon.Batch] = Application.Current.FindResource("FolderImage");
            Images[(Int32)SytemIcon.FolderClosed] = Application.Current.FindResource("FolderClosedImage");
            Images[(Int32)SytemIcon.FolderEmpty] = Application.Current.FindResource("FolderEmptyImage");
            Images[(Int32)SytemIcon.FolderOpened] = Application.Current.FindResource("FolderOpenedImage");
            Images[(Int32)SytemIcon.Warning] = Application.Current.FindResource("WarningImage");
            // BatchEmpty reuses the FolderOpened image instead of a resource of its own.
            Images[(Int32)SytemIcon.BatchEmpty] = Images[(Int32)SytemIcon.FolderOpened];
            // If one of these three loads fails, the exception is logged and that slot and any
            // after it stay null, while earlier images remain usable.
            try
            {
                Images[(Int32)SytemIcon.Page] = Application.Current.FindResource("PageImage");
                Images[(Int32)SytemIcon.Image] = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/IPSxResources;component/Images/border_23x32.jpg"));
                Images[(Int32)SytemIcon.Loading] = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/IPSxResources;component/Images/loading_23x32.jpg"));
            }
            catch (Exception e)
            {
                IPSxCore.Log.TraceWarning(e.ToString());
            }
            // Freezing makes each image read-only so many elements and threads can share it; null
            // slots are skipped.
            foreach (ImageSource source in Images)
            {
                if (source != null) source.Freeze();
            }
        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Non-Item values, including null, give a null image without building the table.
            Item item = value as Item;
            if (item == null) return null;

            Load();

            if (item.Type == ItemType.Image) return Images[(Int32)SytemIcon.Image];
            if (item.Type == ItemType.Home) return Images[(Int32)SytemIcon.Home];
            if (item.Type == ItemType.Batch) return Images[(Int32)SytemIcon.Batch];
            if (item.Type == ItemType.Page) return Images[(Int32)SytemIcon.Page];
            // Any other type ends here: a node with children shows the opened folder, and one
            // without shows the empty folder.
            return Images[item.Node.HasChildren() ? (Int32)SytemIcon.FolderOpened : (Int32)SytemIcon.FolderEmpty];
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
