using System.Collections.Generic;
using System.Windows;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.CAT.FreeText
{
  /// <summary>
  /// The recognised text of a document: pages of segments (words), each with its bounding box
  /// and its characters. It travels as a Serializer buffer.
  /// </summary>
  public class FreeText : ISerialisable
  {
    public List<Page> Pages { get; } = new List<Page>();

    public void ReadFromBuffer(byte[] buffer)
    {
      new BRAROZO.ALRITO.Serializer.Serializer().ReadFromBinaryBuffer(this, buffer);
    }

    public void ReadValues(Node node)
    {
      Pages.Clear();
      for (int i = 0; i < node.GetSubnodeCount("Page"); i++)
      {
        Node pageNode;
        node.TryGetSubnode("Page", i, out pageNode);
        Page page = new Page();
        page.ReadValues(pageNode);
        Pages.Add(page);
      }
    }

    public void WriteValues(Node node)
    {
      foreach (Page page in Pages)
      {
        page.WriteValues(node.AddSubnode("Page"));
      }
    }
  }

  public class Page : ISerialisable
  {
    public List<Segment> Segments { get; } = new List<Segment>();

    public void ReadValues(Node node)
    {
      Segments.Clear();
      for (int i = 0; i < node.GetSubnodeCount("Segment"); i++)
      {
        Node segmentNode;
        node.TryGetSubnode("Segment", i, out segmentNode);
        Segment segment = new Segment();
        segment.ReadValues(segmentNode);
        Segments.Add(segment);
      }
    }

    public void WriteValues(Node node)
    {
      foreach (Segment segment in Segments)
      {
        segment.WriteValues(node.AddSubnode("Segment"));
      }
    }
  }

  public class Segment : ISerialisable
  {
    public Rect BoundingBox { get; set; }

    public List<FuzzyChar> FuzzyChars { get; } = new List<FuzzyChar>();

    public void ReadValues(Node node)
    {
      int x, y, width, height;
      node.TryGetValue("BoundingBox", out x, out y, out width, out height);
      BoundingBox = new Rect(x, y, width, height);
      FuzzyChars.Clear();
      for (int i = 0; i < node.GetSubnodeCount("Char"); i++)
      {
        Node charNode;
        string value;
        node.TryGetSubnode("Char", i, out charNode);
        charNode.TryGetValue("Value", out value);
        FuzzyChars.Add(new FuzzyChar { Value = value });
      }
    }

    public void WriteValues(Node node)
    {
      node.AddValue("BoundingBox", (int)BoundingBox.X, (int)BoundingBox.Y, (int)BoundingBox.Width, (int)BoundingBox.Height);
      foreach (FuzzyChar fuzzyChar in FuzzyChars)
      {
        node.AddSubnode("Char").AddValue("Value", fuzzyChar.Value);
      }
    }
  }

  /// <summary>
  /// One recognised character (the best guess).
  /// </summary>
  public class FuzzyChar
  {
    public string Value { get; set; }
  }
}
