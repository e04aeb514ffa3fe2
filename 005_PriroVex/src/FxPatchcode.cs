/*
 * Draws a four-bar patch code in a zone. The 4-bit pattern for _type becomes stacked bars in
 * CreatePatternRect, and Draw paints them through a brush onto a band that is centred in the zone
 * and turned by Angle. The type is carried by copying and by the "type" XML attribute alongside
 * the base zone data. Samples is one shared enumerable of every PatchType value.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Xml;

namespace PriroVex
{
    public class FxPatchcode : FxZone
    {
        #region Const
        /// <summary>
        /// Bar heights and band lengths are in the units UnitConverter.CentiInchToWPFUnit converts
        /// from. A wide bar plus its gap steps 28, and a narrow bar plus its gap steps 16.
        /// </summary>
        const double _widebarThickness = 20;
        const double _narrowbarThickness = 8;
        const double _verticalLineLength = 827;
        const double _horizontalLineLength = 500;
        #endregion

        #region Field
        private PatchType _type;
        private static PatchTypeEnumerable _samples = new PatchTypeEnumerable();
        #endregion //Field

        #region Property
        public PatchType Type { get { return _type; } set { _type = value; } }
        public static PatchTypeEnumerable Samples { get { return _samples; } }
        #endregion //Property

        #region ValueConverter
        /// <summary>
        /// Bits are read from the left with 1 as a wide bar, so "1100" is 12. Each listed type has
        /// two wide bits. Any other PatchType falls to 0, which gives four narrow bars.
        /// </summary>
        private byte Value
        {
            get
            {
                switch (_type)
                {
                    case PatchType.Type_1:
                        return Convert.ToByte("1100", 2);
                    case PatchType.Type_2:
                        return Convert.ToByte("1001", 2);
                    case PatchType.Type_3:
                        return Convert.ToByte("1010", 2);
                    case PatchType.Type_4:
                        return Convert.ToByte("0110", 2);
                    case PatchType.Type_6:
                        return Convert.ToByte("0011", 2);
                    case PatchType.Type_T:
                        return Convert.ToByte("0101", 2);
                    default:
                        return 0;
                }
            }
        }
        #endregion

        #region PatchThickness
        /// <summary>
        /// This matches the stack height of every listed pattern: two wide and two narrow steps
        /// make 88, and dropping the 8-unit gap after the last bar leaves 80.
        /// </summary>
        private double Thickness
        {
            get
            {
                return 80;
            }
        }
        #endregion
        #region Constructor
        public FxPatchcode()
        {
            Width = 827;
            Height = 90;
            MinimumSize = new Size(_verticalLineLength, Thickness);
        }

        public FxPatchcode(XmlReader xml) : base(xml) { }

        public FxPatchcode(FxPatchcode other) : base(other)
        {
            _type = other.Type;
        }
        #endregion //Constructor

        #region Method
        /// <summary>
        /// other must be an FxPatchcode, because for any other zone the as-cast yields null and
        /// reading Type throws.
        /// </summary>
        public override void CopyProperty(FxZone other)
        {
            base.CopyProperty(other);
            FxPatchcode Other = other as FxPatchcode;
            _type = Other.Type;
        }

        public override void Read(XmlReader xml)
        {
            base.Read(xml);

            // Enum.Parse throws when the attribute is missing or names no PatchType member.
            Type = (PatchType)Enum.Parse(typeof(PatchType), xml.GetAttribute("type"));
            xml.Read();
        }

        public override void Write(XmlWriter xml)
        {
            base.Write(xml);

            xml.WriteAttributeString("type", _type.ToString());
        }
        #endregion //Method

        #region DrawMethod
        protected override void Draw(DrawingContext dc)
        {
            DrawingBrush brush = new DrawingBrush();
            var GeometryGroup = CreatePatternRect(Value);

            // A DrawingBrush stretches its drawing to fill the painted rectangle by default, so
            // one bar pattern serves both band shapes.
            brush.Drawing = new GeometryDrawing(
                new SolidColorBrush(Colors.Black),
                null,
                GeometryGroup);

            Rect rect;

            double thickness = Thickness;

            // At Angle 20, |sin| is 0.34, so the band is 500 by 80 at (163.5, 5) in the default
            // 827 by 90 zone. From exactly 30 degrees off 0 or 180, it switches to 80 by 827.
            if (Math.Abs(Math.Sin(Math.PI / 180 * Angle)) < 0.5)     //세로 패치
            {
                rect = new Rect((Width - _horizontalLineLength) / 2, (Height - thickness) / 2, _horizontalLineLength, thickness);
            }
            else                                                    //가로 패치
            {
                rect = new Rect((Width - thickness) / 2, (Height - _verticalLineLength) / 2, thickness, _verticalLineLength);
            }

            rect = Rotate(rect, Angle);

            dc.DrawRectangle(brush, null, UnitConverter.CentiInchToWPFUnit(rect));
        }

        private GeometryGroup CreatePatternRect(byte patchValue)
        {
            GeometryGroup group = new GeometryGroup();
            double top = 0;

            // Bits go from bit 3 down to bit 0. For 1010, the bars start at 0 (wide), 28 (narrow),
            // 44 (wide) and 72 (narrow), ending at 80.
            for (int i = 0; i < 4; ++i)
            {
                if (((patchValue >> (3 - i)) & 1) == 0)
                {
                    Rect rect = new Rect(0, top, _horizontalLineLength, _narrowbarThickness);
                    group.Children.Add(new RectangleGeometry(UnitConverter.CentiInchToWPFUnit(rect)));
                    top += _narrowbarThickness + _narrowbarThickness;
                }
                else
                {
                    Rect rect = new Rect(0, top, _horizontalLineLength, _widebarThickness);
                    group.Children.Add(new RectangleGeometry(UnitConverter.CentiInchToWPFUnit(rect)));
                    top += _widebarThickness + _narrowbarThickness;
                }
            }

            return group;
        }
        #endregion //DrawMethod
    }
}
