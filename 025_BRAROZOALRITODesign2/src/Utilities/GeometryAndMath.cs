/*
 * Static geometry helpers for rectangles, points and detected anchor or text points. They compare,
 * intersect and measure WPF Int32Rect values, System.Drawing.Rectangle values and double-based
 * points. Every method follows the same pattern: it wraps its work in try/catch, writes any
 * exception to Trace through safeTrace, and rethrows it, so callers still receive the original
 * exception. GetDistanceFromPointToLine is built on CrossProduct and GetDistance. The list
 * overload of GetDistanceConnectedAnchorPoints forwards to the four-point overload, which measures
 * spans with CalculateVerticalDistance and CalculateHorizontalDistance. Failures that are not
 * exceptions come back as sentinels: -1 for diameters, (-1, -1) for points, and zero-sized
 * rectangles for boxes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using BRAROZO.ALRITO.LineDetection;
using Point = System.Windows.Point;


namespace BRAROZO.ALRITO.Design2.Utilities
{
    /// <summary>
    /// Holds only static members and no instance state, so every method can be called without
    /// creating an object.
    /// </summary>
    public class GeometryAndMath
    {

        #region Trace-Methoden

        /// <summary>
        /// Prefixes each message with the class name and the calling method's signature, then adds
        /// an extra line break so consecutive entries stay apart in the trace output.
        /// </summary>
        private static void safeTrace(string source, string message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2.Utilities::GeometryAndMath: " + source + ": " + message + Environment.NewLine);
        }

        #endregion

        #region Attribute

        /// <summary>
        /// These are copied from Parameters once, when the type is initialized, so later changes to
        /// Parameters do not reach them. CompareBoundingBoxes tests values against the two
        /// half-open ranges (LOWER, MID] and (MID, UPPER].
        /// </summary>
        private static double _BOUND_LOWER = Parameters.BOUND_LOWER;
        private static double _BOUND_MID = Parameters.BOUND_MID;
        private static double _BOUND_UPPER = Parameters.BOUND_UPPER;

        #endregion

        #region Methoden

        /// <summary>
        /// Function to compare a bounding box to another bounding box on a relative basis. This procedure is done instead of an absolute comparison, because there are worksheets in all sizes (2D or 3D worksheet can be 40x100 or 20x30 etc.)
        /// </summary>
        public static bool CompareBoundingBoxes(Int32Rect rect1, Int32Rect rect2)
        {
            // Each of the four flags must end up true for CompareBoundingBoxes to return true; any
            // one left false gives false.
            bool xDiffLarge = false;
            bool yDiffLarge = false;
            bool positionOK = false;
            bool sizeOK = false;
            double deltaY;
            double deltaX;

            try
            {
                // Int32Rect.Empty has all four fields zero, and equality compares all four fields.
                // A rectangle with zero size but a non-zero position therefore passes this check.
                // Its divisions below then yield Infinity or NaN instead of throwing, and because
                // NaN fails every comparison, the flags stay false.
                if (rect1 == System.Windows.Int32Rect.Empty || rect2 == System.Windows.Int32Rect.Empty)
                {
                    return false;
                }

                int Brect1WIDTH = rect1.Width;
                int Brect1HEIGHT = rect1.Height;
                int Brect2WIDTH = rect2.Width;
                int Brect2HEIGHT = rect2.Height;


                /// at first ensure that both BOUNDING BOXES are comparable on a general "level"
                /// Value-Range (1)
                double differenceWIDTH = Brect1WIDTH / (double)Brect2WIDTH;
                // The width and height ratios between the two boxes must each lie within [0.45,
                // 2.05]. For example, widths 100 and 80 give 1.25, which passes.
                double differenceHEIGHT = Brect1HEIGHT / (double)Brect2HEIGHT;
                if ((0.45 <= differenceWIDTH) && (differenceWIDTH <= 2.05) && (0.45 <= differenceHEIGHT) && (differenceHEIGHT <= 2.05))
                {
                    sizeOK = true;
                }

                /// then both BOUNDING BOXES are compared relative to each other
                double diffParameterWIDTH = Brect1WIDTH / (double)Brect1HEIGHT;
                double diffParameterHEIGHT = Brect2WIDTH / (double)Brect2HEIGHT;
                /// Value-Range (2/3)

                if ((_BOUND_LOWER < (diffParameterWIDTH / diffParameterHEIGHT) && (diffParameterWIDTH / diffParameterHEIGHT) <= _BOUND_MID) || (_BOUND_MID < (diffParameterWIDTH / diffParameterHEIGHT) && (diffParameterWIDTH / diffParameterHEIGHT) <= _BOUND_UPPER))
                {
                    positionOK = true;
                }
                // Each dimension of rect2 is scaled by the other axis's ratio and compared with
                // rect1. For 100x50 against 80x50, ydiff = |50 - 50 * 1.25| = 12.5, so deltaY =
                // 0.25, and xdiff = |100 - 80 * 1.0| = 20, so deltaX = 0.2.
                double ydiff = System.Math.Abs(Brect1HEIGHT - (Brect2HEIGHT * differenceWIDTH));
                double xdiff = System.Math.Abs(Brect1WIDTH - (Brect2WIDTH * differenceHEIGHT));
                deltaY = ydiff / Brect1HEIGHT;
                deltaX = xdiff / Brect1WIDTH;

                // Because && binds tighter than ||, this reads as (in the lower range) or (in the
                // upper range). Note that xDiffLarge is set from the height-based deltaY. In the
                // example above, 1 - deltaY = 0.75 is the value tested.
                if ((_BOUND_LOWER < (1 - deltaY)) && ((1 - deltaY) <= _BOUND_MID) || (_BOUND_MID < (1 - deltaY) && (1 - deltaY) <= _BOUND_UPPER))
                {
                    xDiffLarge = true;
                }

                // yDiffLarge is set from the width-based deltaX. In the example, 1 - deltaX = 0.8
                // is the value tested against the same two ranges.
                if ((_BOUND_LOWER < (1 - deltaX)) && ((1 - deltaX) <= _BOUND_MID) || (_BOUND_MID < (1 - deltaX) && (1 - deltaX) <= _BOUND_UPPER))
                {
                    yDiffLarge = true;
                }

                // These nested checks amount to requiring sizeOK, positionOK, xDiffLarge and
                // yDiffLarge together.
                if (sizeOK)
                {
                    if (positionOK)
                    {
                        if (xDiffLarge)
                        {
                            if (yDiffLarge)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("CompareBoundingBoxes(Int32Rect, Int32Rect)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            // This is reached whenever any of the four flags stayed false, and also after an early
            // mismatch.
            return false;
        }

        /// <summary>
        /// Function to determine if one rectangle is contained in another
        /// </summary>
        public static bool Contains(Int32Rect a, Int32Rect b)
        {
            // Containment is delegated to System.Drawing.Rectangle.Contains, which counts shared
            // edges as inside. For example, (2,2,8,8) lies within (0,0,10,10) because 2 + 8 <= 0 +
            // 10, and a rectangle contains an identical copy of itself.
            bool posR1 = false;
            bool posR2 = false;
            bool contains = false;

            try
            {
                // Rectangles with a zero or negative width or height are rejected before
                // conversion, so such a pair always gives false.
                posR1 = a != System.Windows.Int32Rect.Empty && a.Width > 0 && a.Height > 0;
                posR2 = b != System.Windows.Int32Rect.Empty && b.Width > 0 && b.Height > 0;

                if (!posR1 || !posR2)
                {
                    return false;
                }

                Rectangle R1 = new Rectangle(a.X, a.Y, a.Width, a.Height);
                Rectangle R2 = new Rectangle(b.X, b.Y, b.Width, b.Height);

                contains = R1.Contains(R2);
            }
            catch (Exception ex)
            {
                safeTrace("Contains(Int32Rect, Int32Rect)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return contains;
        }

        /// <summary>
        /// Function for verifying the distance between two points
        /// </summary>
        public static double GetDistance(Point p1, Point p2)
        {
            // This is the Euclidean distance; for example, (0,0) to (3,4) gives sqrt(9 + 16) = 5.
            double distance;

            try
            {
                double a = p1.X;
                double b = p1.Y;
                double c = p2.X;
                double d = p2.Y;
                double x = Math.Abs(c - a), y = Math.Abs(d - b);

                distance = Math.Sqrt(x * x + y * y);
            }
            catch (Exception ex)
            {
                safeTrace("GetDistance(Point, Point)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return distance;
        }

        /// <summary>
        /// Function that returns the distance from a given point to a given line
        /// </summary>
        public static double GetDistanceFromPointToLine(Point p1_on_line, Point p2_on_line, Point p)
        {
            // This is the perpendicular distance to the infinite line through the two points, not
            // to the segment. The magnitude of the cross product is divided by the line's length.
            // For example, the line (0,0)-(10,0) and p = (3,4) give cross = 40 and length 10, so
            // the distance is 4. Identical line points make the length zero, and the double
            // division then yields Infinity or NaN.
            double distance;

            try
            {
                /// using the cross product as a distance
                double crossProduct = CrossProduct(p1_on_line, p2_on_line, p);

                /// feeding the length of the vector into the normalization
                double d = GetDistance(p1_on_line, p2_on_line);

                distance = Math.Abs(crossProduct / d);
            }
            catch (Exception ex)
            {
                safeTrace("GetDistanceFromPointToLine(Point, Point, Point)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return distance;
        }

        /// <summary>
        /// Function to return the average(!) diameter from all established connections between inside anchor points on log-page
        /// </summary>
        public static double GetDistanceConnectedAnchorPoints(AnchorPoint top_left, AnchorPoint top_right, AnchorPoint bottom_left, AnchorPoint bottom_right)
        {
            // The initial -1 is also the result for any combination of missing corners that the
            // branches below do not handle.
            double diameter = -1;
            try
            {
                // A null corner throws; the catch block below traces the exception and rethrows it
                // to the caller.
                if (top_left == null)
                {
                    throw new CustomExceptions.AnchorPointIsNullException();
                }
                if (top_right == null)
                {
                    throw new CustomExceptions.AnchorPointIsNullException();
                }
                if (bottom_left == null)
                {
                    throw new CustomExceptions.AnchorPointIsNullException();
                }
                if (bottom_right == null)
                {
                    throw new CustomExceptions.AnchorPointIsNullException();
                }

                int horizontalDistance1;
                int horizontalDistance2;
                int verticalDistance2;

                // All four corners are present. The result averages the left and right vertical
                // spans with the top and bottom horizontal spans. The sum is divided as an int
                // before it becomes a double, so spans 100, 101, 200 and 202 give 603 / 4 = 150,
                // not 150.75.
                if ((top_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                    (top_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                    (bottom_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                    (bottom_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None))
                {
                    int verticalDistanceLeft = CalculateVerticalDistance(top_left, bottom_left);
                    verticalDistance2 = CalculateVerticalDistance(top_right, bottom_right);
                    horizontalDistance1 = CalculateHorizontalDistance(top_left, top_right);
                    horizontalDistance2 = CalculateHorizontalDistance(bottom_left, bottom_right);
                    diameter = (verticalDistanceLeft + verticalDistance2 + horizontalDistance1 + horizontalDistance2) / 4;
                }
                else if ((top_left.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (top_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None))
                {
                    // Only top_left is missing. top_right stands in as the top of the left span,
                    // and bottom_left stands in as the left end of the top span.
                    int verticalDistanceLeft = CalculateVerticalDistance(top_right, bottom_left);
                    verticalDistance2 = CalculateVerticalDistance(top_right, bottom_right);
                    horizontalDistance1 = CalculateHorizontalDistance(bottom_left, top_right);
                    horizontalDistance2 = CalculateHorizontalDistance(bottom_left, bottom_right);
                    diameter = (verticalDistanceLeft + verticalDistance2 + horizontalDistance1 + horizontalDistance2) / 4;
                }
                else if ((top_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (top_right.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None))
                {
                    // Only top_right is missing. top_left stands in as the top of the right span,
                    // and bottom_right stands in as the right end of the top span.
                    int verticalDistanceLeft = CalculateVerticalDistance(top_left, bottom_left);
                    verticalDistance2 = CalculateVerticalDistance(top_left, bottom_right);
                    horizontalDistance1 = CalculateHorizontalDistance(top_left, bottom_right);
                    horizontalDistance2 = CalculateHorizontalDistance(bottom_left, bottom_right);
                    diameter = (verticalDistanceLeft + verticalDistance2 + horizontalDistance1 + horizontalDistance2) / 4;
                }
                else if ((top_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (top_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_left.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None))
                {
                    // Only bottom_left is missing. bottom_right stands in as the bottom of the
                    // left span, and top_left stands in as the left end of the bottom span.
                    int verticalDistanceLeft = CalculateVerticalDistance(top_left, bottom_right);
                    verticalDistance2 = CalculateVerticalDistance(top_right, bottom_right);
                    horizontalDistance1 = CalculateHorizontalDistance(top_left, top_right);
                    horizontalDistance2 = CalculateHorizontalDistance(top_left, bottom_right);
                    diameter = (verticalDistanceLeft + verticalDistance2 + horizontalDistance1 + horizontalDistance2) / 4;
                }
                else if ((top_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (top_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_right.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None))
                {
                    // Only bottom_right is missing. bottom_left stands in as the bottom of the
                    // right span, and top_right stands in as the right end of the bottom span.
                    int verticalDistanceLeft = CalculateVerticalDistance(top_left, bottom_left);
                    verticalDistance2 = CalculateVerticalDistance(top_right, bottom_left);
                    horizontalDistance1 = CalculateHorizontalDistance(top_left, top_right);
                    horizontalDistance2 = CalculateHorizontalDistance(bottom_left, top_right);
                    diameter = (verticalDistanceLeft + verticalDistance2 + horizontalDistance1 + horizontalDistance2) / 4;
                }
                else if ((top_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (top_right.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_left.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None))
                {
                    // Only the top-left and bottom-right diagonal remains. One vertical span and
                    // one horizontal span are taken across it and averaged with integer division
                    // by 2.
                    int verticalDistanceLeft = CalculateVerticalDistance(top_left, bottom_right);
                    horizontalDistance1 = CalculateHorizontalDistance(top_left, bottom_right);
                    diameter = (verticalDistanceLeft + horizontalDistance1) / 2;
                }
                else if ((top_left.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (top_right.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_left.AnchorPointType != LineDetection.AnchorPointDetection.AnchorPointType.None) &&
                         (bottom_right.AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.None))
                {
                    // Only the top-right and bottom-left diagonal remains. The vertical span runs
                    // from top_right down to bottom_left, the horizontal span runs from
                    // bottom_left across to top_right, and the two are averaged with integer
                    // division.
                    int verticalDistanceLeft = CalculateVerticalDistance(top_right, bottom_left);
                    horizontalDistance1 = CalculateHorizontalDistance(bottom_left, top_right);
                    diameter = (verticalDistanceLeft + horizontalDistance1) / 2;
                }
                else
                {
                    // This covers two adjacent corners missing, three corners missing, or all four
                    // missing: none of these yields a measurable diameter.
                    return -1;
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetDistanceConnectedAnchorPoints(AnchorPoint, AnchorPoint, AnchorPoint, AnchorPoint)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return diameter;
        }

        /// <summary>
        /// Function to return the average(!) diameter from all established connections between inside anchor points on log-page
        /// </summary>
        public static double GetDistanceConnectedAnchorPoints(AnchorPointList anchorpointlist)
        {
            // Only a list of exactly four entries is measured. The indices map to top-left,
            // top-right, bottom-left and bottom-right in that order. Any other count returns -1,
            // and a null list throws.
            AnchorPoint TL, TR, BL, BR;
            double diameter = -1;

            try
            {
                if (anchorpointlist == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (anchorpointlist.Count == 4)
                {
                    TL = anchorpointlist[0];
                    TR = anchorpointlist[1];
                    BL = anchorpointlist[2];
                    BR = anchorpointlist[3];

                    diameter = GetDistanceConnectedAnchorPoints(TL, TR, BL, BR);
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetDistanceConnectedAnchorPoints(AnchorPointList)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return diameter;
        }

        /// <summary>
        /// Function for calculating the intersection bounding box of two bounding boxes
        /// </summary>
        public static Int32Rect GetIntersection(Int32Rect rect1, Int32Rect rect2)
        {
            try
            {
                // Only rect2 is tested here. An empty rect1 still ends as Empty below, because its
                // zero width makes the computed width zero or less.
                if (rect2.IsEmpty)
                {
                    return System.Windows.Int32Rect.Empty;
                }

                // The overlap runs from the larger left and top edges to the smaller right and
                // bottom edges. For example, (0,0,10,10) and (5,5,10,10) give (5,5,5,5), while
                // (0,0,10,10) and (10,0,5,5) only touch, so the width is 0 and the result is
                // Empty.
                int x = Math.Max(rect1.X, rect2.X);
                int y = Math.Max(rect1.Y, rect2.Y);
                int width = Math.Min(rect1.X + rect1.Width, rect2.X + rect2.Width) - x;
                int height = Math.Min(rect1.Y + rect1.Height, rect2.Y + rect2.Height) - y;

                if (width > 0 && height > 0)
                {
                    return new System.Windows.Int32Rect(x, y, width, height);
                }
                else
                {
                    return System.Windows.Int32Rect.Empty;
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetIntersection(Int32Rect, Int32Rect)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Function for calculating the intersection point of two rectangles
        /// </summary>
        public static Point GetIntersectionPoint(Rectangle rect1, Rectangle rect2, int imageWidth, int imageHeight)
        {
            // Each rectangle is reduced to an infinite line in the form A*x + b*y = c, and the two
            // lines are solved with Cramer's rule. The intersection can therefore lie outside both
            // rectangles; only the image bounds limit the result.
            double A1, A2, b1, b2, c1, c2, d;
            double x, y;
            Point intersectionPoint = new Point(-1, -1);

            try
            {
                /// to prevent a non-uniform crossing of two offset lines, only the axis parallel to the longer side of each rectangle will be used for this calculation
                Point rect1P1;
                Point rect1P2;
                // The line follows the top edge when the rectangle is wider than tall, and the
                // left edge otherwise, including squares. It always starts at the rectangle's X, Y
                // corner.
                if (rect1.Width > rect1.Height)
                {
                    rect1P1 = new Point(rect1.X, rect1.Y);
                    rect1P2 = new Point(rect1.X + rect1.Width, rect1.Y);
                }
                else
                {
                    rect1P1 = new Point(rect1.X, rect1.Y);
                    rect1P2 = new Point(rect1.X, rect1.Y + rect1.Height);
                }
                Point rect2P1;
                Point rect2P2;
                if (rect2.Width > rect2.Height)
                {
                    rect2P1 = new Point(rect2.X, rect2.Y);
                    rect2P2 = new Point(rect2.X + rect2.Width, rect2.Y);
                }
                else
                {
                    rect2P1 = new Point(rect2.X, rect2.Y);
                    rect2P2 = new Point(rect2.X, rect2.Y + rect2.Height);
                }

                // For example, rect1 = (0,50,200,10) gives the points (0,50) and (200,50), so A1 =
                // 0, b1 = -200 and c1 = -10000. rect2 = (100,0,10,300) gives A2 = 300, b2 = 0 and
                // c2 = 30000.
                A1 = rect1P2.Y - rect1P1.Y;
                b1 = rect1P1.X - rect1P2.X;
                c1 = A1 * rect1P1.X + b1 * rect1P1.Y;

                A2 = rect2P2.Y - rect2P1.Y;
                b2 = rect2P1.X - rect2P2.X;
                c2 = A2 * rect2P1.X + b2 * rect2P1.Y;

                // Continuing the example, d = 0 * 0 - 300 * (-200) = 60000, x = 6000000 / 60000 =
                // 100 and y = 3000000 / 60000 = 50, which yields the intersection (100, 50).
                d = A1 * b2 - A2 * b1;

                // d is zero for parallel or identical lines, and also for a rectangle with zero
                // width and height, because its two line points coincide.
                if (d != 0)
                {
                    // Math.Round with no mode rounds midpoints to the nearest even number, so 2.5
                    // becomes 2 and 3.5 becomes 4.
                    x = (int)Math.Round(((b2 * c1 - b1 * c2) / d), 0);
                    y = (int)Math.Round(((A1 * c2 - A2 * c1) / d), 0);
                    // The point must lie in [0, imageWidth) x [0, imageHeight); otherwise the
                    // result stays (-1, -1).
                    if ((x >= 0) && (x < imageWidth) && (y >= 0) && (y < imageHeight))
                    {
                        intersectionPoint = new Point(x, y);
                    }
                }
                else
                {
                    /// lines are parallel: !WARNING! skew lines are not taken into account in this calculation, which can consequentially lead to unclear detections
                    intersectionPoint = new Point(-1, -1);
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetIntersectionPoint(Rectangle, Rectangle, int, int)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return intersectionPoint;
        }
        /// <summary>
        /// Function to return the boundary box rectangle of an object of the type AnchorPoint
        /// </summary>
        public static Int32Rect GetRect(AnchorPoint anchorpoint)
        {
            // The box is the union of the anchor point's horizontal and vertical line boxes. For
            // example, a horizontal line (10,100,200,5) and a vertical line (12,20,4,150) give
            // (10,20,200,150).
            Int32Rect boundingBoxRect = System.Windows.Int32Rect.Empty;
            int bottom = Int32.MinValue;
            int left = Int32.MaxValue;
            int right = Int32.MinValue;
            int top = Int32.MaxValue;

            try
            {
                if (anchorpoint == null)
                {
                    throw new CustomExceptions.AnchorPointIsNullException();
                }

                left = Math.Min(anchorpoint.HorizontalLine.X, anchorpoint.VerticalLine.X);
                top = Math.Min(anchorpoint.HorizontalLine.Y, anchorpoint.VerticalLine.Y);
                right = Math.Max(anchorpoint.HorizontalLine.X + anchorpoint.HorizontalLine.Width, anchorpoint.VerticalLine.X + anchorpoint.VerticalLine.Width);
                bottom = Math.Max(anchorpoint.HorizontalLine.Y + anchorpoint.HorizontalLine.Height, anchorpoint.VerticalLine.Y + anchorpoint.VerticalLine.Height);

                // After Min and Max over real coordinates, a sentinel survives only if a
                // coordinate itself equals Int32.MaxValue or Int32.MinValue. In that case the
                // all-zero default rectangle is returned.
                if (left != Int32.MaxValue && top != Int32.MaxValue && right != Int32.MinValue && bottom != Int32.MinValue)
                {
                    boundingBoxRect = new Int32Rect(left, top, right - left, bottom - top);
                }
                else
                {
                    boundingBoxRect = new Int32Rect();
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetRect(AnchorPoint)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return boundingBoxRect;
        }

        /// <summary>
        /// Function to return the boundary box rectangle of an object of the type AnchorPointList
        /// </summary>
        public static Int32Rect GetRect(AnchorPointList anchorpointlist)
        {
            // Builds the union of the line boxes of every anchor point in the list. Anchor points
            // whose lines do not both have non-negative origins and positive sizes are skipped.
            Int32Rect boundingBoxRect;
            int bottom = Int32.MinValue;
            int left = Int32.MaxValue;
            int right = Int32.MinValue;
            int top = Int32.MaxValue;

            try
            {
                if (anchorpointlist == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                LineDetection.Line hLine;
                LineDetection.Line vLine;

                for (int i = 0; i < anchorpointlist.Count; i++)
                {
                    AnchorPoint anchorpoint = anchorpointlist[i];
                    {
                        hLine = anchorpoint.HorizontalLine;
                        vLine = anchorpoint.VerticalLine;
                        // Both lines must pass this check. If either line fails, the whole anchor
                        // point contributes nothing to any of the four edges.
                        if (((hLine.X >= 0) && (hLine.Y >= 0) && (hLine.Width > 0) && (hLine.Height > 0)) &&
                            ((vLine.X >= 0) && (vLine.Y >= 0) && (vLine.Width > 0) && (vLine.Height > 0)))
                        {
                            if (hLine.X >= 0 && hLine.X < left)
                            {
                                left = hLine.X;
                            }
                            if (vLine.X >= 0 && vLine.X < left)
                            {
                                left = vLine.X;
                            }
                            if (hLine.Y >= 0 && hLine.Y < top)
                            {
                                top = hLine.Y;
                            }
                            if (vLine.Y >= 0 && vLine.Y < top)
                            {
                                top = vLine.Y;
                            }
                            if (hLine.X + hLine.Width > 0 && (hLine.X + hLine.Width) > right)
                            {
                                right = (hLine.X + hLine.Width);
                            }
                            if (vLine.X + vLine.Width > 0 && (vLine.X + vLine.Width) > right)
                            {
                                right = (vLine.X + vLine.Width);
                            }
                            if (hLine.Y + hLine.Height > 0 && (hLine.Y + hLine.Height) > bottom)
                            {
                                bottom = (hLine.Y + hLine.Height);
                            }
                            if (vLine.Y + vLine.Height > 0 && (vLine.Y + vLine.Height) > bottom)
                            {
                                bottom = (vLine.Y + vLine.Height);
                            }
                        }
                    }
                }
                // Sentinels left unchanged mean that no anchor point qualified, which includes an
                // empty list. In that case the result is a zero rectangle rather than a box
                // spanning the sentinel values.
                if (left != Int32.MaxValue && top != Int32.MaxValue && right != Int32.MinValue && bottom != Int32.MinValue)
                {
                    boundingBoxRect = new Int32Rect(left, top, right - left, bottom - top);
                }
                else
                {
                    boundingBoxRect = new Int32Rect(0, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetRect(AnchorPointList)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return boundingBoxRect;
        }

        /// <summary>
        /// Function to get rectangle from single textpoint
        /// </summary>
        public static Int32Rect GetRect(xFuzzyString textpoint)
        {
            // Copies the text point's bounding box field by field. A null text point raises a
            // plain Exception, which is traced and rethrown.
            Int32Rect boundingBoxRect = System.Windows.Int32Rect.Empty;

            try
            {
                if (textpoint == null)
                {
                    throw new Exception("Textpoint is null");
                }

                boundingBoxRect = new Int32Rect(textpoint.BoundingBox.X, textpoint.BoundingBox.Y,
                    textpoint.BoundingBox.Width, textpoint.BoundingBox.Height);
            }
            catch (Exception ex)
            {
                safeTrace("GetRect(xFuzzyString)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return boundingBoxRect;
        }

        /// <summary>
        /// Function to get rectangle from a list of textpoints
        /// </summary>
        public static Int32Rect GetRect(TextPointList textpointlist)
        {
            // Only a list of exactly four entries is used, and each index supplies one edge: [0]
            // the top, [1] the left, [2] the right edge and [3] the bottom edge. Any other count
            // returns Empty.
            int right, left = -1, top, bottom = -1;
            Int32Rect boundingBoxRect = System.Windows.Int32Rect.Empty;

            try
            {
                if (textpointlist == null)
                {
                    throw new Exception("Textpointlist is null");
                }

                if (textpointlist.Count == 4)
                {
                    // For example, [0].Y = 10, [1].X = 5, [2] with X = 100 and Width = 20, and [3]
                    // with Y = 200 and Height = 15 give (5, 10, 115, 205).
                    top = textpointlist[0].BoundingBox.Y;
                    left = textpointlist[1].BoundingBox.X;
                    right = textpointlist[2].BoundingBox.X + textpointlist[2].BoundingBox.Width;
                    bottom = textpointlist[3].BoundingBox.Y + textpointlist[3].BoundingBox.Height;

                    boundingBoxRect = new Int32Rect(left, top, right - left, bottom - top);
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetRect(TextPointList)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return boundingBoxRect;
        }

        /// <summary>
        /// Function to determine if one rectangle intersects with another
        /// </summary>
        public static bool IntersectsWith(Int32Rect a, Int32Rect b)
        {
            try
            {
                // The comparisons are strict, so rectangles that only share an edge do not
                // intersect. For example, (0,0,10,10) and (10,0,5,5) fail because 10 > 10 is
                // false.
                return PositiveRect(a) && PositiveRect(b)
                       && a.X < (b.X + b.Width)
                       && (a.X + a.Width) > b.X
                       && a.Y < (b.Y + b.Height)
                       && (a.Y + a.Height) > b.Y;
            }
            catch (Exception ex)
            {
                safeTrace("IntersectsWith(Int32Rect, Int32Rect)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Function to determine if a point is contained in a Int32Rect
        /// </summary>
        public static bool IntersectsWith(Point p, Int32Rect rect)
        {
            bool posR;
            bool posP;
            bool intersect = false;

            try
            {
                // Points with a negative coordinate are rejected even when the rectangle covers
                // them.
                posR = rect != System.Windows.Int32Rect.Empty && rect.Width > 0 && rect.Height > 0;
                posP = p.X >= 0 && p.Y >= 0;

                if (!posR || !posP)
                {
                    return false;
                }

                // The bounds are inclusive, so the point (10,10) lies inside (0,0,10,10).
                intersect = rect.X <= p.X && p.X <= (rect.X + rect.Width) &&
                                     rect.Y <= p.Y && p.Y <= (rect.Y + rect.Height);
            }
            catch (Exception ex)
            {
                safeTrace("IntersectsWith(Point, Int32Rect)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return intersect;
        }

        #endregion

        #region Methoden (Hilfsmethoden)

        /// <summary>
        /// Function which calculates the horizontal distance between two AnchorPoints
        /// </summary>
        private static int CalculateHorizontalDistance(AnchorPoint anchorLeft, AnchorPoint anchorRight)
        {
            // Measures from the leftmost X of anchorLeft's two lines to the rightmost right edge
            // of anchorRight's two lines. For example, left edges 10 and 12 with right edges 210
            // and 216 give 206. Abs keeps the result non-negative if the two points are passed in
            // the opposite order.
            int leftX;
            int horizontal = -1;

            try
            {
                leftX = Math.Min(anchorLeft.HorizontalLine.X, anchorLeft.VerticalLine.X);
                horizontal = Math.Abs(Math.Max(anchorRight.HorizontalLine.X + anchorRight.HorizontalLine.Width, anchorRight.VerticalLine.X + anchorRight.VerticalLine.Width) - leftX);
            }
            catch (Exception ex)
            {
                safeTrace("CalculateHorizontalDistance(AnchorPoint, AnchorPoint)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
            return horizontal;
        }

        /// <summary>
        /// Function which calculates the vertical distance between two AnchorPoints
        /// </summary>
        private static int CalculateVerticalDistance(AnchorPoint anchorTop, AnchorPoint anchorBottom)
        {
            // Measures from the topmost Y of anchorTop's two lines to the lowest bottom edge of
            // anchorBottom's two lines. The absolute value keeps the span non-negative.
            int topY;
            int vertical = -1;

            try
            {
                topY = Math.Min(anchorTop.HorizontalLine.Y, anchorTop.VerticalLine.Y);
                vertical = Math.Abs(Math.Max(anchorBottom.HorizontalLine.Y + anchorBottom.HorizontalLine.Height, anchorBottom.VerticalLine.Y + anchorBottom.VerticalLine.Height) - topY);
            }
            catch (Exception ex)
            {
                safeTrace("CalculateVerticalDistance(AnchorPoint, AnchorPoint)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
            return vertical;
        }

        /// <summary>
        /// Function which creates a cross product out from two vectors
        /// </summary>
        private static double CrossProduct(Point p1_on_line, Point p2_on_line, Point p)
        {
            // Computes the z component of (p2 - p1) x (p - p1). Its sign tells which side of the
            // line p lies on, and its magnitude is the parallelogram area that
            // GetDistanceFromPointToLine divides by the base length. For example, (0,0), (10,0)
            // and (3,4) give 10 * 4 - 0 * 3 = 40.
            double crossResult;

            try
            {
                double x;
                double x1;
                double x2;
                double y;
                double y1;
                double y2;

                x1 = p1_on_line.X;
                y1 = p1_on_line.Y;
                x2 = p2_on_line.X;
                y2 = p2_on_line.Y;
                x = p.X;
                y = p.Y;

                double u1 = (x2 - x1);
                double u2 = (y2 - y1);
                double v1 = (x - x1);
                double v2 = (y - y1);

                crossResult = u1 * v2 - u2 * v1;
            }
            catch (Exception ex)
            {
                safeTrace("CrossProduct(Point, Point, Point)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }

            return crossResult;
        }

        /// <summary>
        /// Util-Function to determine whether length and width of a Int32Rect are positive
        /// </summary>
        private static bool PositiveRect(Int32Rect rect)
        {
            // Only size is checked, not position, so a rectangle at negative coordinates with a
            // positive size passes, while Empty fails.
            try
            {
                return rect.Width > 0 && rect.Height > 0;
            }
            catch (Exception ex)
            {
                safeTrace("PositiveRect(Int32Rect)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
        }

        #endregion

    }
}
