// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the image
// type of the settings' tree icon (HierarchicalData.Icon), so classes overriding it load under Mono.
namespace System.Windows.Media
{
  public abstract class ImageSource
  {
  }
}
