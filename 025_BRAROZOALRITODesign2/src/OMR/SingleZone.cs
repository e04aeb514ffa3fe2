/*
 * Holds the data of one checkbox zone: its rectangle on the form, the rectangle of its enclosing
 * group zone and the position relative to that group, evaluation settings and outcome, a value,
 * names and a reference image. The absolute box and the group box are kept in step: setting
 * either, directly or through X, Y, Width or Height, recomputes the relative box unless the group
 * box is Int32Rect.Empty. Copy builds a separate instance field by field, while ReadValues and
 * WriteValues map every field to and from a serializer Node under matching keys, with the
 * reference image as a nested subnode. Exceptions in these three methods are traced with the class
 * name and rethrown.
 */
using System;

using BRAROZO.ALRITO.Serializer;
using System.Windows;

namespace BRAROZO.ALRITO.Design2.OMR
{
    public class SingleZone : ISerialisable
    {
        /// <summary>
        /// Persisted as its int value, so the member order fixes the numbers in saved data;
        /// ReadValues falls back to FitToBlackPixel when the key is missing.
        /// </summary>
        public enum BoxBehaviour { OriginalSize, FitToBlackPixel };
        /// <summary>
        /// Also persisted as an int by WriteValues, so reordering members would change the meaning
        /// of stored states; None is what both constructors and a missing key give.
        /// </summary>
        public enum EvaluationState { None, Checked, NotChecked, Denied, Canceled };

        #region attributes

        private bool _PerformNoiseRemoval;
        private BoxBehaviour _BoundingBoxBehaviour;
        private EvaluationState _IsChecked;
        private int _BlackPixelCountDuringEvaluation;
        /// <summary>
        /// Both thresholds start at 0 in both constructors and when their key is missing from the
        /// node.
        /// </summary>
        private int _ThresholdMaxPixel;
        private int _ThresholdMinPixel;
        private Int32Rect _BoundingBox;
        /// <summary>
        /// Stands on its own: no setter derives it from or feeds it into the other boxes.
        /// </summary>
        private Int32Rect _BoundingBoxInReferenceImage;
        /// <summary>
        /// Derived field with no public setter; it changes only in the BoundingBox and
        /// GroupZoneBoundingBox setters, in Copy and in ReadValues.
        /// </summary>
        private Int32Rect _BoundingBoxRelativeToGroupZone;
        /// <summary>
        /// A value equal to Int32Rect.Empty, all zeros, marks that no group box is known, and the
        /// setters then leave the relative box untouched.
        /// </summary>
        private Int32Rect _GroupZoneBoundingBox;
        /// <summary>
        /// Both constructors create an instance, and ReadValues and WriteValues call into it, so it
        /// must be non-null whenever they run.
        /// </summary>
        private SingleZoneReferenceImage _ReferenceImage;
        private string _CheckBoxValue;
        private string _GroupZoneName;
        private string _Name;
        private string _ReferenceImagePath;
       
        #endregion

        #region constructor
      
        /// <summary>
        /// Sets the same defaults as the other constructor but with empty names and zero-sized
        /// boxes.
        /// </summary>
        public SingleZone()
        {
          this.PerformNoiseRemoval = true;
          this.BoundingBoxBehaviour = BoxBehaviour.FitToBlackPixel;
          // With value list: OriginalSize, FitToBlackPixel,

          this.ReferenceImage = new SingleZoneReferenceImage();
          this.IsChecked = EvaluationState.None;
          // With value list: None, Checked, NotChecked, Denied, Canceled,

          this.BlackPixelCountDuringEvaluation = 0;
          this.ThresholdMaxPixel = 0;
          this.ThresholdMinPixel = 0;
          this.CheckBoxValue = String.Empty;
          this.GroupZoneName = String.Empty;
          this.Name = String.Empty;
          this.ReferenceImagePath = String.Empty;
          // The group box is still default, which equals Int32Rect.Empty, when BoundingBox is set,
          // so the relative box stays all zeros after this constructor.
          this.BoundingBox = new Int32Rect();
          this.GroupZoneBoundingBox = new Int32Rect();
        }

