/*
 * Finds grid-like tables on a page image by crossing sets of evenly spaced horizontal lines with
 * vertical lines, and scores how well the anchor points of two pages agree. The reference routine
 * turns each horizontal set that enough vertical lines cross into an AnchorPointTable. Each table
 * holds the bounds of its crossing points, four corner points and the anchor points that lie
 * inside those bounds. The current-image routine first groups vertical lines by angle and keeps
 * only the groups whose tilt agrees with a horizontal set. It builds tables the same way and keeps
 * a table only when CompareTableStructures matches it to a reference table such as the first
 * routine returns. The comparison routine scales page-1 points by resolution, clusters the offsets
 * between same-type points, reports the best match count over all cluster shifts, or 0 below a
 * percentage threshold, and, like the others, logs through safeTrace and rethrows on error.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Design2.Utilities;
using Rectangle = System.Drawing.Rectangle;
using AnchorPointType = BRAROZO.ALRITO.LineDetection.AnchorPointDetection.AnchorPointType;

namespace BRAROZO.ALRITO.Design2
{
    public partial class AnchorPointClassification_Helper
    {
        #region Methods

        /// <summary>
        /// check if the possible vertical lines are intersecting the equal distanced horizontal lines.if yes add the table information to the list. 
        /// (This algorithm is used for BR-Input images / references)
        /// </summary>
        private List<AnchorPointTable> CheckIfVerticalLinesAreIntersectingHorizontalLineSetInRef(List<List<AnchorPointLine>> equalDistanceHorizontalLines, 
            List<AnchorPointLine> possibleVerticalLineList, int pixelOffset, int minNumberEqualLines, int imageWidth, int imageHeight)
        {
            // These working variables are shared by all loops below, and each use assigns them
            // before reading them.
            AnchorPointLine horizontalLine = null, newHorizontalLine = null, verticalLine = null, newVerticalLine = null;
            double dLeftTop, dLeftBottom, dRightTop, dRightBottom;
            int x, y, xMinimum, yMaximum, xMaximum, yMinimum, equalHorizontalLinesCount;
            double dMinLT, dMinLB, dMinRT, dMinRB;
            Rectangle horLineRect, verLineRect;
            Point defaultLT, defaultRT, defaultLB, defaultRB;
            Int32Rect tableArea;
            Point pLeftTop, pLeftBottom, pRightTop, pRightBottom;

            List<AnchorPointLine> horizontalLineSet, newHorizontalLineSet, verticalLineSet;
            AnchorPointTable newAnchorPointTable;
            // Holds one table per horizontal set that passes the vertical-line count. It is
            // returned empty, not null, when no set passes.
            List<AnchorPointTable> anchorPointTablesRef = new List<AnchorPointTable>();
            try
            {
                // (-1, -1) marks a corner for which no valid crossing point has been found yet.
                pLeftTop = new Point(-1, -1);
                pLeftBottom = new Point(-1, -1);
                pRightTop = new Point(-1, -1);
                pRightBottom = new Point(-1, -1);

                // These bounds and the corner minima are set here and set again for each table,
                // so each table's area and corners come only from its own crossing points.
                xMinimum = int.MaxValue;
                yMaximum = int.MinValue;
                xMaximum = int.MinValue;
                yMinimum = int.MaxValue;

                dMinLT = double.MaxValue;
                dMinLB = double.MaxValue;
                dMinRT = double.MaxValue;
                dMinRB = double.MaxValue;

                // The four image corners are the targets for corner picking. Each crossing point
                // is measured against all of them, so the point nearest (imageWidth, 0) becomes
                // the top-right corner whatever the line order.
                defaultLT = new Point(0, 0);
                defaultRT = new Point(imageWidth, 0);
                defaultLB = new Point(0, imageHeight);
                defaultRB = new Point(imageWidth, imageHeight);

                //Save each pair of lines:
                for (int i = 0; i < equalDistanceHorizontalLines.Count; i++)
                {
                    //Get the equal distanced horizontal lines and collect the ones that are intersecting with a line in the current vertical lines list
                    horizontalLineSet = equalDistanceHorizontalLines[i];

                    //select the vertical lines that are intersecting with the current horizontal line set
                    List<AnchorPointLine> filteredVerticalLineList = new List<AnchorPointLine>();
                    // Every candidate vertical line is tested against the whole current horizontal
                    // set, so the same vertical line can end up in the tables of several sets.
                    for (int j = 0; j < possibleVerticalLineList.Count; j++)
                    {
                        verticalLine = possibleVerticalLineList[j];
                        verLineRect = verticalLine.GetRect(pixelOffset);

                        equalHorizontalLinesCount = 0;
                        for (int n = 0; n < horizontalLineSet.Count; n++)
                        {
                            horizontalLine = horizontalLineSet[n];

                            horLineRect = horizontalLine.GetRect(pixelOffset);
                            if (verLineRect.IntersectsWith(horLineRect))
                            {
                                equalHorizontalLinesCount++;
                            }
                        }

                        // This is the share of the set that this vertical line's rectangle (from
                        // GetRect with pixelOffset) overlaps. For example, 4 crossings of 5 lines
                        // give 80 and the line is kept; 3 of 5 give 60 and it is dropped.
                        double equalHorizontalLinesInPercent = equalHorizontalLinesCount / (double)horizontalLineSet.Count * 100;

                        if (equalHorizontalLinesInPercent >= 70) //add the vertical line to the list if it is intersecting with 70% of all lines of the current equal distanced lines.
                            filteredVerticalLineList.Add(verticalLine);
                    }

                    //check if the number of vertical lines is higher than minNumber. if so, a rectangle can be created
                    if (filteredVerticalLineList.Count >= minNumberEqualLines)
                    {
                        xMinimum = yMinimum = int.MaxValue; xMaximum = yMaximum = int.MinValue;
                        dMinLT = dMinLB = dMinRT = dMinRB = double.MaxValue;
                        pLeftTop = pLeftBottom = pRightTop = pRightBottom = new Point(-1, -1);
                        //get the closest ends of both horizontal and vertical lines
                        for (int j = 0; j < horizontalLineSet.Count; j++)
                        {
                            horizontalLine = horizontalLineSet[j];
                            // The rectangle comes from GetRect with the same pixelOffset as in the
                            // crossing test, so crossing points come from the same shapes that
                            // passed it.
                            horLineRect = horizontalLine.GetRect(pixelOffset);

                            for (int n = 0; n < filteredVerticalLineList.Count; n++)
                            {
                                verticalLine = filteredVerticalLineList[n];
                                verLineRect = verticalLine.GetRect(pixelOffset);

                                // Every horizontal line of the set is crossed with every kept
                                // vertical line, so a set of 5 lines with 4 verticals yields up to
                                // 20 crossing points.
                                Point intersectionPoint = GeometryAndMath.GetIntersectionPoint(horLineRect, verLineRect, imageWidth, imageHeight);
                                x = (int)Math.Round(intersectionPoint.X);
                                y = (int)Math.Round(intersectionPoint.Y);

                                // A rounded coordinate of -1 on either axis is taken as no
                                // crossing, and that pair is skipped without touching the bounds
                                // or corners.
                                if (x != -1 && y != -1)
                                {
                                    // Each crossing competes for all four corners at once, and the
                                    // strict less-than keeps the first of two equally near points.
                                    // Example in a 1000 by 800 image with crossings at (100,100),
                                    // (900,100), (100,700) and (900,700): each one becomes the
                                    // corner nearest its own image corner.
                                    dLeftTop = GeometryAndMath.GetDistance(intersectionPoint, defaultLT);
                                    if (dLeftTop < dMinLT)
                                    {
                                        dMinLT = dLeftTop; pLeftTop = new Point(x, y);
                                    }
                                    dRightTop = GeometryAndMath.GetDistance(intersectionPoint, defaultRT);
                                    if (dRightTop < dMinRT)
                                    {
                                        dMinRT = dRightTop; pRightTop = new Point(x, y);
                                    }
                                    dLeftBottom = GeometryAndMath.GetDistance(intersectionPoint, defaultLB);
                                    if (dLeftBottom < dMinLB)
                                    {
                                        dMinLB = dLeftBottom; pLeftBottom = new Point(x, y);
                                    }
                                    dRightBottom = GeometryAndMath.GetDistance(intersectionPoint, defaultRB);
                                    if (dRightBottom < dMinRB)
                                    {
                                        dMinRB = dRightBottom; pRightBottom = new Point(x, y);
                                    }
                                    // Bounds use the rounded coordinates, so the table area is in
                                    // whole pixels.
                                    if (x < xMinimum) xMinimum = x;
                                    if (x > xMaximum) xMaximum = x;
                                    if (y < yMinimum) yMinimum = y;
                                    if (y > yMaximum) yMaximum = y;
                                }
                            }
                        }

                        // Width and height are max minus min. For example, crossings spanning x
                        // 100 to 900 and y 100 to 700 give the area (100, 100, 800, 600).
                        tableArea = new Int32Rect(xMinimum, yMinimum, xMaximum - xMinimum, yMaximum - yMinimum);

                        //save only Anchorpoints of the lines that are included in the tableArea. 
                        //Only these lines are visible and important for calculating the transformation matrix.
                        newHorizontalLineSet = new List<AnchorPointLine>();
                        // This builds new AnchorPointLine objects that keep each input line's
                        // angle. Each keeps only the anchor points for which
                        // GeometryAndMath.IntersectsWith reports the point inside tableArea, and
                        // the input lines' own lists are only read.
                        for (int n = 0; n < horizontalLineSet.Count; n++)
                        {
                            horizontalLine = horizontalLineSet[n];
                            newHorizontalLine = new AnchorPointLine(horizontalLine.Angle);
                            for (int m = 0; m < horizontalLine.AnchorPointList.Count; m++)
                            {
                                AnchorPoint anchorPoint = horizontalLine.AnchorPointList[m];
                                if (GeometryAndMath.IntersectsWith(anchorPoint.ReferencePoint, tableArea) == true)
                                {
                                    newHorizontalLine.AnchorPointList.Add(anchorPoint.Copy());
                                }
                            }
                            // A line with no anchor point left inside the area is dropped, so the
                            // table can hold fewer lines than the set that produced it.
                            if (newHorizontalLine.AnchorPointList.Count > 0)
                                newHorizontalLineSet.Add(newHorizontalLine);
                        }

                        //save only Anchorpoints of the lines that are included in the tableArea. 
                        //Only these lines are visible and important for calculating the transformation matrix.
                        verticalLineSet = new List<AnchorPointLine>();
                        // The same filtering is applied to the vertical lines that passed the
                        // crossing test, not to all candidates.
                        for (int n = 0; n < filteredVerticalLineList.Count; n++)
                        {
                            verticalLine = filteredVerticalLineList[n];
                            newVerticalLine = new AnchorPointLine(verticalLine.Angle);
                            for (int m = 0; m < verticalLine.AnchorPointList.Count; m++)
                            {
                                AnchorPoint anchorPoint = verticalLine.AnchorPointList[m];
                                if (GeometryAndMath.IntersectsWith(anchorPoint.ReferencePoint, tableArea) == true)
                                {
                                    newVerticalLine.AnchorPointList.Add(anchorPoint.Copy());
                                }
                            }
                            if (newVerticalLine.AnchorPointList.Count > 0)
                                verticalLineSet.Add(newVerticalLine);
                        }

                        // The table keeps the filtered lines, the area from the crossing bounds
                        // and the four crossings nearest the image corners.
                        newAnchorPointTable = new AnchorPointTable()
                        {
                            HorizontalLineSet = newHorizontalLineSet,
                            VerticalLineSet = verticalLineSet,
                            TableArea = tableArea,
                            Point_TopLeft = pLeftTop,
                            Point_TopRight = pRightTop,
                            Point_BottomLeft = pLeftBottom,
                            Point_BottomRight = pRightBottom
                        };

                        // Each qualifying horizontal set adds exactly one table, in the order of
                        // equalDistanceHorizontalLines.
                        anchorPointTablesRef.Add(newAnchorPointTable);
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged under the method's signature and then rethrown
                // unchanged, so no partial result is returned.
                safeTrace("CheckIfVerticalLinesAreIntersectingHorizontalLineSetInRef(List<List<AnchorPointLine>>, List<AnchorPointLine>, int, int, int, int)",
                String.Concat("exception occurs\r\n", ex.ToString()));
                throw;
            }
            // The list is empty when no set gathered minNumberEqualLines crossing vertical lines.
            return anchorPointTablesRef;
        }

        /// <summary>
        /// check if the possible vertical lines are intersecting the equal distanced horizontal lines. if these lines are intersecting,
        /// check, if the other vertical lines are intersecting the equal distanced horizontal lines too.
        /// if yes add the table information to the list. 
        /// (This algorithm is used for CR- BR-Class images / references)
        /// </summary>
        private List<AnchorPointTable> CheckIfVerticalLinesAreIntersectingHorizontalLineSetInCur(List<List<List<AnchorPointLine>>> equalDistanceHorizontalLinesAngleVariation, List<AnchorPointTable> anchorPointTablesRef,
            List<AnchorPointLine> possibleVerticalLineList, int pixelOffset, int minNumberEqualLines, int imageWidth, int imageHeight, double maxRotationAngleInDeg, double allowedAngleVariation)
        {
            // These are declared once for the whole method, and values from one iteration are
            // overwritten before use in the next.
            AnchorPointLine horizontalLine = null, newHorizontalLine = null, verticalLine = null, newVerticalLine = null;
            double horLineAngle;
            Rectangle horLineRect, verLineRect;
            int xMinimum, yMaximum, xMaximum, yMinimum, equalHorizontalLinesCount;
            Int32Rect tableArea;
            double dLeftTop, dLeftBottom, dRightTop, dRightBottom;
            bool foundMatchingLine;
            double dMinLT, dMinLB, dMinRT, dMinRB;
            Point defaultLT, defaultRT, defaultLB, defaultRB;
            Point pLeftTop, pLeftBottom, pRightTop, pRightBottom;
            List<AnchorPointLine> horizontalLineSet, newHorizontalLineSet;
            List<AnchorPointLine> verticalLineSet, newVerticalLineSet;
            List<List<AnchorPointLine>> HorAngleVarList;
            // Groups of vertical lines with similar angles. equalVerValues holds, at the same
            // index, the angle of the line that opened each group, so both lists must stay
            // aligned.
            List<List<AnchorPointLine>> VerAngleVarList = new List<List<AnchorPointLine>>();
            List<AnchorPointLine> VerLineCur;
            List<double> equalVerValues = new List<double>();
            AnchorPointTable newAnchorPointTable;
            List<AnchorPointTable> anchorPointTablesCur = new List<AnchorPointTable>();            

            try
            {
                //group the vertical lines by their angle
                for (int j = 0; j < possibleVerticalLineList.Count; j++)
                {
                    verticalLine = possibleVerticalLineList[j];

                    double lineAngle = verticalLine.Angle;
                    
                    foundMatchingLine = false;
                    for (int k = 0; k < VerAngleVarList.Count; k++)
                    {
                        // A group's key angle is its first line's angle and is never averaged, so
                        // a group spans at most allowedAngleVariation on either side of that one
                        // value. Example with allowedAngleVariation 2 and key 90: 91.5 joins,
                        // while 92 does not, because both bounds are strict, and it opens a new
                        // group.
                        double allowedDeviation = equalVerValues[k];
                        verticalLineSet = VerAngleVarList[k];
                        double lowerThreshold = allowedDeviation - allowedAngleVariation;
                        double upperThreshold = allowedDeviation + allowedAngleVariation;
                        if (lowerThreshold < lineAngle && lineAngle < upperThreshold)
                        {
                            // A line joins only the first group that fits, even if a later group
                            // would also fit.
                            verticalLineSet.Add(verticalLine);
                            foundMatchingLine = true;
                            break;
                        }
                    }

                    if (!foundMatchingLine) //create new entry in the list
                    {
                        List<AnchorPointLine> NewVerticalLineSet = new List<AnchorPointLine>();
                        NewVerticalLineSet.Add(verticalLine);
                        VerAngleVarList.Add(NewVerticalLineSet);
                        // The new group's key is this line's own angle.
                        equalVerValues.Add(lineAngle);
                    }
                }

                //remove elements if the entries are not included in at least minNumberEqualLines
                for (int n = 0; n < VerAngleVarList.Count; n++)
                {
                    // Groups smaller than minNumberEqualLines can never yield a table, so they are
                    // removed before the horizontal loop.
                    if (VerAngleVarList[n].Count < minNumberEqualLines)
                    {
                        // Both lists are cut at the same index to stay aligned. n is stepped back
                        // so the entry that moves into slot n is tested too.
                        VerAngleVarList.RemoveAt(n);
                        equalVerValues.RemoveAt(n);
                        n--;
                    }
                }

                // As in the reference version, the bounds and corners are set again for each
                // table.
                xMinimum = int.MaxValue;
                yMaximum = int.MinValue;
                xMaximum = int.MinValue;
                yMinimum = int.MaxValue;

                dMinLT = double.MaxValue;
                dMinLB = double.MaxValue;
                dMinRT = double.MaxValue;
                dMinRB = double.MaxValue;

                // As in the reference routine, the corner targets are the four image corners.
                defaultLT = new Point(0, 0);
                defaultRT = new Point(imageWidth, 0);
                defaultLB = new Point(0, imageHeight);
                defaultRB = new Point(imageWidth, imageHeight);

                pLeftTop = new Point(-1, -1);
                pLeftBottom = new Point(-1, -1);
                pRightTop = new Point(-1, -1);
                pRightBottom = new Point(-1, -1);

                //Save each pair of lines:
                for (int h = 0; h < equalDistanceHorizontalLinesAngleVariation.Count; h++)
                {
                    // The input is nested one level deeper than in the reference routine. Each
                    // outer entry is a list of horizontal sets, and every set in every entry is
                    // tried against every surviving vertical group.
                    HorAngleVarList = equalDistanceHorizontalLinesAngleVariation[h];
                    for (int i = 0; i < HorAngleVarList.Count; i++)
                    {
                        // Each horizontal set is handled on its own, and its tables are checked
                        // and kept independently of the other sets.
                        horizontalLineSet = HorAngleVarList[i];

                        //first: mean orientation of HorizontalLineSet
                        double meanOrientationHorLineSet = 0;
                        // Angles above 180 are folded into the negative range, e.g. 359 becomes
                        // -1. The signed values are then averaged, so the mean keeps the direction
                        // of the tilt, like the vertical deviation it is compared with.
                        for (int k = 0; k < horizontalLineSet.Count; k++)
                        {
                            horLineAngle = horizontalLineSet[k].Angle;
                            if (horLineAngle > 180)
                            {
                                // For example, 358 becomes -2, while angles at or below 180 keep
                                // their value.
                                horLineAngle = horLineAngle - 360;
                            }

                            meanOrientationHorLineSet = meanOrientationHorLineSet + horLineAngle;
                        }
                        // This is the mean signed tilt of the set. For example, angles 359 and 1
                        // become -1 and 1 and average to 0, not 180.
                        double meanValueAnchorTable = meanOrientationHorLineSet / horizontalLineSet.Count;

                        for (int v = 0; v < VerAngleVarList.Count; v++)
                        {                            
                            // VerLineCur and its key angle are read at the same index because the
                            // two lists were kept aligned above.
                            VerLineCur = VerAngleVarList[v];
                            double currentVerLineAngle = equalVerValues[v];

                            //find matching lines of both sides:                                                             
                            double currentLineAngle = currentVerLineAngle;
                            // The group's key angle is turned into a deviation from vertical so it
                            // can be compared with the horizontal mean. With maxRotationAngleInDeg
                            // 5, a key of 92 becomes 2 and a key of 268 becomes -2; a key outside
                            // both windows is compared as it is.
                            if ((90 - maxRotationAngleInDeg) < currentVerLineAngle && currentVerLineAngle < (90 + maxRotationAngleInDeg))
                            {
                                currentLineAngle = currentVerLineAngle - 90;
                            }
                            if ((270 - maxRotationAngleInDeg) < currentVerLineAngle && currentVerLineAngle < (270 + maxRotationAngleInDeg))
                            {
                                currentLineAngle = currentVerLineAngle - 270;
                            }

                            //is allowedAngleVariation ok?

                            if (!(Math.Abs(meanValueAnchorTable - currentLineAngle) > allowedAngleVariation))
                     {
                        //secondary: collect the vertical lines that are intersecting the horizontal line set
                        verticalLineSet = new List<AnchorPointLine>();
                        // This block runs only when the vertical deviation lies within
                        // allowedAngleVariation of the horizontal mean, bounds included. For
                        // example, a mean of 1.5 and a deviation of 2 with allowedAngleVariation 1
                        // pass.
                        for (int j = 0; j < VerLineCur.Count; j++)
                        {
                            verticalLine = VerLineCur[j];
                            verLineRect = verticalLine.GetRect(pixelOffset);

                            equalHorizontalLinesCount = 0;
                            for (int n = 0; n < horizontalLineSet.Count; n++)
                            {
                                horizontalLine = horizontalLineSet[n];

                                horLineRect = horizontalLine.GetRect(pixelOffset);
                                if (verLineRect.IntersectsWith(horLineRect))
                                {
                                    equalHorizontalLinesCount++;
                                }
                            }

                            // Here the share must exceed 60, rather than reach 70 as in the
                            // reference routine. 3 crossings of 5 lines give exactly 60 and fail;
                            // 4 of 5 give 80 and pass.
                            if ((equalHorizontalLinesCount / (double)horizontalLineSet.Count) * 100 > 60)
                            {
                                // Lines are kept in group order, so the table's vertical set
                                // follows the order of possibleVerticalLineList.
                                verticalLineSet.Add(verticalLine);
                            }
                        }

                        //enough equal distanced lines?
                        if (verticalLineSet.Count >= minNumberEqualLines)
                        {
                            xMinimum = yMinimum = int.MaxValue; xMaximum = yMaximum = int.MinValue;
                            dMinLT = dMinLB = dMinRT = dMinRB = double.MaxValue;
                            pLeftTop = pLeftBottom = pRightTop = pRightBottom = new Point(-1, -1);
                            //get the closest end of horizontal and vertical lines
                            for (int j = 0; j < horizontalLineSet.Count; j++)
                            {
                                horizontalLine = horizontalLineSet[j];
                                horLineRect = horizontalLine.GetRect(pixelOffset);

                                for (int n = 0; n < verticalLineSet.Count; n++)
                                {
                                    verticalLine = verticalLineSet[n];
                                    verLineRect = verticalLine.GetRect(pixelOffset);

                                    //get intersection point
                                    Point intersectionPoint = GeometryAndMath.GetIntersectionPoint(horLineRect, verLineRect, imageWidth, imageHeight);
                                    // Crossing points are rounded, and a -1 on either axis means
                                    // no crossing, as in the reference routine.
                                    int x = (int)Math.Round(intersectionPoint.X),
                                        y = (int)Math.Round(intersectionPoint.Y);
                                    if (x != -1 && y != -1)
                                    {
                                        dLeftTop = GeometryAndMath.GetDistance(intersectionPoint, defaultLT);
                                        if (dLeftTop < dMinLT)
                                        {
                                            dMinLT = dLeftTop; pLeftTop = new Point(x, y);
                                        }
                                        dRightTop = GeometryAndMath.GetDistance(intersectionPoint, defaultRT);
                                        if (dRightTop < dMinRT)
                                        {
                                            dMinRT = dRightTop; pRightTop = new Point(x, y);
                                        }
                                        dLeftBottom = GeometryAndMath.GetDistance(intersectionPoint, defaultLB);
                                        if (dLeftBottom < dMinLB)
                                        {
                                            dMinLB = dLeftBottom; pLeftBottom = new Point(x, y);
                                        }
                                        dRightBottom = GeometryAndMath.GetDistance(intersectionPoint, defaultRB);
                                        if (dRightBottom < dMinRB)
                                        {
                                            dMinRB = dRightBottom; pRightBottom = new Point(x, y);
                                        }
                                        if (x < xMinimum) xMinimum = x;
                                        if (x > xMaximum) xMaximum = x;
                                        if (y < yMinimum) yMinimum = y;
                                        if (y > yMaximum) yMaximum = y;
                                    }
                                }
                            }
                            // The area follows the same rule as the reference: max minus min of
                            // the rounded crossing coordinates.
                            tableArea = new Int32Rect(xMinimum, yMinimum, xMaximum - xMinimum, yMaximum - yMinimum);
                            //save only Anchorpoints of the lines that are included in the tableArea. 
                            //Only these lines are visible and important for calculating the transformation matrix.
                            newHorizontalLineSet = new List<AnchorPointLine>();
                            // Anchor points are filtered to tableArea and lines left empty are
                            // dropped, so the candidate is built the same way as the reference
                            // tables it is compared with.
                            for (int n = 0; n < horizontalLineSet.Count; n++)
                            {
                                horizontalLine = horizontalLineSet[n];
                                newHorizontalLine = new AnchorPointLine(horizontalLine.Angle);
                                for (int m = 0; m < horizontalLine.AnchorPointList.Count; m++)
                                {
                                    AnchorPoint anchorPoint = horizontalLine.AnchorPointList[m];
                                    if (GeometryAndMath.IntersectsWith(anchorPoint.ReferencePoint, tableArea) == true)
                                    {
                                        newHorizontalLine.AnchorPointList.Add(anchorPoint.Copy());
                                    }
                                }
                                if (newHorizontalLine.AnchorPointList.Count > 0)
                                    newHorizontalLineSet.Add(newHorizontalLine);
                            }

                            //save only Anchorpoints of the lines that are included in the tableArea. 
                            //Only these lines are visible and important for calculating the transformation matrix.
                            newVerticalLineSet = new List<AnchorPointLine>();
                            for (int n = 0; n < verticalLineSet.Count; n++)
                            {
                                verticalLine = verticalLineSet[n];
                                newVerticalLine = new AnchorPointLine(verticalLine.Angle);
                                for (int m = 0; m < verticalLine.AnchorPointList.Count; m++)
                                {
                                    AnchorPoint anchorPoint = verticalLine.AnchorPointList[m];
                                    if (GeometryAndMath.IntersectsWith(anchorPoint.ReferencePoint, tableArea) == true)
                                    {
                                        newVerticalLine.AnchorPointList.Add(anchorPoint.Copy());
                                    }
                                }
                                if (newVerticalLine.AnchorPointList.Count > 0)
                                    newVerticalLineSet.Add(newVerticalLine);
                            }

                            // The table is built before the structure check, because the check
                            // takes the whole candidate, including its filtered line sets and
                            // corners.
                            newAnchorPointTable = new AnchorPointTable()
                            {
                                HorizontalLineSet = newHorizontalLineSet,
                                VerticalLineSet = newVerticalLineSet,
                                TableArea = tableArea,
                                Point_TopLeft = pLeftTop,
                                Point_TopRight = pRightTop,
                                Point_BottomLeft = pLeftBottom,
                                Point_BottomRight = pRightBottom
                            };

                            //check if the table structure is correct. the structure should be identical to an anchorpointtable of the reference is this function is used for the BR-Check
                            bool isTableCorrect = false;
                            // The candidate is kept as soon as CompareTableStructures accepts it
                            // against any one reference table. With an empty reference list,
                            // nothing is kept.
                            for (int n = 0; n < anchorPointTablesRef.Count; n++)
                            {
                                AnchorPointTable anchorPointTableRef = anchorPointTablesRef[n];
                                // The comparison receives the same pixelOffset that was used for
                                // the line rectangles.
                                if (CompareTableStructures(newAnchorPointTable, anchorPointTableRef, pixelOffset))
                                {
                                    isTableCorrect = true; break;
                                }
                            }

                            // Rejected candidates are discarded. One horizontal set can still give
                            // several tables, one per vertical group that passes.
                            if (isTableCorrect)
                                anchorPointTablesCur.Add(newAnchorPointTable);                            
                        }
                            }                                
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows, as the reference routine does.
                safeTrace("CheckIfVerticalLinesAreIntersectingHorizontalLineSetInCur(List<List<List<AnchorPointLine>>>, List<AnchorPointTable>, List<AnchorPointLine>, int, int, int, int, double, double)",
                String.Concat("exception occurs\r\n", ex.ToString()));
                throw;
            }
            // Holds only candidates that matched a reference table, and is empty when none did.
            return anchorPointTablesCur;
        }
        

        /// <summary>
        /// Compares the anchor point lists. The higher the number of matches are, the more likely the both anchor point lists are identical.
        /// The anchor point algorithm is robust against scaling, so there is no problem to compare anchor points with diefferent resolutions.
        /// </summary>
        /// <param name="numberOfMatches">Number of anchor points matches.</param>
        /// <param name="numberOfAllAnchorPoints">Number of all anchor points.</param>
        private void CompareAnchorPoints_v1(PageAnchorPoints pageAnchorPoints1, PageAnchorPoints pageAnchorPoints2, ref int numberOfMatches, ref int numberOfAllAnchorPoints)
        {
            // The ref parameters are written only near the end of the try block or in the catch,
            // so the caller's values change only at those points.
            try
            {
                AnchorPointType type1, type2;

                // Page 1 is the side whose points are scaled and counted, and page 2 is searched.
                // Swapping the arguments can change the result, because numberOfAllAnchorPoints is
                // page 1's count.
                AnchorPointList anchorPointList1 = pageAnchorPoints1.AnchorPointList;
                AnchorPointList anchorPointList2;
                double xAbsDevMax;
                double yAbsDevMax;

                //get the resolutions of both documents. Resolution can be different, because of different scanning resolution
                double xResolution1 = pageAnchorPoints1.XResolution;
                double yResolution1 = pageAnchorPoints1.YResolution;
                anchorPointList2 = pageAnchorPoints2.AnchorPointList;
                double xResolution2 = pageAnchorPoints2.XResolution;
                double yResolution2 = pageAnchorPoints2.YResolution;

                //calculate the scale to get the same distances between the points
                double xScale = (double)xResolution2 / (double)xResolution1;
                double yScale = (double)yResolution2 / (double)yResolution1;

                //max absolute value of deviation
                xAbsDevMax = this._OffsetReferencePoint;
                // The search margin offset1 is the rounded mean of the scaled offsets. With
                // _OffsetReferencePoint 5 and both scales 2, it is 10.
                yAbsDevMax = this._OffsetReferencePoint;
                                        //mean offset for both directions
                double offset1 = Math.Round((xAbsDevMax * xScale + yAbsDevMax * yScale) / 2);

                int deviationLeft, xOffset1, xLeftOffset1, 
                    deviationUp, yOffset1, yUpOffset1; // referencepoint --> anchorpoint

                // Every same-type pair within the margin adds one entry to both lists at the same
                // index, so a page-1 point with three candidates adds three pairs.
                List<int> deviationLeftList = new List<int>();
                List<int> deviationUpList = new List<int>();

                Point referencePoint1, referencePoint2;
                Rectangle rect1;
                for (int i = 0; i < anchorPointList1.Count; i++)
                {
                    AnchorPoint ap1 = anchorPointList1[i];
                    type1 = ap1.AnchorPointType;
                    referencePoint1 = ap1.ReferencePoint;

                    //create rectangle = bounding box
                    xOffset1 = (int)Math.Max(0, referencePoint1.X * xScale - offset1);
                    yOffset1 = (int)Math.Max(0, referencePoint1.Y * yScale - offset1);
                    xLeftOffset1 = (int)Math.Round(2 * offset1 + 1);
                    yUpOffset1 = (int)Math.Round(2 * offset1 + 1);
                    rect1 = new Rectangle(xOffset1, yOffset1, xLeftOffset1, yUpOffset1);

                    for (int j = 0; j < anchorPointList2.Count; j++)
                    {
                        AnchorPoint ap2 = anchorPointList2[j];
                        type2 = ap2.AnchorPointType;
                        referencePoint2 = ap2.ReferencePoint;

                        // The types must match, and page-2 coordinates are truncated to int before
                        // the containment test.
                        if (type1 == type2 && rect1.Contains((int)referencePoint2.X, (int)referencePoint2.Y))
                        {
                            // The deviation is the page-2 position minus the scaled page-1
                            // position, both truncated. For example, 203 - 200 = 3.
                            deviationLeft = (int)referencePoint2.X - (int)(referencePoint1.X * xScale);
                            deviationUp = (int)referencePoint2.Y - (int)(referencePoint1.Y * yScale);

                            deviationLeftList.Add(deviationLeft);
                            deviationUpList.Add(deviationUp);
                        }
                    }
                }

                //deviation values are distributed. Create groups of deviations.
                //create a list with amount of found pair of anchors
                int clusterRange = 20;
                // Horizontal and vertical deviations go separately to CreateClusterMedianList with
                // range 20. Every x median is later paired with every y median.
                List<int> medianList1 = CreateClusterMedianList(deviationLeftList, clusterRange);
                List<int> medianList2 = CreateClusterMedianList(deviationUpList, clusterRange); 

                //get the centered values of the cluster
                int matchCount;
                // This is recomputed with the same formula and value as the margin of the first
                // pass.
                double offset = Math.Round((this._OffsetReferencePoint * xScale + this._OffsetReferencePoint * yScale) / 2);

                int deviationLeftMedian, deviationUpMedian;
                List<int> matchCountList = new List<int>();
                // Every combination of an x median with a y median is tried as a page shift. For
                // example, 3 x medians and 2 y medians give 6 counts.
                for (int n = 0; n < medianList1.Count; n++)
                {
                    deviationLeftMedian = medianList1[n];

                    for (int k = 0; k < medianList2.Count; k++)
                    {
                        deviationUpMedian = medianList2[k];

                        // The count grows at most once per page-1 point, so it never exceeds
                        // anchorPointList1.Count.
                        matchCount = 0;

                        // Page 2's list is fetched again through Copy for each combination, and
                        // the removals below act on that result. Points used while counting one
                        // shift are therefore available again for the next.
                        anchorPointList2 = pageAnchorPoints2.AnchorPointList.Copy();

                        for (int i = 0; i < anchorPointList1.Count; i++)
                        {
                            AnchorPoint ap1 = anchorPointList1[i];
                            type1 = ap1.AnchorPointType;
                            referencePoint1 = ap1.ReferencePoint;

                            // This is the same box as in the first pass, which is then moved by
                            // the shift being tried.
                            xOffset1 = (int)Math.Max(0, referencePoint1.X * xScale - offset);
                            yOffset1 = (int)Math.Max(0, referencePoint1.Y * yScale - offset);
                            xLeftOffset1 = (int)Math.Round(2 * offset + 1);
                            yUpOffset1 = (int)Math.Round(2 * offset + 1);

                            rect1 = new Rectangle(xOffset1, yOffset1, xLeftOffset1, yUpOffset1);
                            // Shifting X and Y moves the whole box by the medians. For example, a
                            // box at (190, 90) with medians 3 and -2 moves to (193, 88).
                            rect1.X += deviationLeftMedian;
                            rect1.Y += deviationUpMedian;

                            //find the anchor points which are inside of the rect1.
                            List<int> matchedIndexList = new List<int>();
                            // All same-type page-2 points in the shifted box are collected, and
                            // the page-1 point counts once however many there are.
                            for (int j = 0; j < anchorPointList2.Count; j++)
                            {
                                AnchorPoint ap2 = anchorPointList2[j];
                                type2 = ap2.AnchorPointType;
                                referencePoint2 = ap2.ReferencePoint;
                                
                                if (type1 == type2 && rect1.Contains((int)referencePoint2.X, (int)referencePoint2.Y))
                                {
                                    matchedIndexList.Add(j);
                                }
                            }

                            // A match consumes one page-2 point, so two page-1 points cannot both
                            // claim the same page-2 point within one shift.
                            if (matchedIndexList.Count > 0)
                            {
                                matchCount++;

                                //Find the anchor point which is closest to the current anchor point. Remove this anchor point from anchorPointList2.
                                //Each anchor point can only be used once!
                                double anchorPointDistance;
                                double minDistance = Int32.MaxValue;
                                int idx, matchIndex = -1;
                                // Among the candidates, the one with the smallest GetDistance to
                                // the page-1 reference point is removed, and the first one wins
                                // ties.
                                for (int h = 0; h < matchedIndexList.Count; h++)
                                {
                                    idx = matchedIndexList[h];
                                    //find the index of the anchor point in the anchorPointList2, which is the closest to the current anchor point.
                                    referencePoint2 = anchorPointList2[idx].ReferencePoint;
                                    
                                    anchorPointDistance = GeometryAndMath.GetDistance(referencePoint1, referencePoint2);
                                    if (anchorPointDistance < minDistance)
                                    {
                                        minDistance = anchorPointDistance;
                                        matchIndex = idx;
                                    }
                                }
                                //remove only one anchor point
                                anchorPointList2.RemoveAt(matchIndex);
                            }
                        }
                        // One count is added per shift combination, in loop order.
                        matchCountList.Add(matchCount);
                    }
                }

                // When no combination was tried, the result is 0.
                if (matchCountList.Count > 0)
                {
                    // Sorting ascending and then reversing leaves the largest count first, which
                    // is the count of the best shift.
                    matchCountList.Sort();
                    matchCountList.Reverse();
                    numberOfMatches = matchCountList[0];
                }
                else
                    numberOfMatches = 0;

                // The denominator is page 1's point count, not page 2's.
                numberOfAllAnchorPoints = anchorPointList1.Count;

                //if the matching points are lower than the thrshold, return 0 matchin points.
                if (numberOfMatches / (double)numberOfAllAnchorPoints * 100 < ThresholdMatchingAnchorsInPercent)
                {
                    // Below ThresholdMatchingAnchorsInPercent, the count is reported as 0. For
                    // example, 30 of 50 points is 60 percent and is reset to 0 under a threshold
                    // of 70.
                    numberOfMatches = 0;
                }
            }
            catch (Exception ex)
            {
                // Because both values are ref parameters, the caller's variables hold -1 once the
                // rethrown exception reaches the caller.
                numberOfAllAnchorPoints = -1;
                numberOfMatches = -1;
                safeTrace("CompareAnchorPoints_v1(PageAnchorPoints, PageAnchorPointsref int, ref int)",
                (String.Concat("exception occurs\r\n", ex.ToString())));
                throw;
            }
        }

        #endregion Methods  
  }
}
