// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the list of
// numbers the output's recognition workers put the OCR languages in.
namespace System.Windows.Media
{
  public sealed class Int32Collection : System.Collections.ObjectModel.Collection<int>
  {
  }
}