        /// <summary>
        /// Builds a zone at an absolute position inside a known group; the relative box comes out
        /// of the two rectangles.
        /// </summary>
        public SingleZone(string name, Int32Rect boundingBox, string groupZoneName, Int32Rect groupZoneBoundingBox)
        {
          this.PerformNoiseRemoval = true;
          this.BoundingBoxBehaviour = BoxBehaviour.FitToBlackPixel;
          // With value list: OriginalSize, FitToBlackPixel,

          this.ReferenceImage = new SingleZoneReferenceImage();
          this.IsChecked = EvaluationState.None;
          // With value list: None, Checked, NotChecked, Denied, Canceled,

          this.BlackPixelCountDuringEvaluation = 0;
          this.ThresholdMaxPixel = 0;
          this.ThresholdMinPixel = 0;
          this.CheckBoxValue = String.Empty;
          this.GroupZoneName = groupZoneName;
          this.Name = name;
          this.ReferenceImagePath = String.Empty;
          // BoundingBox is assigned while the group box is still Empty, so nothing is derived yet;
          // the next line's setter then computes the relative box. With boundingBox (120, 80, 30,
          // 30) and groupZoneBoundingBox (100, 50, 200, 300) the relative box becomes (20, 30, 30,
          // 30).
          this.BoundingBox = boundingBox;
          this.GroupZoneBoundingBox = groupZoneBoundingBox;
        }

        #endregion

        #region properties

        public bool PerformNoiseRemoval
        {
          get
          {
            return this._PerformNoiseRemoval;
          }
          set
          {
            this._PerformNoiseRemoval = value;
          }
        }	// property PerformNoiseRemoval

        public BoxBehaviour BoundingBoxBehaviour
        {
          get
          {
            return this._BoundingBoxBehaviour;
          }
          set
          {
            this._BoundingBoxBehaviour = value;
          }
        }	// property BoundingBoxBehaviour

        public EvaluationState IsChecked
        {
          get
          {
            return this._IsChecked;
          }
          set
          {
            this._IsChecked = value;
          }
        }	// property IsChecked

        public int BlackPixelCountDuringEvaluation
        {
          get
          {
            return this._BlackPixelCountDuringEvaluation;
          }
          set
          {
            this._BlackPixelCountDuringEvaluation = value;
          }
        }	// property BlackPixelCountDuringEvaluation

        public int Height
        {
          get
          {
            return this.BoundingBox.Height;
          }
          set
          {
				    // Int32Rect is a struct returned by value, so its Height cannot be set in
				    // place; a new rect goes through the BoundingBox setter, which also refreshes
				    // the relative box.
				    Int32Rect newBoundingBox = new Int32Rect(this._BoundingBox.X, this._BoundingBox.Y, this._BoundingBox.Width, value);
            this.BoundingBox = newBoundingBox;
          }
        }	// property Height

        public int ThresholdMaxPixel
        {
          get
          {
            return this._ThresholdMaxPixel;
          }
          set
          {
            this._ThresholdMaxPixel = value;
          }
        }	// property ThresholdMaxPixel

        public int ThresholdMinPixel
        {
          get
          {
            return this._ThresholdMinPixel;
          }
          set
          {
            this._ThresholdMinPixel = value;
          }
        }	// property ThresholdMinPixel

        public int Width
        {
          get
          {
            return this.BoundingBox.Width;
          }
          set
          {
				    // Same rebuild as in Height, keeping X, Y and Height.
				    Int32Rect newBoundingBox = new Int32Rect(this._BoundingBox.X, this._BoundingBox.Y, value, this._BoundingBox.Height);
            this.BoundingBox = newBoundingBox;
          }
        }	// property Width

        public int X
        {
          get
          {
            return this.BoundingBox.X;
          }
          set
          {
				    // Changing X moves the relative box too: with group X 100, setting X to 150
				    // gives relative X 50.
				    Int32Rect newBoundingBox = new Int32Rect(value, this._BoundingBox.Y, this._BoundingBox.Width, this._BoundingBox.Height);
            this.BoundingBox = newBoundingBox;
          }
        }	// property X

        public int Y
        {
          get
          {
            return this.BoundingBox.Y;
          }
          set
          {
				    // Same rebuild for Y; with group Y 50, setting Y to 70 gives relative Y 20.
				    Int32Rect newBoundingBox = new Int32Rect(this._BoundingBox.X, value, this._BoundingBox.Width, this._BoundingBox.Height);
            this.BoundingBox = newBoundingBox;
          }
        }	// property Y

