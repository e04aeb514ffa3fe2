// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the font family a text zone
// of 005 keeps and writes by name.
namespace System.Windows.Media
{
  public class FontFamily
  {
    public FontFamily(string familyName)
    {
      Source = familyName;
    }

    public string Source { get; }

    public override string ToString()
    {
      return Source;
    }
  }
}
