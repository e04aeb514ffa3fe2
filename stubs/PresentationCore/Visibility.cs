// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the
// visibility the output and printer settings keep for their editors, so those settings load
// under Mono.
namespace System.Windows
{
  public enum Visibility : byte
  {
    Visible = 0,
    Hidden = 1,
    Collapsed = 2,
  }
}
