// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the preview
// image type of the stamp settings' fields, so those settings load under Mono. It holds nothing:
// the previews need the real WPF.
namespace System.Windows.Media.Imaging
{
  public sealed class BitmapImage : ImageSource
  {
  }
}
