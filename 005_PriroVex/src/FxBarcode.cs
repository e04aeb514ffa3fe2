/*
 * Defines a form zone that draws a barcode with Aspose.BarCode and stores its settings as XML
 * attributes plus a child Value element. CreateBarcodeImage evaluates the Value expression and
 * saves the generated PNG to the form's temp folder. It then sets MinimumSize from the image in
 * hundredths of an inch and enlarges the zone if it is smaller. Draw fits that size into the zone
 * while keeping its aspect ratio. Read and Write mirror each other: the type is stored as its
 * TypeIndex and the text position as its enum name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using Aspose.BarCode;
using Aspose.BarCode.Generation;
using IPSxCore;
using IPSxCore.Expression;
using WPFLocalizeExtension.Engine;

namespace PriroVex
{
    public class FxBarcode : FxImage
    {
        /// <summary>
        /// Static, so every instance shares it; it is set only after SetLicense returns, so if the
        /// license load throws, it stays false and the next constructor tries again.
        /// </summary>
        private static bool _isAsposeActivated = false;
        private SymbologyEncodeType _type = EncodeTypes.Pdf417;
        private StringExpression _value = new StringExpression("\"12345\"");
        private string _background = "00FFFFFF";
        private string _foreground = "FF000000";
        private CodeLocation _textPosition;
        /// <summary>
        /// Built once when the type is first used, already filled from the supported reader types.
        /// </summary>
        private static SymbologyEnumerable _samples = new SymbologyEnumerable( true );

        public SymbologyEncodeType Type
        {
            get { return _type; }
            // Raises the change for TextPositionSamples rather than Type, so bindings on that list
            // refresh when the symbology changes.
            set { _type = value; OnPropertyChanged("TextPositionSamples"); }
        }
        public string TypeAsString
        {
            get { return Type.TypeName; }
            // The name must match a TypeName in EncodeTypes.AllEncodeTypes exactly and
            // case-sensitively; otherwise FirstOrDefault yields null and Type is set to null.
            set { Type = EncodeTypes.AllEncodeTypes.FirstOrDefault(e => e.TypeName.Equals(value)); OnPropertyChanged("TypeAsString"); }
        }
        public static SymbologyEnumerable Samples
        {
            get { return _samples; }
        }
        public StringExpression Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public string Background
        {
            get { return _background; }
            set { _background = value; }
        }
        public string Foreground
        {
            get { return _foreground; }
            set { _foreground = value; }
        }
        public int Resolution { get; set; }
        /// <summary>
        /// Integer view of the caption position: CreateBarcodeImage treats 0 as above and 1 as
        /// below, and any other value shows no caption.
        /// </summary>
        public int TextPositionAsInteger
        {
            get { return (int)_textPosition; }
            set { _textPosition = (CodeLocation)value; }
        }
        public System.Collections.Generic.IEnumerable<string> TextPositionSamples
        {
            get { return TextPositionHelper.All; }
        }

        public FxBarcode()
        {
            if (!_isAsposeActivated)
                ActivateAspose();
        }

        public FxBarcode(XmlReader xml)
            : base(xml)
        {
            if ( !_isAsposeActivated )
                ActivateAspose();
        }

        public FxBarcode(FxBarcode other)
            : base(other)
        {
            _type = other.Type;
            // A fresh StringExpression is built from the source's text, so the copy holds its own
            // expression object.
            _value = new StringExpression(other.Value.Expression);
            _textPosition = other._textPosition;
            _foreground = other.Foreground;
            _background = other.Background;
            Resolution = other.Resolution;

            if (!_isAsposeActivated)
                ActivateAspose();
        }
        private void ActivateAspose()
        {
            var license = new License();
            license.SetLicense("Aspose.Total.NET.lic");
            _isAsposeActivated = true;
        }
        public override void CopyProperty(FxZone other)
        {
            base.CopyProperty(other);

            // other must be an FxBarcode; for any other zone, as yields null and the next line
            // throws.
            var fx = other as FxBarcode;
            _type = fx.Type;
            _value = new StringExpression(fx.Value.Expression);
            _textPosition = fx._textPosition;
            _background = fx.Background;
            _foreground = fx.Foreground;
            Resolution = fx.Resolution;
        }
        public override void Read(XmlReader xml)
        {
            base.Read(xml);

            int typeIndex;
            // A missing or non-numeric type attribute leaves typeIndex at 0, which selects
            // whichever type has TypeIndex 0, or null if none does.
            int.TryParse(xml.GetAttribute("type"), out typeIndex);
            Type = EncodeTypes.AllEncodeTypes.FirstOrDefault(et => et.TypeIndex == typeIndex);
            Foreground = xml.GetAttribute("foreground");
            Background = xml.GetAttribute("background");
            // textposition must be the enum name written by Write; ToCodeLocation turns it back
            // into a CodeLocation.
            _textPosition = xml.GetAttribute("textposition").ToCodeLocation();
            // Int32.Parse throws if resolution is missing or not an integer.
            Resolution = Int32.Parse(xml.GetAttribute("resolution"));

            // Walks the element's descendants until the reader climbs back to this element's
            // depth; the Value branch does not call Read, so progress there depends on the
            // StringExpression constructor advancing the reader.
            int depth = xml.Depth;
            xml.Read();
            while (xml.Depth > depth)
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    if (xml.Name.Equals("Value"))
                        Value = new StringExpression(xml);
                    else
                    {
                        if (xml.Depth > depth)
                            xml.Read();
                    }
                }
                else
                {
                    if (xml.Depth > depth)
                        xml.Read();
                }
            }
        }
        public override void Write(XmlWriter xml)
        {
            base.Write(xml);

            xml.WriteAttributeString("type", Type.TypeIndex.ToString());
            xml.WriteAttributeString("foreground", Foreground);
            xml.WriteAttributeString("background", Background);
            xml.WriteAttributeString("textposition", _textPosition.ToString());
            xml.WriteAttributeString("resolution", Resolution.ToString());

            // Written after the attributes, because XmlWriter accepts no attributes once child
            // content has started.
            Value.Write(xml, "Value");
        }
        public override void UpdateContext()
        {
            _value.Parse();
        }

        public void CreateBarcodeImage()
        {
            // If evaluation reports an error, the raw expression text is encoded instead, so a
            // barcode is still produced.
            string text = FxZone.Evaluate(Value);
            if (Value.HasError)
                text = Value.Expression;

            var generator = new BarcodeGenerator(Type);
            generator.CodeText = text;
            // Hides the library's own code text; the text is shown through CaptionAbove or
            // CaptionBelow instead, chosen by TextPositionAsInteger.
            generator.Parameters.Barcode.CodeTextParameters.Location = CodeLocation.None;
            generator.Parameters.AutoSizeMode = AutoSizeMode.None;
            generator.Parameters.Resolution = Resolution;
            generator.Parameters.CaptionAbove.Visible = (TextPositionAsInteger==0);
            generator.Parameters.CaptionAbove.Text = text;
            generator.Parameters.CaptionBelow.Visible = (TextPositionAsInteger==1);
            generator.Parameters.CaptionBelow.Text = text;
            generator.Parameters.BackColor = GetColor(_background);
            generator.Parameters.Barcode.BarColor = GetColor(_foreground);
            // The using blocks dispose the generator and the image once the PNG is saved under the
            // zone's Id and the size has been measured.
            using (generator)
            {
                using (var img = generator.GenerateBarCodeImage())
                {
                    img.Save(Path.Combine(FxForm.Current.Temp, Id + ".png"), System.Drawing.Imaging.ImageFormat.Png);
                    // Converts pixels to hundredths of an inch. For example, 600 px at 300 dpi
                    // gives 600*100/300 = 200, which is 2 inches. This is integer division, and a
                    // Resolution of 0 uses the image's own resolution instead.
                    var rect = Resolution != 0
                        ? new Rect(0, 0, img.Width * 100 / Resolution, img.Height * 100 / Resolution)
                        : new Rect(0, 0, img.Width * 100 / img.HorizontalResolution, img.Height * 100 / img.VerticalResolution);
                    // The rect passes through FxZone.Rotate with Angle before its size is taken;
                    // the zone only grows to fit here and is never shrunk.
                    MinimumSize = FxZone.Rotate(rect, Angle).Size;
                    if (Height < MinimumSize.Height)
                        Height = MinimumSize.Height;
                    if (Width < MinimumSize.Width)
                        Width = MinimumSize.Width;
                }
            }
        }
        /// <summary>
        /// Parses RRGGBB as opaque or AARRGGBB with alpha first, so the default foreground FF000000
        /// is opaque black and the default background 00FFFFFF is fully transparent white; null,
        /// other lengths or non-hex digits give Black, and parse errors are logged.
        /// </summary>
        static private System.Drawing.Color GetColor( string hex )
        {
            if (hex == null)
                return System.Drawing.Color.Black;

            if ( hex.Length != 6 && hex.Length != 8 )
                return System.Drawing.Color.Black;

            try
            {
                if ( hex.Length == 6 )
                    return System.Drawing.Color.FromArgb( 255, (byte)int.Parse( hex.Substring( 0, 2 ), System.Globalization.NumberStyles.HexNumber ), (byte)int.Parse( hex.Substring( 2, 2 ), System.Globalization.NumberStyles.HexNumber ), (byte)int.Parse( hex.Substring( 4, 2 ), System.Globalization.NumberStyles.HexNumber ) );
                if ( hex.Length == 8 )
                    return System.Drawing.Color.FromArgb( (byte)int.Parse( hex.Substring( 0, 2 ), System.Globalization.NumberStyles.HexNumber ), (byte)int.Parse( hex.Substring( 2, 2 ), System.Globalization.NumberStyles.HexNumber ), (byte)int.Parse( hex.Substring( 4, 2 ), System.Globalization.NumberStyles.HexNumber ), (byte)int.Parse( hex.Substring( 6, 2 ), System.Globalization.NumberStyles.HexNumber ) );
            }
            catch ( Exception ex )
            {
                Log.TraceException( ex );
            }

            return System.Drawing.Color.Black;
        }
        protected override void Draw(DrawingContext dc)
        {
            // Scales MinimumSize uniformly by the smaller ratio so the barcode fills one axis and
            // is centred on the other; for example, MinimumSize 200x100 in a 400x300 zone gives xF
            // 2 and yF 3, so the image is 400 wide, 200 high, with a top offset of 50.
            double xF = Width  / MinimumSize.Width;
            double yF = Height / MinimumSize.Height;
            Rect imgRect;
            if ( xF < yF)
            {
                // stretch on X, center on Y
                double h = xF * MinimumSize.Height;
                imgRect = new Rect( 0, (Height-h)/2, Width, h );
            }
            else
            {
                // stretch on Y, center on X
                double w = yF * MinimumSize.Width;
                imgRect = new Rect( (Width-w)/2, 0, w, Height );
            }
            // The rect is in the same hundredths of an inch as MinimumSize and goes through
            // UnitConverter.CentiInchToWPFUnit when drawn.
            imgRect = FxZone.Rotate( imgRect, Angle );

            var srcBitmap = GetBitmapSource();
            // Nothing is drawn when no bitmap is available.
            if (srcBitmap != null)
                dc.DrawImage( srcBitmap, UnitConverter.CentiInchToWPFUnit( imgRect ) );
        }
   }

    public static class TextPositionHelper
    {
        /// <summary>
        /// Listed in the order CreateBarcodeImage uses, where 0 shows the caption above and 1
        /// below; Hidden at 2 shows none.
        /// </summary>
        private static string[] _names = new string[] { "Top", "Bottom", "Hidden" };
        private static string[] _hiddenName = new string[] { "Hidden" };

        public static System.Collections.Generic.IEnumerable<string> All
        {
            get { return _names.Select(n => Babl.GetString(n)); }
        }
        public static System.Collections.Generic.IEnumerable<string> HiddenOnly
        {
            get { return _hiddenName.Select(n => Babl.GetString(n)); }
        }
        /// <summary>
        /// Finds the position of the matching name among the CodeLocation names in Enum.GetValues
        /// order and casts that position to the enum; an unmatched or null string gives IndexOf -1,
        /// which is cast to CodeLocation.
        /// </summary>
        public static CodeLocation ToCodeLocation( this string position )
        {
            var list = new System.Collections.Generic.List<string>();
            foreach ( CodeLocation location in Enum.GetValues( typeof( CodeLocation ) ))
                list.Add(location.ToString());

            return (CodeLocation)list.IndexOf( position );
        }
    }
}
