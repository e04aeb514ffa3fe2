// Stand-in for the WPF framework library (PresentationFramework), which Mono does not have: the controls the
// RenvaVel message box holds, so it loads off Windows.
namespace System.Windows.Controls
{
  public class Control : FrameworkElement
  {
    public Media.Brush Background { get; set; }
  }

  public class ContentControl : Control
  {
  }

  public class Border : FrameworkElement
  {
  }

  public class Button : ContentControl
  {
  }

  public class Image : FrameworkElement
  {
  }

  public class TextBlock : FrameworkElement
  {
  }

  public class TextBox : Control
  {
    public string Text { get; set; }
  }

  /// <summary>The base of the kit's editable controls and the login dialog's password box, so the start's login loads.</summary>
  public class UserControl : ContentControl
  {
  }

  public class PasswordBox : Control
  {
  }

  /// <summary>The controls the designer's wizard pages hold (fields), so that a page's work runs off Windows.</summary>
  public class Label : ContentControl
  {
  }

  public class RadioButton : ContentControl
  {
  }

  public class CheckBox : Primitives.ToggleButton
  {
  }

  public class ComboBox : Primitives.Selector
  {
  }

  public class Panel : FrameworkElement
  {
    public UIElementCollection Children { get; } = new UIElementCollection();
  }

  public class Grid : Panel
  {
  }

  public class UIElementCollection
  {
    private readonly System.Collections.Generic.List<UIElement> elements = new System.Collections.Generic.List<UIElement>();

    public virtual UIElement this[int index]
    {
      get => elements[index];
      set => elements[index] = value;
    }
  }

  public class Canvas : Panel
  {
  }
}

namespace System.Windows.Controls.Primitives
{
  /// <summary>What the Bates wizard's numbering page reads of its boxes, so that its work runs off Windows.</summary>
  public class ToggleButton : ContentControl
  {
    public bool? IsChecked { get; set; }
  }

  public class Selector : ItemsControl
  {
    public object SelectedItem { get; set; }
  }
}

namespace System.Windows.Controls
{
  /// <summary>The print dialog the printer output's settings keep (a field), so they load.</summary>
  public class PrintDialog
  {
  }
}

namespace System.Windows.Documents
{
  /// <summary>The document the printer output's settings build for the spooler (a field, its preview's pages), so they load.</summary>
  public class FixedDocument
  {
    public PageContentCollection Pages { get; } = new PageContentCollection();

    public DocumentPaginator DocumentPaginator => null;
  }

  public class PageContentCollection : System.Collections.Generic.IEnumerable<PageContent>
  {
    private readonly System.Collections.Generic.List<PageContent> pages = new System.Collections.Generic.List<PageContent>();

    public int Count => pages.Count;

    public System.Collections.Generic.IEnumerator<PageContent> GetEnumerator() => pages.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class PageContent : FrameworkElement
  {
    public FixedPage Child { get; set; }
  }

  public class FixedPage : FrameworkElement
  {
    public Controls.UIElementCollection Children { get; } = new Controls.UIElementCollection();
  }
}

namespace System.Windows.Controls
{
  /// <summary>
  /// What the designer's output types pane (its Add) and output type pane hold and take (fields, their handlers'
  /// arguments), so that their work runs off Windows; the designer's tree finds no node here (nothing is laid out).
  /// </summary>
  public class ItemsControl : Control
  {
    public Collections.IEnumerable ItemsSource { get; set; }

    public ItemContainerGenerator ItemContainerGenerator => new ItemContainerGenerator();

    public ItemCollection Items => new ItemCollection();
  }

  public class ItemContainerGenerator
  {
    public DependencyObject ContainerFromItem(object item) => null;
  }

  public class ItemCollection : Collections.IEnumerable
  {
    public Collections.IEnumerator GetEnumerator() => new object[0].GetEnumerator();
  }

  public class ListView : Primitives.Selector
  {
  }

  public class ScrollViewer : ContentControl
  {
  }

  public class TreeView : ItemsControl
  {
  }

  public class TreeViewItem : ItemsControl
  {
    public bool IsExpanded { get; set; }
  }

  public class SelectionChangedEventArgs : RoutedEventArgs
  {
  }
}

namespace System.Windows.Controls.Primitives
{
  public class Popup : FrameworkElement
  {
  }
}

namespace System.Windows
{
  public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
  {
  }
}

namespace System.Windows.Markup
{
  public interface IStyleConnector
  {
    void Connect(int connectionId, object target);
  }
}
