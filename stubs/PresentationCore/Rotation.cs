// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the quarter
// turns the core's Image.Load takes, so the input plug-in's run (which passes them) runs under Mono.
namespace System.Windows.Media.Imaging
{
  public enum Rotation
  {
    Rotate0 = 0,
    Rotate90 = 1,
    Rotate180 = 2,
    Rotate270 = 3,
  }
}
