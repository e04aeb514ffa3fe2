// Stand-in for the WPF framework library (PresentationFramework), which Mono does not have: the controls the
// RenvaVel message box, the start's login dialog, the designer's wizard pages and panes (lists, tree, popup) hold, the
// printer output's print dialog and fixed document, and the events their handlers take, so they load and their work
// runs off Windows (nothing is laid out or shown).
namespace System.Windows.Controls
{
  public class Control : FrameworkElement
  {
    public Media.Brush Background { get; set; }
  }

  public class ContentControl : Control
  {
    public object Content { get; set; }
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

  public class TextBox : Primitives.TextBoxBase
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

  public class RadioButton : Primitives.ToggleButton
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

    public virtual int Add(UIElement element)
    {
      elements.Add(element);
      return elements.Count - 1;
    }
  }

  public class Canvas : Panel
  {
  }
}

namespace System.Windows.Controls.Primitives
{
  using System.Linq;

  /// <summary>What the Bates wizard's numbering page reads of its boxes, so that its work runs off Windows.</summary>
  public class ToggleButton : ContentControl
  {
    public bool? IsChecked { get; set; }
  }

  public class Selector : ItemsControl
  {
    public object SelectedItem { get; set; }

    /// <summary>The place of the selected item among the items (-1: none).</summary>
    public int SelectedIndex
    {
      get => ItemsSource?.Cast<object>().ToList().IndexOf(SelectedItem) ?? -1;
      set => SelectedItem = ItemsSource?.Cast<object>().ElementAtOrDefault(value);
    }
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
  /// What the pages of the output-type wizard hold, their name box and the copy-files destination's page make, and
  /// what the designer's output types pane (its Add) and output type pane hold and take (fields, their handlers'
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

  public class ListBox : Primitives.Selector
  {
  }

  public class ListView : ListBox
  {
  }

  public class StackPanel : Panel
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

  public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

  public class TextChangedEventArgs : RoutedEventArgs
  {
  }
}

namespace System.Windows.Controls.Primitives
{
  public class TextBoxBase : Control
  {
    public event TextChangedEventHandler TextChanged { add { } remove { } }
  }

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
  /// <summary>What the views whose lists set their items' events implement.</summary>
  public interface IStyleConnector
  {
    void Connect(int connectionId, object target);
  }
}
