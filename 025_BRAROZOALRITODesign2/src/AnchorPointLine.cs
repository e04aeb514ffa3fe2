/*
 * Keeps an ordered list of anchor points together with an angle, and derives simple geometry from
 * the first and last entries: a start point, an end point and a bounding rectangle padded along
 * its longer side. Each of these methods takes the coordinates of the chosen anchor point from
 * AnchorPoints.GetAnchorPointLineIntersectionCoordinates, so the list order decides which point is
 * the start and which is the end. A null list throws, while an empty list returns -1 sentinel
 * values. Every failure is written to Trace and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;


using BRAROZO.ALRITO.LineDetection;

using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.DEnhancement.Interop;
using BRAROZO.ALRITO.PEXResults;


using BRAROZO.ALRITO.Serializer;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.CAT.FreeText;
using BRAROZO.ALRITO.CAT.FreeTextBuilder;
using Rectangle = System.Drawing.Rectangle;


namespace BRAROZO.ALRITO.Design2
{
    public class AnchorPointLine
    {
        #region Constructor


        /// <summary>
        /// The list starts out empty rather than null, so the geometry methods return their
        /// sentinels until points are added. Angle is stored exactly as passed, with no range
        /// check.
        /// </summary>
        public AnchorPointLine(double angle)
        {
            AnchorPointList = new List<AnchorPoint>();
            Angle = angle;
        }


        #endregion Constructor





        #region Properties


        /// <summary>
        /// Gets a value indicating the angle of this anchor point line.
        /// </summary>
        /// <value>
        /// The angle.
        /// </value>
        public double Angle { get; set; }



        /// <summary>
        /// Gets all anchor points which are belonging to this anchor point line.
        /// </summary>
        /// <value>
        /// The anchor point list.
        /// </value>
        public List<AnchorPoint> AnchorPointList { get; set; }
        

        #endregion Properties





        #region safeTrace(string, string)


        /// <summary>
        /// Safes the trace.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="message">The message.</param>
        private void safeTrace(string source, string message)
        {
            // Output goes through System.Diagnostics.Trace, so it only appears where a trace
            // listener is attached. The class-name prefix and the trailing newline keep the
            // entries apart in the log.
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2::AnchorPointLine: " + source + ": " + message + Environment.NewLine);
        }

        /// <summary>
        /// Safes the trace_static.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="message">The message.</param>
        private static void safeTrace_static(string source, string message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2::AnchorPointLine: " + source + ": " + message + Environment.NewLine);
        }


        #endregion safeTrace(string, string)





        #region Methods


        #region ContainsID(int)


        /// <summary>
        /// Determines whether this line contains an AnchorPoint with the given ID.
        /// </summary>
        /// <param name="id">The ID of the AnchorPoint.</param>
        /// <returns>
        ///   <c>true</c> if the specified AnchorPoint ID contains; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsID(int id)
        {
            try
            {
                // A linear scan in list order that stops at the first match, so duplicate IDs do
                // not change the result. A null AnchorPointList raises NullReferenceException
                // here, which is traced and rethrown.
                for (int i = 0; i < AnchorPointList.Count; i++)
                {
                    if (AnchorPointList[i].ID == id)
                        return true;
                }

                return false;
            }
            catch (Exception e)
            {
                safeTrace("ContainsID(int)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion ContainsID(int)


        #region GetStartPoint


        /// <summary>
        /// Gets the start point, regarding the left anchor point.
        /// </summary>
        /// <returns>Point of the start point.</returns>
        public Point GetStartPoint()
        {
            Double x;
            Double y;


            try
            {
                // A null list is treated as an error, but an empty list is not: it returns (-1,
                // -1) so that callers can test for a line without points without catching
                // anything.
                if (AnchorPointList == null)
                {
                    throw new Exception("AnchorPointList is null");
                }


                if (AnchorPointList.Count == 0)
                {
                    return new Point(-1, -1);
                }


                AnchorPoint p1_start;
                // The start is the first entry in list order. Nothing here sorts by position, so
                // whoever fills AnchorPointList decides which point is the start.
                p1_start = AnchorPointList[0];


                // Both coordinates start at -1 and are passed by ref, and the returned Point holds
                // whatever values the call leaves in them.
                x = y = -1;
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(p1_start, ref x, ref y);


                return new Point(x, y);
            }
            catch (Exception e)
            {
                safeTrace("GetStartPoint()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion GetStartPoint


        #region GetEndPoint


        /// <summary>
        /// Gets the end point, regarding the right anchor point.
        /// </summary>
        /// <returns>Point of the end point.</returns>
        public Point GetEndPoint()
        {
            Double x;
            Double y;


            try
            {
                if (AnchorPointList == null)
                {
                    throw new Exception("AnchorPointList is null");
                }


                if (AnchorPointList.Count == 0)
                {
                    return new Point(-1, -1);
                }


                AnchorPoint p1_end;
                // This mirrors GetStartPoint using the last entry. A line with a single point
                // returns the same point for both start and end.
                p1_end = AnchorPointList[AnchorPointList.Count - 1];


                x = y = -1;
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(p1_end, ref x, ref y);


                return new Point(x, y);
            }
            catch (Exception e)
            {
                safeTrace("GetEndPoint()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion GetEndPoint


        #region GetRect


        /// <summary>
        /// Gets the rectangle.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public Rectangle GetRect(int offset)
        {
            Int32 y;
            Int32 x;
            Int32 height;
            Int32 width;

            Double x1;
            Double y1;
            Double x2;
            Double y2;


            Rectangle rectangle;


            try
            {
                if (AnchorPointList == null)
                {
                    throw new Exception("AnchorPointList is null");
                }


                if (AnchorPointList.Count == 0)
                {
                    return new Rectangle(-1, -1, 0, 0);
                }


                AnchorPoint p1_start;
                p1_start = AnchorPointList[0];


                x1 = y1 = -1;
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(p1_start, ref x1, ref y1);


                AnchorPoint p1_end;
                p1_end = AnchorPointList[AnchorPointList.Count - 1];


                x2 = y2 = -1;
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(p1_end, ref x2, ref y2);


                // Worked example: start (100, 50), end (400, 60) and offset 5 give x = 100, y =
                // 50, width 300 and height 10 before padding. The casts from double to int
                // truncate toward zero.
                x = (Int32)Math.Min(x1, x2);
                y = (Int32)Math.Min(y1, y2);
                // Math.Max keeps each side at least 1 pixel, so a line whose ends share a y or an
                // x still yields a non-empty rectangle.
                width = Math.Max(1, (int)Math.Abs(x2 - x1));
                height = Math.Max(1, (int)Math.Abs(y2 - y1));
                // Padding is added only along the longer side. In the example, width 300 is
                // greater than height 10, so x becomes 95 and width becomes 310, while y and
                // height stay the same. When width equals height, the else branch pads vertically.
                if (width > height)
                {
                    // x is clamped at 0, but width still grows by the full 2 * offset. For
                    // example, x = 3 with offset 5 gives x = 0 and width + 10.
                    x = Math.Max(0, x - offset);
                    width = width + 2 * offset;
                }
                else
                {
                    y = Math.Max(0, y - offset);
                    height = height + 2 * offset;
                }
                rectangle = new Rectangle(x, y, width, height);

                return rectangle;
            }
            catch (Exception e)
            {
                safeTrace("GetRect(int)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion GetRect


        #endregion Methods
    }
}
