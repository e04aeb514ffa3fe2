// Stand-in for the WPF framework library (PresentationFramework), which Mono does not have: the application and
// window types, so the classes that name them load off Windows. There is no screen: nothing opens.
namespace System.Windows
{
  public class FrameworkElement : UIElement
  {
    public double Width { get; set; }

    public double Height { get; set; }

    public object DataContext { get; set; }

    public Thickness Margin { get; set; }

    public object ToolTip { get; set; }
  }

  public struct Thickness
  {
    public Thickness(double uniformLength)
    {
    }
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

    /// <summary>Makes the view's named elements (the fields the XAML compiler gave it), plain: their properties are not read from the view.</summary>
    public static void LoadComponent(object component, Uri resourceLocator)
    {
      foreach (var field in component.GetType().GetFields(Reflection.BindingFlags.Instance | Reflection.BindingFlags.NonPublic | Reflection.BindingFlags.DeclaredOnly))
        if (typeof(UIElement).IsAssignableFrom(field.FieldType) && field.GetValue(component) == null)
          field.SetValue(component, Activator.CreateInstance(field.FieldType));
    }
  }
}
