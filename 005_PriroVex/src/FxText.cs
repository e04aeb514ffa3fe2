/*
 * Draws a text zone: a string expression is evaluated at draw time, and the result is centred in
 * the zone in the chosen font, size and colour. These values are carried through copying, Read and
 * Write, with the expression kept as a nested "Value" element rather than an attribute.
 * UpdateContext re-parses the expression.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml;

using IPSxCore.Expression;

namespace PriroVex
{
    public class FxText : FxZone
    {
        #region Field
        FontFamily _font = new FontFamily("Verdana");
        double[] _fontSizeSamples = new double[] { 8, 9, 10, 10.5, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        double _fontSize = 28;
        /// <summary>
        /// The default expression is a quoted literal, so it evaluates to the text between the
        /// quotes.
        /// </summary>
        StringExpression _value = new StringExpression("\"ABC\"");
        String _color = "FF000000";
        #endregion //Field

        #region Property
        public FontFamily Font { get { return _font; } set { _font = value; } }
        /// <summary>
        /// This is a fixed list of sizes in points, and FontSize is not limited to it.
        /// </summary>
        public double[] FontSizeSamples { get { return _fontSizeSamples; } }
        public double FontSize { get { return _fontSize; } set { _fontSize = value; } }
        public StringExpression Value { get { return _value; } set { _value = value; } }
        public String Color { get { return _color; } set { _color = value; } }
        #endregion //Property

        #region Constructor
        public FxText() { }

        public FxText(XmlReader xml) : base(xml) { }

        public FxText(FxText other) : base(other)
        {
            _font = other.Font;
            _fontSize = other.FontSize;
            // A new StringExpression is built from the expression text, so the copy and its source
            // do not share one expression object.
            _value = new StringExpression(other.Value.Expression);
            _color = other.Color;
        }
        #endregion //Constructor

        #region Method
        public override void CopyProperty(FxZone other)
        {
            base.CopyProperty(other);
            FxText Other = other as FxText;
            _font = Other.Font;
            _fontSize = Other.FontSize;
            _value = new StringExpression(Other.Value.Expression);
            _color = Other.Color;
        }

        public override void Read(XmlReader xml)
        {
            base.Read(xml);

            Color = xml.GetAttribute("color");
            Font = new FontFamily(xml.GetAttribute("font"));
            string fontSize = xml.GetAttribute("fontSize");
            _fontSize = Double.Parse(fontSize, CultureInfo.InvariantCulture);

            // The loop scans child nodes until the reader climbs back to this element's depth. For
            // a self-closing element, the first Read already lands at that depth and the loop is
            // skipped. The "Value" branch does not call Read, so it depends on the
            // StringExpression constructor moving the reader forward.
            int top = xml.Depth;
            xml.Read();
            while (xml.Depth > top)
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    if (xml.Name.Equals("Value"))
                    {
                        Value = new StringExpression(xml);
                    }
                    else if (xml.Depth > top)
                    {
                        xml.Read();
                    }
                }
                else if (xml.Depth > top)
                {
                    xml.Read();
                }
            }
        }

        public override void Write(XmlWriter xml)
        {
            base.Write(xml);

            xml.WriteAttributeString("color", _color);
            xml.WriteAttributeString("font", _font.ToString());
            xml.WriteAttributeString("fontSize", _fontSize.ToString(CultureInfo.InvariantCulture));
            _value.Write(xml, "Value");
        }

        public override void UpdateContext()
        {
            _value.Parse();
        }
        #endregion //Method

        #region DrawMethod
        protected override void Draw(DrawingContext dc)
        {
            Color foreColor = new Color();
            FxPage.ParseColor(Color, out foreColor);
            // FontSizeConverter turns points into device-independent pixels at 96/72, so the
            // default 28pt becomes about 37.33.
            double size = (double)((new FontSizeConverter()).ConvertFrom(null, CultureInfo.InvariantCulture, FontSize.ToString(CultureInfo.InvariantCulture) + "pt"));

            string formattedText = Evaluate(Value);
            // When evaluation fails, the raw expression text is drawn instead.
            if (Value.HasError)
            {
                formattedText = Value.Expression;
            }

            FormattedText ft = new FormattedText(
              formattedText,
              CultureInfo.GetCultureInfo("en-us"),
              FlowDirection.LeftToRight,
              new Typeface(Font, default(FontStyle), default(FontWeight), default(FontStretch)),
              size,
              new SolidColorBrush(foreColor));

            // Width and Height are taken as absolute values, so a zone with negative size still
            // centres the text.
            Point p = new Point((UnitConverter.CentiInchToWPFUnit(Math.Abs(Width)) - ft.Width) / 2, (UnitConverter.CentiInchToWPFUnit(Math.Abs(Height)) - ft.Height) / 2);

            dc.DrawText(ft, p);
        }
        #endregion //DrawMethod
    }
}
