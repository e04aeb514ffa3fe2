// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the element and paginator
// types the printer output's preview names, so its settings load off Windows (nothing is laid out here), and the
// routed and key events' arguments the designer's name box, panes and tree take, so they run off Windows.
namespace System.Windows
{
  public class UIElement : DependencyObject
  {
    public void UpdateLayout()
    {
    }

    public event RoutedEventHandler LostFocus { add { } remove { } }

    public Visibility Visibility { get; set; }

    public bool IsEnabled { get; set; } = true;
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
  /// <summary>The event the designer's name box writes its name on, so that the wizard's pages are made off Windows (nothing raises it here).</summary>
  public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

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
