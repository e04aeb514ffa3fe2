/*
 * Wraps a Node for a WPF tree view, exposing its name, id, path, a label and an icon, and raising
 * change notifications for name, expansion and selection. A shared static icon table, filled
 * through AddIcon, is read by every instance's Icon getter, so icons must be registered before a
 * view reads Icon. For a root node the constructor picks the label from the settings' Target.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using DrareNo;
using Node = DrareNo.Node;

namespace DraneTia
{
    public class NodeViewModel : INotifyPropertyChanged
    {
        public static Dictionary<string, BitmapImage> Icons = new Dictionary<string, BitmapImage>();

        public static void AddIcon(string name, BitmapImage icon)
        {
            // An empty or null name, or a null icon, is ignored; registering a name again replaces
            // the earlier icon.
            if (string.IsNullOrEmpty(name) || icon == null) return;
            Icons[name] = icon;
        }

        private readonly Node _node;
        public Node Node 
        {
            get { return _node; }
        }

        public NodeViewModel(Node node, ConnectorDrareNoSettings settings)
        {
            _node = node;
            this.Name = node.Name;

            if (node.IsRoot)
            {

                // Target is lowercased before matching, so for root nodes it must be non-null;
                // "DrareNo.Box.dll" matches the first case.
                switch (settings.Target.ToLower())
                {
                    case "drareno.box.dll":
                    case "drareno.dropbox.dll":
                        DisplayName = "All Files";
                        break;

                    case "drareno.skydrive.dll":
                        DisplayName = "My Files";
                        break;

                    case "drareno.googledocs.dll":
                        // A root with an empty Id shows "Drive"; otherwise it shows the node's own
                        // name.
                        DisplayName = (!string.IsNullOrEmpty(node.Id)) ? node.Name : "Drive";
                        break;

                    case "drareno.sharepoint365.dll":
                        DisplayName = settings.Database.Name;
                        break;

                    // Non-root nodes never reach this switch, so their label stays unset and falls
                    // back to Name.
                    default:
                        DisplayName = "<Root>";
                        break;
                }
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string Id
        {
            get { return _node.Id; }
        }

        public string Path
        {
            get
            {
                return _node.Path;
            }
        }

        private string _displayName;
        public string DisplayName
        {
            get
            {
                // With no label set, Name "Docs" gives "Docs"; an empty label also falls back to
                // Name.
                return !string.IsNullOrEmpty(_displayName) ? _displayName : this.Name;
            }
            set
            {
                // No change notification is raised here, so bound views do not refresh when only
                // the label changes.
                _displayName = value;
            }
        }
      
        public BitmapImage Icon
        {
            get
            {
                var name = "Closed";
                // Nodes with Id "root" or "sroot" also use the "Root" icon; if the chosen key was
                // never registered, the getter returns null.
                if (this.Node.IsRoot || Node.Id == "root" || Node.Id == "sroot") name = "Root";
                if (!NodeViewModel.Icons.ContainsKey(name)) return null;
                return Icons[name];
            }
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is invoked.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