        public Int32Rect BoundingBox
        {
          get
          {
            return this._BoundingBox;
          }
          set
          {
            // The absolute box is stored first, then the relative one is derived from it and the
            // stored group box.
            this._BoundingBox = value;

            // update relative box
            if ( this._GroupZoneBoundingBox != Int32Rect.Empty )
            {
              // Relative position is the difference of the two top-left corners and the size is
              // copied: box (120, 80, 30, 30) in group (100, 50, 200, 300) gives (20, 30, 30, 30).
              // A box left of or above the group gives negative offsets.
              int x = value.X - this._GroupZoneBoundingBox.X;
              int y = value.Y - this._GroupZoneBoundingBox.Y;
              this._BoundingBoxRelativeToGroupZone = new Int32Rect(x, y, value.Width, value.Height);
            }
          }
        }	// property BoundingBox

        public Int32Rect BoundingBoxInReferenceImage
        {
          get
          {
            return this._BoundingBoxInReferenceImage;
          }
          set
          {
            this._BoundingBoxInReferenceImage = value;
          }
        }	// property BoundingBoxInReferenceImage

        public Int32Rect BoundingBoxRelativeToGroupZone
        {
          get
          {
            return this._BoundingBoxRelativeToGroupZone;
          }
        }	// property BoundingBoxRelativeToGroupZone

        public Int32Rect GroupZoneBoundingBox
        {
          get
          {
            return this._GroupZoneBoundingBox;
          }
          set
          {
            // Recomputes the relative box from the current absolute box, so the two setters can be
            // called in either order and end with the same result once the group box is non-empty.
            this._GroupZoneBoundingBox = value;

            // update relative box
            if ( this._GroupZoneBoundingBox != Int32Rect.Empty )
            {
              int x = this._BoundingBox.X - value.X;
              int y = this._BoundingBox.Y - value.Y;
              this._BoundingBoxRelativeToGroupZone = new Int32Rect(x, y, this._BoundingBox.Width, this._BoundingBox.Height);
            }
          }
        }	// property GroupZoneBoundingBox

        public SingleZoneReferenceImage ReferenceImage
        {
          get
          {
            return this._ReferenceImage;
          }
          set
          {
            // Accepts null; Copy then carries the null over, while ReadValues and WriteValues
            // throw when they call into the image.
            this._ReferenceImage = value;
          }
        }	// property ReferenceImage

        public string CheckBoxValue
        {
          get
          {
            return this._CheckBoxValue;
          }
          set
          {
            // No checks here; the ValidationRule classes check the separator and the name rules.
            this._CheckBoxValue = value;
          }
        }	// property CheckBoxValue

        public string GroupZoneName
        {
          get
          {
            return this._GroupZoneName;
          }
          set
          {
            this._GroupZoneName = value;
          }
        }	// property GroupZoneName

        public string Name
        {
          get
          {
            return this._Name;
          }
          set
          {
            this._Name = value;
          }
        }	// property Name

        public string ReferenceImagePath
        {
          get
          {
            return this._ReferenceImagePath;
          }
          set
          {
            this._ReferenceImagePath = value;
          }
        }	// property ReferenceImagePath
        
        #endregion

        #region class methods

		    private void safeTrace(string source, string message)
		    {
			    // Writes one line to System.Diagnostics.Trace with the class name and the calling
			    // method; only the catch blocks below call it.
			    System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.Design2.OMR::SingleZone: " + source + ": " + message + Environment.NewLine);
		    }

      /// <summary>
      /// Returns a separate zone with equal values, writing fields directly so no setter recomputes
      /// the relative box; the copied relative box is exactly the source's.
      /// </summary>
      public SingleZone Copy()
      {
        // The reference image this constructor creates is replaced below by a copy of the source
        // image or by null.
        SingleZone copiedObject = new SingleZone();

        try
        {
          // safety
          if ( this == null )
          {
            return null;
          }

          // with copy
          copiedObject._PerformNoiseRemoval = this._PerformNoiseRemoval;
          copiedObject._BoundingBoxBehaviour = this._BoundingBoxBehaviour;
          copiedObject._IsChecked = this._IsChecked;
          copiedObject._BlackPixelCountDuringEvaluation = this._BlackPixelCountDuringEvaluation;
          copiedObject._ThresholdMaxPixel = this._ThresholdMaxPixel;
          copiedObject._ThresholdMinPixel = this._ThresholdMinPixel;
          // Int32Rect is a struct, so these assignments copy the rectangles; later changes on
          // either zone don't reach the other.
          copiedObject._BoundingBox = this._BoundingBox;
          copiedObject._BoundingBoxInReferenceImage = this._BoundingBoxInReferenceImage;
          copiedObject._BoundingBoxRelativeToGroupZone = this._BoundingBoxRelativeToGroupZone;
          copiedObject._GroupZoneBoundingBox = this._GroupZoneBoundingBox;
          // The nested image is duplicated through its own Copy, which keeps sharing the pixel
          // byte array with the source.
          if ( this._ReferenceImage != null )
          {
            copiedObject._ReferenceImage = this._ReferenceImage.Copy();
          }
          else
          {
            copiedObject._ReferenceImage = null;
          }
          // Strings are immutable in .NET, so sharing these references between the two zones is
          // enough.
          copiedObject._CheckBoxValue = this._CheckBoxValue;
          copiedObject._GroupZoneName = this._GroupZoneName;
          copiedObject._Name = this._Name;
          copiedObject._ReferenceImagePath = this._ReferenceImagePath;
        }
        catch ( Exception e )
        {
          safeTrace(
            "Copy()",
            "exception occurs\r\n" + e.ToString()
            );
          // throw; rethrows the same exception with its original stack trace after the trace line.
          throw;
        }

        return copiedObject;
      }

