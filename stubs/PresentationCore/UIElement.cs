// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the element and paginator
// types the printer output's preview names, so its settings load off Windows (nothing is laid out here).
namespace System.Windows
{
  public class UIElement : DependencyObject
  {
    public void UpdateLayout()
    {
    }

    public Visibility Visibility { get; set; }
  }
}

namespace System.Windows.Documents
{
  public abstract class DocumentPaginator
  {
    public abstract Size PageSize { get; set; }
  }
}

namespace System.Windows
{
  /// <summary>The arguments the designer's output type panes' handlers and tree take, so that they run off Windows.</summary>
  public class RoutedEventArgs : EventArgs
  {
  }
}

namespace System.Windows.Input
{
  public class KeyEventArgs : RoutedEventArgs
  {
  }
}
