using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml;

using IPSxCore;
using IPSxCore.Expression;

namespace PriroVex
{
    /// <summary>
    /// Provides a base class for a zone on a PF Custom Form.
    /// </summary>
    public class FxZone
    {
        #region Selected Expression : Code = FxZone

        /// <summary>
        /// Rotates the zone by an angle, point of reference is relative to the center of the zone.
        /// </summary>
        /// <param name="angle">The angle of rotation in degrees.</param>
        public void Rotate(double angle)
        {
            // The rotation runs on a copy of the bounds so the fields are only overwritten once
            // the new bounding box has been computed from the old values.
            System.Windows.Rect rect = new System.Windows.Rect(Left, Top, Width, Height);
            // The result is the axis-aligned bounding box of the rotated rect, turned about its
            // own centre. For a 90 degree turn of Left 10, Top 10, 250 x 100, the centre stays at
            // (135, 60), width and height swap to 100 x 250, and the box lands at Left 85, Top
            // -65.
            rect = Rotate(rect, angle);
            Top = rect.Top;
            Left = rect.Left;
            Width = rect.Width;
            Height = rect.Height;

            // This goes through the Angle setter, so the total wraps with C#'s remainder and keeps
            // its sign. For example, 270 + 180 stores 90, and -90 stays -90.
            Angle += angle;

            // Also rotate minimum size
            System.Windows.Rect rectMinimumSize = new System.Windows.Rect(MinimumSize);
            // The minimum size is turned too, so that after a 90 degree step it swaps its width
            // and height along with the zone. Only the size is kept; the rect's offset from the
            // origin is discarded.
            MinimumSize = Rotate(rectMinimumSize, angle).Size;
        }

        /// <summary>
        /// Performs a rotate-transform on a Rect.
        /// </summary>
        /// <param name="r">Rectangle</param>
        /// <param name="angle">The angle of rotation in degrees.</param>
        protected static System.Windows.Rect Rotate(System.Windows.Rect r, double angle)
        {
            // A fresh Matrix is the identity, so the only transform applied is the rotation below.
            System.Windows.Media.Matrix m = new System.Windows.Media.Matrix();
            // The pivot is the rect's own centre, so the centre point comes out unchanged.
            m.RotateAt(angle, r.Left + r.Width / 2, r.Top + r.Height / 2);
            // Rect.Transform replaces the rect with the axis-aligned bounds of its transformed
            // corners. Any angle that is not a multiple of 90 degrees therefore grows the box.
            r.Transform(m);
            return r;
        }

        #endregion

        #region Selected Expression : Code = FxZone

        /// <summary>
        /// Align left of list of zones to reference zone
        /// </summary>
        /// <param name="zones">List of zones to align</param>
        static public void AlignLeft(List<FxZone> zones)
        {
            // Index 0 is the reference zone and is never moved. A list with zero or one zones
            // leaves everything unchanged.
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Left = zones[0].Left;
        }

        /// <summary>
        /// Align right of list of zones to reference zone
        /// </summary>
        /// <param name="zones">List of zones to align</param>
        static public void AlignRight(List<FxZone> zones)
        {
            // The Right setter moves Left and keeps Width, so each zone keeps its size while its
            // right edge matches the reference.
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Right = zones[0].Right;
        }

        /// <summary>
        /// Align Center of list of zones to reference zone
        /// </summary>
        /// <param name="zones">List of zones to align</param>
        static public void AlignCenter(List<FxZone> zones)
        {
            // Center keeps each zone's width and shifts only Left, so that the horizontal centres
            // coincide.
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Center = zones[0].Center;
        }

        /// <summary>
        /// Align top of list of zones to reference zone
        /// </summary>
        /// <param name="zones">List of zones to align</param>
        static public void AlignTop(List<FxZone> zones)
        {
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Top = zones[0].Top;
        }

