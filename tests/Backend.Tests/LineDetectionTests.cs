using System.Linq;
using System.Windows;
using BRAROZO.ALRITO.Design2;
using BRAROZO.ALRITO.Design2.Analyze;
using BRAROZO.ALRITO.Design2.OMR;
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.PEXResults;
using BRAROZO.ALRITO.Serializer;
using Xunit;
using APType = BRAROZO.ALRITO.LineDetection.AnchorPointDetection.AnchorPointType;

namespace Backend.Tests
{
    public class LineDetectionTests
    {
        // A white 300 dpi page with a 4 px frame (100,100)-(1100,900) and a horizontal and a
        // vertical line through its middle.
        private static byte[] DrawFramePage(int width, int height, int shiftX = 0, int shiftY = 0, double scale = 1.0)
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

        [Fact]
        public void ShiftedScaledScanGivesOffsetAndScaleAgainstDesign()
        {
            var design = new Image();
            design.SetPixelArray(PixelArrayFormat.Y800, DrawFramePage(1200, 1000), 1200, 1000, 300, 300);
            var config = new AnchorPointConfigurationInCID
            {
                AnchorPointList = new AnchorPointClassification_Helper().CreateAnchorPoints(design, true, 300, 300, null, 0),
                AnchorPointDetectionParameters = new AnchorPointDetectionParameters(),
            };
            byte[] configBuffer = new Serializer().WriteToBinaryBuffer(config);
            byte[] scan = DrawFramePage(1400, 1200, shiftX: 20, shiftY: 30, scale: 1.1);

            double offsetX = 0, offsetY = 0, scaleX = 0, scaleY = 0;
            Assert.True(Analyze_Helper.DetectAnchorPointImageOrientationParameters(configBuffer, 300, 300,
                scan, 1400, 1200, 300, 300, null, 0, ref offsetX, ref offsetY, ref scaleX, ref scaleY));

            Assert.Equal(1.1, scaleX, 2);
            Assert.Equal(1.1, scaleY, 2);
            // scan = (design + offset) * scale
            Assert.Equal(20 / 1.1, offsetX, 0);
            Assert.Equal(30 / 1.1, offsetY, 0);
        }

        // A saved configuration without its anchor point list loads with an empty list.
        [Fact]
        public void ConfigurationWithoutAnchorPointListLoads()
        {
            var saved = new Node();
            new AnchorPointDetectionParameters().WriteValues(saved.AddSubnode("AnchorPointDetectionParameters"));
            var config = new AnchorPointConfigurationInCID();
            config.ReadValues(saved);
            Assert.Empty(config.AnchorPointList);
        }

        // A copy of a page's anchor points has a list of its own: a point taken out of the copy stays on the page.
        [Fact]
        public void CopiedPageAnchorPointsKeepTheirOwnList()
        {
            var page = new PageAnchorPoints { XResolution = 300, YResolution = 300, ImageWidth = 1200, ImageHeight = 1000 };
            page.AnchorPointList.AddRange(new AnchorPointDetection().SearchAnchorPoints(DrawFramePage(1200, 1000), 1200, 1000, 300, 300, new LineDetectionParameters()));
            PageAnchorPoints copy = page.Copy();
            copy.AnchorPointList.RemoveAt(0);
            Assert.Equal(9, page.AnchorPointList.Count);
            Assert.Equal(8, copy.AnchorPointList.Count);
        }

        // A set holding a stored combination's one corner and a further corner is not that combination
        // (whose other entries are placeholders).
        [Fact]
        public void FullerSetIsNotPartOfACombinationWithPlaceholders()
        {
            AnchorPoint Corner(int x)
            {
                var corner = new AnchorPoint { AnchorPointType = APType.Corner_top_left };
                corner.HorizontalLine.X = x;
                return corner;
            }
            var stored = new AnchorPointList { Corner(100), new AnchorPoint(), new AnchorPoint(), new AnchorPoint() };
            var fuller = new AnchorPointList { Corner(100), Corner(900), new AnchorPoint(), new AnchorPoint() };
            Assert.False(AnchorPoints.IsAnchorPointListPartOfCombination(fuller, new AnchorPointCombinationList { stored }));
            Assert.True(AnchorPoints.IsAnchorPointListPartOfCombination(stored, new AnchorPointCombinationList { stored }));
        }

        [Fact]
        public void CheckBoxGroupStatesOfMarkedEmptyAndFilledBoxes()
        {
            // Three 40 x 40 boxes drawn with a 2 px frame on a 400 x 200 page at 300 dpi.
            byte[] DrawBoxes(params int[] fill)
            {
                byte[] page = Enumerable.Repeat((byte)255, 400 * 200).ToArray();
                for (int b = 0; b < 3; b++)
                    for (int y = 80; y < 120; y++)
                        for (int x = 50 + 100 * b; x < 90 + 100 * b; x++)
                        {
                            bool frame = y < 82 || y >= 118 || x < 52 + 100 * b || x >= 88 + 100 * b;
                            bool inner = x >= 60 + 100 * b && x < 80 + 100 * b && y >= 90 && y < 110;
                            if (frame || fill[b] == 2 || (fill[b] == 1 && inner)) page[y * 400 + x] = 0;
                        }
                return page;
            }
            var design = new Image();
            design.SetPixelArray(PixelArrayFormat.Y800, DrawBoxes(0, 0, 0), 400, 200, 300, 300);
            var groupZone = new GroupZone { Name = "Choice", BoundingBoxInReferenceImage = new Int32Rect(0, 0, 400, 200) };
            for (int b = 0; b < 3; b++)
            {
                var zone = new SingleZone { Name = "Box" + b, CheckBoxValue = "ABC".Substring(b, 1) };
                zone.BoundingBox = zone.BoundingBoxInReferenceImage = new Int32Rect(50 + 100 * b, 80, 40, 40);
                OMR_Helper.CreateSingleZoneDefaultThresholdValues(zone, design);
                groupZone.SingleZoneList.Add(zone);
            }
            byte[] groupZoneBuffer = new Serializer().WriteToBinaryBuffer(groupZone);

            byte[] result = Analyze_Helper.EvaluateGroupZone(groupZoneBuffer, DrawBoxes(1, 0, 2), 400, 200, 0, 0, 300, 300, 1, 1, 300, 300, false);

            var checkBoxGroup = new CheckBoxGroup();
            new Serializer().ReadFromBinaryBuffer(checkBoxGroup, result);
            Assert.Equal("Choice", checkBoxGroup.Name);
            Assert.Equal(new[] { CheckBox.CheckBoxResult.Checked, CheckBox.CheckBoxResult.NotChecked, CheckBox.CheckBoxResult.Invalid },
                checkBoxGroup.CheckBoxes.Select(c => c.Result).ToArray());
            Assert.Equal(new Int32Rect(50, 80, 40, 40), checkBoxGroup.CheckBoxes[0].BoundingBox);
        }
    }
}
