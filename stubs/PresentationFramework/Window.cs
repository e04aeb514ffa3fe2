// Stand-in for the WPF framework library (PresentationFramework), which Mono does not have: the application and
// window types, so the classes that name them load off Windows. There is no screen: nothing opens.
namespace System.Windows
{
  public class FrameworkElement : UIElement
  {
    public double Width { get; set; }

    public double Height { get; set; }

    public object ToolTip { get; set; }
  }

  public class Window : Controls.ContentControl
  {
    /// <summary>No screen here: a window can't be shown.</summary>
    public bool? ShowDialog()
    {
      throw new NotSupportedException("WPF windows can't be shown here");
    }
  }

  public class Application
  {
    /// <summary>No WPF application runs here.</summary>
    public static Application Current => null;

    public Window MainWindow { get; set; }
  }
}
