#region using
using System.Linq;
#endregion using

namespace BRAROZO.ALRITO.LineDetection
{
  /// <summary>
  /// This class contains a list of AnchorPointCombinations
  /// </summary>
  public class AnchorPointCombinationList : System.Collections.Generic.List<AnchorPointList>, ALRITO.Serializer.ISerialisable
  {
    private void safeTrace(string source, string message)
    {
      System.Diagnostics.Trace.WriteLine("BRAROZO.ALRITO.LineDetection::AnchorPointCombinationList: " + source + ": " + message + System.Environment.NewLine);
    }
    #region ISerialisable Members

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public AnchorPointCombinationList Copy()
    {
      // This copy is shallow: the inner AnchorPointList objects are shared with the source, not
      // copied.
      AnchorPointCombinationList retValue = new AnchorPointCombinationList();
      try
      {
        foreach (AnchorPointList anchorPointList in this.ToList())
        {
          retValue.Add(anchorPointList);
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
        this.Clear();
        // The list is cleared first, so reading replaces the contents. Each "AnchorPointList"
        // subnode becomes one inner list, in index order.
        int anchorPointListCount = node.GetSubnodeCount("AnchorPointList");
        for (int i = 0; i < anchorPointListCount; i++)
        {
          ALRITO.Serializer.Node anchorPointListNode;
          // The result of TryGetSubnode is ignored, and the node it returns is passed straight to
          // ReadValues.
          node.TryGetSubnode("AnchorPointList", i, out anchorPointListNode);
          AnchorPointList anchorPointList = new AnchorPointList();
          anchorPointList.ReadValues(anchorPointListNode);
          Add(anchorPointList);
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
        ALRITO.Serializer.Node anchorPointListNode;
        foreach (AnchorPointList anchorPointList in this)
        {
          // Each inner list writes its anchor points under its own "AnchorPointList" subnode,
          // which keeps the nesting readable by ReadValues.
          anchorPointListNode = node.AddSubnode("AnchorPointList");
          anchorPointList.WriteValues(anchorPointListNode);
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
