// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the visibility that
// 023's batches and settings give their views, and the output and printer settings their editors, so that
// their classes load off Windows.
namespace System.Windows
{
  public enum Visibility
  {
    Visible,
    Hidden,
    Collapsed,
  }
}