        /// <summary>
        /// Align the bottom of the zones to the reference zone
        /// </summary>
        /// <param name="zones">The zones to align</param>
        static public void AlignBottom(List<FxZone> zones)
        {
            // The Bottom setter moves Top and keeps Height.
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Bottom = zones[0].Bottom;
        }

        /// <summary>
        /// Align middle of list of zones to reference zone.
        /// </summary>
        /// <param name="zones">List of zones to align. First item is the reference zone.</param>
        static public void AlignMiddle(List<FxZone> zones)
        {
            // Middle moves Top only, so that the vertical centres coincide and the heights stay as
            // they were.
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Middle = zones[0].Middle;
        }

        /// <summary>
        /// Adjust same width of list of zones based on reference zone
        /// </summary>
        /// <param name="zones">List of zones</param>
        static public void AdjustSameWidth(List<FxZone> zones)
        {
            // Only the width changes; Left stays where it was, so the right edges can end up at
            // different places.
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Width = zones[0].Width;
        }

        /// <summary>
        /// Adjust same height of list of zones based on reference zone
        /// </summary>
        /// <param name="zones">List of zones</param>
        static public void AdjustSameHeight(List<FxZone> zones)
        {
            for (int ii = 1; ii < zones.Count; ++ii)
                zones[ii].Height = zones[0].Height;
        }

        /// <summary>
        /// Distributes zones evenly horizontally, first and last zone remain the same.
        /// </summary>
        /// <param name="zones">List of zones, min 3</param>
        static public void DistributeHorizontally(List<FxZone> zones)
        {
            // The zones are ordered by their right edge, so index 0 is the leftmost and the last
            // index is the rightmost. The caller's list is reordered in place.
            FxZoneCompararer<FxZone> comparer = new FxZoneCompararer<FxZone>() { CompareAxis = FxZoneCompareAxis.Horizontal };
            zones.Sort(comparer);
            int count = zones.Count;
            // Only the inner zones count toward the total. The first and last zones act as fixed
            // anchors.
            double widthTotal = 0.0;
            for (int index = 1; index <= count - 2; index++)
            {
                widthTotal += zones[index].Width;
            }
            // This is the free space between the anchors, split into count - 1 equal gaps. For
            // example, first Right = 100, last Left = 400 and two inner zones 50 wide give (300 -
            // 100) / 3 = 66.67. The gap goes negative when the inner zones do not fit between the
            // anchors.
            double gap = ((zones[count - 1].Left - zones[0].Right) - widthTotal) / (count - 1);
            for (int index = 1; index <= count - 2; index++)
            {
                // Each zone is placed after the one before it has already been moved, so this loop
                // has to run from left to right.
                zones[index].Left = zones[index - 1].Right + gap;
            }
        }

        /// <summary>
        /// Distributes zones evenly vertically, first and last zone remain the same.
        /// </summary>
        /// <param name="zones">List of zones, min 3</param>
        static public void DistributeVertically(List<FxZone> zones)
        {
            // The zones are ordered by their bottom edge, so index 0 is the topmost anchor and the
            // last index is the bottommost. The list is reordered in place.
            FxZoneCompararer<FxZone> comparer = new FxZoneCompararer<FxZone>() { CompareAxis = FxZoneCompareAxis.Vertical };
            zones.Sort(comparer);
            int count = zones.Count;
            double heightTotal = 0.0;
            for (int index = 1; index <= count - 2; index++)
            {
                heightTotal += zones[index].Height;
            }
            // This is the free vertical space between the anchors, divided into count - 1 equal
            // gaps. For example, first Bottom = 50, last Top = 350 and one inner zone 60 high give
            // (300 - 60) / 2 = 120.
            double gap = ((zones[count - 1].Top - zones[0].Bottom) - heightTotal) / (count - 1);
            for (int index = 1; index <= count - 2; index++)
            {
                // This depends on the previous zone's Bottom already being updated, so the order
                // must stay top to bottom.
                zones[index].Top = zones[index - 1].Bottom + gap;
            }
        }

        #endregion

        #region Selected Expression : Code = FxZone : Properties

