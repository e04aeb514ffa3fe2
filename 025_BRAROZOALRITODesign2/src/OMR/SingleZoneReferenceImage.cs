/*
 * Holds a zone's reference image as a raw byte buffer with its pixel width and height and its X
 * and Y resolution; the bytes are not interpreted here. Copy creates a new instance with the same
 * values, and ReadValues and WriteValues move the five fields to and from a serializer Node under
 * fixed keys. Exceptions are traced with the class name and rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.Design2.OMR
{
  public class SingleZoneReferenceImage : ISerialisable
  {
    #region attributes

    /// <summary>
    /// Raw image bytes; the constructor starts it as an empty array.
    /// </summary>
    private byte[] _ImageBuffer;
    private double _XResolution;
    private double _YResolution;
    private int _Height;
    private int _Width;

    #endregion

    public SingleZoneReferenceImage()
    {
      this.ImageBuffer = new byte[0];
      this.XResolution = 0.0;
      this.YResolution = 0.0;
      this.Height = 0;
      this.Width = 0;
    }

    #region properties

    public byte[] ImageBuffer
    {
      get
      {
        return this._ImageBuffer;
      }
      set
      {
        this._ImageBuffer = value;
      }
    }	// property ImageBuffer

    public double XResolution
    {
      get
      {
        return this._XResolution;
      }
      set
      {
        this._XResolution = value;
      }
    }	// property XResolution

    public double YResolution
    {
      get
      {
        return this._YResolution;
      }
      set
      {
        this._YResolution = value;
      }
    }	// property YResolution

    public int Height
    {
      get
      {
        return this._Height;
      }
      set
      {
        this._Height = value;
      }
    }	// property Height

    public int Width
    {
      get
      {
        return this._Width;
      }
      set
      {
        this._Width = value;
      }
    }	// property Width
    #endregion

    #region class methods

		private void safeTrace(string source, string message)
		{
			System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.Design2.OMR::SingleZoneReferenceImage: " + source + ": " + message + Environment.NewLine);
		}

    /// <summary>
    /// Shallow copy: the numbers are copied by value, the buffer by reference.
    /// </summary>
    public SingleZoneReferenceImage Copy()
    {
      SingleZoneReferenceImage copiedObject = new SingleZoneReferenceImage();

      try
      {
        // safety
        if ( this == null )
        {
          return null;
        }

        // with copy
        copiedObject._ImageBuffer = this._ImageBuffer;
        copiedObject._XResolution = this._XResolution;
        copiedObject._YResolution = this._YResolution;
        copiedObject._Height = this._Height;
        copiedObject._Width = this._Width;
      }
      catch ( Exception e )
      {
        safeTrace(
          "Copy()",
          "exception occurs\r\n" + e.ToString()
          );
        throw;
      }

      return copiedObject;
    }

    /// <summary>
    /// Overwrites the fields straight from the node; each missing key resets its field instead of
    /// keeping the old value.
    /// </summary>
    public void ReadValues(Node node)
    {
      try
      {
        // ImageBuffer:
        if ( !node.TryGetValue("ImageBuffer", out this._ImageBuffer) )
        {
          // A missing key leaves null rather than the empty array the constructor sets, so readers
          // of ImageBuffer must allow both.
          this._ImageBuffer = null;
        }


        // XResolution:
        if ( !node.TryGetValue("XResolution", out this._XResolution) )
        {
          this._XResolution = 0.0;
        }


        // YResolution:
        if ( !node.TryGetValue("YResolution", out this._YResolution) )
        {
          this._YResolution = 0.0;
        }


        // Height:
        if ( !node.TryGetValue("Height", out this._Height) )
        {
          this._Height = 0;
        }


        // Width:
        if ( !node.TryGetValue("Width", out this._Width) )
        {
          this._Width = 0;
        }

      }
      catch ( Exception e )
      {
        safeTrace(
          "ReadValues(Node)", 
          "exception occurs\r\n" + e.ToString()
          );
        throw;
      }
    }

    /// <summary>
    /// Writes the same five keys that ReadValues reads, with the buffer as it stands.
    /// </summary>
    public void WriteValues(Node node)
    {
      try
      {
        // ImageBuffer:
        node.AddValue("ImageBuffer", this._ImageBuffer);


        // XResolution:
        node.AddValue("XResolution", this._XResolution);


        // YResolution:
        node.AddValue("YResolution", this._YResolution);


        // Height:
        node.AddValue("Height", this._Height);


        // Width:
        node.AddValue("Width", this._Width);
      }
      catch ( Exception e )
      {
        safeTrace(
          "WriteValues(Node)", 
          "exception occurs\r\n" + e.ToString()
          );
        throw;
      }
    }

    #endregion

  }  // class SingleZoneReferenceImage
}  // namespace BRAROZO.ALRITO.Design2.OMR
