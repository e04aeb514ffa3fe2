// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: whether an
// element is shown, a type the output settings hold for their editors (OutputPdfSettings), so those
// classes load under Mono.
namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed,
    }
}