        /// <summary>
        /// Provides the Top position of the zone.
        /// </summary>
        public double Top
        {
            get { return _top; }
            // There is no check here, so width, height and position may be negative while a resize
            // is in progress. Normalize fixes the sign afterwards.
            set { _top = value; }
        }

        /// <summary>
        /// Provides the Left position of the zone.
        /// </summary>
        public double Left
        {
            get { return _left; }
            set { _left = value; }
        }

        /// <summary>
        /// Provides the width of the zone.
        /// </summary>
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Provides the height of the zone.
        /// </summary>
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Provides the minimum size that the zone may be in editor control.
        /// </summary>
        public Size MinimumSize
        {
            get { return _minimumSize; }
            // Only this class and derived zones may set it. Rotate swaps it together with the
            // zone's size.
            protected set { _minimumSize = value; }
        }

        /// <summary>
        /// Provides the bottom coordinate for the zone (top + height).
        /// </summary>
        public double Bottom
        {
            get { return _top + _height; }
            // Setting Bottom moves the zone and keeps its height.
            set { _top = value - _height; }
        }

        /// <summary>
        /// Provides the vertical middle coordinate for the zone (top + height/2).
        /// </summary>
        public double Middle
        {
            get { return _top + _height / 2; }
            // Setting Middle moves Top by half the height; the size is not changed.
            set { _top = value - _height / 2; }
        }

        /// <summary>
        /// Provides the right coordinate for the zone (left + width).
        /// </summary>
        public double Right
        {
            get { return _left + _width; }
            // Setting Right moves Left and keeps the width.
            set { _left = value - _width; }
        }

        /// <summary>
        /// Provides the horizontal center coordinate for the zone (left + width/2).
        /// </summary>
        public double Center
        {
            get { return _left + _width / 2; }
            // Setting Center moves Left by half the width and keeps the width.
            set { _left = value - _width / 2; }
        }

        /// <summary>
        /// Provides the angle of the zone for the zone (in degrees).
        /// </summary>
        public double Angle
        {
            get { return _angle; }
            // The remainder keeps the sign of the value, so the stored angle lies strictly between
            // -360 and 360. For example, 450 becomes 90 and -450 becomes -90.
            set { _angle = value % 360; }
        }

        #endregion

        #region Selected Expression : Code = FxZone : Fields
        /// <summary>
        /// These are the defaults for a zone made with the parameterless constructor. They are
        /// replaced entirely by Read or CopyProperty.
        /// </summary>
        double _top = 10;
        double _left = 10;
        double _width = 250;
        double _height = 100;
        double _angle = 0.0;
        Size _minimumSize = new Size(5, 5);

        #endregion

        #region Selected Expression : Code = FxZone : Constructor
        /// <summary>
        /// Initializes an instance of the <see cref="FxZone"/> class.
        /// </summary>
        public FxZone()
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FxZone"/> class from xml.
        /// </summary>
        /// <param name="xml">XmlReader to read from.</param>
        public FxZone(XmlReader xml)
        {
            // Read parses every attribute it needs, so a missing or malformed attribute makes the
            // constructor throw.
            this.Read(xml);
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FxZone"/> class from another FxZone
        /// </summary>
        /// <param name="other">Instance of FxZone to copy from.</param>
        public FxZone(FxZone other)
        {
            this.CopyProperty(other);
        }

        /// <summary>
        /// Copies the property of other zone to this zone
        /// </summary>
        /// <param name="other">FxZone of which the properties will be copied from</param>
        public virtual void CopyProperty(FxZone other)
        {
            // The fields are assigned directly, so the Angle wrap is not reapplied. The source
            // value is already wrapped, unless it came from Read.
            this._top = other.Top;
            this._left = other.Left;
            this._width = other.Width;
            this._height = other.Height;
            this._angle = other.Angle;
            this._minimumSize = other.MinimumSize;
        }

        public static FxZone Clone(FxZone other)
        {
            // The first matching type wins. Any other zone type, including a plain FxZone, returns
            // null, so callers have to handle null.
            if (other is FxRect)
                return new FxRect(other as FxRect);
            else if (other is FxText)
                return new FxText(other as FxText);
            else if (other is FxBarcode)
                return new FxBarcode(other as FxBarcode);
            else if (other is FxImage)
                return new FxImage(other as FxImage);
            else if (other is FxPatchcode)
                return new FxPatchcode(other as FxPatchcode);

            return null;
        }

        #endregion

        #region Selected Expression : Code = FxZone : Methods : Read/Write

        /// <summary>
        /// Read zone info from xml
        /// </summary>
        /// <param name="xml">XmlReader where info is written to</param>
        public virtual void Read(XmlReader xml)
        {
            // Numbers are parsed with the invariant culture so that a file saved under one locale
            // loads under another, for example with "." as the decimal separator.
            string str = null;

            str = xml.GetAttribute("top");
            this._top = double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);

            str = xml.GetAttribute("left");
            this._left = double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);

