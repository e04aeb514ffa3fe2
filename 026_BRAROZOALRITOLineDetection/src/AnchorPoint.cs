namespace BRAROZO.ALRITO.LineDetection
{
  /// <summary>
  /// This class defines an AnchorPoint
  /// </summary>
  public class AnchorPoint : ALRITO.Serializer.ISerialisable
  {
    #region internal (private) members

    AnchorPointDetection.AnchorPointType _AnchorPointType;
    bool _IsActive;
    int _ID;

    // this is update during Handle_BoundingBoxChanged
    System.Windows.Int32Rect _SurroundingBBox;

    Line _HorizontalLine;
    Line _VerticalLine;

    System.Windows.Point _ReferencePoint;

    // output file parameters
    string _Name;

    #endregion internal (private) members

    #region constructor
    /// <summary>
    /// Initializes and instance of the class AnchorPoint.
    /// </summary>
    public AnchorPoint()
    {
      // set standard values
      AnchorPointType = AnchorPointDetection.AnchorPointType.None;
      IsActive = false;
      ID = -1;

      // The properties subscribe on assignment, so both default lines already notify this anchor
      // point.
      HorizontalLine = new Line();
      HorizontalLine.BoundingBoxChanged += Handle_BoundingBoxChanged;
      VerticalLine = new Line();
      VerticalLine.BoundingBoxChanged += Handle_BoundingBoxChanged;

      // output file parameters
      Name = "";
    }
    #endregion constructor

    #region interface (public) members
    public AnchorPointDetection.AnchorPointType AnchorPointType
    {
      get
      {
        return _AnchorPointType;
      }
      set
      {
        _AnchorPointType = value;
      }
    }

    /// <summary>
    /// Defines if the AnchorPoint is set as active.
    /// </summary>
    public bool IsActive
    {
      get
      {
        return _IsActive;
      }
      set
      {
        _IsActive = value;
      }
    }

    /// <summary>
    /// Defines the ID of the AnchorPoint
    /// </summary>
    public int ID
    {
      get
      {
        return _ID;
      }
      set
      {
        _ID = value;
      }
    }

    /// <summary>
    /// Contains the box surrounding the horizontal and the vertical line.
    /// </summary>
    public System.Windows.Int32Rect SurroundingBBox
    {
      get
      {
        return _SurroundingBBox;
      }
      set
      {
        _SurroundingBBox = value;
      }
    }

    public Line HorizontalLine
    {
      get
      {
        return _HorizontalLine;
      }
      set
      {
        if (_HorizontalLine != value)
        {
          _HorizontalLine = value;
          // The line that is replaced keeps its subscription and can still trigger recalculation
          // here. If the same Line is assigned twice, the handler is not added twice, because of
          // the inequality check.
          _HorizontalLine.BoundingBoxChanged += Handle_BoundingBoxChanged;
          // Replacing a line recomputes the reference point and box at once, unless a line is
          // still empty.
          UpdateReferencePoint();
        }
      }
    }

    public Line VerticalLine
    {
      get
      {
        return _VerticalLine;
      }
      set
      {
        if (_VerticalLine != value)
        {
          _VerticalLine = value;
          _VerticalLine.BoundingBoxChanged += Handle_BoundingBoxChanged;
          UpdateReferencePoint();
        }
      }
    }

    /// <summary>
    /// Describes the middle point of the surrounding box spanned bi the vertical and the horizontal line.
    /// </summary>
    public System.Windows.Point ReferencePoint
    {
      get
      {
        return _ReferencePoint;
      }
      set
      {
        _ReferencePoint = value;
      }
    }

    public string Name
    {
      get
      {
        return _Name;
      }
      set
      {
        _Name = value;
      }
    }
    private void safeTrace(string source, string message)
    {
      System.Diagnostics.Trace.WriteLine("BRAROZO.ALRITO.LineDetection::AnchorPoint: " + source + ": " + message + System.Environment.NewLine);
    }
    #endregion interface (public) members

    #region event handling (public) members
    /// <summary>
    /// Defines the behavior in case the size or the outline of the surrounding box has changed.
    /// The update of the reference point and the surrounding box take place.
    /// </summary>
    /// <param name="sender"> System.Object</param>
    /// <param name="evt">System.EventArgs</param>
    private void Handle_BoundingBoxChanged(object sender, System.EventArgs evt)
    {
      try
      {
        UpdateReferencePoint();
      }
      catch (System.Exception e)
      {
        safeTrace("Handle_BoundingBoxChanged(object, EventArgs)", "exception occurs\r\n" + e.ToString());
        throw;
      }
    }
    #endregion event handling (public) members

    #region ISerialisable Members

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public AnchorPoint Copy()
    {
      AnchorPoint retValue = null;
      try
      {
        // The constructor subscribes the default lines; the copied lines replace them by field
        // and are subscribed here, so a later change to a copied line updates the copy's box and
        // reference point.
        retValue = new AnchorPoint();
        retValue._AnchorPointType = _AnchorPointType;
        retValue._IsActive = _IsActive;
        retValue._ID = _ID;
        retValue._SurroundingBBox = _SurroundingBBox;
        // Lines are copied deeply, unlike the shallow list copies.
        retValue._HorizontalLine = _HorizontalLine.Copy();
        retValue._HorizontalLine.BoundingBoxChanged += retValue.Handle_BoundingBoxChanged;
        retValue._VerticalLine = _VerticalLine.Copy();
        retValue._VerticalLine.BoundingBoxChanged += retValue.Handle_BoundingBoxChanged;
        retValue._ReferencePoint = _ReferencePoint;
        retValue._Name = _Name;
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
        int intValue;
        if (node.TryGetValue("AnchorPointType", out intValue) == false)
        {
          _AnchorPointType = AnchorPointDetection.AnchorPointType.None;
        }
        else
        {
          _AnchorPointType = (AnchorPointDetection.AnchorPointType)intValue;
        }
        if (node.TryGetValue("IsActive", out _IsActive) == false)
        {
          _IsActive = false;
        }
        if (node.TryGetValue("ID", out _ID) == false)
        {
          _ID = -1;
        }

        int pX, pY, pWidth, pHeight;
        // The box is stored as X, Y, Width, Height; a missing entry yields an empty box at the
        // origin.
        if (node.TryGetValue("SurroundingBBox", out pX, out pY, out pWidth, out pHeight) == false)
        {
          _SurroundingBBox = new System.Windows.Int32Rect(0, 0, 0, 0);
        }
        else
        {
          _SurroundingBBox = new System.Windows.Int32Rect(pX, pY, pWidth, pHeight);
        }
        ALRITO.Serializer.Node lineXNode, lineYNode;
        // The result of TryGetSubnode is ignored, so ReadValues is called on whatever node comes
        // back.
        node.TryGetSubnode("HorizontalLine", out lineXNode);
        // The lines are read through their fields, so no event fires. The box and reference point
        // come only from the stored entries and are not recomputed.
        _HorizontalLine.ReadValues(lineXNode);
        node.TryGetSubnode("VerticalLine", out lineYNode);
        _VerticalLine.ReadValues(lineYNode);
        if (node.TryGetValue("ReferencePoint", out pX, out pY, out pWidth, out pHeight) == false)
        {
          _ReferencePoint = new System.Windows.Point(0, 0);
        }
        else
        {
          // Only the first two integers are used; WriteValues stores the last two as 0.
          _ReferencePoint = new System.Windows.Point(pX, pY);
        }
        if (node.TryGetValue("Name", out _Name) == false)
        {
          _Name = "";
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
        int intValue = (int)_AnchorPointType;
        node.AddValue("AnchorPointType", intValue);
        node.AddValue("IsActive", _IsActive);
        node.AddValue("ID", _ID);
        node.AddValue("SurroundingBBox", _SurroundingBBox.X, _SurroundingBBox.Y, _SurroundingBBox.Width, _SurroundingBBox.Height);
        ALRITO.Serializer.Node lineXNode, lineYNode;
        lineXNode = node.AddSubnode("HorizontalLine");
        _HorizontalLine.WriteValues(lineXNode);
        lineYNode = node.AddSubnode("VerticalLine");
        _VerticalLine.WriteValues(lineYNode);
        // The reference point is truncated by the cast rather than rounded, unlike line end
        // points. UpdateReferencePoint always produces whole numbers through Floor, so nothing is
        // lost in that case.
        node.AddValue("ReferencePoint", (int)_ReferencePoint.X, (int)_ReferencePoint.Y, 0, 0);
        node.AddValue("Name", _Name);
      }
      catch (System.Exception e)
      {
        safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
        throw;
      }
    }

    #endregion ISerialisable Members

    #region private methods
    /// <summary>
    /// Updates the relative position or reference point as well as the surrounding box based on the 
    /// vertical and horizontal line.
    /// </summary>
    private void UpdateReferencePoint()
    {
      try
      {
        // at least one of the lines is not set (initial state)
        if (HorizontalLine.Width <= 0 || HorizontalLine.Height <= 0 || VerticalLine.Width <= 0 || VerticalLine.Height <= 0)
        {
          return;
        }

        System.Double xPos, yPos;
        int x, y, width, height;
        // Despite their names, leftMost is the smallest Y (the top edge) and rightMost the
        // smallest X (the left edge).
        int leftMost = System.Math.Min(HorizontalLine.Y, VerticalLine.Y);
        int rightMost = System.Math.Min(HorizontalLine.X, VerticalLine.X);
        int rightBorder = System.Math.Max(HorizontalLine.X + HorizontalLine.Width, VerticalLine.X + VerticalLine.Width);
        int lowerBorder = System.Math.Max(HorizontalLine.Y + HorizontalLine.Height, VerticalLine.Y + VerticalLine.Height);

        // The midpoint is rounded down. For example, left 10 and right 15 give 10 + 5/2.0 = 12.5,
        // which floors to 12.
        xPos = System.Math.Floor((rightMost + (rightBorder - rightMost) / 2.0));
        yPos = System.Math.Floor((leftMost + (lowerBorder - leftMost) / 2.0));

        // New Point(x,y) in WPF
        _ReferencePoint = new System.Windows.Point(xPos, yPos);
        x = rightMost;
        y = leftMost;
        // Example: a horizontal line at X=10 with Width=20 and a vertical line at X=18 with
        // Width=4 give x=10 and right border max(30, 22)=30, so width=20.
        width = rightBorder - rightMost;
        height = lowerBorder - leftMost;
        _SurroundingBBox = new System.Windows.Int32Rect(x, y, width, height);
      }
      catch (System.Exception e)
      {
        safeTrace("UpdateReferencePoint()", "exception occurs\r\n" + e.ToString());
        throw;
      }
    }
    #endregion private methods
  }

}
