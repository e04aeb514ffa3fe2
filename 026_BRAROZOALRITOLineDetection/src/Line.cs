#region using


#endregion using

namespace BRAROZO.ALRITO.LineDetection
{
  /// <summary>
  /// This class holds parameters and the position of lines
  /// </summary>
  public class Line : ALRITO.Serializer.ISerialisable
  {
    #region internal (private) members

    AnchorPointDetection.LineDirections _Direction;
    int _Height;
    int _Thickness;
    int _Width;
    int _X;
    int _Y;
    System.Windows.Point _EndPoint;
    System.Windows.Point _StartPoint;
    #endregion internal (private) members

    #region constructor
    /// <summary>
    /// The constructor of the Line class initializes the class variables with default values.
    /// </summary>
    public Line()
    {
      // Setting through the properties here raises no event, because no handler can be attached
      // before the constructor returns.
      Direction = AnchorPointDetection.LineDirections.undefined;
      X = 0;
      Y = 0;
      Width = 0;
      Height = 0;
      Thickness = 0;
      // New Point(x,y) in WPF
      StartPoint = new System.Windows.Point(-1, -1);
      // New Point(x,y) in WPF
      EndPoint = new System.Windows.Point(-1, -1);
    }
    #endregion constructor

    #region interface (public) members

    public AnchorPointDetection.LineDirections Direction
    {
      get
      {
        return _Direction;
      }
      set
      {
        _Direction = value;
      }
    }

    /// <summary>
    /// Height is measured in pixels along the y-axis of the image.
    /// </summary>
    public int Height
    {
      get
      {
        return _Height;
      }
      set
      {
        // The event fires only on a real change, so assigning the same value again does not cause
        // an anchor point to recompute.
        if (_Height != value)
        {
          _Height = value;
          // Checking the delegate for null first keeps the call from throwing when no handler is
          // attached.
          if (BoundingBoxChanged != null)
          {
            BoundingBoxChanged(this, new System.EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Thickness and Direction are not part of the bounding box, so changing them raises no
    /// BoundingBoxChanged.
    /// </summary>
    public int Thickness
    {
      get
      {
        return _Thickness;
      }
      set
      {
        _Thickness = value;
      }
    }

    /// <summary>
    /// Width is measured in pixels along the x-axis of the image.
    /// </summary>
    public int Width
    {
      get
      {
        return _Width;
      }
      set
      {
        if (_Width != value)
        {
          _Width = value;
          if (BoundingBoxChanged != null)
          {
            BoundingBoxChanged(this, new System.EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Defines the horizontal position of the line within the image.
    /// </summary>
    public int X
    {
      get
      {
        return _X;
      }
      set
      {
        if (_X != value)
        {
          _X = value;
          if (BoundingBoxChanged != null)
          {
            BoundingBoxChanged(this, new System.EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Defines the vertical position of the line within the image.
    /// </summary>
    public int Y
    {
      get
      {
        return _Y;
      }
      set
      {
        if (_Y != value)
        {
          _Y = value;
          if (BoundingBoxChanged != null)
          {
            BoundingBoxChanged(this, new System.EventArgs());
          }
        }
      }
    }
    public System.Windows.Point EndPoint
    {
      get
      {
        return _EndPoint;
      }
      set
      {
        _EndPoint = value;
      }
    }
    public System.Windows.Point StartPoint
    {
      get
      {
        return _StartPoint;
      }
      set
      {
        _StartPoint = value;
      }
    }
    private void safeTrace(string source, string message)
    {
      System.Diagnostics.Trace.WriteLine("BRAROZO.ALRITO.LineDetection::Line: " + source + ": " + message + System.Environment.NewLine);
    }
    #endregion interface (public) members

    #region event handling (public) members
    /// <summary>
    /// Defines an event that is raised every time the position, the width or the height of the line is changed
    /// </summary>
    public event System.EventHandler BoundingBoxChanged;
    #endregion event handling (public) members

    #region ISerialisable Members
    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public Line Copy()
    {
      // Copy writes the backing fields directly, so the copy raises no BoundingBoxChanged.
      // Handlers subscribed on this instance are not carried over.
      Line retValue = null;
      try
      {
        retValue = new Line();
        retValue._Direction = this._Direction;
        retValue._Height = this._Height;
        retValue._Thickness = this._Thickness;
        retValue._Width = this._Width;
        retValue._X = this.X;
        retValue._Y = this.Y;
        retValue._EndPoint = this._EndPoint;
        retValue._StartPoint = this._StartPoint;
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
        if (node.TryGetValue("Direction", out intValue) == false)
        {
          _Direction = AnchorPointDetection.LineDirections.undefined;
        }
        else
        {
          // The stored integer is cast without a range check, so a value outside the enum is kept
          // as it is.
          _Direction = (AnchorPointDetection.LineDirections)intValue ;
        }
        // HEIGHT and WIDTH are upper case in the node, unlike the other keys, and must match
        // WriteValues exactly.
        if (node.TryGetValue("HEIGHT", out _Height) == false)
        {
          _Height = 0;
        }
        if (node.TryGetValue("Thickness", out _Thickness) == false)
        {
          _Thickness = 0;
        }
        if (node.TryGetValue("WIDTH", out _Width) == false)
        {
          _Width = 0;
        }
        // Writing the fields directly means reading a node never raises BoundingBoxChanged. A
        // listening AnchorPoint therefore does not recompute its box from the new values.
        if (node.TryGetValue("X", out _X) == false)
        {
          _X = 0;
        }
        if (node.TryGetValue("Y", out _Y) == false)
        {
          _Y = 0;
        }

        // read endpoint
        int endPoint0, endPoint1, endPoint2, endPoint3;
        // Points are stored as four integers. Only the first two are used, and the last two are
        // written as 0.
        if (node.TryGetValue("EndPoint", out endPoint0, out  endPoint1, out  endPoint2, out endPoint3) == false)
        {
          _EndPoint = new System.Windows.Point(-1, -1);
        }
        else
        {
          // New Point(x,y) in WPF
          _EndPoint = new System.Windows.Point(endPoint0, endPoint1);
        }
        // read startpoint
        if (node.TryGetValue("StartPoint", out endPoint0, out   endPoint1, out   endPoint2, out  endPoint3) == false)
        {
          _StartPoint = new System.Windows.Point(-1, -1);
        }
        else
        {
          // New Point(x,y) in WPF
          _StartPoint = new System.Windows.Point(endPoint0, endPoint1);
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
        // The direction is stored as its underlying integer, so the order of the enum values is
        // part of the stored format.
        int valAsInt = (int)_Direction;
        node.AddValue("Direction", valAsInt);

        node.AddValue("HEIGHT", _Height);
        node.AddValue("Thickness", _Thickness);
        node.AddValue("WIDTH", _Width);
        node.AddValue("X", _X);
        node.AddValue("Y", _Y);

        // write endpoint
        node.AddValue("EndPoint", ((int)System.Math.Round(_EndPoint.X)), ((int)System.Math.Round(_EndPoint.Y)), 0, 0);

        // write startpoint
        node.AddValue("StartPoint", ((int)System.Math.Round(_StartPoint.X)), ((int)System.Math.Round(_StartPoint.Y)), 0, 0);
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
