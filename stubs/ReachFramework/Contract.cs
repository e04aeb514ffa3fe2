// Stand-in for the WPF print and XPS library (ReachFramework), which Mono does not have: the types
// the printer output's settings hold in their fields, so the settings load under Mono. The print
// ticket keeps what the settings set and save of it (copies, borderless, scaling) and reads it back
// from the file it was saved to; XPS documents go to the Windows print spooler (see stubs/System.Printing).
using System.IO;
using System.Xml.Linq;

namespace System.Printing
{
  public enum PageBorderless
  {
    Unknown,
    Borderless,
    None,
  }

  public class PrintTicket
  {
    public PrintTicket()
    {
    }

    public PrintTicket(Stream xmlStream)
    {
      var ticket = XElement.Load(xmlStream);
      CopyCount = (int?)ticket.Attribute("copyCount");
      PageScalingFactor = (int?)ticket.Attribute("pageScalingFactor");
      if (ticket.Attribute("pageBorderless") != null)
        PageBorderless = (PageBorderless)Enum.Parse(typeof(PageBorderless), (string)ticket.Attribute("pageBorderless"));
    }

    public int? CopyCount { get; set; }

    public PageBorderless? PageBorderless { get; set; }

    public int? PageScalingFactor { get; set; }

    public void SaveTo(Stream outStream)
    {
      new XElement("PrintTicket",
        CopyCount == null ? null : new XAttribute("copyCount", CopyCount),
        PageBorderless == null ? null : new XAttribute("pageBorderless", PageBorderless),
        PageScalingFactor == null ? null : new XAttribute("pageScalingFactor", PageScalingFactor)).Save(outStream);
    }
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
