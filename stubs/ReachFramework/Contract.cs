// Stand-in for the WPF print and XPS library (ReachFramework), which Mono does not have: the types
// the printer output's settings hold in their fields, so the settings load under Mono. They hold
// nothing: tickets and XPS documents go to the Windows print spooler (see stubs/System.Printing).
namespace System.Printing
{
  public class PrintTicket
  {
  }

  public sealed class PageResolution
  {
  }
}

namespace System.Windows.Xps.Packaging
{
  public class XpsDocument
  {
  }
}
