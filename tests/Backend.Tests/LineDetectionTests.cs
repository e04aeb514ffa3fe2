using System.Linq;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Serializer;
using Xunit;
using APType = BRAROZO.ALRITO.LineDetection.AnchorPointDetection.AnchorPointType;

namespace Backend.Tests
{
    public class LineDetectionTests
    {
        // A white 300 dpi page with a 4 px frame (100,100)-(1100,900) and a horizontal and a
        // vertical line through its middle.
        internal static byte[] DrawFramePage(int width, int height, int shiftX = 0, int shiftY = 0, double scale = 1.0)
        {
            byte[] page = Enumerable.Repeat((byte)255, width * height).ToArray();
            void Fill(int x0, int y0, int x1, int y1)
            {
                for (int y = (int)(y0 * scale) + shiftY; y < (int)(y1 * scale) + shiftY; y++)
                    for (int x = (int)(x0 * scale) + shiftX; x < (int)(x1 * scale) + shiftX; x++)
                        page[y * width + x] = 0;
            }
            Fill(100, 100, 1100, 104); Fill(100, 896, 1100, 900);   // top, bottom
            Fill(100, 100, 104, 900); Fill(1096, 100, 1100, 900);   // left, right
            Fill(100, 498, 1100, 502); Fill(598, 100, 602, 900);    // cross lines
            return page;
        }

        [Fact]
        public void FrameWithCrossLinesGivesCornersEdgesAndCross()
        {
            var detection = new AnchorPointDetection();
            AnchorPointList anchors = detection.SearchAnchorPoints(DrawFramePage(1200, 1000), 1200, 1000, 300, 300, new LineDetectionParameters());

            var types = anchors.Select(a => a.AnchorPointType).ToArray();
            Assert.Equal(new[]
            {
                APType.Corner_top_left, APType.Edge_top, APType.Corner_top_right,
                APType.Edge_left, APType.Cross, APType.Edge_right,
                APType.Corner_bottom_left, APType.Edge_bottom, APType.Corner_bottom_right,
            }, types);
            Assert.Equal(Enumerable.Range(0, 9).Select(i => i.ToString()), anchors.Select(a => a.Name));
            Assert.Equal(new System.Windows.Point(599, 500), anchors["4"].ReferencePoint);
            Assert.Equal(new System.Windows.Int32Rect(100, 100, 25, 25), anchors["0"].SurroundingBBox);

            // The region overload answers relative to the region.
            AnchorPointList inRegion = detection.SearchAnchorPoints(DrawFramePage(1200, 1000), 1200, 1000, 300, 300,
                new LineDetectionParameters(), new System.Windows.Int32Rect(50, 50, 600, 500));
            Assert.Equal(APType.Corner_top_left, inRegion[0].AnchorPointType);
            Assert.Equal(anchors[0].ReferencePoint.X - 50, inRegion[0].ReferencePoint.X);
        }

        [Fact]
        public void SavedParametersWithoutReferenceResolutionStillScale()
        {
            var saved = new Node();
            saved.AddValue("SearchHorizontalLines", true);
            saved.AddValue("SearchVerticalLines", true);
            saved.AddValue("FinalLineLength", 25);
            saved.AddValue("LineOffset", 5);
            saved.AddValue("MaxLineThickness", 20);
            saved.AddValue("MinAnchorDistanceToImageBoundary", 15);
            saved.AddValue("MinLineLength", 25);
            var parameters = new LineDetectionParameters();
            parameters.ReadValues(saved);

            AnchorPointList anchors = new AnchorPointDetection().SearchAnchorPoints(DrawFramePage(1200, 1000), 1200, 1000, 300, 300, parameters);

            Assert.Equal(9, anchors.Count);
        }
    }
}
