/*
 * Groups detected anchor points into straight horizontal and vertical lines, and supplies the
 * pairwise geometry and transform estimates used to match points between a current image and a
 * reference. In current space, lines grow from each ordered pair of points whose angle lies near
 * 0/180 or 90/270 degrees and are extended by point-to-line distance. They are then sorted,
 * gap-checked and recorded in angle groups, so later pairs cannot rebuild them. In reference
 * space, lines are simple bands around rounded y or x coordinates. Both line builders read
 * positions through AnchorPoints.GetAnchorPointLineIntersectionCoordinates but sort by
 * ReferencePoint, and the angle helper feeds both the line search and the angle matrix. Every
 * method logs through safeTrace and rethrows on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Imaging;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace BRAROZO.ALRITO.Design2
{
    #region Anchor_Point_Classification_Helper

    /// <summary>
    /// helper class for classifying all anchor points to two lines
    /// defining a classification schematic which will be applied per gel
    /// </summary>
    public partial class AnchorPointClassification_Helper
    {
        #region Anchor_Points

        /// <summary>
        /// create a list of horizontal and vertical anchor lines
        /// within one whole given list of anchor points in cur space
        /// </summary>
        /// <param name="anchorPointList">the whole list of anchor points</param>
        /// <param name="pixelOffset">the allowed distance between two given points in pixels</param>
        /// <param name="minNumberAnchorsPerLine">the minimum number of expected anchor points per line</param>
        /// <param name="horizontalLineList">the extracted horizontal list of points</param>
        /// <param name="verticalLineList">the extracted vertical list of points</param>
        private void CreateHorizontalAndVerticalAnchorPointLinesInCur(AnchorPointList anchorPointList, int pixelOffset, int minNumberAnchorsPerLine, double maxRotationAngle, double allowedAngleVariation, int imageWidth, int imageHeight, ref List<AnchorPointLine> horizontalLineList, ref List<AnchorPointLine> verticalLineList)
        {
            // Works on every ordered pair (p1, p2) of distinct points. The pair's angle picks the
            // horizontal or the vertical family, and other points within pixelOffset of the line
            // through the pair's extreme points join it. A candidate is stored if it has at least
            // minNumberAnchorsPerLine points, shares no ID with its matching angle group and has
            // no neighbour gap over half the image size. After one stored line the scan moves to
            // the next p1, so each p1 contributes at most one line.
            try
            {
                AnchorPoint anchorPoint_1 = null;
                AnchorPoint anchorPoint_2 = null;
                AnchorPoint next = null;


                AnchorPointLine anchorLine = null;
                // The left candidate collects a horizontal line and the right candidate a vertical
                // one. Both are rebuilt for every pair, and since the angle test below picks only
                // one family, at most one of them receives points.
                AnchorPointLine anchorLineLeft = null;
                AnchorPointLine anchorLineRight = null;

                // Record which family the current pair was assigned to; they decide which
                // candidate the third-point loop extends.
                bool leftSet = false;
                bool rightSet = false;

                bool horLineIDsContainsIDp1;
                bool horLineIDsContainsIDp2;
                bool verLineIDsContainsIDp1;
                bool verLineIDsContainsIDp2;

                bool horContainsIDp1;
                bool horContainsIDp2;
                bool verContainsIDp1;
                bool verContainsIDp2;

                bool nextAnchorPointInLine;

                double angleZero360 = 0d;
                double next_x = 0d;
                double next_y = 0d;
                double a_x = 0d;
                double a_y = 0d;
                double b_x = 0d;
                double b_y = 0d;
                double ap1x = 0d;
                double ap1y = 0d;
                double ap2x = 0d;
                double ap2y = 0d;

                // Extreme points of each candidate: horizontal candidates keep their leftmost and
                // rightmost points by x, vertical ones their topmost and bottommost by y. The line
                // through them is the reference for the distance test.
                Point minLinePointRight = new Point();
                Point maxLinePointRight = new Point();
                Point minLinePointLeft = new Point();
                Point maxLinePointLeft = new Point();

                // Each group pairs an angle, stored in the 0 to 360 form it had when the group was
                // created, with the IDs of every point already placed on a line of that angle. A
                // pair or line belongs to a group when its angle lies strictly within
                // allowedAngleVariation of the group's angle.
                List<Tuple<double, List<int>>> horizontalPointLists = new List<Tuple<double, List<int>>>(); // every list of ints is the aggregation of points that belong to the same list 
                List<Tuple<double, List<int>>> verticalPointLists = new List<Tuple<double, List<int>>>();   // the int corresponds to the ID of each anchor Point

                // The ref lists are replaced rather than appended to, so earlier contents are
                // dropped and the caller sees the new lists fill as lines are accepted.
                horizontalLineList = new List<AnchorPointLine>();
                verticalLineList = new List<AnchorPointLine>();

                // Angle windows with maxRotationAngle = 10, for example: horizontal pairs fall in
                // [0, 10), (350, 360] or (170, 190), and vertical pairs in (80, 100) or (260,
                // 280). Pairs at any other angle are ignored.
                double angleMin1 = 0 + maxRotationAngle;
                double angleMin2 = 360 - maxRotationAngle;

                double angleMax1 = 180 - maxRotationAngle;
                double angleMax2 = 180 + maxRotationAngle;

                double angleMin3 = 90 - maxRotationAngle;
                double angleMax3 = 90 + maxRotationAngle;

                double angleMin4 = 270 - maxRotationAngle;
                double angleMax4 = 270 + maxRotationAngle;
                



                // Scratch values reused for each group lookup; identifiedExists changes meaning
                // between blocks and is reset before each use.
                bool identifiedExists;
                double lineAngle;
                double angle;
                double angleMin;
                double angleMax;

                List<int> horizontalLineCollectedIDs = new List<int>();
                List<int> verticalLineCollectedIDs = new List<int>();



                // The order of anchorPointList matters: earlier points seed lines first, and once
                // their IDs are recorded in a group, later overlapping candidates of that group
                // are rejected.
                for (int idx_1 = 0; idx_1 < anchorPointList.Count; ++idx_1) // zero indexed loop
                {
                    anchorPoint_1 = anchorPointList[idx_1]; // get current point
                    int id_p1 = anchorPoint_1.ID; // get point ID

                    ap1x = -1;
                    ap1y = -1;

                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint_1, ref ap1x, ref ap1y); // get coordinates

                    // iterative point
                    Point p1 = new Point(ap1x, ap1y);


                    #region 2_Zero_Indexed_Loop

                    for (int idx_2 = 0; idx_2 < anchorPointList.Count; ++idx_2) // zero indexed
                    {
                        if (idx_2 != idx_1) // if point indices differ ...
                        {
                            anchorPoint_2 = anchorPointList[idx_2]; // ... determine second point
                            int id_p2 = anchorPoint_2.ID; // determine point id of the second point

                            ap2x = -1;
                            ap2y = -1;

                            AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint_2, ref ap2x, ref ap2y); // get coordinates

                            
                            Point p2 = new Point(ap2x, ap2y);

                            // Angle from p1 to p2 in degrees, counterclockwise as seen on screen
                            // because image y grows downward. For example, p1 (0, 0) and p2 (10,
                            // -10) give 45, and p2 (10, 10) gives 315.
                            angleZero360 = Determine_Anchor_AngleInDeg_0to360(ap1x, ap1y, ap2x, ap2y); // determine geometric angle 

                            anchorLineLeft = new AnchorPointLine(angleZero360);
                            minLinePointLeft = new Point(Double.MaxValue, Double.MaxValue);
                            maxLinePointLeft = new Point(Double.MinValue, Double.MinValue);


                            anchorLineRight = new AnchorPointLine(angleZero360);
                            minLinePointRight = new Point(Double.MaxValue, Double.MaxValue);
                            maxLinePointRight = new Point(Double.MinValue, Double.MinValue);

                            leftSet = false;
                            rightSet = false;

                            if ((0 <= angleZero360 && angleZero360 < angleMin1) || (angleMin2 < angleZero360 && angleZero360 <= 360) || // the angleMins/Maxs are used to allow a differentiation between continuously changing angle values 
                                (angleMax1 < angleZero360 && angleZero360 < angleMax2)) // as an example: 359 deg versus 1 deg, the differentiation of the two angles is actually only 2 (if negative angles are treated as 179, 178, 177 deg ...)
                            {                                                           // therefore we circumvent hurdles of the discontinuity from 360 deg to 0 deg (or reversed)
                                // Horizontal family. The endpoints are ordered by x, and when p1
                                // lies right of p2 or at equal x, the angle is recomputed from p2
                                // to p1. This keeps horizontal angles measured left to right: a
                                // pair at 185 degrees becomes about 5.
                                leftSet = true;

                                if (ap1x < ap2x) // if ap1 is more to the left compared to ap2 
                                {
                                    minLinePointLeft = new Point(ap1x, ap1y); // ap1 determines bottom left
                                    maxLinePointLeft = new Point(ap2x, ap2y); // ap2 determines top right
                                }
                                else if (ap1x >= ap2x) // else: ap1 is more to the right compared to ap2
                                {
                                    minLinePointLeft = new Point(ap2x, ap2y); // ap2 determines bottom right
                                    maxLinePointLeft = new Point(ap1x, ap1y); // ap1 determines top left

                                    angleZero360 = Determine_Anchor_AngleInDeg_0to360(ap2x, ap2y, ap1x, ap1y);
                                }

                                // Both pair points start the candidate, so its count is two before
                                // any third point is tested.
                                anchorLineLeft.AnchorPointList.Add(anchorPoint_1);
                                anchorLineLeft.AnchorPointList.Add(anchorPoint_2);
                            }
                            else if ((angleMin3 < angleZero360 && angleZero360 < angleMax3) || (angleMin4 < angleZero360 && angleZero360 < angleMax4))
                            {
                                // Vertical family. The endpoints are ordered by y, smaller y
                                // (higher in the image) first, and the angle is recomputed from
                                // the higher to the lower point when needed. Vertical angles are
                                // thus measured downward and end up near 270: a pair at 92 becomes
                                // about 272.
                                rightSet = true;

                                if (ap1y < ap2y) // if ap1 is higher compared to ap2 
                                {
                                    minLinePointRight = new Point(ap1x, ap1y); // ap1 determines top left
                                    maxLinePointRight = new Point(ap2x, ap2y); // ap2 determines bottom right

                                }
                                else if (ap1y >= ap2y) // else: ap1 is lower compared to ap2 
                                {
                                    minLinePointRight = new Point(ap2x, ap2y); // ap2 determines top right
                                    maxLinePointRight = new Point(ap1x, ap1y); // ap1 determines bottom left

                                    angleZero360 = Determine_Anchor_AngleInDeg_0to360(ap2x, ap2y, ap1x, ap1y);
                                }

                                anchorLineRight.AnchorPointList.Add(anchorPoint_1);
                                anchorLineRight.AnchorPointList.Add(anchorPoint_2);
                            }
                            else
                            {
                                // Pairs that are neither near horizontal nor near vertical are
                                // skipped without further work.
                                continue;
                            }


                            // Horizontal angles above 180 are shifted by -360 so that lines just
                            // below and just above 0 compare as neighbours: 355 becomes -5 and
                            // lies 10 from 5 instead of 350. Vertical angles stay in the 0 to 360
                            // range.
                            lineAngle = angleZero360;
                            if (leftSet && lineAngle > 180)
                            {
                                lineAngle = lineAngle - 360;
                            }

                            // check whether any of the two points is contained in a line list already identified

                            horizontalLineCollectedIDs = new List<int>();
                            // Takes the first horizontal group whose angle, normalised the same
                            // way, is strictly within allowedAngleVariation of this pair's angle;
                            // with no match the ID list stays empty. With variation 3, a group
                            // stored at 358 (compared as -2) matches a pair at 0.5 but not one at
                            // 1.
                            for (int i = 0; i < horizontalPointLists.Count; ++i)
                            {
                                angle = horizontalPointLists[i].Item1;
                                if (angle > 180)
                                {
                                    angle = angle - 360;
                                }

                                angleMin = angle - allowedAngleVariation;
                                angleMax = angle + allowedAngleVariation;


                                if (angleMin < lineAngle && lineAngle < angleMax)
                                {
                                    horizontalLineCollectedIDs = horizontalPointLists[i].Item2;
                                    break;
                                }
                                
                            }

                            verticalLineCollectedIDs = new List<int>();
                            // Vertical groups are compared on the raw 0 to 360 angle, since
                            // vertical pairs sit near 270 after the reordering above.
                            for (int i = 0; i < verticalPointLists.Count; ++i)
                            {
                                angle = verticalPointLists[i].Item1;
                                angleMin = angle - allowedAngleVariation;
                                angleMax = angle + allowedAngleVariation;


                                if (angleMin < lineAngle && lineAngle < angleMax)
                                {
                                    verticalLineCollectedIDs = verticalPointLists[i].Item2;
                                    break;
                                }
                                
                            }
                            

                            horLineIDsContainsIDp1 = horizontalLineCollectedIDs.Contains(id_p1);
                            horLineIDsContainsIDp2 = horizontalLineCollectedIDs.Contains(id_p2);

                            verLineIDsContainsIDp1 = verticalLineCollectedIDs.Contains(id_p1);
                            verLineIDsContainsIDp2 = verticalLineCollectedIDs.Contains(id_p2);


                            // A pair is skipped only when both its points are already recorded
                            // both in a matching horizontal group and in a matching vertical
                            // group. A pair usually matches a group in one family only, so the
                            // other family's empty list keeps this condition true; the overlap
                            // check after the loop is what rejects candidates that reuse recorded
                            // IDs.
                            if ((!horLineIDsContainsIDp1 || !horLineIDsContainsIDp2) || (!verLineIDsContainsIDp1 || !verLineIDsContainsIDp2)) // if the two points are not yet fully identified ...
                            {
                                #region 3_Zero_Indexed_Loop

                                // Tests every third point against the candidate line. Because the
                                // extreme points move as points are added, the reference line can
                                // tilt during this loop, so the result depends on the order of
                                // anchorPointList.
                                for (int idx_nextPoint = 0; idx_nextPoint < anchorPointList.Count; ++idx_nextPoint) // zero indexed
                                {
                                    if (idx_nextPoint != idx_1 && idx_nextPoint != idx_2) // if point indices differ ...
                                    {
                                        next = anchorPointList[idx_nextPoint]; // ... determine next point
                                        int id_next = next.ID; // determine point id of the next point

                                        next_x = -1;
                                        next_y = -1;

                                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(next, ref next_x, ref next_y); // get coordinates
                                        

                                        // Both flags of each family test the same ID, so a point
                                        // is considered unless it is in both the matched
                                        // horizontal and the matched vertical group.
                                        horContainsIDp1 = horizontalLineCollectedIDs.Contains(id_next);
                                        horContainsIDp2 = horizontalLineCollectedIDs.Contains(id_next);

                                        verContainsIDp1 = verticalLineCollectedIDs.Contains(id_next);
                                        verContainsIDp2 = verticalLineCollectedIDs.Contains(id_next);

                                        if ((!horContainsIDp1 || !horContainsIDp2) || (!verContainsIDp1 || !verContainsIDp2)) // and it is not fully identified yet
                                        {
                                            Point pNext = new Point(next_x, next_y); // get iterative point


                                            #region iterative_determination_of_LEFT_line

                                            if (leftSet)
                                            {
                                                nextAnchorPointInLine = false;
                                                // A point is not tested when the pair and the point
                                                // all belong to the matched horizontal group
                                                // already. Otherwise its distance from the line
                                                // through the current left and right extremes, as
                                                // returned by
                                                // GeometryAndMath.GetDistanceFromPointToLine,
                                                // decides.
                                                if (horLineIDsContainsIDp1 && horLineIDsContainsIDp2 && horContainsIDp1)
                                                {
                                                    
                                                    nextAnchorPointInLine = true;
                                                }

                                                if (!nextAnchorPointInLine) 
                                                {
                                                    // determine distance from next point to the left line (two points given)
                                                    double distanceLeft = GeometryAndMath.GetDistanceFromPointToLine(minLinePointLeft, maxLinePointLeft, pNext);

                                                    // The threshold is strict: with pixelOffset 4 a
                                                    // distance of 3.9 joins and 4.0 does not. Only a new
                                                    // leftmost or rightmost x moves the extremes; the y
                                                    // of a joined point does not.
                                                    if (distanceLeft < pixelOffset) // if within threshold ...
                                                    {
                                                        anchorLineLeft.AnchorPointList.Add(next); // ... include the next anchor point to this line


                                                        // determine minimum and maximum points anew 
                                                        if (next_x < minLinePointLeft.X)
                                                        {
                                                            minLinePointLeft = new Point(next_x, next_y);
                                                        }

                                                        if (next_x > maxLinePointLeft.X)
                                                        {
                                                            maxLinePointLeft = new Point(next_x, next_y);
                                                        }

                                                        
                                                    }
                                                }
                                            }

                                            #endregion

                                            #region iterative_determination_of_RIGHT_line

                                            if (rightSet)
                                            {
                                                nextAnchorPointInLine = false;
                                                // Same rule for the vertical candidate, using the
                                                // matched vertical group and the extremes ordered by
                                                // y.
                                                if (verLineIDsContainsIDp1 && verLineIDsContainsIDp2 && verContainsIDp1)
                                                {
                                                    nextAnchorPointInLine = true;                                        
                                                }

                                                if (!nextAnchorPointInLine)
                                                {
                                                    // determine distance from next point to the right line (two points given)
                                                    double distanceRight = GeometryAndMath.GetDistanceFromPointToLine(minLinePointRight, maxLinePointRight, pNext);

                                                    // if within threshold ...
                                                    if (distanceRight < pixelOffset)
                                                    {
                                                        anchorLineRight.AnchorPointList.Add(next); // ... include the next anchor point to this line


                                                        // determine minimum and maximum points of the line anew                                                 
                                                        if (next_y < minLinePointRight.Y)
                                                        {
                                                            minLinePointRight = new Point(next_x, next_y);
                                                        }

                                                        if (next_y > maxLinePointRight.Y)
                                                        {
                                                            maxLinePointRight = new Point(next_x, next_y);
                                                        }
                                                    }
                                                }
                                            }

                                            #endregion

                                        }
                                    }
                                }

                                #endregion



                                #region insert_horizontal_line_if_constraints_satisfied

                                // include 2 precondition to make the line include at least minimum number of points
                                if (minNumberAnchorsPerLine <= anchorLineLeft.AnchorPointList.Count)
                                {
                                    // re-determine angle for verification
                                    angleZero360 = Determine_Anchor_AngleInDeg_0to360(minLinePointLeft.X, minLinePointLeft.Y, maxLinePointLeft.X, maxLinePointLeft.Y);

                                    // The angle is recomputed from the final leftmost to rightmost
                                    // point, which always runs left to right, then shifted into
                                    // (-180, 180]. This refined angle drives the group lookup, and
                                    // its 0 to 360 form becomes the line's angle and, for a new
                                    // group, the group's key.
                                    lineAngle = angleZero360;

                                    if (lineAngle > 180)
                                    {
                                        lineAngle = lineAngle - 360;
                                    }

                                    // Here identifiedExists means the candidate is acceptable; it
                                    // is cleared as soon as any candidate point is already in the
                                    // matched group.
                                    identifiedExists = true;
                                    horizontalLineCollectedIDs = new List<int>();
                                    for (int i = 0; i < horizontalPointLists.Count; ++i)
                                    {
                                        angle = horizontalPointLists[i].Item1;


                                        if (angle > 180)
                                        {
                                            angle = angle - 360;
                                        }

                                        angleMin = angle - allowedAngleVariation;
                                        angleMax = angle + allowedAngleVariation;


                                        if (angleMin < lineAngle && lineAngle < angleMax)
                                        {

                                            horizontalLineCollectedIDs = horizontalPointLists[i].Item2;
                                            break;
                                        }
                                        
                                    }

                                    // check whether all IDs have any of the 2 identified IDs already contained --> if so, then omit this line
                                    for (int i = 0; i < anchorLineLeft.AnchorPointList.Count; ++i)
                                    {
                                        // A single shared ID rejects the whole candidate, so lines
                                        // recorded in the same horizontal group never share a
                                        // point.
                                        AnchorPoint ap = anchorLineLeft.AnchorPointList[i];
                                        if (horizontalLineCollectedIDs.Contains(ap.ID))
                                        {
                                            identifiedExists = false;
                                            break;
                                        }
                                    }

                                    // continue moves to the next p2, so the vertical block below
                                    // is not reached for this pair.
                                    if (!identifiedExists)
                                    {
                                        // if one of these contained the line is to be omitted 
                                        continue;
                                    }




                                    // sort the points --> left to right
                                    anchorLine = new AnchorPointLine(angleZero360);

                                    // Insertion sort by ReferencePoint.X: each point goes before
                                    // the first entry with a strictly larger X, so equal X values
                                    // keep their candidate order. X values 30, 10, 20 build [30],
                                    // then [10, 30], then [10, 20, 30]. Sorting reads
                                    // ReferencePoint, while the line and gap tests use the
                                    // intersection coordinates.
                                    for (int i = 0; i < anchorLineLeft.AnchorPointList.Count; ++i)
                                    {
                                        next = anchorLineLeft.AnchorPointList[i];

                                        next_x = next.ReferencePoint.X;
                                        nextAnchorPointInLine = false;

                                        for (int k = 0; k < anchorLine.AnchorPointList.Count; ++k)
                                        {
                                            a_x = anchorLine.AnchorPointList[k].ReferencePoint.X;

                                            if (next_x  < a_x)
                                            {
                                                anchorLine.AnchorPointList.Insert(k, next.Copy()); // shallow copy
                                                nextAnchorPointInLine = true;
                                                break;
                                            }
                                        }

                                        if (!nextAnchorPointInLine)
                                        {
                                            anchorLine.AnchorPointList.Add(next.Copy()); // shallow copy
                                        }
                                    }

                                    

                                    // create anchor line 

                                    identifiedExists = true;

                                    // Rejects the line when two neighbours in sorted order lie
                                    // more than half the image width apart, measured on
                                    // intersection coordinates. With imageWidth 1000 a gap of 500
                                    // passes and 501 fails; the halving is in floating point, so a
                                    // width of 999 gives 499.5.
                                    for (int i = 0; i < anchorLine.AnchorPointList.Count - 1; ++i)
                                    {
                                        AnchorPoint ap_cur = anchorLine.AnchorPointList[i];
                                        a_x = a_y = -1;

                                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap_cur, ref a_x, ref a_y);
                                        Point pA = new Point(a_x, a_y);


                                        AnchorPoint ap_next = anchorLine.AnchorPointList[i + 1];
                                        b_x = b_y = -1;

                                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap_next, ref b_x, ref b_y);
                                        Point pB = new Point(b_x, b_y);


                                        double distanceAB = GeometryAndMath.GetDistance(pA, pB);

                                        if (distanceAB > (imageWidth / 2d))
                                        {
                                            identifiedExists = false;
                                            break;
                                        }       
                                    }

                                    // A line rejected by the gap test also continues with the next
                                    // p2 and skips the vertical block.
                                    if (!identifiedExists)
                                    {
                                        // if one of these contained the line is to be omitted 
                                        continue;
                                    }

                                    // insert line into list
                                    horizontalLineList.Add(anchorLine);

                                    
                                    // The accepted line's IDs go into the group matching its
                                    // refined angle, or into a new group keyed by angleZero360
                                    // when none matches. With allowedAngleVariation 0 the strict
                                    // comparison never succeeds, so every line opens its own
                                    // group.
                                    identifiedExists = false;
                                    for (int i = 0; i < horizontalPointLists.Count; ++i)
                                    {
                                        angle = horizontalPointLists[i].Item1;

                                        if (angle > 180)
                                        {
                                            angle = angle - 360;
                                        }

                                        angleMin = angle - allowedAngleVariation;
                                        angleMax = angle + allowedAngleVariation;


                                        if (angleMin < lineAngle && lineAngle < angleMax)
                                        {
                                            horizontalLineCollectedIDs = horizontalPointLists[i].Item2;
                                            identifiedExists = true;
                                            break;
                                        }
                                        
                                    }

                                    if (!identifiedExists)
                                    {
                                        horizontalPointLists.Add(new Tuple<double, List<int>>(angleZero360, new List<int>()));

                                        // The ID list is fetched from the group and filled in
                                        // place, so the additions below update
                                        // horizontalPointLists directly. Because overlapping
                                        // candidates were rejected above, each ID appears at most
                                        // once per group.
                                        horizontalLineCollectedIDs = horizontalPointLists[horizontalPointLists.Count - 1].Item2;
                                    }

                                    for (int i = 0; i < anchorLine.AnchorPointList.Count; ++i)
                                    {
                                        if (!horizontalLineCollectedIDs.Contains(anchorLine.AnchorPointList[i].ID)) // include new IDs
                                        {
                                            horizontalLineCollectedIDs.Add(anchorLine.AnchorPointList[i].ID);
                                        }
                                    }
                                    

                                    // Leaves the p2 loop, so this p1 yields no more lines and the
                                    // scan resumes with the next p1.
                                    break; // enough if one line found
                                }

                                #endregion

                                #region insert_vertical_line_if_constraints_satisfied

                                // include 2 precondition to make the line include at least minimum number of points
                                if (minNumberAnchorsPerLine <= anchorLineRight.AnchorPointList.Count)
                                {
                                    // re-determine angle for verification
                                    angleZero360 = Determine_Anchor_AngleInDeg_0to360(minLinePointRight.X, minLinePointRight.Y, maxLinePointRight.X, maxLinePointRight.Y);


                                    // Vertical acceptance mirrors the horizontal one with three
                                    // differences: the angle is not shifted by 360, rejections
                                    // fall through nested ifs instead of using continue, and the
                                    // gap limit is half the image height.
                                    identifiedExists = true;
                                    verticalLineCollectedIDs = new List<int>();
                                    lineAngle = angleZero360;
                                    for (int i = 0; i < verticalPointLists.Count; ++i)
                                    {
                                        angle = verticalPointLists[i].Item1;
                                        angleMin = angle - allowedAngleVariation;
                                        angleMax = angle + allowedAngleVariation;


                                        if (angleMin < lineAngle && lineAngle < angleMax)
                                        {
                                            verticalLineCollectedIDs = verticalPointLists[i].Item2;
                                            break;
                                        }
                                        
                                    }

                                    // check whether all IDs have any of the 2 identified IDs already contained --> if so, then omit this line
                                    for (int i = 0; i < anchorLineRight.AnchorPointList.Count; ++i)
                                    {
                                        // Any ID shared with the matched vertical group rejects
                                        // the candidate, keeping lines of one vertical group
                                        // disjoint.
                                        AnchorPoint ap = anchorLineRight.AnchorPointList[i];
                                        if (verticalLineCollectedIDs.Contains(ap.ID))
                                        {
                                            identifiedExists = false;
                                            break;
                                        }
                                    }

                                    if (identifiedExists)
                                    {

                                        // sort the points --> top to bottom
                                        anchorLine = new AnchorPointLine(angleZero360);

                                        // Insertion sort by ReferencePoint.Y, smallest (topmost)
                                        // first; equal Y values keep their candidate order.
                                        for (int i = 0; i < anchorLineRight.AnchorPointList.Count; ++i)
                                        {
                                            next = anchorLineRight.AnchorPointList[i];

                                            next_y = next.ReferencePoint.Y;
                                            nextAnchorPointInLine = false;

                                            for (int k = 0; k < anchorLine.AnchorPointList.Count; ++k)
                                            {
                                                b_y = anchorLine.AnchorPointList[k].ReferencePoint.Y;

                                                if (next_y < b_y)
                                                {
                                                    anchorLine.AnchorPointList.Insert(k, next.Copy()); // shallow copy
                                                    nextAnchorPointInLine = true;
                                                    break;
                                                }
                                            }

                                            if (!nextAnchorPointInLine)
                                            {
                                                anchorLine.AnchorPointList.Add(next.Copy()); // shallow copy
                                            }
                                        }


                                        // create anchor line 


                                        identifiedExists = true;

                                        // Gap check against half the image height: with
                                        // imageHeight 800, neighbours more than 400 apart reject
                                        // the line.
                                        for (int i = 0; i < anchorLine.AnchorPointList.Count - 1; ++i)
                                        {
                                            AnchorPoint ap_cur = anchorLine.AnchorPointList[i];
                                            a_x = a_y = -1;

                                            AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap_cur, ref a_x, ref a_y);
                                            Point pA = new Point(a_x, a_y);


                                            AnchorPoint ap_next = anchorLine.AnchorPointList[i + 1];
                                            b_x = b_y = -1;

                                            AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap_next, ref b_x, ref b_y);
                                            Point pB = new Point(b_x, b_y);


                                            double distanceAB = GeometryAndMath.GetDistance(pA, pB);

                                            if (distanceAB > (imageHeight / 2d))
                                            {
                                                identifiedExists = false;
                                                break;
                                            }
                                        }

                                        if (identifiedExists)
                                        {
                                            // insert line into list
                                            verticalLineList.Add(anchorLine);




                                            // IDs are recorded in the matching vertical group, or
                                            // in a new group keyed by the refined angle, exactly
                                            // as for horizontal lines.
                                            identifiedExists = false;
                                            for (int i = 0; i < verticalPointLists.Count; ++i)
                                            {
                                                angle = verticalPointLists[i].Item1;

                                                
                                                angleMin = angle - allowedAngleVariation;
                                                angleMax = angle + allowedAngleVariation;


                                                if (angleMin < lineAngle && lineAngle < angleMax)
                                                {
                                                    
                                                    verticalLineCollectedIDs = verticalPointLists[i].Item2;
                                                    identifiedExists = true;
                                                    break;
                                                }
                                                
                                            }

                                            if (!identifiedExists)
                                            {
                                                verticalPointLists.Add(new Tuple<double, List<int>>(angleZero360, new List<int>()));

                                                verticalLineCollectedIDs = verticalPointLists[verticalPointLists.Count - 1].Item2;
                                            }

                                            for (int i = 0; i < anchorLine.AnchorPointList.Count; ++i)
                                            {
                                                if (!verticalLineCollectedIDs.Contains(anchorLine.AnchorPointList[i].ID)) // include new IDs
                                                {
                                                    verticalLineCollectedIDs.Add(anchorLine.AnchorPointList[i].ID);
                                                }
                                            }

                                            // Leaves the p2 loop as in the horizontal case. The
                                            // vertical block is reached only when the horizontal
                                            // candidate fell short of minNumberAnchorsPerLine.
                                            break; // enough if one line found
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }

                    #endregion
                }
            }
            catch (Exception e)
            {
                // The exception is logged with the method signature and rethrown unchanged; lines
                // already added to the ref lists stay visible to the caller.
                safeTrace("CreateHorizontalAndVerticalAnchorPointLinesInCur(AnchorPointList, int, int, double, double, int, int, ref List<AnchorPointLine>, ref List<AnchorPointLine>)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }
        /// <summary>
        /// Builds reference-space lines, all with angle 0, by banding. For each seed point, the
        /// later points whose y lies strictly within pixelOffset of the seed's rounded y form a
        /// horizontal candidate, and those whose x lies within pixelOffset of its rounded x form a
        /// vertical candidate. Candidates include the seed, and one reaching
        /// minNumberAnchorsPerLine is sorted and stored. A point may appear in several lines.
        /// </summary>
        private void CreateHorizontalAndVerticalAnchorPointLinesInRef(AnchorPointList anchorPointList, int pixelOffset, int minNumberAnchorsPerLine, ref List<AnchorPointLine> horizontalLineList, ref List<AnchorPointLine> verticalLineList)
        {
            AnchorPoint anchorPoint = null;
            AnchorPoint next = null;


            AnchorPointLine anchorLine = null;
            AnchorPointLine anchorLineHorizontal = null;
            AnchorPointLine anchorLineVertical = null;
            
            

            // IDs placed on any horizontal or vertical line so far. They only grow, and they are
            // shared across all seed points.
            List<int> horLineIDsContains = new List<int>();
            List<int> verLineIDsContains = new List<int>();

            bool firstLineIdentified;
            bool secondLineIdentified;
            bool identifiedExists;

            double next_x = 0d;
            double next_y = 0d;
            double a_x = 0d;
            double b_y = 0d;

            int anchor_ref_x = 0;
            int anchor_ref_y = 0;

            double h_next = 0d;
            double v_next = 0d;

            int id;
            int id_next;
            int below;
            int above;
            int left;
            int right;

            bool containsId;
            bool containsId_next;

            
            try
            {
                horizontalLineList = new List<AnchorPointLine>();
                verticalLineList = new List<AnchorPointLine>();

                // Each seed looks only at later points, so a line is built from its first member
                // in list order, and later members seed their own, shorter candidates.
                for (int idx_1 = 0; idx_1 < anchorPointList.Count; ++idx_1) // zero indexed loop --- the reference loop to iterate through all points (to be used from strongest to weakest)
                {
                    anchorPoint = anchorPointList[idx_1]; // get current point
                    id = anchorPoint.ID; // get point ID

                    next_x = -1;
                    next_y = -1;

                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint, ref next_x, ref next_y); // get coordinates

                    // The seed's coordinates are rounded to whole pixels before the band is built.
                    // A seed at y = 100.4 with pixelOffset 5 gives the open band (95, 105): a
                    // point at 104.9 joins and one at 105 does not.
                    anchor_ref_x = (int)Math.Round(next_x);
                    anchor_ref_y = (int)Math.Round(next_y);

                    containsId = horLineIDsContains.Contains(id);
                    // containsId records whether the seed is already on a horizontal line, and
                    // containsId_next whether it is already on a vertical line.
                    containsId_next = verLineIDsContains.Contains(id);

                    // Each candidate starts with the seed itself, so minNumberAnchorsPerLine
                    // counts the seed. With a minimum of 1, every seed produces a line in both
                    // directions.
                    anchorLineHorizontal = new AnchorPointLine(0);
                    anchorLineVertical = new AnchorPointLine(0);

                    anchorLineHorizontal.AnchorPointList.Add(anchorPoint);
                    anchorLineVertical.AnchorPointList.Add(anchorPoint);


                    below = anchor_ref_y - pixelOffset;
                    above = anchor_ref_y + pixelOffset;

                    left = anchor_ref_x - pixelOffset;
                    right = anchor_ref_x + pixelOffset;


                    for (int idx_2 = idx_1 + 1; idx_2 < anchorPointList.Count; ++idx_2) // !! NOT STARTING FROM ZERO --- iterate through all points (to be used from strongest to weakest) 
                    {
                        next = anchorPointList[idx_2]; // determine point
                        id_next = next.ID; // determine id

                        h_next = v_next = -1;

                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(next, ref h_next, ref v_next); // get coordinates


                        // check whether any of the two points is contained in a line list already identified

                        firstLineIdentified = horLineIDsContains.Contains(id_next);
                        secondLineIdentified = verLineIDsContains.Contains(id_next);


                        // A point is left out of the horizontal candidate only when both the seed
                        // and that point are already on horizontal lines. The vertical test below
                        // follows the same rule with the vertical ID list.
                        if (!containsId || !firstLineIdentified) // if current anchor point is not yet assigned to any line
                        {
                            // The tested point's unrounded y is compared against bounds taken from
                            // the seed's rounded y.
                            if (below < v_next && v_next < above) // if the next point lies within the threshold of pixels in vertical direction
                            {                                    // then regard this point as a potential candidate for this line
                                anchorLineHorizontal.AnchorPointList.Add(next); // include point
                            }
                        }

                        if (!containsId_next || !secondLineIdentified) // if anchor point is not yet assigned to any line.
                        {
                            // Vertical band on x, open at both ends like the horizontal one.
                            if (left < h_next && h_next < right)
                            {
                                anchorLineVertical.AnchorPointList.Add(next); // include
                            }
                        }
                    }

                    // horizontal anchor point line creation
                    if (minNumberAnchorsPerLine <= anchorLineHorizontal.AnchorPointList.Count)
                    {
                        // Horizontal lines are sorted left to right by ReferencePoint.X with the
                        // same insertion sort as in current space. No angle, overlap or gap check
                        // is applied here.
                        anchorLine = new AnchorPointLine(0);              

                        // sort the points --> left to right
                        for (int i = 0; i < anchorLineHorizontal.AnchorPointList.Count; ++i)
                        {
                            next = anchorLineHorizontal.AnchorPointList[i];

                            next_x = next.ReferencePoint.X;
                            
                            identifiedExists = false;

                            for (int k = 0; k < anchorLine.AnchorPointList.Count; ++k)
                            {
                                a_x = anchorLine.AnchorPointList[k].ReferencePoint.X;

                                if (next_x  < a_x)
                                {
                                    anchorLine.AnchorPointList.Insert(k, next.Copy()); // shallow copy
                                    identifiedExists = true;
                                    break;
                                }
                            }

                            if (!identifiedExists)
                            {
                                anchorLine.AnchorPointList.Add(next.Copy()); // shallow copy
                            }
                        }


                        // insert into list
                        horizontalLineList.Add(anchorLine);

                        

                        // Each member's ID is recorded. A later point is then skipped only if both
                        // it and its seed are already on horizontal lines.
                        for (int i = 0; i < anchorLine.AnchorPointList.Count; ++i)
                        {
                            id = anchorLine.AnchorPointList[i].ID;
                            if (!horLineIDsContains.Contains(id))
                            {
                                horLineIDsContains.Add(id);
                            }
                        }
                    }

                    // vertical anchor point linecreation
                    if (minNumberAnchorsPerLine <= anchorLineVertical.AnchorPointList.Count)
                    {
                        // Vertical lines are sorted top to bottom by ReferencePoint.Y and recorded
                        // in the vertical ID list the same way.
                        anchorLine = new AnchorPointLine(0);

                        // sort the points --> top to the bottom
                        for (int i = 0; i < anchorLineVertical.AnchorPointList.Count; ++i)
                        {
                            next = anchorLineVertical.AnchorPointList[i];

                            next_y = next.ReferencePoint.Y;

                            identifiedExists = false;

                            for (int k = 0; k < anchorLine.AnchorPointList.Count; ++k)
                            {
                                b_y = anchorLine.AnchorPointList[k].ReferencePoint.Y;

                                if (next_y < b_y)
                                {
                                    anchorLine.AnchorPointList.Insert(k, next.Copy()); // shallow copy
                                    identifiedExists = true;
                                    break;
                                }
                            }

                            if (!identifiedExists)
                            {
                                anchorLine.AnchorPointList.Add(next.Copy()); // shallow copy
                            }
                        }


                        // insert into list
                        verticalLineList.Add(anchorLine);


                                              

                        for (int i = 0; i < anchorLine.AnchorPointList.Count; ++i)
                        {
                            id = anchorLine.AnchorPointList[i].ID;
                            if (!verLineIDsContains.Contains(id))
                            {
                                verLineIDsContains.Add(id);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Logged with the method signature and rethrown; lines already added to the ref
                // lists remain.
                safeTrace("CreateHorizontalAndVerticalAnchorPointLinesInRef(AnchorPointList, int, int, ref List<AnchorPointLine>, ref List<AnchorPointLine>)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        #endregion

        #region Matrices_Angles_Distances_AllowedDirections

        /// <summary>
        /// Fills three n × n matrices for the n points, where entry [i, j] describes the step from
        /// point i to point j in intersection coordinates: its length, its direction class stored
        /// as the integer value of AllowedDirections, and its angle from 0 to 360. The diagonal is
        /// never written and stays 0. Distances are symmetric, while [j, i] holds the angle turned
        /// by about 180 degrees and the mirrored direction class.
        /// </summary>
        private void CreateMatricesFor_Angles_Distances_AllowedDirections(AnchorPointList anchorPointList, ref double[,] matrix_Angles, ref double[,] matrix_Distances, ref int[,] matrix_AllowedDirections)
        {
            try
            {
                // The ref matrices are reallocated before filling, so earlier contents are
                // discarded; an empty list gives 0 × 0 matrices and the loops do nothing.
                matrix_Angles = new double[anchorPointList.Count, anchorPointList.Count];
                matrix_Distances = new double[anchorPointList.Count, anchorPointList.Count];
                matrix_AllowedDirections = new int[anchorPointList.Count, anchorPointList.Count];

                AllowedDirections allowedDirections;
                double angle_ref_deg_0_to_360;
                double distance;

                double ap1x;
                double ap1y;
                double ap2x;
                double ap2y;


                for (int idx_1 = 0; idx_1 < anchorPointList.Count; ++idx_1) // zero indexed
                {
                    AnchorPoint anchorPoint_1 = anchorPointList[idx_1]; // get current point

                    ap1x = ap1y = -1;

                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint_1, ref ap1x, ref ap1y); // get coordinates

                    for (int idx_2 = 0; idx_2 < anchorPointList.Count; ++idx_2) // zero indexed
                    {
                        if (idx_1 != idx_2) // if point indices differ ...
                        {
                            AnchorPoint anchorPoint_2 = anchorPointList[idx_2]; // ... determine second point

                            
                            ap2x = ap2y = -1;

                            AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint_2, ref ap2x, ref ap2y); // get coordinates

                            // Differences run from point i to point j in image coordinates, where
                            // a positive vertical difference means downward.
                            double horizontalDiff = ap2x - ap1x; // difference for width
                            double verticalDiff = ap2y - ap1y; // difference for height


                            // For example, point i at (10, 10) and point j at (13, 14) give
                            // differences 3 and 4, distance 5, direction Q3Q4 (more down than
                            // right) and an angle of about 307 degrees.
                            distance = Determine_Anchor_Distance(horizontalDiff, verticalDiff); // determine distance

                            matrix_Distances[idx_1, idx_2] = distance; // insert distance in matrix



                            allowedDirections = Determine_Anchor_AllowedDirection(horizontalDiff, verticalDiff); // determine allowed direction
                            matrix_AllowedDirections[idx_1, idx_2] = (int)allowedDirections; // insert allowed direction in matrix



                            angle_ref_deg_0_to_360 = Determine_Anchor_AngleInDeg_0to360(ap1x, ap1y, ap2x, ap2y); // determine geometric angle 
                            matrix_Angles[idx_1, idx_2] = angle_ref_deg_0_to_360; // insert angle in matrix
                        }
                    }
                }
            }
            catch (Exception e)
            {


                safeTrace("CreateMatricesFor_Angles_Distances_AllowedDirections(AnchorPointList, ref double[,], ref double[,], ref int[,])", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        #endregion

        #region Search_area

        /// <summary>
        /// Predicts where a point should appear in reference space and returns a square box around
        /// it. The companion point is rotated by the negated estimated angle about the first point,
        /// shifted by the estimated offsets, then multiplied by the scaling factors, and the box
        /// extends searchAreaSize on each side of the result. Because scaling comes last, the
        /// offsets are scaled along with the position.
        /// </summary>
        private System.Drawing.Rectangle CreateSearchArea(double ap1_x, double ap1_y, double ap1_comp_x, double ap1_comp_y, double estimatedRotationAngle, double estimatedScalingFactorX, double estimatedScalingFactorY, double estimatedOffsetX, double estimatedOffsetY, int searchAreaSize)
        {
            System.Drawing.Rectangle searchArea;
            
            try
            {
                # region 1_rotate_point

                Point comp = new Point(ap1_comp_x, ap1_comp_y);
                // RotateTransform takes degrees and turns clockwise on screen (y down) for
                // positive angles. Negating the estimate therefore turns the point
                // counterclockwise on screen, the same sense as the angles from
                // Determine_Anchor_AngleInDeg_0to360.
                Point rotatedComp = new RotateTransform() { Angle = -1 * estimatedRotationAngle, CenterX = ap1_x, CenterY = ap1_y }.Transform(comp);

                double rotated_x = rotatedComp.X;
                double rotated_y = rotatedComp.Y;

                #endregion

                #region 2_add_offsets_to_point

                // Offsets are added in the rotated but still unscaled frame.
                double pre_x = rotated_x + estimatedOffsetX;
                double pre_y = rotated_y + estimatedOffsetY;

                #endregion

                #region 3_scale_point

                // Scaling is about the origin, not about the first point, so points far from the
                // origin move the most.
                double scaled_x = pre_x * estimatedScalingFactorX;
                double scaled_y = pre_y * estimatedScalingFactorY;

                #endregion

                #region 4_create_search_area

                // Math.Round uses banker's rounding here. A predicted centre at (100.4, 50.6) with
                // searchAreaSize 20 gives a box at (80, 31) of 40 × 40, and a left edge of 80.5
                // would round to 80.
                int searchArea_x = (int)Math.Round(scaled_x - searchAreaSize);
                int searchArea_y = (int)Math.Round(scaled_y - searchAreaSize);

                // Width and height are exact integers, so the box is always square; only its
                // corner is rounded.
                int searchArea_width = 2 * searchAreaSize;
                int searchArea_height = 2 * searchAreaSize;

                // represents a (2 * searchAreaSize) X (2 * searchAreaSize) search area around the estimated middle point in the ref space
                searchArea = new System.Drawing.Rectangle(searchArea_x, searchArea_y, searchArea_width, searchArea_height);

                #endregion
            }
            catch (Exception e)
            {
                safeTrace("CreateSearchArea(double, double, double, double, double, double, double, double, int)", "exception occurs\r\n" + e.ToString());
                throw;
            }

            return searchArea;
        }

        #endregion

        #region Enumerator_Scheme_Class


        #region GEOMETRIC_ANGLES_DISTANCES

        /// <summary>
        /// Classifies a step by the larger of its absolute differences, with y positive downward.
        /// Mainly right gives Q1Q4, mainly left Q2Q3, mainly up Q1Q2 and mainly down Q3Q4. An exact
        /// diagonal gives a single quadrant: up-right Q1, up-left Q2, down-left Q3, down-right Q4.
        /// A zero step keeps ALL.
        /// </summary>
        private AllowedDirections Determine_Anchor_AllowedDirection(double horizontalDifference, double verticalDifference)
        {
            AllowedDirections klass;
            try
            {
                // shifting the coordinate system by any amount towards any direction will result in the same classification --> that is why there is no difference between horizDiff > 0 or horizDiff > 500 --> in both cases the direction is "to the right"
                klass = AllowedDirections.ALL;
                // The sign of this difference chooses between the two classes: it is positive when
                // the step is more horizontal than vertical. For example, h = -6 and v = 2 give 4,
                // so a step down and to the left counts as mainly left and yields Q2Q3.
                double difference = Math.Abs(horizontalDifference) - Math.Abs(verticalDifference);

                if (verticalDifference > 0) // down
                {
                    if (horizontalDifference > 0) // right
                    {
                        if (difference < 0)
                        {
                            klass = AllowedDirections.Q3Q4;
                        }
                        else if (difference == 0)
                        {
                            klass = AllowedDirections.Q4;
                        }
                        else if (difference > 0)
                        {
                            klass = AllowedDirections.Q1Q4;
                        }
                    }
                    else if (horizontalDifference < 0) // left
                    {
                        if (difference > 0)
                        {
                            klass = AllowedDirections.Q2Q3;
                        }
                        else if (difference == 0)
                        {
                            klass = AllowedDirections.Q3;
                        }
                        else if (difference < 0)
                        {
                            klass = AllowedDirections.Q3Q4;
                        }
                    }
                    else if (horizontalDifference == 0)
                    {
                        // With one difference zero, the difference always has the sign these
                        // checks require, so the branches under h == 0 and v == 0 only exclude the
                        // zero step.
                        if (difference < 0)
                        {
                            klass = AllowedDirections.Q3Q4;
                        }
                    }
                }
                else if (verticalDifference < 0) // up
                {
                    if (horizontalDifference > 0) // right
                    {
                        if (difference > 0)
                        {
                            klass = AllowedDirections.Q1Q4;
                        }
                        else if (difference == 0)
                        {
                            // Equal magnitudes, e.g. h = 5 and v = -5, yield the single quadrant
                            // Q1.
                            klass = AllowedDirections.Q1;
                        }
                        else if (difference < 0)
                        {
                            klass = AllowedDirections.Q1Q2;
                        }
                    }
                    else if (horizontalDifference < 0) // left
                    {
                        if (difference < 0)
                        {
                            klass = AllowedDirections.Q1Q2;
                        }
                        else if (difference == 0)
                        {
                            klass = AllowedDirections.Q2;
                        }
                        else if (difference > 0)
                        {
                            klass = AllowedDirections.Q2Q3;
                        }
                    }
                    else if (horizontalDifference == 0)
                    {
                        if (difference < 0)
                        {
                            klass = AllowedDirections.Q1Q2;
                        }
                    }
                }
                else if (verticalDifference == 0)
                {
                    if (horizontalDifference > 0)
                    {
                        if (difference > 0)
                        {
                            klass = AllowedDirections.Q1Q4;
                        }
                    }
                    else if (horizontalDifference < 0)
                    {
                        if (difference > 0)
                        {
                            klass = AllowedDirections.Q2Q3;
                        }
                    }
                }


            }
            catch (Exception e)
            {

                safeTrace("Determine_Anchor_AllowedDirection(double, double)", "exception occurs\r\n" + e.ToString());
                throw;
            }

            // klass starts as ALL before any branch, so a value is always returned.
            return klass;
        }



        /// <summary>
        /// determine angle in degree: 0 ... 360 (corresponding to 0 ... 2*Pi)
        /// </summary>
        private double Determine_Anchor_AngleInDeg_0to360(double ap1_x, double ap1_y, double ap2_x, double ap2_y)
        {
            // The result of Atan2 is negated, so angles run counterclockwise as seen in an image
            // whose y axis points down: a step straight up gives 90 and straight down gives 270.
            // For example, ap2 = ap1 + (0, 10) gives about π/2 from Atan2, then -π/2, then 3π/2
            // after the wrap, i.e. 270.
            double angle;
            try
            {
                double horizontalDiff = ap2_x - ap1_x;
                double verticalDiff = ap2_y - ap1_y;

                // if ap1 == ap2 and any of the two assigned a small value, then: | + 0  + |  == divisionByZero    <= 0
                // adding small value to all asserts that no division by zero occurs | + ps + | != divisionByZero != 0
                double rad = Math.Atan2(verticalDiff, horizontalDiff + _Eps) * (-1);

                // Negated Atan2 values lie between -π and π; adding 2 * _Pi to the negative ones
                // moves them into the non-negative range before the conversion to degrees.
                if (rad < 0) // 0 ... 2 * Pi
                {
                    rad = rad + (2 * _Pi);
                }

                angle = (rad) * 180 / _Pi; // radians to degrees
                                           // angle in range [0, 360[
            }
            catch (Exception e)
            {
                safeTrace("Determine_Anchor_AngleInDeg_0to360(double, double, double, double)", "exception occurs\r\n" + e.ToString());
                throw;
            }

            return angle;
        }

        /// <summary>
        /// Euclidean length of the step. Squaring makes the sign of each difference irrelevant, so
        /// (3, -4) and (-3, 4) both give 5.
        /// </summary>
        private double Determine_Anchor_Distance(double horizontalDifference, double verticalDifference)
        {
            double distance;
            try
            {
                // Pythagoras
                double horAngle = Math.Pow(horizontalDifference, 2);
                double verAngle = Math.Pow(verticalDifference, 2);

                distance = Math.Sqrt(horAngle + verAngle); // Pythagoras
            }
            catch (Exception e)
            {

                safeTrace("Determine_Anchor_Distance(double, double)", "exception occurs\r\n" + e.ToString());
                throw;
            }

            return distance;
        }

        #endregion

        #endregion


        #region XY_Offsets_Magnification_EstimationOfCorrective


        /// <summary>
        /// Derives x and y offsets from an estimated position. The estimate is rotated by the
        /// estimated angle about (ap2_x, ap2_y), divided by the scaling factors, and ap1_next is
        /// subtracted; the result is returned through offsetX and offsetY. The rotation runs in the
        /// opposite sense to the one in CreateSearchArea, and the division reverses a
        /// multiplication by the same factors.
        /// </summary>
        private void EstimateOffsets(double ap1_next_x, double ap1_next_y, double ap2_x, double ap2_y, double ap2_estimation_x, double ap2_estimation_y, double estimatedRotationAngle, double estimatedScalingFactorX, double estimatedScalingFactorY, ref double offsetX, ref double offsetY)
        {
            try
            {
                # region 1_rotate_point

                Point estimation = new Point(ap2_estimation_x, ap2_estimation_y);
                // With a zero angle the rotation leaves the estimate unchanged, so the offset is
                // estimate / scale - ap1_next. For example, estimate (120, 60), scale 2 and
                // ap1_next (50, 25) give offsets (10, 5).
                Point rotatedEstimation = new RotateTransform() { Angle = estimatedRotationAngle, CenterX = ap2_x, CenterY = ap2_y }.Transform(estimation);

                double rotated_x = rotatedEstimation.X;
                double rotated_y = rotatedEstimation.Y;

                #endregion

                #region 2_scale_point

                // A zero scaling factor raises no exception in double arithmetic; it yields an
                // infinite or NaN offset instead.
                double scaled_x = rotated_x / estimatedScalingFactorX;
                double scaled_y = rotated_y / estimatedScalingFactorY;

                #endregion

                #region 3_offsets

                double estOffsetX = scaled_x - ap1_next_x;
                double estOffsetY = scaled_y - ap1_next_y;

                // The ref outputs are written only after every step has run, so the caller's
                // values change only here or in the catch block.
                offsetX = estOffsetX;
                offsetY = estOffsetY;

                #endregion
            }
            catch (Exception e)
            {
                // On an exception both outputs are set to 0 before the rethrow, so the caller's
                // variables hold 0 afterwards.
                offsetX = 0;
                offsetY = 0;

                safeTrace("EstimateOffsets(double, double, double, double, double, double, double, ref double, ref double)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Estimates scale per axis as the ratio of the distance from ap2 to the rotated estimate
        /// over the given distance between ap1 and its next point, both taken as absolute values.
        /// An axis counts only when both of its distances are non-zero after rounding to five
        /// decimals. If just one axis counts, its factor is used for both axes.
        /// </summary>
        private void EstimateScalingFactors(double diff_hor_ap1_to_ap1next, double diff_ver_ap1_to_ap1next, double ap2_x, double ap2_y, double ap2_estimation_x, double ap2_estimation_y, double estimatedRotationAngle, ref double scalingFactorX, ref double scalingFactorY)
        {
            try
            {
                # region 1_rotate_point

                Point estimation = new Point(ap2_estimation_x, ap2_estimation_y);
                // The rotation is about ap2 by the positive estimated angle, as in
                // EstimateOffsets, so both methods measure the estimate in the same rotated frame.
                Point rotatedEstimation = new RotateTransform() { Angle = estimatedRotationAngle, CenterX = ap2_x, CenterY = ap2_y }.Transform(estimation);

                double rotatedEstimationPoint_x = rotatedEstimation.X;
                double rotatedEstimationPoint_y = rotatedEstimation.Y;

                #endregion

                #region 2_difference



                // For example, diff_hor 10 and an estimated x distance of 12 give 1.2. A vertical
                // difference of 0.000001 rounds to 0, so y does not count and also becomes 1.2.
                double estDiff = Math.Abs(ap2_x - rotatedEstimationPoint_x);
                double estDiff_y = Math.Abs(ap2_y - rotatedEstimationPoint_y);

                // check differences in current space and in estimation are both not zero
                bool xIsValid = Math.Abs(Math.Round(diff_hor_ap1_to_ap1next, 5)) > Double.Epsilon && Math.Abs(Math.Round(estDiff, 5)) > Double.Epsilon;
                bool yIsValid = Math.Abs(Math.Round(diff_ver_ap1_to_ap1next, 5)) > Double.Epsilon && Math.Abs(Math.Round(estDiff_y, 5)) > Double.Epsilon;
                

                #endregion

                #region 3_scaling

                // When neither axis counts, no branch runs and scalingFactorX and scalingFactorY
                // keep the values the caller passed in.
                if (xIsValid && yIsValid)
                {
                    // scale with respect to the absolute difference
                    scalingFactorX = estDiff / Math.Abs(diff_hor_ap1_to_ap1next);
                    scalingFactorY = estDiff_y / Math.Abs(diff_ver_ap1_to_ap1next);
                }
                else if (xIsValid)
                {
                    scalingFactorX = estDiff / Math.Abs(diff_hor_ap1_to_ap1next);
                    scalingFactorY = scalingFactorX;
                }
                else if (yIsValid)
                {
                    scalingFactorY = estDiff_y / Math.Abs(diff_ver_ap1_to_ap1next);
                    scalingFactorX = scalingFactorY;
                }

                #endregion
            }
            catch (Exception e)
            {
                // On an exception both factors are set to 1 before the rethrow, so the caller's
                // variables hold 1 afterwards.
                scalingFactorX = 1;
                scalingFactorY = 1;

                safeTrace("EstimateScalingFactors(double, double, double, double, double, double, double, ref double, ref double)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        #endregion



    }

    #endregion
}
