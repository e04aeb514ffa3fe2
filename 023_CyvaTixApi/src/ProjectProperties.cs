/*
 * Presents a project's settings as a fixed tree node that cannot be moved and has no context menu.
 * Its editable properties read and write straight through to the parent Project, so the node keeps
 * no copy of any value.
 */
using System.Windows;
using System.Windows.Media;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public class ProjectProperties : HierarchicalData
    {
        public override string DisplayName
        {
            // The node label is always the localized "Properties" string; the setter body is
            // empty, so attempts to rename the node are discarded.
            get => Babl.GetString("Properties");
            set {}
        }

        public override ImageSource Icon => (Application.Current.TryFindResource("PropertiesImage") as ImageSource);

        public override bool IsMovable => false;

        public override bool HasContextMenu => false;

        public ProjectProperties(Project parent)
        {
            Parent = parent;
        }

        public string Name
        {
            get => Parent.DisplayName;
            set
            {
                // Editing Name renames the parent project itself. Only Name and Path raise change
                // notifications on this node; IconString and Description do not.
                Parent.DisplayName = value;
                OnPropertyChanged("Name");
            }
        }

        public string Path
        {
            get => (Parent as Project).FilePath;
            set
            {
                (Parent as Project).FilePath = value;
                OnPropertyChanged("Path");
            }
        }

        public string IconString
        {
            get => (Parent as Project).IconString;
            set => (Parent as Project).IconString = value;
        }

        public string Description
        {
            get => (Parent as Project).Description;
            set => (Parent as Project).Description = value;
        }
    }
}
