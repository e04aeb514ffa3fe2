using System.Linq;

namespace BRAROZO.ALRITO.LineDetection
{
  /// <summary>
  /// This class contains a list of lines
  /// </summary>
  public class LineList : System.Collections.Generic.List<Line>, ALRITO.Serializer.ISerialisable
  {
    private void safeTrace(string source, string message)
    {
      System.Diagnostics.Trace.WriteLine("BRAROZO.ALRITO.LineDetection::LineList: " + source + ": " + message + System.Environment.NewLine);
    }
    #region ISerialisable Members

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public LineList Copy()
    {
      // This copy is shallow: the new list holds the same Line instances, so editing a line
      // through either list changes both.
      LineList retValue = new LineList();
      try
      {
        // ToList takes a snapshot, so the loop does not run over this list while it is being read.
        foreach (Line line in this.ToList())
        {
          retValue.Add(line);
        }
      }
      catch (System.Exception e)
      {
        safeTrace("Copy()", "exception occurs\r\n" + e.ToString());
        throw;
      }
      return retValue;
    }

    /// <summary>
    /// Reads values from a serialization node.
    /// </summary>
    /// <param name="node">The node to read the values from.</param>
    public void ReadValues(ALRITO.Serializer.Node node)
    {
      try
      {
        // Reading replaces the contents rather than appending; with no "Line" subnodes the list
        // ends up empty.
        this.Clear();
        int lineCount = node.GetSubnodeCount("Line");
        for (int i = 0; i < lineCount; i++)
        {
          ALRITO.Serializer.Node lineNode;
          // The result of TryGetSubnode is ignored. Line.ReadValues receives whatever lineNode is
          // set to, even when the lookup fails.
          node.TryGetSubnode("Line", i, out lineNode);
          Line line = new Line();
          line.ReadValues(lineNode);
          Add(line);
        }
      }
      catch (System.Exception e)
      {
        safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
        throw;
      }
    }

    /// <summary>
    /// Writes values into a serialization node.
    /// </summary>
    /// <param name="node">The node to write the values into.</param>
    public void WriteValues(ALRITO.Serializer.Node node)
    {
      try
      {
        ALRITO.Serializer.Node lineNode;
        foreach (Line line in this)
        {
          // Each line gets its own "Line" subnode, in list order, which ReadValues reads back by
          // index.
          lineNode = node.AddSubnode("Line");
          line.WriteValues(lineNode);
        }
      }
      catch (System.Exception e)
      {
        safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
        throw;
      }
    }

    #endregion ISerialisable Members
  }
}
