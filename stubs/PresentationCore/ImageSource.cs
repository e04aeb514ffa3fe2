// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the image type that the
// tree items of 023 (projects, users, groups, ...) name as their icon, so they load off Windows (no icon there).
namespace System.Windows.Media
{
  public abstract class ImageSource
  {
  }
}
