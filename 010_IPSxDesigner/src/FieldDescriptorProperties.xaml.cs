using System.Windows.Controls;

using RenvaVel;
using IPSxCore;

namespace IPSxDesigner
{
    using System;

    /// <summary>
    /// This user control is used for displaying and editing the properties of the selected field descriptor.
    /// This control is displayed in the right margin of the designer.
    /// </summary>
    public partial class FieldDescriptorProperties : UserControl
    {
        public FieldDescriptorControl DescriptorProperties
        {
            get { return this.descriptorProperties; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldDescriptorProperties()
        {
            this.InitializeComponent();

            // Asign a new dummy field descriptor to it to avoid an initial null reference.
            this.descriptorProperties.Descriptor = new FieldDescriptor("null", null);
        }

        /// <summary>
        /// Method for removing the selected field descriptors from the selected items list.
        /// Only selected items of type field descriptor is effected.
        /// </summary>
        public void DeleteFieldDescriptors()
        {
            // Both values end up describing only the last field descriptor removed, which decides
            // what gets selected afterwards.
            int oldIndex = -1;
            FieldDescriptorCollection folder = null;

            foreach (IHierarchicalData obj in DesignerHelper.ProjectTree.SelectedItems)
            {
                if (obj is FieldDescriptor)
                {
                    FieldDescriptor fd = (FieldDescriptor)obj;
                    folder = fd.Parent;
                    // The parent is taken to be a FieldDescriptorCollection; any other parent
                    // makes folder null and the next line throws.
                    oldIndex = folder.IndexOf(fd);
                    folder.Remove(fd);
                }
            }

            // Nothing was deleted.
            if (folder == null)
            {
                return;
            }

            // If the deleted field descriptor was the last in the collection.
            if (oldIndex >= folder.Count)
            {
                // Removing the last entry moves the selection back by one; a folder left empty
                // gives -1 here.
                oldIndex = folder.Count - 1;
            }

            // Once the folder is empty, the folder itself is selected so the tree is not left with
            // no selection.
            if (oldIndex < 0)
            {
                DesignerHelper.ProjectTree.Tree.SelectItem(folder);
                return;
            }

            // Selects the entry that moved into the removed one's place, or the previous entry if
            // the removed one was last.
            FieldDescriptor selectedItem = folder[oldIndex];

            DesignerHelper.ProjectTree.Tree.SelectItem(selectedItem);
        }
    }
}
