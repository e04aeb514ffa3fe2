using System.Collections.Generic;
using System.Windows;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.PEXResults
{
  /// <summary>
  /// The result of a checkbox group: where it was found, where it was designed, its boxes, its
  /// combined text and whether the group rules accepted it.
  /// </summary>
  public class CheckBoxGroup : ISerialisable
  {
    public enum Validation
    {
      NotValidated,
      Accepted,
      Rejected,
    }

    public string Name { get; set; } = "";
    public string Text { get; set; } = "";
    public Int32Rect BoundingBox { get; set; }
    public Int32Rect DesignedBoundingBox { get; set; }
    public Validation ValidationResult { get; set; }
    public CheckBoxes CheckBoxes { get; set; } = new CheckBoxes();

    /// <summary>
    /// The group as a Serializer buffer.
    /// </summary>
    public byte[] Serialize()
    {
      return new BRAROZO.ALRITO.Serializer.Serializer().WriteToBinaryBuffer(this);
    }

    public void ReadValues(Node node)
    {
      string text;
      int value;
      Name = node.TryGetValue("Name", out text) ? text : "";
      Text = node.TryGetValue("Text", out text) ? text : "";
      BoundingBox = CheckBox.ReadRect(node, "BoundingBox");
      DesignedBoundingBox = CheckBox.ReadRect(node, "DesignedBoundingBox");
      ValidationResult = node.TryGetValue("ValidationResult", out value) ? (Validation)value : Validation.NotValidated;
      CheckBoxes = new CheckBoxes();
      for (int i = 0; i < node.GetSubnodeCount("CheckBox"); i++)
      {
        Node checkBoxNode;
        node.TryGetSubnode("CheckBox", i, out checkBoxNode);
        CheckBox checkBox = new CheckBox();
        checkBox.ReadValues(checkBoxNode);
        CheckBoxes.Add(checkBox);
      }
    }

    public void WriteValues(Node node)
    {
      node.AddValue("Name", Name);
      node.AddValue("Text", Text);
      CheckBox.WriteRect(node, "BoundingBox", BoundingBox);
      CheckBox.WriteRect(node, "DesignedBoundingBox", DesignedBoundingBox);
      node.AddValue("ValidationResult", (int)ValidationResult);
      foreach (CheckBox checkBox in CheckBoxes)
      {
        checkBox.WriteValues(node.AddSubnode("CheckBox"));
      }
    }
  }

  public class CheckBoxes : List<CheckBox>
  {
  }

  /// <summary>
  /// The result of one checkbox.
  /// </summary>
  public class CheckBox : ISerialisable
  {
    public enum CheckBoxResult
    {
      Unknown,
      Checked,
      NotChecked,
      Invalid,
    }

    public string Name { get; set; } = "";
    public string Text { get; set; } = "";
    public Int32Rect BoundingBox { get; set; }
    public Int32Rect DesignedBoundingBox { get; set; }
    public CheckBoxResult Result { get; set; }
    public int PixelCount { get; set; }

    public void ReadValues(Node node)
    {
      string text;
      int value;
      Name = node.TryGetValue("Name", out text) ? text : "";
      Text = node.TryGetValue("Text", out text) ? text : "";
      BoundingBox = ReadRect(node, "BoundingBox");
      DesignedBoundingBox = ReadRect(node, "DesignedBoundingBox");
      Result = node.TryGetValue("Result", out value) ? (CheckBoxResult)value : CheckBoxResult.Unknown;
      PixelCount = node.TryGetValue("PixelCount", out value) ? value : 0;
    }

    public void WriteValues(Node node)
    {
      node.AddValue("Name", Name);
      node.AddValue("Text", Text);
      WriteRect(node, "BoundingBox", BoundingBox);
      WriteRect(node, "DesignedBoundingBox", DesignedBoundingBox);
      node.AddValue("Result", (int)Result);
      node.AddValue("PixelCount", PixelCount);
    }

    internal static Int32Rect ReadRect(Node node, string key)
    {
      int x, y, width, height;
      return node.TryGetValue(key, out x, out y, out width, out height) ? new Int32Rect(x, y, width, height) : Int32Rect.Empty;
    }

    internal static void WriteRect(Node node, string key, Int32Rect rect)
    {
      node.AddValue(key, rect.X, rect.Y, rect.Width, rect.Height);
    }
  }
}
