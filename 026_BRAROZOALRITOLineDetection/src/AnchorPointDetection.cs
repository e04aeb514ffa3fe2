/*
 * Finds anchor points in a grayscale image: places where a detected horizontal line and a detected
 * vertical line meet. Each point is classed as a corner, an edge (T shape) or a cross, and its two
 * arms are reshaped to a fixed length. The byte-buffer, region-of-interest and file overloads
 * build an Image and all funnel into SearchAnchorPoints(Image, ...). That overload scales the
 * parameters to the image resolution and resets the shared list fields. It then runs single-line
 * search, pairing, perpendicular filtering, classification, sorting and naming in that order. Each
 * step reads the fields the previous step filled, and the parallel steps serialise their list
 * additions through _ThisLock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;

// image type independent
using BRAROZO.ALRITO.Imaging;

namespace BRAROZO.ALRITO.LineDetection
{
    /// <summary>
    /// Each call of SearchAnchorPoints(Image, ...) replaces all four list fields with new
    /// instances, so the properties describe the most recent search only. A list obtained through a
    /// property before a new search keeps its old contents.
    /// </summary>
    public class AnchorPointDetection
    {
        #region Fields

        /// <summary>
        /// Pairs of overlapping horizontal and vertical lines collected by SearchConnections. The
        /// parameterless SearchAnchorPoints reads it. These are raw pairs, not the reshaped points
        /// that are returned.
        /// </summary>
        private AnchorPointList _AnchorPointList = new AnchorPointList();
        /// <summary>
        /// Lines whose width exceeds their height, filled by SearchSingleLines and scanned by
        /// SearchConnections.
        /// </summary>
        private LineList _LineList_horizontal = new LineList();
        /// <summary>
        /// Lines whose height exceeds their width. Lines with equal width and height land in
        /// neither list and are discarded.
        /// </summary>
        private LineList _LineList_vertical = new LineList();
        /// <summary>
        /// Copy of the raw result of LineDetection.LineSearch, kept before conversion to Line
        /// objects.
        /// </summary>
        private List<LineDetection.Line> _LineDetectionLineList = new List<LineDetection.Line>();

        /// <summary>
        /// Serialises Add calls on shared lists from the Parallel.ForEach bodies in
        /// SearchConnections, SearchAnchorPoints() and EditAnchorPoints.
        /// </summary>
        private object _ThisLock = new object();

        #endregion

        #region Enumerations

        /// <summary>
        /// Result of GetAnchorPointType. Corners come from both lines meeting near an end, edges
        /// from one end meeting the other line's middle, and a cross from both middles.
        /// </summary>
        public enum AnchorPointType
        {
            Corner_bottom_left,
            Corner_bottom_right,
            Corner_top_left,
            Corner_top_right,
            Cross,
            Edge_bottom,
            Edge_left,
            Edge_right,
            Edge_top,
            /// <summary>
            /// Returned when no zone combination matches; EditAnchorPoints drops such pairs.
            /// </summary>
            None
        }

        /// <summary>
        /// Set by GetDirection from a line's bounding box and stored on each Line by
        /// SearchSingleLines.
        /// </summary>
        public enum LineDirections
        {
            horizontal,
            vertical,
            /// <summary>
            /// Width equal to height, for example a 5 by 5 box.
            /// </summary>
            undefined,
        }

        /// <summary>
        /// Where an intersection falls along one line, as computed by GetZone. Left means near the
        /// start (left end or top), right means near the end.
        /// </summary>
        public enum Zones
        {
            left_zone,
            middle_zone,
            /// <summary>
            /// The intersection lies outside the line's extended range, or the line's direction is
            /// undefined.
            /// </summary>
            none,
            right_zone,
        }

        #endregion

        #region Properties

        /// <summary>
        /// Raw line pairs from the last search; the returned anchor points are a separate list.
        /// </summary>
        public AnchorPointList AnchorPointList
        {
            get { return _AnchorPointList; }
        }

        public LineList LineList_horizontal
        {
            get { return _LineList_horizontal; }
        }

        public LineList LineList_vertical
        {
            get { return _LineList_vertical; }
        }

        /// <summary>
        /// Unconverted lines from the last LineSearch call, kept for callers who need the
        /// detector's own records.
        /// </summary>
        public List<LineDetection.Line> LineDetectionLineList
        {
            get { return _LineDetectionLineList; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Every catch block in this class routes through here before rethrowing, so one failure is
        /// traced once at each level it passes through on the way out.
        /// </summary>
        private void safeTrace(string source, string message)
        {
            // Goes to the System.Diagnostics trace listeners, not to the console directly.
            Trace.WriteLine("IRIS.ALRITO.LineDetection::AnchorPointDetection: " + source + ": " + message + Environment.NewLine);
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Use deep equality
        /// </summary>
        public bool IsEqual(AnchorPoint anchorPoint1, AnchorPoint anchorPoint2)
        {
            // Compares field by field and returns false at the first difference.
            // CheckLinePairInAnchorPointList uses it to avoid storing the same line pair twice.
            try
            {
                // A null on either side, including both null, counts as not equal.
                if (anchorPoint1 == null || anchorPoint2 == null)
                {
                    return false;
                }
                if (anchorPoint1.AnchorPointType != anchorPoint2.AnchorPointType)
                {
                    return false;
                }
                if (anchorPoint1.IsActive != anchorPoint2.IsActive)
                {
                    return false;
                }
                if (anchorPoint1.ID != anchorPoint2.ID)
                {
                    return false;
                }
                // The bounding box is compared by its four components rather than by its own
                // equality.
                if (anchorPoint1.SurroundingBBox.X != anchorPoint2.SurroundingBBox.X ||
                    anchorPoint1.SurroundingBBox.Y != anchorPoint2.SurroundingBBox.Y ||
                    anchorPoint1.SurroundingBBox.Width != anchorPoint2.SurroundingBBox.Width ||
                    anchorPoint1.SurroundingBBox.Height != anchorPoint2.SurroundingBBox.Height)
                {
                    return false;
                }
                // Line geometry is compared by direction, position and size only. Thickness and
                // the start and end points are not part of the comparison.
                if (anchorPoint1.HorizontalLine.Direction != anchorPoint2.HorizontalLine.Direction || 
                    anchorPoint1.HorizontalLine.Height != anchorPoint2.HorizontalLine.Height || 
                    anchorPoint1.HorizontalLine.Width != anchorPoint2.HorizontalLine.Width ||
                    anchorPoint1.HorizontalLine.X != anchorPoint2.HorizontalLine.X ||
                    anchorPoint1.HorizontalLine.Y != anchorPoint2.HorizontalLine.Y)
                {
                    return false;
                }
                if (anchorPoint1.VerticalLine.Direction != anchorPoint2.VerticalLine.Direction || 
                    anchorPoint1.VerticalLine.Height != anchorPoint2.VerticalLine.Height ||
                    anchorPoint1.VerticalLine.Width != anchorPoint2.VerticalLine.Width ||
                    anchorPoint1.VerticalLine.X != anchorPoint2.VerticalLine.X ||
                    anchorPoint1.VerticalLine.Y != anchorPoint2.VerticalLine.Y)
                {
                    return false;
                }
                // Reference point coordinates are compared exactly, with no tolerance.
                if (anchorPoint1.ReferencePoint.X != anchorPoint2.ReferencePoint.X || 
                    anchorPoint1.ReferencePoint.Y != anchorPoint2.ReferencePoint.Y)
                {
                    return false;
                }
                // Plain string comparison, so a null name equals only another null name.
                if (anchorPoint1.Name != anchorPoint2.Name)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                safeTrace("IsEqual(AnchorPoint, AnchorPoint)", "exception occurs" + Environment.NewLine + e.ToString());
                // throw; rethrows the same exception with its original stack trace after it has
                // been traced.
                throw;
            }

            // Reached only when none of the checks above found a difference.
            return true;
        }

        /// <summary>
        /// Wraps a raw pixel buffer in an Image and delegates to SearchAnchorPoints(Image, ...).
        /// The buffer's length is not compared with width times height here; that is left to
        /// SetPixelArray.
        /// </summary>
        public AnchorPointList SearchAnchorPoints(Byte[] imageBuffer, int width, int height, int horizontalResolution, int verticalResolution, LineDetectionParameters parameters)
        {
            AnchorPointList anchorPoints = null;
            Image image = null;

            try
            {
                // Rejects bad arguments with a plain Exception. The catch below traces the message
                // and rethrows it to the caller.
                if (imageBuffer == null)
                {
                    throw new Exception("Image buffer is null");
                }
                if (width <= 0)
                {
                    throw new Exception("Image width <= 0");
                }
                if (height <= 0)
                {
                    throw new Exception("Image height <= 0");
                }
                if (horizontalResolution <= 0)
                {
                    throw new Exception("Image horizontal resolution <= 0");
                }
                if (verticalResolution <= 0)
                {
                    throw new Exception("Image vertical resolution <= 0");
                }
                if (parameters == null)
                {
                    throw new Exception("Detection Parameters is null");
                }

                image = new Image();

                // Y800 is the 8-bit grayscale format: one byte per pixel, rows laid out one after
                // another.
                image.SetPixelArray(PixelArrayFormat.Y800, imageBuffer, width, height, horizontalResolution, verticalResolution);

                // The resolutions given here become image.XResolution and YResolution, which the
                // next method uses to scale the parameters.
                anchorPoints = SearchAnchorPoints(image, parameters);
            }
            catch (Exception e)
            {
                safeTrace("SearchAnchorPoints(byte[], int, int, int, int , LineDetectionParameters)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the temporary image is released whether or
                // not the search threw.
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }

            return anchorPoints;
        }

        /// <summary>
        /// Same as the full-buffer overload but searches only a rectangle copied out of the image.
        /// All returned coordinates are relative to that rectangle, since nothing here adds its X
        /// and Y back.
        /// </summary>
        public AnchorPointList SearchAnchorPoints(Byte[] imageBuffer, int width, int height, int horizontalResolution, int verticalResolution, LineDetectionParameters parameters, Int32Rect regionOfInterest)
        {
            AnchorPointList anchorPoint = null;
            Image image = null;
            Image imageRoi = null;

            try
            {
                if (imageBuffer == null)
                {
                    throw new Exception("Invalid image buffer");
                }
                if (width <= 0)
                {
                    throw new Exception("Invalid image width");
                }
                if (height <= 0)
                {
                    throw new Exception("Invalid image height");
                }
                if (horizontalResolution <= 0)
                {
                    throw new Exception("Invalid horizontal resolution");
                }
                if (verticalResolution <= 0)
                {
                    throw new Exception("Invalid vertical resolution");
                }
                if (parameters == null)
                {
                    throw new Exception("Invalid Line Detection Parameters");
                }
                // Only a rectangle equal to Int32Rect.Empty is rejected here. Other degenerate or
                // out-of-bounds rectangles go on to CopyRect.
                if (regionOfInterest == Int32Rect.Empty)
                {
                    throw new Exception("Invalid region of interest");
                }

                image = new Image();

                image.SetPixelArray(PixelArrayFormat.Y800, imageBuffer, width, height, horizontalResolution, verticalResolution);

                // The search runs on this copy, so the full image and the copy are two separate
                // objects, each disposed in the finally block.
                imageRoi = (Image)image.CopyRect(regionOfInterest);

                // Parameter scaling uses the copy's resolution, taken from the values passed in
                // through SetPixelArray.
                anchorPoint = SearchAnchorPoints(imageRoi, parameters);
            }
            catch (Exception e)
            {
                safeTrace("SearchAnchorPoints(byte[], int, int, int, int , LineDetectionParameters, Int32Rect)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
            finally
            {
                // Both images are disposed independently; either may still be null if validation
                // or construction failed partway.
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
                if (imageRoi != null)
                {
                    imageRoi.Dispose();
                    imageRoi = null;
                }
            }

            return anchorPoint;
        }

        /// <summary>
        /// Loads the image from disk, then delegates. An empty path and a missing file are both
        /// rejected before any image is created.
        /// </summary>
        public AnchorPointList SearchAnchorPoints(String imagePath, LineDetectionParameters parameters)
        {
            AnchorPointList anchorPointList = null;
            Image image = null;

            try
            {
                if (String.IsNullOrEmpty(imagePath))
                {
                    throw new Exception("Invalid image path");
                }
                if (parameters == null)
                {
                    throw new Exception("Invalid Line Detection Parameters");
                }
                // A missing file raises FileNotFoundException rather than a plain Exception. Like
                // every error here, it is traced and rethrown.
                if (!File.Exists(imagePath))
                {
                    throw new FileNotFoundException("Image file doesn't exist");
                }

                image = new Image();
                // Reading happens inside the try, so an unreadable file is also traced, and the
                // image is still disposed.
                image.ReadFromFile(imagePath);

                anchorPointList = SearchAnchorPoints(image, parameters);
            }
            catch (Exception e)
            {
                safeTrace("SearchAnchorPoints(string, LineDetectionParameters)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }

            return anchorPointList;
        }

        /// <summary>
        /// Core pipeline; all other public overloads end here. The order of the calls below matters
        /// because each step reads fields filled by the one before.
        /// </summary>
        public AnchorPointList SearchAnchorPoints(Image image, LineDetectionParameters parameters)
        {
            try
            {
                if (image == null)
                {
                    throw new Exception("Invalid image");
                }
                if (parameters == null)
                {
                    throw new Exception("Invalid Line Detection Parameters");
                }

                // Resolutions are truncated to integers, so 299.7 dpi becomes 299 before scaling.
                Int32 XRes = (int)image.XResolution;
                Int32 YRes = (int)image.YResolution;
                // From here on only the scaled copy is used; the caller's parameters object is not
                // modified.
                LineDetectionParameters parameters_new = UpdateParameters(parameters, XRes, YRes);

                // New instances rather than Clear(), so lists handed out by the properties after
                // an earlier call keep their old contents.
                _AnchorPointList = new AnchorPointList();
                _LineList_horizontal = new LineList();
                _LineList_vertical = new LineList();
                _LineDetectionLineList = new List<LineDetection.Line>();

                // Fills _LineList_horizontal, _LineList_vertical and _LineDetectionLineList.
                SearchSingleLines(image, parameters_new);
                // Reads the two line lists and fills _AnchorPointList with overlapping
                // horizontal/vertical pairs.
                SearchConnections(parameters_new);
                // Keeps only pairs whose two lines are perpendicular by GetDirection. This returns
                // a new list and leaves _AnchorPointList unchanged.
                AnchorPointList anchorPoints_step1 = SearchAnchorPoints();
                // Note the argument order: height before width. This step drops intersections near
                // the border and unclassifiable pairs, and reshapes the rest.
                AnchorPointList anchorPoints_step2 = EditAnchorPoints(anchorPoints_step1, image.Height, image.Width, parameters_new);
                // The earlier parallel steps add items in thread order, so sorting is what makes
                // the output order repeatable.
                AnchorPointList anchorPoints_step3 = SortAnchorPointList(anchorPoints_step2);
                // Names follow the sorted order, so name "0" is the top-most, then left-most,
                // anchor.
                AnchorPointList anchorPoints_new = LabelAnchorPointList(anchorPoints_step3);

                return anchorPoints_new;
            }
            catch (Exception e)
            {
                safeTrace("SearchAnchorPoints(Image, LineDetectionParameters)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// True when the closed intervals [horizontalLineStart, horizontalLineEnd] and
        /// [verticalLineStart, verticalLineEnd] share at least one value. The method is used once
        /// for x and once for y.
        /// </summary>
        private Boolean AreLinesConnected(Int32 horizontalLineStart, Int32 horizontalLineEnd, Int32 verticalLineStart, Int32 verticalLineEnd)
        {
            try
            {
                // The four cases are: the vertical interval inside the horizontal, the vertical
                // interval starting first, the horizontal interval starting first, and the
                // horizontal interval inside the vertical. Together they cover every overlap of
                // well-ordered intervals. Ends are inclusive: [10,50] and [50,60] overlap, while
                // [10,50] and [51,60] do not.
                if ((horizontalLineStart <= verticalLineStart && verticalLineStart <= horizontalLineEnd && verticalLineEnd <= horizontalLineEnd) ||
                    (verticalLineStart <= horizontalLineStart && horizontalLineStart <= verticalLineEnd && verticalLineEnd <= horizontalLineEnd) ||
                    (horizontalLineStart <= verticalLineStart && verticalLineStart <= horizontalLineEnd && horizontalLineEnd <= verticalLineEnd) ||
                    (verticalLineStart <= horizontalLineStart && horizontalLineStart <= verticalLineEnd && horizontalLineEnd <= verticalLineEnd))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                safeTrace("AreLinesConnected(int, int, int, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
        
            return false;
        }

        /// <summary>
        /// Builds a new AnchorPoint whose two arms both measure anchorLineLength and are placed
        /// around the meeting point according to type. Only the two lines and the type are set;
        /// name, ID and the other fields keep the AnchorPoint constructor's values.
        /// </summary>
        private AnchorPoint ChangeListItemProperties(AnchorPoint anchorPoint, Point intersectionPoint, AnchorPointType type, Int32 anchorLineLength)
        {
            AnchorPoint new_anchorPoint;

            try
            {
                // Caps the arm thickness at a fifth of the arm length. For example, a length of 40
                // gives tol 8, so a 12-pixel-thick stroke is narrowed to 8.
                Int32 tol = (Int32)Math.Round(anchorLineLength / 5.0);
                Int32 new_x;
                Int32 new_y;

                // Copy() is used so the reshaped arms are new Line objects rather than the ones
                // held in the line lists.
                Line new_horLine = anchorPoint.HorizontalLine.Copy();
                new_horLine.Width = anchorLineLength;
                if (new_horLine.Height > tol)
                {
                    new_horLine.Height = tol;
                }

                // The vertical arm gets the cap on its width and the full length as its height,
                // mirroring the horizontal arm.
                Line new_verLine = anchorPoint.VerticalLine.Copy();
                if (new_verLine.Width > tol)
                {
                    new_verLine.Width = tol;
                }
                new_verLine.Height = anchorLineLength;

                // For each type, the code first finds a reference corner (new_x, new_y), then
                // offsets each arm's top-left position from it. Corners anchor at an outer edge,
                // crosses and edges at the middle of the strokes.
                switch (type)
                {
                    // Both arms start at the top-left-most pixel among the horizontal line's start
                    // and the left edge of the vertical stroke.
                    case AnchorPointType.Corner_top_left:

                        // For the vertical line, StartPoint.X - Thickness + 1 is used as its left
                        // edge, so its start X is treated as the right-most stroke column.
                        new_x = Math.Min((Int32)new_horLine.StartPoint.X, (Int32)new_verLine.StartPoint.X - new_verLine.Thickness + 1);
                        new_y = Math.Min((Int32)new_horLine.StartPoint.Y, (Int32)new_verLine.StartPoint.Y);

                        new_horLine.X = new_x;
                        new_horLine.Y = new_y;

                        new_verLine.X = new_x;
                        new_verLine.Y = new_y;

                        break;
                    // Here the reference corner is the right-most X and the top-most Y. Both arms
                    // are pulled left so that their last column lands on new_x.
                    case AnchorPointType.Corner_top_right:

                        new_x = Math.Max((Int32)new_horLine.EndPoint.X, (Int32)new_verLine.StartPoint.X);
                        new_y = Math.Min((Int32)new_horLine.EndPoint.Y, (Int32)new_verLine.StartPoint.Y);

                        // Example: new_x 200 and length 40 give X 161, so the arm covers columns
                        // 161 through 200.
                        new_horLine.X = new_x - anchorLineLength + 1;
                        new_horLine.Y = new_y;

                        new_verLine.X = new_x - new_verLine.Width + 1;
                        new_verLine.Y = new_y;

                        break;
                    case AnchorPointType.Corner_bottom_left:

                        // The bottom edge of the horizontal stroke is StartPoint.Y + Thickness -
                        // 1, and the arms are moved up so that their last row lands on new_y.
                        new_x = Math.Min((Int32)new_horLine.StartPoint.X, (Int32)new_verLine.EndPoint.X - new_verLine.Thickness + 1);
                        new_y = Math.Max((Int32)new_horLine.StartPoint.Y + new_horLine.Thickness - 1, (Int32)new_verLine.EndPoint.Y);

                        new_horLine.X = new_x;
                        new_horLine.Y = new_y - new_horLine.Height + 1;

                        new_verLine.X = new_x;
                        new_verLine.Y = new_y - anchorLineLength + 1;

                        break;
                    case AnchorPointType.Corner_bottom_right:

                        // Bottom-right combines the top-right rule for X with the bottom-left rule
                        // for Y.
                        new_x = Math.Max((Int32)new_horLine.EndPoint.X, (Int32)new_verLine.EndPoint.X);
                        new_y = Math.Max((Int32)new_horLine.EndPoint.Y + new_horLine.Thickness - 1, (Int32)new_verLine.EndPoint.Y);

                        new_horLine.X = new_x - anchorLineLength + 1;
                        new_horLine.Y = new_y - new_horLine.Height + 1;

                        new_verLine.X = new_x - new_verLine.Width + 1;
                        new_verLine.Y = new_y - anchorLineLength + 1;

                        break;
                    // The reference is shifted from the geometric intersection to the stroke
                    // centres. Each arm is then centred on it, with (anchorLineLength - 1) / 2
                    // pixels on each side of the centre column.
                    case AnchorPointType.Cross:

                        // Example: intersection (100, 50), vertical thickness 4 and horizontal
                        // thickness 3 give new_x 98 and new_y 51. With length 41, the horizontal
                        // arm starts at 78 and spans 78 to 118.
                        new_x = (Int32)intersectionPoint.X - (Int32)Math.Floor(new_verLine.Thickness / 2.0);
                        new_y = (Int32)intersectionPoint.Y + (Int32)Math.Floor(new_horLine.Thickness / 2.0);

                        new_horLine.X = new_x - (anchorLineLength - 1) / 2;
                        new_horLine.Y = new_y - (Int32)Math.Floor(new_horLine.Height / 2.0);

                        new_verLine.X = new_x - (Int32)Math.Floor(new_verLine.Width / 2.0);
                        new_verLine.Y = new_y - (anchorLineLength - 1) / 2;

                        break;
                    // For a T hanging down, the horizontal arm is centred in X, both arms start at
                    // the intersection row, and the vertical arm extends downward.
                    case AnchorPointType.Edge_top:

                        new_x = (Int32)intersectionPoint.X - (Int32)Math.Floor(new_verLine.Thickness / 2.0);
                        new_y = (Int32)intersectionPoint.Y;

                        new_horLine.X = new_x - (anchorLineLength - 1) / 2;
                        new_horLine.Y = new_y;

                        new_verLine.X = new_x - (Int32)Math.Floor(new_verLine.Width / 2.0);
                        new_verLine.Y = new_y;

                        break;
                    // The vertical arm runs along the left edge and is centred in Y on the
                    // horizontal stroke; the horizontal arm starts at the vertical stroke's left
                    // edge and extends right.
                    case AnchorPointType.Edge_left:

                        new_x = (Int32)intersectionPoint.X - new_verLine.Thickness + 1;
                        new_y = (Int32)intersectionPoint.Y + (Int32)Math.Floor(new_horLine.Thickness / 2.0);

                        new_horLine.X = new_x;
                        new_horLine.Y = new_y - (Int32)Math.Floor(new_horLine.Height / 2.0);

                        new_verLine.X = new_x;
                        new_verLine.Y = new_y - (anchorLineLength - 1) / 2;

                        break;
                    // Mirror of Edge_left: both arms end at the intersection column.
                    case AnchorPointType.Edge_right:

                        new_x = (Int32)intersectionPoint.X;
                        new_y = (Int32)intersectionPoint.Y + (Int32)Math.Floor(new_horLine.Thickness / 2.0);

                        new_horLine.X = new_x - anchorLineLength + 1;
                        new_horLine.Y = new_y - (Int32)Math.Floor(new_horLine.Height / 2.0);

                        new_verLine.X = new_x - new_verLine.Width + 1;
                        new_verLine.Y = new_y - (anchorLineLength - 1) / 2;

                        break;
                    // Both arms end at the bottom edge of the horizontal stroke, and the vertical
                    // arm extends upward from there.
                    case AnchorPointType.Edge_bottom:

                        new_x = (Int32)intersectionPoint.X - (Int32)Math.Floor(new_verLine.Thickness / 2.0);
                        new_y = (Int32)intersectionPoint.Y + new_horLine.Thickness - 1;

                        new_horLine.X = new_x - (anchorLineLength - 1) / 2;
                        new_horLine.Y = new_y - new_horLine.Height + 1;

                        new_verLine.X = new_x - (Int32)Math.Floor(new_verLine.Width / 2.0);
                        new_verLine.Y = new_y - anchorLineLength + 1;

                        break;
                    // Not reached from EditAnchorPoints, which never passes None. The arms would
                    // keep their copied positions with the new lengths.
                    default:
                        break;
                }

                // A fresh object, so the input pair in the step-one list is left unchanged.
                new_anchorPoint = new AnchorPoint();
                new_anchorPoint.HorizontalLine = new_horLine;
                new_anchorPoint.VerticalLine = new_verLine;
                new_anchorPoint.AnchorPointType = type;
            }
            catch (Exception e)
            {
                safeTrace("ChangeListItemProperties(AnchorPoint, Point, AnchorPointType, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;

            }

            return new_anchorPoint;
        }

        /// <summary>
        /// Linear scan using IsEqual. An empty list gives false, and the scan stops at the first
        /// match. Each call costs one comparison per stored pair, and it runs inside the lock in
        /// SearchConnections.
        /// </summary>
        private Boolean CheckLinePairInAnchorPointList(AnchorPoint pair, AnchorPointList lineList)
        {
            try
            {
                // Pairs built in SearchConnections set only their two lines, so the match
                // effectively compares line geometry plus the default values of the other fields.
                for (int i = 0; i < lineList.Count; i++)
                {
                    if (IsEqual(lineList[i], pair))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                safeTrace("CheckLinePairInAnchorPointList(AnchorPoint, AnchorPointList)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return false;
        }

        /// <summary>
        /// Runs classification for every pair in parallel and collects the reshaped anchor points
        /// in an order that depends on thread scheduling.
        /// </summary>
        private AnchorPointList EditAnchorPoints(AnchorPointList anchorPointList, int imageHeight, int imageWidth, LineDetectionParameters parameters)
        {
            AnchorPointList new_anchorPointList;

            Int32 BOUNDARY_OFFSET;
            Int32 LINE_OFFSET;
            Int32 anchorLineLength;
            Int32 MAX_LINE_THICKNESS;

            try
            {
                new_anchorPointList = new AnchorPointList();
                // These values are already scaled to the image resolution by UpdateParameters.
                BOUNDARY_OFFSET = parameters.MinAnchorDistanceToImageBoundary;
                LINE_OFFSET = parameters.LineOffset;
                MAX_LINE_THICKNESS = parameters.MaxLineThickness;
                anchorLineLength = parameters.AnchorLineLength;

                // Parallel.ForEach wraps any exception thrown in the body in an
                // AggregateException, which is what the catch below traces and rethrows.
                System.Threading.Tasks.Parallel.ForEach(Enumerable.Range(0, anchorPointList.Count).ToArray(), (Int32 i) =>
                    {
                        AnchorPoint temp = anchorPointList[i];
                        Line horLine = temp.HorizontalLine;
                        Line verLine = temp.VerticalLine;

                        // The rounded crossing of the two infinite lines through each line's start
                        // and end points, or (-1, -1) if they are parallel or meet outside the
                        // image.
                        Point ip = GetIntersectionPoint(horLine, verLine, imageHeight, imageWidth);
                        // The point is kept only if it lies strictly inside a border margin. For
                        // example, width 1000 with an offset of 20 keeps X values 21 to 979. The
                        // explicit (-1, -1) test keeps the sentinel out even when the offset is
                        // negative.
                        if (ip != new Point(-1, -1) && BOUNDARY_OFFSET < ip.X && ip.X < imageWidth - BOUNDARY_OFFSET && BOUNDARY_OFFSET < ip.Y && ip.Y < imageHeight - BOUNDARY_OFFSET)
                        {
                            // Classification uses a second intersection shifted toward the stroke
                            // centres, while placement below still uses ip.
                            Point ip_type = GetIntersectionPointForTypeDetection(horLine, verLine, imageHeight, imageWidth);
                            // Zones are judged against the scaled anchorLineLength, line offset
                            // and maximum thickness.
                            AnchorPointType type = GetAnchorPointType(horLine, verLine, ip_type, LINE_OFFSET, anchorLineLength, MAX_LINE_THICKNESS);

                            if (type != AnchorPointType.None)
                            {
                                // This runs outside the lock, because it touches only local data
                                // and copies of the lines.
                                AnchorPoint new_elem = ChangeListItemProperties(temp, ip, type, anchorLineLength);

                                // AnchorPointList is shared by all iterations, so each Add is done
                                // under the lock.
                                lock (this._ThisLock)
                                {
                                    new_anchorPointList.Add(new_elem);
                                }
                            }
                        }
                    }
                );
            }
            catch (Exception e)
            {
                safeTrace("EditAnchorPoints(AnchorPointList, int, int, LineDetectionParameters)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return new_anchorPointList;
        }

        /// <summary>
        /// Converts the position of the intersection along each line into a type. hz is the zone
        /// along the line passed as horizontal, and vz the zone along the one passed as vertical.
        /// Any combination involving Zones.none yields None.
        /// </summary>
        private AnchorPointType GetAnchorPointType(Line horizontalLine, Line verticalLine, Point intersectionPoint, Int32 lineOffset, Int32 lineLength, Int32 maxLineThickness)
        {
            AnchorPointType type = AnchorPointType.None;
            Zones hz = Zones.none;
            Zones vz = Zones.none;

            try
            {
                // Zones are measured from each line's StartPoint, so left means near the start of
                // the line.
                hz = GetZone(horizontalLine, intersectionPoint, lineOffset, lineLength, maxLineThickness);
                vz = GetZone(verticalLine, intersectionPoint, lineOffset, lineLength, maxLineThickness);

                // This branch handles a pair whose lines are stored swapped, so hz now describes
                // the vertical extent and vz the horizontal one.
                if (horizontalLine.Direction == LineDirections.vertical && verticalLine.Direction == LineDirections.horizontal)
                {
                    // Both lines meet at their starts: the top of the vertical and the left end of
                    // the horizontal.
                    if (hz == Zones.left_zone && vz == Zones.left_zone)
                    {
                        type = AnchorPointType.Corner_top_left;
                    }
                    else if (hz == Zones.left_zone && vz == Zones.right_zone)
                    {
                        type = AnchorPointType.Corner_top_right;
                    }
                    else if (hz == Zones.right_zone && vz == Zones.left_zone)
                    {
                        type = AnchorPointType.Corner_bottom_left;
                    }
                    else if (hz == Zones.right_zone && vz == Zones.right_zone)
                    {
                        type = AnchorPointType.Corner_bottom_right;
                    }
                    else if (hz == Zones.middle_zone && vz == Zones.middle_zone)
                    {
                        type = AnchorPointType.Cross;
                    }
                    else if (hz == Zones.left_zone && vz == Zones.middle_zone)
                    {
                        type = AnchorPointType.Edge_top;
                    }
                    else if (hz == Zones.middle_zone && vz == Zones.left_zone)
                    {
                        type = AnchorPointType.Edge_left;
                    }
                    else if (hz == Zones.middle_zone && vz == Zones.right_zone)
                    {
                        type = AnchorPointType.Edge_right;
                    }
                    else if (hz == Zones.right_zone && vz == Zones.middle_zone)
                    {
                        type = AnchorPointType.Edge_bottom;
                    }
                }
                else if (horizontalLine.Direction == LineDirections.horizontal && verticalLine.Direction == LineDirections.vertical)
                {
                    // Normal orientation. hz left or right means the left or right end of the
                    // horizontal line; vz left or right means the top or bottom of the vertical
                    // line.
                    if (hz == Zones.left_zone && vz == Zones.left_zone)
                    {
                        type = AnchorPointType.Corner_top_left;
                    }
                    else if (hz == Zones.right_zone && vz == Zones.left_zone)
                    {
                        // Intersection at the right end of the horizontal line and at the top of
                        // the vertical line.
                        type = AnchorPointType.Corner_top_right;
                    }
                    else if (hz == Zones.left_zone && vz == Zones.right_zone)
                    {
                        type = AnchorPointType.Corner_bottom_left;
                    }
                    else if (hz == Zones.right_zone && vz == Zones.right_zone)
                    {
                        type = AnchorPointType.Corner_bottom_right;
                    }
                    else if (hz == Zones.middle_zone && vz == Zones.middle_zone)
                    {
                        type = AnchorPointType.Cross;
                    }
                    else if (hz == Zones.middle_zone && vz == Zones.left_zone)
                    {
                        // Meeting the middle of the horizontal line and the top of the vertical
                        // line: a T with the stem hanging down.
                        type = AnchorPointType.Edge_top;
                    }
                    else if (hz == Zones.left_zone && vz == Zones.middle_zone)
                    {
                        // Meeting the left end of the horizontal line and the middle of the
                        // vertical line: a T pointing right from a left edge.
                        type = AnchorPointType.Edge_left;
                    }
                    else if (hz == Zones.right_zone && vz == Zones.middle_zone)
                    {
                        type = AnchorPointType.Edge_right;
                    }
                    else if (hz == Zones.middle_zone && vz == Zones.right_zone)
                    {
                        // Meeting the middle of the horizontal line and the bottom of the vertical
                        // line: a T with the stem rising up.
                        type = AnchorPointType.Edge_bottom;
                    }
                }
            }
            catch (Exception e)
            {
                safeTrace("GetAnchorPointType(Line, Line, Point, int, int, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return type;
        }

        /// <summary>
        /// Copies the whole byte array into the unmanaged memory at charBuffer.Buffer. That memory
        /// must hold at least byteBuffer.Length bytes.
        /// </summary>
        private CharBuffer GetCharBuffer(Byte[] byteBuffer)
        {
            CharBuffer charBuffer = new CharBuffer();

            try
            {
                // Marshal.Copy from a managed array to an IntPtr copies raw bytes with no
                // conversion.
                Marshal.Copy(byteBuffer, 0, charBuffer.Buffer, byteBuffer.Length);
            }
            catch (Exception e)
            {
                safeTrace("GetCharBuffer(byte[])", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return charBuffer;
        }

        /// <summary>
        /// Compares bounding-box size, not the start and end points. A 200 by 3 box is horizontal,
        /// 3 by 200 is vertical, and 5 by 5 is undefined.
        /// </summary>
        private LineDirections GetDirection(Line line)
        {
            try
            {
                if (line.Width > line.Height)
                {
                    return LineDirections.horizontal;
                }
                else if (line.Height > line.Width)
                {
                    return LineDirections.vertical;
                }
            }
            catch (Exception e)
            {
                safeTrace("GetDirection(Line)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            // Reached only when width equals height.
            return LineDirections.undefined;
        }

        /// <summary>
        /// Intersection of the infinite lines through each line's StartPoint and EndPoint, rounded
        /// to whole pixels. Returns (-1, -1) when the lines are parallel, when a line has identical
        /// start and end points, or when the crossing falls outside width by height.
        /// </summary>
        private Point GetIntersectionPoint(Line line1, Line line2, int height, int width)
        {
            double a1, b1, c1, a2, b2, c2, temp, x, y;
            Point returnPoint = new Point();

            try
            {
                // Set before the maths, so an intersection outside the image also returns the
                // sentinel.
                returnPoint = new Point(-1, -1);

                Point point11 = new Point(line1.StartPoint.X, line1.StartPoint.Y);
                Point point12 = new Point(line1.EndPoint.X, line1.EndPoint.Y);
                Point point21 = new Point(line2.StartPoint.X, line2.StartPoint.Y);
                Point point22 = new Point(line2.EndPoint.X, line2.EndPoint.Y);

                // Each line is written as a*x + b*y = c, with a = dy, b = -dx and c taken from the
                // start point.
                a1 = point12.Y - point11.Y;
                b1 = point11.X - point12.X;
                c1 = a1*point11.X + b1*point11.Y;
                a2 = point22.Y - point21.Y;
                b2 = point21.X - point22.X;
                c2 = a2 * point21.X + b2 * point21.Y;

                // The determinant of the two-equation system. Zero means the lines are parallel or
                // degenerate, and there is no single crossing.
                temp = a1*b2 - a2*b1;

                // Example: (10,50)-(110,50) and (60,0)-(60,200) give a1 0, b1 -100, c1 -5000, a2
                // 200, b2 0, c2 12000 and a determinant of 20000. That yields x 60 and y 50.
                if (temp != 0)
                {
                    // Cramer's rule. Math.Round with 0 digits rounds halves to even, so 2.5
                    // becomes 2 and 3.5 becomes 4.
                    x = Math.Round((b2*c1 - b1*c2)/temp, 0);
                    y = Math.Round((a1*c2 - a2*c1)/temp, 0);
                    // Bounds are half-open: x must be in [0, width) and y in [0, height).
                    if (0 <= x && x < width && 0 <= y && y < height)
                    {
                        returnPoint = new Point(x, y);
                    }
                }
                else
                {
                    returnPoint = new Point(-1, -1);
                }
            }
            catch (Exception e)
            {
                safeTrace("GetIntersectionPoint(Line, Line, int, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return returnPoint;
        }

        /// <summary>
        /// Same intersection as GetIntersectionPoint, but thick lines are first shifted toward the
        /// middle of their stroke so that zone classification is not thrown off by thickness.
        /// Returns (-1, -1) if the lines are not horizontal and vertical respectively.
        /// </summary>
        private Point GetIntersectionPointForTypeDetection(Line horLine, Line verLine, int height, int width)
        {
            double a1, a2, b1, b2, c1, c2, temp, x, y;
            Int32 hor_lineThicknessOffset;
            Int32 ver_lineThicknessOffset;
            Point ip = new Point(-1, -1);

            try
            {
                // Uses the stored Direction field. A pair passed in the swapped order is returned
                // as the sentinel straight away.
                if (horLine.Direction != LineDirections.horizontal || verLine.Direction != LineDirections.vertical)
                {
                    return ip;
                }

                // Strokes of 2 pixels or less are used as they are; only thicker strokes are
                // shifted.
                const Int32 THICKNESS_THRESHOLD = 2;

                Point horLineStartPoint;
                Point horLineEndPoint;
                Point verLineStartPoint;
                Point verLineEndPoint;

                // The horizontal line is moved down by half its thickness. With halves rounded to
                // even, thickness 5 shifts by 2 and thickness 7 by 4.
                if (horLine.Thickness > THICKNESS_THRESHOLD)
                {
                    hor_lineThicknessOffset = (Int32)Math.Round(horLine.Thickness / 2.0);
                    horLineStartPoint = new Point(horLine.StartPoint.X, horLine.StartPoint.Y + hor_lineThicknessOffset);
                    horLineEndPoint = new Point(horLine.EndPoint.X, horLine.EndPoint.Y + hor_lineThicknessOffset);
                }
                else
                {
                    horLineStartPoint = new Point(horLine.StartPoint.X, horLine.StartPoint.Y);
                    horLineEndPoint = new Point(horLine.EndPoint.X, horLine.EndPoint.Y);
                }
                
                // The test uses the vertical line's Width, but the shift amount uses its
                // Thickness. The line is moved left by that amount.
                if (verLine.Width > THICKNESS_THRESHOLD)
                {
                    ver_lineThicknessOffset = (Int32)Math.Round(verLine.Thickness / 2.0);
                    verLineStartPoint = new Point(verLine.StartPoint.X - ver_lineThicknessOffset, verLine.StartPoint.Y);
                    verLineEndPoint = new Point(verLine.EndPoint.X - ver_lineThicknessOffset, verLine.EndPoint.Y);
                }
                else
                {
                    verLineStartPoint = new Point(verLine.StartPoint.X, verLine.StartPoint.Y);
                    verLineEndPoint = new Point(verLine.EndPoint.X, verLine.EndPoint.Y);
                }

                // From here on the maths is identical to GetIntersectionPoint, applied to the
                // shifted points.
                a1 = horLineEndPoint.Y - horLineStartPoint.Y;
                b1 = horLineStartPoint.X - horLineEndPoint.X;
                c1 = a1 * horLineStartPoint.X + b1 * horLineStartPoint.Y;
                a2 = verLineEndPoint.Y - verLineStartPoint.Y;
                b2 = verLineStartPoint.X - verLineEndPoint.X;
                c2 = a2 * verLineStartPoint.X + b2 * verLineStartPoint.Y;

                temp = a1*b2 - a2*b1;

                // The same sentinel and bounds rules apply as in GetIntersectionPoint.
                if (temp != 0)
                {
                    x = Math.Round((b2 * c1 - b1 * c2) / temp, 0);
                    y = Math.Round((a1 * c2 - a2 * c1) / temp, 0);
                    if (0 <= x && x < width && 0 <= y && y < height)
                    {
                        ip = new Point(x, y);
                    }
                }
                else
                {
                    ip = new Point(-1, -1);
                }
            }
            catch (Exception e)
            {
                safeTrace("GetIntersectionPoint(Line, Line, int, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return ip;
        }

        /// <summary>
        /// Places the intersection in the first, middle or last part of a line's extent. The end
        /// zones cover the shorter of lineLength and a third of the line, the middle gets the rest,
        /// and the outer limits allow slight overshoot past each end. A line of undefined direction
        /// returns none.
        /// </summary>
        private Zones GetZone(Line line, Point intersectionPoint, Int32 lineOffset, Int32 lineLength, Int32 maxLineThickness)
        {
            Int32 distanceToIp;
            Int32 leftZoneMax;
            Int32 middleZoneMax;
            Int32 rightZoneMax;

            Zones zone = Zones.none;

            try
            {
                // Only the Direction field decides which axis is measured.
                if (line.Direction == LineDirections.horizontal)
                {
                    // Signed distance from the line's start to the intersection along X; negative
                    // when the intersection lies before the start.
                    distanceToIp = (Int32)intersectionPoint.X - (Int32)line.StartPoint.X;
                    // The left zone reaches beyond the start by twice the offset plus the maximum
                    // thickness, so lines that stop just short still meet.
                    Int32 leftZoneMin = -2 * lineOffset - maxLineThickness;
                    // The end zone is the shorter of lineLength and a third of the line. The
                    // double result is truncated by the cast.
                    leftZoneMax = (Int32)Math.Min(lineLength, 1.0 / 3.0 * line.Width);
                    // Example: width 300, lineLength 40, offset 5 and max thickness 6 give leftMin
                    // -16, leftMax 40, middleMax 260 and rightMax 316. Distances of 10, 150, 280,
                    // 320 and -20 fall into left, middle, right, none and none respectively.
                    middleZoneMax = (Int32)Math.Max(line.Width - lineLength, 2.0 / 3.0 * line.Width);
                    // The right zone overshoots the end by the same margin the left zone allows
                    // before the start.
                    rightZoneMax = line.Width + 2 * lineOffset + maxLineThickness;

                    // The left and right limits are exclusive, while both middle limits are
                    // inclusive, so a distance of exactly 40 or 260 in the example counts as
                    // middle.
                    if (leftZoneMin < distanceToIp && distanceToIp < leftZoneMax)
                    {
                        zone = Zones.left_zone;
                    }
                    else if (leftZoneMax <= distanceToIp && distanceToIp <= middleZoneMax)
                    {
                        zone = Zones.middle_zone;
                    }
                    else if (middleZoneMax < distanceToIp && distanceToIp < rightZoneMax)
                    {
                        zone = Zones.right_zone;
                    }
                    else
                    {
                        zone = Zones.none;
                    }
                }
                else if (line.Direction == LineDirections.vertical)
                {
                    // Same rules measured along Y from the line's top. For a short line such as
                    // height 60 with lineLength 40, the limits become 20 and 40, that is, thirds.
                    distanceToIp = (Int32)intersectionPoint.Y - (Int32)line.StartPoint.Y;
                    Int32 leftZoneMin = -2 * lineOffset - maxLineThickness;
                    leftZoneMax = (Int32)Math.Min(lineLength, 1.0 / 3.0 * line.Height);
                    middleZoneMax = (Int32)Math.Max(line.Height - lineLength, 2.0 / 3.0 * line.Height);
                    rightZoneMax = line.Height + 2 * lineOffset + maxLineThickness;

                    if (leftZoneMin < distanceToIp && distanceToIp < leftZoneMax)
                    {
                        zone = Zones.left_zone;
                    }
                    else if (leftZoneMax <= distanceToIp && distanceToIp <= middleZoneMax)
                    {
                        zone = Zones.middle_zone;
                    }
                    else if (middleZoneMax < distanceToIp && distanceToIp < rightZoneMax)
                    {
                        zone = Zones.right_zone;
                    }
                    else
                    {
                        zone = Zones.none;
                    }

                }
            }
            catch (Exception e)
            {
                safeTrace("GetZone(Line, Point, int, int, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return zone;
        }

        /// <summary>
        /// Gives each anchor its index as a name, "0", "1" and so on, in the order of the list
        /// passed in, which here is the sorted order.
        /// </summary>
        private AnchorPointList LabelAnchorPointList(AnchorPointList anchorPointList)
        {
            AnchorPointList anchorPointList_new;

            try
            {
                // Names are written into the list returned by Copy(), and that list is what goes
                // back to the caller.
                anchorPointList_new = anchorPointList.Copy();

                for (int i = 0; i < anchorPointList_new.Count; i++)
                {
                    anchorPointList_new[i].Name = i.ToString();
                }
            }
            catch (Exception e)
            {
                safeTrace("LabelAnchorPointList(AnchorPointList)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return anchorPointList_new;
        }

        /// <summary>
        /// Returns the integers from start up to but not including end; for example (3, 7) gives 3,
        /// 4, 5, 6. Equal arguments give an empty array, and end below start makes Enumerable.Range
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private Int32[] PixelToLine(Int32 start, Int32 end)
        {
            try
            {
                Int32[] lineVec = Enumerable.Range(start, end - start).ToArray();
                return lineVec;
            }
            catch (Exception e)
            {
                safeTrace("PixelToLine(int, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Filters _AnchorPointList to pairs whose two lines are perpendicular, re-measured with
        /// GetDirection from width and height. Either order is accepted. The result order depends
        /// on thread scheduling.
        /// </summary>
        private AnchorPointList SearchAnchorPoints()
        {
            AnchorPointList anchorPointList;
            
            try
            {
                anchorPointList = new AnchorPointList();

                // A parallel loop over indices. _AnchorPointList is only read here, and additions
                // to the new list go through the lock.
                System.Threading.Tasks.Parallel.ForEach(Enumerable.Range(0, _AnchorPointList.Count).ToArray(), (Int32 i) =>
                    {
                        // GetDirection is called again rather than reading the stored Direction,
                        // so the test depends only on each line's current width and height.
                        if ((GetDirection(_AnchorPointList[i].HorizontalLine) == LineDirections.horizontal && GetDirection(_AnchorPointList[i].VerticalLine) == LineDirections.vertical) ||
                        (GetDirection(_AnchorPointList[i].HorizontalLine) == LineDirections.vertical && GetDirection(_AnchorPointList[i].VerticalLine) == LineDirections.horizontal))
                        {
                            lock (this._ThisLock)
                            {
                                anchorPointList.Add(_AnchorPointList[i]);
                            }
                        }
                    }
                );
            }
            catch (Exception e)
            {
                safeTrace("SearchAnchorPoints()", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            return anchorPointList;
        }

        /// <summary>
        /// Pairs every horizontal line with every vertical line whose bounding box, grown by
        /// lineOffset on each side, overlaps it in both X and Y. Each such pair is added once to
        /// _AnchorPointList.
        /// </summary>
        private void SearchConnections(LineDetectionParameters parameters)
        {
            Int32 lineOffset;
            try
            {
                lineOffset = parameters.LineOffset;

                // Runs one parallel task per horizontal line, each of which loops over all
                // vertical lines. The work therefore grows with the product of the two counts.
                System.Threading.Tasks.Parallel.ForEach(Enumerable.Range(0, _LineList_horizontal.Count).ToArray(), (Int32 i) =>
                    {
                        Line hor = _LineList_horizontal[i];

                        // Each edge of the box is pushed out by lineOffset. Example: X 100, width
                        // 200, Y 50, height 3 and offset 5 give X from 95 to 305 and Y from 45 to
                        // 58.
                        Int32 horLineStart = hor.X - lineOffset;
                        Int32 horLineEnd = hor.X + hor.Width + lineOffset;
                        Int32 horLineStartY = hor.Y - lineOffset;
                        Int32 horLineEndY = hor.Y + hor.Height + lineOffset;

                        // The vertical list is only read in this loop, while other tasks are
                        // running over it at the same time.
                        for (int j = 0; j < _LineList_vertical.Count; j++)
                        {
                            Line ver = _LineList_vertical[j];

                            Int32 verLineStart = ver.X - lineOffset;
                            Int32 verLineEnd = ver.X + ver.Width + lineOffset;
                            Int32 verLineStartY = ver.Y - lineOffset;
                            Int32 verLineEndY = ver.Y + ver.Height + lineOffset;

                            // A vertical box at X 298, width 4, Y 55 and height 150 grows to X 293
                            // to 307 and Y 50 to 210. That overlaps the example horizontal box on
                            // both axes, so the pair is kept.
                            if (AreLinesConnected(horLineStart, horLineEnd, verLineStart, verLineEnd) && AreLinesConnected(horLineStartY, horLineEndY, verLineStartY, verLineEndY))
                            {
                                // The duplicate check and the Add share one lock, so two tasks
                                // cannot both see a pair as new and add it twice.
                                lock (this._ThisLock)
                                {
                                    AnchorPoint temp = new AnchorPoint();
                                    temp.HorizontalLine = hor;
                                    temp.VerticalLine = ver;

                                    // Identity is judged by IsEqual, so two pairs made of lines
                                    // with identical geometry count as the same pair.
                                    if (!CheckLinePairInAnchorPointList(temp, _AnchorPointList))
                                    {
                                        _AnchorPointList.Add(temp);
                                    }
                                }
                            }
                        }
                    }
                );
            }
            catch (Exception e)
            {
                safeTrace("SearchConnections(LineDetectionParameters)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Runs the line detector on a binary copy of the image and sorts its results into the
        /// horizontal and vertical lists by bounding-box shape.
        /// </summary>
        private void SearchSingleLines(Image image, LineDetectionParameters parameters)
        {
            ImageBin imageBin = null;
            try
            {
                // A separate copy is made, so the caller's image is not binarised. The copy is
                // disposed in the finally block.
                imageBin = image.CreateImageBinCopy();
                LineDetection lineDetection = new LineDetection();

                // Receives the scaled parameters, so the detector works with resolution-adjusted
                // sizes.
                List<LineDetection.Line> lineList_full = lineDetection.LineSearch(imageBin, parameters);
                // ToList makes a new list, so the stored copy is not the detector's own list
                // object.
                _LineDetectionLineList = lineList_full.ToList();
                
                for (int i = 0; i < lineList_full.Count; i++)
                {
                    Line currentLine = new Line();
                    currentLine.X = lineList_full[i].left;
                    currentLine.Y = lineList_full[i].top;
                    // Size is computed as right - left and bottom - top, with no +1 added.
                    currentLine.Height = lineList_full[i].bottom - lineList_full[i].top;
                    currentLine.Width = lineList_full[i].right - lineList_full[i].left;
                    currentLine.Thickness = lineList_full[i].thickness;
                    currentLine.StartPoint = lineList_full[i].startPoint;
                    currentLine.EndPoint = lineList_full[i].endPoint;
                    // The direction is stored on the line, and GetZone and
                    // GetIntersectionPointForTypeDetection read it later.
                    LineDirections direction = GetDirection(currentLine);
                    currentLine.Direction = direction;

                    // Lines with undefined direction (a square box) are dropped here.
                    if (direction == LineDirections.horizontal)
                    {
                        _LineList_horizontal.Add(currentLine);
                    }
                    else if (direction == LineDirections.vertical)
                    {
                        _LineList_vertical.Add(currentLine);
                    }
                }
            }
            catch (Exception e)
            {
                safeTrace("SearchSingleLines(Image, LineDetectionParameters)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }
            finally
            {
                // Runs even if LineSearch throws, so the binary copy is always released once it
                // was created.
                if (imageBin != null)
                {
                    imageBin.Dispose();
                    imageBin = null;
                }
            }
        }

        /// <summary>
        /// Insertion sort by the top-left of each anchor's two arms: smallest Y first, then
        /// smallest X. Elements with equal keys keep their input order, and the cost grows with the
        /// square of the count.
        /// </summary>
        private AnchorPointList SortAnchorPointList(AnchorPointList anchorPointList)
        {
            AnchorPointList anchorPointList_new = new AnchorPointList();

            try
            {
                // Each element is inserted before the first element already placed that sorts
                // after it, or appended if there is none.
                for (int i = 0; i < anchorPointList.Count; i++)
                {
                    Boolean inserted = false;
                    AnchorPoint elemCurrent = anchorPointList[i];
                    // The key is the smaller Y and the smaller X of the two arms, which may come
                    // from different arms.
                    Int32 yCurrent = Math.Min(elemCurrent.HorizontalLine.Y, elemCurrent.VerticalLine.Y);
                    Int32 xCurrent = Math.Min(elemCurrent.HorizontalLine.X, elemCurrent.VerticalLine.X);

                    // Example keys (50,10), (20,300), (50,5) produce (20,300), (50,5), (50,10):
                    // the second goes in front because its Y is smaller, and the third goes before
                    // (50,10) because of its smaller X.
                    for (int j = 0; j < anchorPointList_new.Count; j++)
                    {
                        AnchorPoint elemNew = anchorPointList_new[j];
                        Int32 yNew = Math.Min(elemNew.HorizontalLine.Y, elemNew.VerticalLine.Y);
                        Int32 xNew = Math.Min(elemNew.HorizontalLine.X, elemNew.VerticalLine.X);

                        // Strict comparisons leave an equal key after the elements already placed,
                        // which keeps the sort stable.
                        if (yCurrent < yNew)
                        {
                            anchorPointList_new.Insert(j, elemCurrent);
                            inserted = true;
                            break;
                        }
                        else if (yCurrent == yNew && xCurrent < xNew)
                        {
                            anchorPointList_new.Insert(j, elemCurrent);
                            inserted = true;
                            break;
                        }
                    }

                    // Also covers the first element, when the new list is still empty.
                    if (!inserted)
                    {
                        anchorPointList_new.Add(elemCurrent);
                    }
                }
            }
            catch (Exception e)
            {
                safeTrace("SortAnchorPointList(AnchorPointList)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;

            }

            return anchorPointList_new;
        }

        /// <summary>
        /// Rescales the pixel-based lengths from the reference resolution to the image's
        /// resolution. Each value is multiplied by the mean of the X and Y factors and rounded.
        /// Only the fields copied below are set on the new object; anything else keeps the
        /// LineDetectionParameters constructor's values.
        /// </summary>
        private LineDetectionParameters UpdateParameters(LineDetectionParameters parameters, int dpiX, int dpiY)
        {
            Double factorX;
            Double factorY;
            Int32 anchorLineLength;
            Int32 lineOffset;
            Int32 maxLineThickness;
            Int32 minAnchorDistanceToImageBoundary;
            Int32 minLineLength;
            LineDetectionParameters parameters_new = new LineDetectionParameters();


            try
            {
                Int32 refDpiX = parameters.RefHorizontalResolution;
                Int32 refDpiY = parameters.RefVerticalResolution;
                // Example: reference 300 dpi and an image at 600 by 600 give factors of 2, so an
                // anchor line length of 40 becomes 80.
                factorX = dpiX / (Double)refDpiX;
                factorY = dpiY / (Double)refDpiY;

                anchorLineLength = parameters.AnchorLineLength;
                // Averaging the two factors lets one value serve both axes. For example, factors
                // 0.667 and 1 turn a line offset of 5 into round(4.17), which is 4.
                Int32 anchorLineLength_new = (Int32)Math.Round((anchorLineLength * factorX + anchorLineLength * factorY) / 2.0);

                lineOffset = parameters.LineOffset;
                Int32 lineOffset_new = (Int32)Math.Round((lineOffset * factorX + lineOffset * factorY) / 2.0);
                
                maxLineThickness = parameters.MaxLineThickness;
                Int32 maxLineThickness_new = (Int32)Math.Round((maxLineThickness * factorX + maxLineThickness * factorY) / 2.0);

                minAnchorDistanceToImageBoundary = parameters.MinAnchorDistanceToImageBoundary;
                Int32 minAnchorDistanceToImageBoundary_new = (Int32)Math.Round((minAnchorDistanceToImageBoundary * factorX + minAnchorDistanceToImageBoundary * factorY) / 2.0);

                minLineLength = parameters.MinLineLength;
                Int32 minLineLength_new = (Int32)Math.Round((minLineLength * factorX + minLineLength * factorY) / 2.0);

                parameters_new.AnchorLineLength = anchorLineLength_new;
                parameters_new.LineOffset = lineOffset_new;
                parameters_new.MaxLineThickness = maxLineThickness_new;
                parameters_new.MinAnchorDistanceToImageBoundary = minAnchorDistanceToImageBoundary_new;
                parameters_new.MinLineLength = minLineLength_new;
                // The search flags are copied unchanged, since they are not sizes.
                parameters_new.SearchHorizontalLines = parameters.SearchHorizontalLines;
                parameters_new.SearchVerticalLines = parameters.SearchVerticalLines;
            }
            catch (Exception e)
            {
                safeTrace("UpdateParameters(LineDetectionParameters, int, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
            }

            // A new object is returned, so repeated searches never rescale values that were
            // already scaled.
            return parameters_new;
        }

        #endregion
    }
}
