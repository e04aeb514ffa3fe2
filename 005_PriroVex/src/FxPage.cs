using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;

namespace PriroVex
{
    /// <summary>
    /// A page of a custom form: its size in centi-inches (A4 by default), its angle and its zones,
    /// drawn in order, the last on top.
    /// </summary>
    public class FxPage
    {
        #region Field
        double _width = 827;
        double _height = 1169;
        double _angle = 0.0;
        ObservableCollection<FxZone> _zones = new ObservableCollection<FxZone>();
        #endregion //Field

        #region Property
        public double Width { get { return _width; } set { _width = value; } }
        public double Height { get { return _height; } set { _height = value; } }
        public double Angle { get { return _angle; } set { _angle = value % 360; } }
        public ObservableCollection<FxZone> Zones { get { return _zones; } }
        #endregion //Property

        #region Constructor
        public FxPage() { }

        public FxPage(XmlReader xml)
        {
            Read(xml);
        }
        #endregion //Constructor

        #region Method
        /// <summary>
        /// Reads the page element and its zones, leaving the reader on the page's end.
        /// </summary>
        public void Read(XmlReader xml)
        {
            _width = double.Parse(xml.GetAttribute("width"), CultureInfo.InvariantCulture);
            _height = double.Parse(xml.GetAttribute("height"), CultureInfo.InvariantCulture);
            _angle = double.Parse(xml.GetAttribute("angle"), CultureInfo.InvariantCulture);

            if (xml.IsEmptyElement)
                return;

            int depth = xml.Depth;
            while (xml.Read() && xml.Depth > depth)
            {
                if (xml.NodeType != XmlNodeType.Element)
                    continue;

                switch (xml.Name)
                {
                    case "Text": _zones.Add(new FxText(xml)); break;
                    case "Barcode": _zones.Add(new FxBarcode(xml)); break;
                    case "Image": _zones.Add(new FxImage(xml)); break;
                    case "Patchcode": _zones.Add(new FxPatchcode(xml)); break;
                    case "Rect": _zones.Add(new FxRect(xml)); break;
                }
            }
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Page");
            xml.WriteAttributeString("width", _width.ToString(CultureInfo.InvariantCulture));
            xml.WriteAttributeString("height", _height.ToString(CultureInfo.InvariantCulture));
            xml.WriteAttributeString("angle", _angle.ToString(CultureInfo.InvariantCulture));

            foreach (FxZone zone in _zones)
            {
                // The element is named after the zone's class without "Fx".
                xml.WriteStartElement(zone.GetType().Name.Substring(2));
                zone.Write(xml);
                xml.WriteEndElement();
            }

            xml.WriteEndElement();
        }

        public void UpdateContext()
        {
            foreach (FxZone zone in _zones)
                zone.UpdateContext();
        }

        /// <summary>
        /// Draws the barcode zones' images again with the current values.
        /// </summary>
        public void RefreshBarcodeZonesImageCache()
        {
            foreach (FxZone zone in _zones)
            {
                if (zone is FxBarcode)
                    (zone as FxBarcode).CreateBarcodeImage();
            }
        }

        /// <summary>
        /// Renders the page on white with its zones, turned by its angle, at 96 dpi times scale.
        /// </summary>
        public BitmapSource Render(double scale)
        {
            Rect page = new Rect(0, 0, UnitConverter.CentiInchToWPFUnit(_width), UnitConverter.CentiInchToWPFUnit(_height));
            Matrix turn = new Matrix();
            turn.RotateAt(_angle, page.Width / 2, page.Height / 2);
            Rect bounds = Rect.Transform(page, turn);
            turn.Translate(-bounds.X, -bounds.Y);

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.PushTransform(new MatrixTransform(turn));
                dc.DrawRectangle(Brushes.White, null, page);

                foreach (FxZone zone in _zones)
                {
                    dc.PushTransform(new TranslateTransform(UnitConverter.CentiInchToWPFUnit(zone.Left), UnitConverter.CentiInchToWPFUnit(zone.Top)));
                    zone.Render(dc);
                    dc.Pop();
                }

                dc.Pop();
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(bounds.Width * scale), (int)Math.Ceiling(bounds.Height * scale), 96 * scale, 96 * scale, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }

        /// <summary>
        /// Parses a colour written as hex ARGB or RGB without '#'; anything else gives black.
        /// </summary>
        public static bool ParseColor(string hex, out Color color)
        {
            color = Colors.Black;

            try
            {
                color = (Color)ColorConverter.ConvertFromString("#" + hex);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
        #endregion //Method
    }
}
