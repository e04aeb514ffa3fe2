// Detects the anchor points of a drawn form page, then finds the offset and scale of a shifted,
// scaled scan of the same form against it.
using System;
using BRAROZO.ALRITO.Design2;
using BRAROZO.ALRITO.Design2.Analyze;
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;

static class Program
{
    // A white 300 dpi page with a 4 px frame and a horizontal and a vertical line through it,
    // moved by (shiftX, shiftY) and scaled by scale.
    static byte[] DrawPage(int width, int height, int shiftX, int shiftY, double scale)
    {
        byte[] page = new byte[width * height];
        for (int i = 0; i < page.Length; i++) page[i] = 255;
        int[][] bars = { new[] { 100, 100, 1100, 104 }, new[] { 100, 896, 1100, 900 }, new[] { 100, 100, 104, 900 },
                         new[] { 1096, 100, 1100, 900 }, new[] { 100, 498, 1100, 502 }, new[] { 598, 100, 602, 900 } };
        foreach (int[] b in bars)
            for (int y = (int)(b[1] * scale) + shiftY; y < (int)(b[3] * scale) + shiftY; y++)
                for (int x = (int)(b[0] * scale) + shiftX; x < (int)(b[2] * scale) + shiftX; x++)
                    page[y * width + x] = 0;
        return page;
    }

    static void Main()
    {
        byte[] design = DrawPage(1200, 1000, 0, 0, 1.0);
        AnchorPointList anchors = new AnchorPointDetection().SearchAnchorPoints(design, 1200, 1000, 300, 300, new LineDetectionParameters());
        Console.WriteLine("Anchor points of the design page:");
        foreach (AnchorPoint anchor in anchors)
            Console.WriteLine("  {0,-2} {1,-20} at {2}", anchor.Name, anchor.AnchorPointType, anchor.ReferencePoint);

        var image = new Image();
        image.SetPixelArray(PixelArrayFormat.Y800, design, 1200, 1000, 300, 300);
        var configuration = new AnchorPointConfigurationInCID
        {
            AnchorPointList = new AnchorPointClassification_Helper().CreateAnchorPoints(image, true, 300, 300, null, 0),
            AnchorPointDetectionParameters = new AnchorPointDetectionParameters(),
        };
        byte[] configurationBuffer = new BRAROZO.ALRITO.Serializer.Serializer().WriteToBinaryBuffer(configuration);

        byte[] scan = DrawPage(1400, 1200, 20, 30, 1.1);
        double offsetX = 0, offsetY = 0, scaleX = 0, scaleY = 0;
        Analyze_Helper.DetectAnchorPointImageOrientationParameters(configurationBuffer, 300, 300, scan, 1400, 1200, 300, 300,
            null, 0, ref offsetX, ref offsetY, ref scaleX, ref scaleY);
        Console.WriteLine("Scan moved by (20, 30) px and scaled by 1.1:");
        Console.WriteLine("  offset {0:0.00}, {1:0.00}  scale {2:0.000}, {3:0.000}", offsetX, offsetY, scaleX, scaleY);
    }
}
