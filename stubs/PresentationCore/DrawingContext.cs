// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the drawing context type
// that 005's zones name in their Draw methods, so the zones load off Windows (nothing draws there).
namespace System.Windows.Media
{
  public abstract class DrawingContext
  {
  }
}