      /// <summary>
      /// Overwrites this zone from a node written by WriteValues, field by field and bypassing the
      /// setters, so the stored relative box is taken as read rather than recomputed. Every missing
      /// key falls back to a default.
      /// </summary>
      public void ReadValues(Node node)
      {
        int tmpInt;
        int tmpX;
        int tmpY;
        int tmpWidth;
        int tmpHeight;
        Node subnode;

        try
        {

          // PerformNoiseRemoval:
          if ( !node.TryGetValue("PerformNoiseRemoval", out this._PerformNoiseRemoval) )
          {
            // A missing key gives false here, whereas both constructors start with true.
            this._PerformNoiseRemoval = false;
          }


          // BoundingBoxBehaviour:
          if ( !node.TryGetValue("BoundingBoxBehaviour", out tmpInt) )
          {
            this._BoundingBoxBehaviour = BoxBehaviour.FitToBlackPixel;
          }
          else
          {
            // The cast accepts any int, so a stored number without a matching member becomes an
            // unnamed BoxBehaviour value without an error.
            this._BoundingBoxBehaviour = (BoxBehaviour)tmpInt;
          }


          // IsChecked:
          if ( !node.TryGetValue("IsChecked", out tmpInt) )
          {
            this._IsChecked = EvaluationState.None;
          }
          else
          {
            // Same cast as above; an unknown number is kept as an unnamed EvaluationState.
            this._IsChecked = (EvaluationState)tmpInt;
          }


          // BlackPixelCountDuringEvaluation:
          if ( !node.TryGetValue("BlackPixelCountDuringEvaluation", out this._BlackPixelCountDuringEvaluation) )
          {
            this._BlackPixelCountDuringEvaluation = 0;
          }


          // ThresholdMaxPixel:
          if ( !node.TryGetValue("ThresholdMaxPixel", out this._ThresholdMaxPixel) )
          {
            this._ThresholdMaxPixel = 0;
          }


          // ThresholdMinPixel:
          if ( !node.TryGetValue("ThresholdMinPixel", out this._ThresholdMinPixel) )
          {
            this._ThresholdMinPixel = 0;
          }


          // BoundingBox:
          if ( !node.TryGetValue("BoundingBox", out tmpX, out tmpY, out tmpWidth, out tmpHeight) )
          {
            this._BoundingBox = new Int32Rect(0, 0, 0, 0);
          }
          else
          {
            this._BoundingBox = new Int32Rect(tmpX, tmpY, tmpWidth, tmpHeight);
          }


          // BoundingBoxInReferenceImage:
          if ( !node.TryGetValue("BoundingBoxInReferenceImage", out tmpX, out tmpY, out tmpWidth, out tmpHeight) )
          {
            this._BoundingBoxInReferenceImage = new Int32Rect(0, 0, 0, 0);
          }
          else
          {
            this._BoundingBoxInReferenceImage = new Int32Rect(tmpX, tmpY, tmpWidth, tmpHeight);
          }


          // BoundingBoxRelativeToGroupZone:
          if ( !node.TryGetValue("BoundingBoxRelativeToGroupZone", out tmpX, out tmpY, out tmpWidth, out tmpHeight) )
          {
            this._BoundingBoxRelativeToGroupZone = new Int32Rect(0, 0, 0, 0);
          }
          else
          {
            this._BoundingBoxRelativeToGroupZone = new Int32Rect(tmpX, tmpY, tmpWidth, tmpHeight);
          }


          // GroupZoneBoundingBox:
          if ( !node.TryGetValue("GroupZoneBoundingBox", out tmpX, out tmpY, out tmpWidth, out tmpHeight) )
          {
            // A missing group box yields Int32Rect.Empty, so later changes of BoundingBox will not
            // update the relative box.
            this._GroupZoneBoundingBox = new Int32Rect(0, 0, 0, 0);
          }
          else
          {
            this._GroupZoneBoundingBox = new Int32Rect(tmpX, tmpY, tmpWidth, tmpHeight);
          }


          // ReferenceImage:
          node.TryGetSubnode("ReferenceImage", out subnode);
					this._ReferenceImage.ReadValues(subnode);


          // CheckBoxValue:
          if ( !node.TryGetValue("CheckBoxValue", out this._CheckBoxValue) )
          {
            this._CheckBoxValue = "";
          }


          // GroupZoneName:
          if ( !node.TryGetValue("GroupZoneName", out this._GroupZoneName) )
          {
            this._GroupZoneName = "";
          }


          // Name:
          if ( !node.TryGetValue("Name", out this._Name) )
          {
            this._Name = "";
          }


          // ReferenceImagePath:
          if ( !node.TryGetValue("ReferenceImagePath", out this._ReferenceImagePath) )
          {
            this._ReferenceImagePath = "";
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
      /// Writes every field under the key ReadValues looks up: enums as ints, rectangles as four
      /// ints and the reference image as a child node named ReferenceImage.
      /// </summary>
      public void WriteValues(Node node)
      {
        try
        {
          // PerformNoiseRemoval:
          node.AddValue("PerformNoiseRemoval", this._PerformNoiseRemoval);


          // BoundingBoxBehaviour:
          int tmpBoundingBoxBehaviour = (int)this._BoundingBoxBehaviour;
          node.AddValue("BoundingBoxBehaviour", tmpBoundingBoxBehaviour);


          // IsChecked:
          int tmpIsChecked = (int)this._IsChecked;
          node.AddValue("IsChecked", tmpIsChecked);


          // BlackPixelCountDuringEvaluation:
          node.AddValue("BlackPixelCountDuringEvaluation", this._BlackPixelCountDuringEvaluation);


          // ThresholdMaxPixel:
          node.AddValue("ThresholdMaxPixel", this._ThresholdMaxPixel);


          // ThresholdMinPixel:
          node.AddValue("ThresholdMinPixel", this._ThresholdMinPixel);


          // BoundingBox:
          node.AddValue("BoundingBox", this._BoundingBox.X, this._BoundingBox.Y, this._BoundingBox.Width, this._BoundingBox.Height);


          // BoundingBoxInReferenceImage:
          node.AddValue("BoundingBoxInReferenceImage", this._BoundingBoxInReferenceImage.X, this._BoundingBoxInReferenceImage.Y, this._BoundingBoxInReferenceImage.Width, this._BoundingBoxInReferenceImage.Height);


          // BoundingBoxRelativeToGroupZone:
          node.AddValue("BoundingBoxRelativeToGroupZone", this._BoundingBoxRelativeToGroupZone.X, this._BoundingBoxRelativeToGroupZone.Y, this._BoundingBoxRelativeToGroupZone.Width, this._BoundingBoxRelativeToGroupZone.Height);


          // GroupZoneBoundingBox:
          node.AddValue("GroupZoneBoundingBox", this._GroupZoneBoundingBox.X, this._GroupZoneBoundingBox.Y, this._GroupZoneBoundingBox.Width, this._GroupZoneBoundingBox.Height);


          // ReferenceImage:
          Node tmpReferenceImageNode = node.AddSubnode("ReferenceImage");
					this._ReferenceImage.WriteValues(tmpReferenceImageNode);
          

          // CheckBoxValue:
          node.AddValue("CheckBoxValue", this._CheckBoxValue);


          // GroupZoneName:
          node.AddValue("GroupZoneName", this._GroupZoneName);


          // Name:
          node.AddValue("Name", this._Name);


          // ReferenceImagePath:
          node.AddValue("ReferenceImagePath", this._ReferenceImagePath);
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

    }	// class SingleZone
}	// namespace BRAROZO.ALRITO.Design2.OMR
