using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace DraneTia
{
  /// <summary>
  /// A data source of the connector as an item of the selection tree, with its parent, its
  /// children and its selected and expanded state.
  /// </summary>
  public class TreeViewItemModel : INotifyPropertyChanged
  {
    public static Dictionary<string, BitmapImage> Icons = new Dictionary<string, BitmapImage>();

    public static void AddIcon(string name, BitmapImage icon)
    {
      if (string.IsNullOrEmpty(name) || icon == null) return;
      Icons[name] = icon;
    }

    public TreeViewItemModel(DrareNo.DataSource dataSource, TreeViewItemModel parent, ConnectorDrareNoSettings settings)
    {
      Id = dataSource.Id;
      Name = dataSource.Name;
      Parent = parent;
      Settings = settings;
    }

    public string Id { get; }

    public string Name { get; }

    public TreeViewItemModel Parent { get; }

    public ConnectorDrareNoSettings Settings { get; }

    public ObservableCollection<TreeViewItemModel> Children { get; } = new ObservableCollection<TreeViewItemModel>();

    public BitmapImage Icon => Icons.TryGetValue(IsExpanded ? "FolderOpened" : "FolderClosed", out var icon) ? icon : null;

    bool _isExpanded;
    public bool IsExpanded
    {
      get { return _isExpanded; }
      set
      {
        if (value == _isExpanded) return;
        _isExpanded = value;
        OnPropertyChanged("IsExpanded");
        OnPropertyChanged("Icon");
      }
    }

    bool _isSelected;
    public bool IsSelected
    {
      get { return _isSelected; }
      set
      {
        if (value == _isSelected) return;
        _isSelected = value;
        OnPropertyChanged("IsSelected");
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
