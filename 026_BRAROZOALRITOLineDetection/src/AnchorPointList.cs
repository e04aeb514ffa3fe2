using System.Linq;

namespace BRAROZO.ALRITO.LineDetection
{
  /// <summary>
  /// This class contains a list of AnchorPoints
  /// </summary>
  public class AnchorPointList : System.Collections.Generic.List<AnchorPoint>, ALRITO.Serializer.ISerialisable
  {
    private void safeTrace(string source, string message)
    {
      System.Diagnostics.Trace.WriteLine("BRAROZO.ALRITO.LineDetection::AnchorPointList: " + source + ": " + message + System.Environment.NewLine);
    }
    /// <summary>
    /// Provides quick access via the AnchorPoint's name.
    /// </summary>
    /// <param name="anchorPointName">The name of an AnchorPoint</param>
    /// <returns>An element in the list.</returns>
    public AnchorPoint this[string anchorPointName]
    {
      get
      {
        return GetItemByName(anchorPointName);
      }
    }

    #region ISerialisable Members

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public AnchorPointList Copy()
    {
      // This copy is shallow: the same AnchorPoint instances are shared with the source list.
      AnchorPointList retValue = new AnchorPointList();
      try
      {
        foreach (AnchorPoint anchorPoint in this.ToList())
        {
          retValue.Add(anchorPoint);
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
        // The list is cleared first, so reading always replaces the contents; with no subnodes it
        // ends up empty.
        int anchorPointCount = node.GetSubnodeCount("AnchorPoint");
        for (int i = 0; i < anchorPointCount; i++)
        {
          ALRITO.Serializer.Node anchorPointNode;
          // The result of TryGetSubnode is ignored; the node it returns is passed straight to
          // ReadValues.
          node.TryGetSubnode("AnchorPoint", i, out anchorPointNode);
          AnchorPoint anchorPoint = new AnchorPoint();
          anchorPoint.ReadValues(anchorPointNode);
          Add(anchorPoint);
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
        ALRITO.Serializer.Node anchorPointNode;
        foreach (AnchorPoint anchorPoint in this)
        {
          // One "AnchorPoint" subnode per entry, in list order, matching the indexed read.
          anchorPointNode = node.AddSubnode("AnchorPoint");
          anchorPoint.WriteValues(anchorPointNode);
        }
      }
      catch (System.Exception e)
      {
        safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
        throw;
      }
    }

    #endregion ISerialisable Members

    /// <summary>
    /// Returns an element in the list.
    /// </summary>
    /// <param name="anchorPointName">The name of an AnchorPoint</param>
    /// <returns>An element in the list.</returns>
    private AnchorPoint GetItemByName(string anchorPointName)
    {
      AnchorPoint retValue = null;
      try
      {
        // A null name returns null right away. An empty name can still match an anchor point whose
        // Name is empty, which is the constructor's default.
        if (anchorPointName == null)
        {
          return null;
        }
        // The first anchor point with a matching name is returned, so with duplicate names the
        // later ones are never found. When nothing matches, the result is null rather than an
        // exception.
        for(int i = 0; i < Count; i++)
        {
          // This uses the default string equality: ordinal and case-sensitive.
          if(this[i].Name == anchorPointName)
          {
            retValue = this[i];
            break;
          }
        }
      }
      catch (System.Exception e)
      {
        safeTrace("GetItemByName(string)", "exception occurs\r\n" + e.ToString());
        throw;
      }
      return retValue;
    }
  }
}
