/*
 * Serializes an XmlNode's children as indented text, one space per nesting level.
 */
using System.Xml;

public static class XmlNodeExtensions
{
  public static string ToPrettyString(this XmlNode node)
  {
    using (var sw = new System.IO.StringWriter())
    {
      using (var xw = new XmlTextWriter(sw))
      {
        xw.Formatting = Formatting.Indented;
        xw.Indentation = 1;
        node.WriteContentTo(xw);
      }

      // The XmlTextWriter is disposed first, flushing its buffered output into the StringWriter.
      return sw.ToString();
    }
  }
}
