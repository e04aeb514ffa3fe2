/*
 * Draws a filled, outlined rectangle over the zone. The outline width and both colours are carried
 * with the base zone data through the copy constructor, CopyProperty, Read and Write. The colours
 * stay as hex strings until drawing, when FxPage.ParseColor reads them.
 */
using System;
using System.Xml;
using System.Windows.Media;

namespace PriroVex
{
    public class FxRect : FxZone
    {
        #region Field
        /// <summary>
        /// The default outline width is 1, and both colours default to eight-digit hex strings.
        /// </summary>
        int _thickness = 1;
        String _foreground = "FF000000";
        String _background = "00FFFFFF";
        #endregion //Field

        #region Property
        public int Thickness { get { return _thickness; } set { _thickness = value; } }
        public String Foreground { get { return _foreground; } set { _foreground = value; } }
        public String Background { get { return _background; } set { _background = value; } }
        #endregion //Property

        #region Constructor
        public FxRect()
        {
        }

        public FxRect(XmlReader xml)
            : base(xml)
        { }

        public FxRect(FxRect other) : base(other)
        {
            _thickness = other.Thickness;
            _foreground = other.Foreground;
            _background = other.Background;
        }
        #endregion //Constructor

        #region Method
        /// <summary>
        /// other must be an FxRect, because any other zone makes the as-cast null and the next line
        /// throw.
        /// </summary>
        public override void CopyProperty(FxZone other)
        {
            base.CopyProperty(other);
            FxRect Other = other as FxRect;
            _thickness = Other.Thickness;
            _foreground = Other.Foreground;
            _background = Other.Background;
        }

        public override void Read(XmlReader xml)
        {
            base.Read(xml);

            _foreground = xml.GetAttribute("foreground");
            _background = xml.GetAttribute("background");
            string thick = xml.GetAttribute("thickness");
            // Int32.Parse throws when the thickness attribute is missing or not an integer, and by
            // then the colours have already been replaced.
            _thickness = Int32.Parse(thick);
        }

        public override void Write(XmlWriter xml)
        {
            base.Write(xml);

            xml.WriteAttributeString("foreground", _foreground);
            xml.WriteAttributeString("background", _background);
            xml.WriteAttributeString("thickness", _thickness.ToString());
        }
        #endregion //Method

        #region DrawMethod
        protected override void Draw(DrawingContext dc)
        {
            System.Windows.Media.Pen pen = new System.Windows.Media.Pen();
            System.Windows.Media.Color foreColor = new System.Windows.Media.Color();
            System.Windows.Media.Color backColor = new System.Windows.Media.Color();
            FxPage.ParseColor(Foreground, out foreColor);
            FxPage.ParseColor(Background, out backColor);

            pen.Brush = new SolidColorBrush(foreColor);
            pen.Thickness = Thickness;

            // The rectangle spans the zone from its own origin and is turned by Angle before
            // conversion. It is then drawn with the back colour as fill and the pen as outline.
            System.Windows.Rect rect = new System.Windows.Rect(0, 0, Width, Height);
            rect = Rotate(rect, Angle);

            dc.DrawRectangle(new SolidColorBrush(backColor), pen, UnitConverter.CentiInchToWPFUnit(rect));
        }

        #endregion
    }
}
