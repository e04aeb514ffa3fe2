using System;
using System.Linq;
using BRAROZO.ALRITO.Design2;
using BRAROZO.ALRITO.Design2.Analyze;
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using Xunit;
using Xunit.Abstractions;

namespace Backend.Tests
{
    public class Scratch025
    {
        private readonly ITestOutputHelper output;
        public Scratch025(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void OffsetScale()
        {
            byte[] design = LineDetectionTests.DrawFramePage(1200, 1000);
            var image = new Image();
            image.SetPixelArray(PixelArrayFormat.Y800, design, 1200, 1000, 300, 300);
            AnchorPointList anchors = new AnchorPointClassification_Helper().CreateAnchorPoints(image, true, 300, 300, null, 0);
            foreach (var a in anchors) output.WriteLine($"{a.Name} {a.ID} {a.AnchorPointType} {a.ReferencePoint} {a.SurroundingBBox}");
            var config = new AnchorPointConfigurationInCID { AnchorPointList = anchors, AnchorPointDetectionParameters = new AnchorPointDetectionParameters() };
            byte[] configBuffer = new BRAROZO.ALRITO.Serializer.Serializer().WriteToBinaryBuffer(config);

            byte[] scan = LineDetectionTests.DrawFramePage(1400, 1200, 20, 30, 1.1);
            double ox = 0, oy = 0, sx = 0, sy = 0;
            bool ok = Analyze_Helper.DetectAnchorPointImageOrientationParameters(configBuffer, 300, 300, scan, 1400, 1200, 300, 300, null, 0, ref ox, ref oy, ref sx, ref sy);
            output.WriteLine($"{ok} offset {ox},{oy} scale {sx},{sy}");
        }
    }
}
