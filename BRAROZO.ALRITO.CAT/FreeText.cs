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
      ReadSubnodes(node, "Page", Pages);
    }

    /// <summary>
    /// Replaces the list's items by those read from the subnodes of that name.
    /// </summary>
    internal static void ReadSubnodes<T>(Node node, string name, List<T> list) where T : ISerialisable, new()
    {
      list.Clear();
      for (int i = 0; i < node.GetSubnodeCount(name); i++)
      {
        Node subnode;
        node.TryGetSubnode(name, i, out subnode);
        T item = new T();
        item.ReadValues(subnode);
        list.Add(item);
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
      FreeText.ReadSubnodes(node, "Segment", Segments);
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
