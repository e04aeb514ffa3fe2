// Stand-in for the WPF framework library (PresentationFramework), which Mono does not have: the controls the
// RenvaVel message box holds, so it loads off Windows.
namespace System.Windows.Controls
{
  public class Control : FrameworkElement
  {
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

  public class Selector : Control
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
