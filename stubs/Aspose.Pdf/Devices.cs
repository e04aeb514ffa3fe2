// Stand-in for Aspose.Pdf (a paid PDF library that can't be had): page to JPEG rendering, handed to PDFtoImage
// (PDFium) and SkiaSharp's JPEG encoder.
using System;
using System.IO;
using PDFtoImage;
using SkiaSharp;

namespace Aspose.Pdf.Devices
{
    /// <summary>Dots per inch, the same across and down.</summary>
    public class Resolution
    {
        public Resolution(int value)
        {
            X = value; Y = value;
        }

        public int X { get; }
        public int Y { get; }
    }

    public class JpegDevice
    {
        private readonly PageSize _pageSize;
        private readonly Resolution _resolution;
        private readonly int _quality;

        /// <summary>The image is pageSize (points) at the resolution, encoded at quality (0-100).</summary>
        public JpegDevice(PageSize pageSize, Resolution resolution, int quality)
        {
            _pageSize = pageSize; _resolution = resolution; _quality = quality;
        }

        /// <summary>Renders the page, its rotation applied, on white and writes it as a JPEG file.</summary>
        public void Process(Page page, string outputFileName)
        {
            int width = (int)Math.Round(_pageSize.Width * _resolution.X / 72.0);
            int height = (int)Math.Round(_pageSize.Height * _resolution.Y / 72.0);
            var options = new RenderOptions(Dpi: _resolution.X, Width: width, Height: height, WithAnnotations: true,
                BackgroundColor: SKColors.White);
            using (SKBitmap bitmap = Conversion.ToImage(page.Document.Data, page.Number - 1, page.Document.Password, options))
            using (SKData data = bitmap.Encode(SKEncodedImageFormat.Jpeg, _quality))
            {
                byte[] jpeg = data.ToArray();
                // The JFIF header gets the resolution (units 1 = dots per inch), as a scanner's image has it.
                if (jpeg.Length > 18 && jpeg[2] == 0xFF && jpeg[3] == 0xE0 && jpeg[6] == (byte)'J' && jpeg[7] == (byte)'F')
                {
                    jpeg[13] = 1;
                    jpeg[14] = (byte)(_resolution.X >> 8); jpeg[15] = (byte)_resolution.X;
                    jpeg[16] = (byte)(_resolution.Y >> 8); jpeg[17] = (byte)_resolution.Y;
                }
                File.WriteAllBytes(outputFileName, jpeg);
            }
        }
    }
}