            str = xml.GetAttribute("width");
            this._width = double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);

            str = xml.GetAttribute("height");
            this._height = double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);

            str = xml.GetAttribute("angle");
            // The angle is stored as read, without the % 360 wrap that the Angle setter applies.
            this._angle = double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);

            str = xml.GetAttribute("minimumSize");
            // This parses the invariant-culture text that Write produces for the size.
            this._minimumSize = Size.Parse(str);
        }

        /// <summary>
        /// Write zone info into xml
        /// </summary>
        /// <param name="xml">XmlWriter where info is written into</param>
        public virtual void Write(XmlWriter xml)
        {
            // The invariant culture keeps the decimal separator stable across locales, matching
            // what Read expects.
            xml.WriteAttributeString("top", this._top.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xml.WriteAttributeString("left", this._left.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xml.WriteAttributeString("width", this._width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xml.WriteAttributeString("height", this._height.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xml.WriteAttributeString("angle", this._angle.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Size with the invariant culture writes the text that Size.Parse in Read accepts.
            xml.WriteAttributeString("minimumSize", this._minimumSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        #endregion

        #region Selected Expression : Code = FxZone : Methods : Misc.

        /// <summary>
        /// Updates the Context of the zone. This updates the necessary libraries.
        /// </summary>
        public virtual void UpdateContext()
        {
        }

        #endregion

        #region Selected Expression : Code = FxZone : Methods : Misc.

        /// <summary>
        /// Normalizes the zone's position so that the height and width is always positive. Useful when resizing the zone.
        /// </summary>
        public void Normalize()
        {
            // This flips each axis independently; a non-negative size leaves that axis untouched.
            Normalize(ref this._top, ref this._height);
            Normalize(ref this._left, ref this._width);
        }

        /// <summary>
        /// Provides the normalized rect of the zone.
        /// </summary>
        public Rect NormalizedRect
        {
            // This works on copies so that reading the rect never changes the zone itself.
            get
            {
                // Need synchronized local variables because using WPF's Rect.Normalize() also places an assertion for width and height being >= 0.
                double positionTop = this._top;
                // Each normalised position is paired with its matching size before the Rect is
                // built. A Rect cannot take a negative size.
                double positionLeft = this._left;
                double width = this._width;
                double height = this._height;
                Normalize(ref positionTop, ref height);
                Normalize(ref positionLeft, ref width);

                // Both sizes are non-negative at this point, so constructing the Rect cannot fail.
                return new Rect(positionLeft, positionTop, width, height);
            }
        }

        /// <summary>
        /// Normalizes the position and size of the zone.
        /// </summary>
        /// <param name="position">The top or left position of the zone.</param>
        /// <param name="size">The height of width of the zone.</param>
        private static void Normalize(ref double position, ref double size)
        {
            // A size of zero counts as already normalised.
            if (size < 0)
            {
                // This moves the origin to the other end. For example, top 50 with height -20
                // becomes top 30 with height 20, which covers the same span.
                position += size;
                size = -size;
            }
        }

        /// <summary>
        /// Translate the position of the zone by a specified vector.
        /// </summary>
        /// <param name="offsetX">X offset in WPF units.</param>
        /// <param name="offsetY">Y offset in WPF units.</param>
        public void Translate(double offsetX, double offsetY)
        {
            // This goes through the public setters, so it shifts the zone without changing its
            // size.
            this.Left += offsetX;
            this.Top += offsetY;
        }

        #endregion

        #region Selected Expression : Code = FxZone : Methods : Rendering

        /// <summary>
        /// Draws the content of zone
        /// </summary>
        /// <param name="dc">DrawingContext of a visual object</param>
        protected virtual void Draw(DrawingContext dc)
        {
        }

        /// <summary>
        /// Draws the zone to the specified DrawingContext
        /// </summary>
        /// <param name="dc">DrawingContext to draw on.</param>
        public void Render(DrawingContext dc)
        {
            // Render zone angle based on center
            dc.PushTransform(new RotateTransform(this._angle, UnitConverter.CentiInchToWPFUnit(this.Width) / 2, UnitConverter.CentiInchToWPFUnit(this.Height) / 2));
            // Draw runs inside the rotation, so subclasses draw in unrotated zone-local
            // coordinates. Width and Height are in centi-inches and are converted to WPF units for
            // the pivot.
            this.Draw(dc);
            // This pops the rotation pushed above. It must pair with that push, or the transforms
            // of later drawing would stack up.
            dc.Pop();
        }

        #endregion

        #region Selected Expression : Code = FxZone : Methods : Deletion

        /// <summary>
        /// Performs dispose of zone when it is deleted
        /// </summary>
        public virtual void Delete()
        {
        }

        #endregion

        /// <summary>
        /// This returns the evaluated text of the expression against the current form's variables.
        /// </summary>
        protected static string Evaluate(ExpressionBase expression)
        {
            // The raw expression text is the fallback value when evaluation throws.
            string result = expression.Expression;
            try
            {
                // The cast requires the evaluation result to be a string; any other type throws
                // and falls back to the raw text.
                result = (string)expression.Evaluate(FxForm.Current.VariableDictionary, false);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so a bad expression never stops rendering.
                IPSxCore.Log.TraceException(e);
            }
            return result;
        }
    }

    /// <summary>
    /// Compares zones by their right edge or by their bottom edge.
    /// </summary>
    /// <typeparam name="T">Type of zone to compare.</typeparam>
    public class FxZoneCompararer<T> : IComparer<T> where T : FxZone
    {
        /// <summary>
        /// Provides the axis along which the zones are compared.
        /// </summary>
        public FxZoneCompareAxis CompareAxis { get; set; }

        /// <summary>
        /// Initializes an instance of the <see cref="FxZoneCompararer{T}"/> class.
        /// </summary>
        public FxZoneCompararer()
        {
        }

        /// <summary>
        /// Compares two zones by their far edge along the compare axis.
        /// </summary>
        /// <param name="x">First zone</param>
        /// <param name="y">Second zone</param>
        public int Compare(T x, T y)
        {
            double edgeX, edgeY;
            // The comparison uses the far edge (Right or Bottom), not Left or Top.
            switch (CompareAxis)
            {
                case FxZoneCompareAxis.Horizontal:
                    edgeX = x.Left + x.Width;
                    edgeY = y.Left + y.Width;
                    break;
                case FxZoneCompareAxis.Vertical:
                    edgeX = x.Top + x.Height;
                    edgeY = y.Top + y.Height;
                    break;
                default:
                    // Any axis value other than Horizontal or Vertical is rejected.
                    throw new IndexOutOfRangeException();
            }

            if (edgeX < edgeY)
                return -1;
            if (edgeX > edgeY)
                return 1;
            // Equal edges compare as 0. List.Sort is not stable, so such zones may come out in
            // either order.
            return 0;
        }
    }

}
