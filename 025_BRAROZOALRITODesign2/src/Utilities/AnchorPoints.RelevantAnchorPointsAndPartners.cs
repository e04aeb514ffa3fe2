/*
 * Filters and matches anchor points, each holding a horizontal line rectangle, a vertical line
 * rectangle and an AnchorPointType. One pass drops points that HasPartnerAnchorPoints cannot pair;
 * it dispatches by type to per-type checks that ask SearchNextAnchorPoint for neighbours of
 * allowed types in fixed directions. Another pass merges same-type points that lie close on both
 * axes, and a third removes every point whose bounding rectangle intersects another. These passes
 * edit the caller's list in place, and FindBiggestMatchingTriangleOrBox separately pairs reference
 * and comparing combinations. Every method logs its exception through safeTrace and rethrows it
 * with the original stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Design2.OMR;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public partial class AnchorPoints
    {
        /// <summary>
        /// Returns the first pair {i, j} whose type check, position check and bounding-box check
        /// all pass, scanning reference index i in the outer loop and comparing index j in the
        /// inner one. It returns null as soon as any combination yields an empty bounding
        /// rectangle, and {-1, -1} when no pair matches or a list is empty.
        /// </summary>
        private static int[] FindBiggestMatchingTriangleOrBox(AnchorPointCombinationList list_reference, AnchorPointCombinationList list_comparing,
            double dpiFactorX, double dpiFactorY)
        {
            AnchorPointList anchorpointlist_comparing = new AnchorPointList();
            AnchorPointList anchorpointlist_reference = new AnchorPointList();
            // Stays at {-1, -1} unless a match is found; callers can tell "no match" from null,
            // which means an empty rectangle was met.
            int[] list_index = new int[] { -1, -1 };

            try
            {
                Int32Rect rect_comparing;

                Int32Rect rect_reference;
                Int32Rect rect_reference_scaled;

                // Only the reference rectangle is scaled, by the DPI factors with the remaining
                // parameters fixed at 1.0, 1.0, 0.0, 0.0, so the comparing rectangles are taken as
                // they are.
                ScalingOffsetParameters scalingParams = new ScalingOffsetParameters(dpiFactorX, dpiFactorY, 1.0, 1.0, 0.0, 0.0);
                for (int i = 0; i < list_reference.Count; i++)
                {
                    anchorpointlist_reference = list_reference[i];
                    // The reference rectangle is built and scaled once per outer iteration and
                    // reused for every comparing entry.
                    rect_reference = GeometryAndMath.GetRect(anchorpointlist_reference);
                    // An empty rectangle aborts the whole search rather than skipping this entry.
                    if (rect_reference == Int32Rect.Empty)
                        return null;
                    rect_reference_scaled = OMR_Helper.CalculateScaledRect(rect_reference.X, rect_reference.Y, rect_reference.Width, rect_reference.Height, scalingParams);

                    for (int j = 0; j < list_comparing.Count; j++)
                    {
                        anchorpointlist_comparing = list_comparing[j];
                        rect_comparing = GeometryAndMath.GetRect(anchorpointlist_comparing);
                        if (rect_comparing == Int32Rect.Empty)
                            return null;

                        // The checks are joined with &&, so positions and boxes are only compared
                        // once the types agree.
                        if (CompareAnchorPointTypes(anchorpointlist_reference, anchorpointlist_comparing)
                            && CompareAnchorPointPositions(anchorpointlist_reference, anchorpointlist_comparing)
                            && GeometryAndMath.CompareBoundingBoxes(rect_reference_scaled, rect_comparing))
                        {
                            // The first hit wins; later pairs are never examined, so the result
                            // depends on the order of both lists.
                            list_index = new int[] { i, j };
                            return list_index;
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                safeTrace("FindBiggestMatchingTriangleOrBox(AnchorPointCombinationList, AnchorPointCombinationList, double, double)", "exception occurs\r\n" + ex.ToString());
                // The bare throw rethrows the original exception with its stack trace after it has
                // been logged.
                throw;
            }
            return list_index;
        }

        /// <summary>
        /// Removes, in place, each point for which HasPartnerAnchorPoints finds no partner in the
        /// same list. Partners are searched in the list as it shrinks, so earlier removals change
        /// what later points can pair with, and points already kept are not checked again.
        /// </summary>
        private static void FindRelevantAnchorPoints_Check_AnchorPoint_Have_Partner(ref AnchorPointList relevantAnchorPointList, double thresholdOffset)
        {


            for (int i = 0; i < relevantAnchorPointList.Count; i++)
            {
                try
                {
                    // The whole list is passed, including the point itself; which entries count as
                    // partners is decided by SearchNextAnchorPoint.
                    if (!HasPartnerAnchorPoints(relevantAnchorPointList, relevantAnchorPointList[i], thresholdOffset))
                    {
                        relevantAnchorPointList.RemoveAt(i);
                        // Stepping back after RemoveAt makes the loop visit the element that moved
                        // into slot i; without it that element would be skipped.
                        i--;
                    }
                }
                catch (Exception ex)
                {
                    safeTrace("FindRelevantAnchorPoints_Check_AnchorPoint_Have_Partner(ref AnchorPointList, double)", "exception occurs\r\n" + ex.ToString());
                    throw;
                }
            }
        }

        /// <summary>
        /// Merges pairs of same-type points whose vertical lines differ by less than the threshold
        /// in X and whose horizontal lines differ by less than it in Y. Each merged point replaces
        /// the first of the two, keeps that point's line directions and type, and can absorb
        /// further points later in the same scan.
        /// </summary>
        private static void FindRelevantAnchorPoints_Combine_AnchorPoints(ref AnchorPointList relevantAnchorPointList, double thresholdDistCombination, int displayLineLength)
        {
            AnchorPoint anchorPoint1 = new AnchorPoint();
            AnchorPoint anchorPoint2 = new AnchorPoint();

            try
            {
                for (int i = 0; i < relevantAnchorPointList.Count; i++)
                {
                    anchorPoint1 = relevantAnchorPointList[i];

                    for (int j = i + 1; j < relevantAnchorPointList.Count; j++)
                    {
                        anchorPoint2 = relevantAnchorPointList[j];

                        // With the horizontal direction GetDistance compares VerticalLine.X
                        // values, and with vertical it compares HorizontalLine.Y values.
                        double distX = GetDistance(anchorPoint1, anchorPoint2, AnchorPointDetection.LineDirections.horizontal);
                        // GetDistance yields -1 only for a direction other than horizontal or
                        // vertical, so with the directions passed here this exit does not occur;
                        // if it did, the list would be left partly merged.
                        if (distX == -1)
                            return;
                        double distY = GetDistance(anchorPoint1, anchorPoint2, AnchorPointDetection.LineDirections.vertical);
                        if (distY == -1)
                            return;

                        // Both distances must be strictly below the threshold; with a threshold of
                        // 5, gaps of 4 and 4 merge, while 4 and 5 do not.
                        if (anchorPoint1.AnchorPointType == anchorPoint2.AnchorPointType
                            && distX < thresholdDistCombination
                            && distY < thresholdDistCombination)
                        {
                            // The new horizontal line is the union of both horizontal rectangles.
                            // For example, X=10 Width=20 (right edge 30) and X=15 Width=25 (right
                            // edge 40) give X=10 and Width=40-10=30; Y and Height are built the
                            // same way.
                            Int32Rect newHorzLinePos = new Int32Rect();
                            newHorzLinePos.X = Math.Min(anchorPoint1.HorizontalLine.X, anchorPoint2.HorizontalLine.X);
                            newHorzLinePos.Y = Math.Min(anchorPoint1.HorizontalLine.Y, anchorPoint2.HorizontalLine.Y);
                            newHorzLinePos.Width = Math.Abs(Math.Max(anchorPoint1.HorizontalLine.X + anchorPoint1.HorizontalLine.Width, anchorPoint2.HorizontalLine.X + anchorPoint2.HorizontalLine.Width) - newHorzLinePos.X);
                            newHorzLinePos.Height = Math.Abs(Math.Max(anchorPoint1.HorizontalLine.Y + anchorPoint1.HorizontalLine.Height, anchorPoint2.HorizontalLine.Y + anchorPoint2.HorizontalLine.Height) - newHorzLinePos.Y);
                            // The union is then resized by ChangeAnchorPointLength for this type
                            // and direction; an empty result stops the whole pass and leaves
                            // earlier merges in place.
                            newHorzLinePos = ChangeAnchorPointLength(newHorzLinePos, anchorPoint1.AnchorPointType, AnchorPointDetection.LineDirections.horizontal, displayLineLength);
                            if (newHorzLinePos == Int32Rect.Empty)
                                return;
                            // The vertical line is the union of both vertical rectangles, built
                            // the same way and then resized.
                            Int32Rect newVertLinePos = new Int32Rect();
                            newVertLinePos.X = Math.Min(anchorPoint1.VerticalLine.X, anchorPoint2.VerticalLine.X);
                            newVertLinePos.Y = Math.Min(anchorPoint1.VerticalLine.Y, anchorPoint2.VerticalLine.Y);
                            newVertLinePos.Width = Math.Abs(Math.Max(anchorPoint1.VerticalLine.X + anchorPoint1.VerticalLine.Width, anchorPoint2.VerticalLine.X + anchorPoint2.VerticalLine.Width) - newVertLinePos.X);
                            newVertLinePos.Height = Math.Abs(Math.Max(anchorPoint1.VerticalLine.Y + anchorPoint1.VerticalLine.Height, anchorPoint2.VerticalLine.Y + anchorPoint2.VerticalLine.Height) - newVertLinePos.Y);
                            newVertLinePos = ChangeAnchorPointLength(newVertLinePos, anchorPoint1.AnchorPointType, AnchorPointDetection.LineDirections.vertical, displayLineLength);
                            if (newVertLinePos == Int32Rect.Empty)
                                return;

                            AnchorPoint newAP = new AnchorPoint();
                            newAP.HorizontalLine.Direction = anchorPoint1.HorizontalLine.Direction;
                            newAP.HorizontalLine.X = newHorzLinePos.X;
                            newAP.HorizontalLine.Y = newHorzLinePos.Y;
                            newAP.HorizontalLine.Width = newHorzLinePos.Width;
                            newAP.HorizontalLine.Height = newHorzLinePos.Height;
                            newAP.VerticalLine.Direction = anchorPoint1.VerticalLine.Direction;
                            newAP.VerticalLine.X = newVertLinePos.X;
                            newAP.VerticalLine.Y = newVertLinePos.Y;
                            newAP.VerticalLine.Width = newVertLinePos.Width;
                            newAP.VerticalLine.Height = newVertLinePos.Height;
                            newAP.AnchorPointType = anchorPoint1.AnchorPointType;

                            // j is removed before i because j > i, so removing j first leaves
                            // index i pointing at the same element.
                            relevantAnchorPointList.RemoveAt(j);
                            relevantAnchorPointList.RemoveAt(i);
                            // The merged point takes slot i, so its place in the list matches the
                            // first of the pair.
                            relevantAnchorPointList.Insert(i, newAP);
                            // The outer point is refreshed so the remaining j values are compared
                            // against the merged point, letting one point absorb several
                            // neighbours.
                            anchorPoint1 = relevantAnchorPointList[i];
                            // The element after the removed j has shifted into slot j, and the
                            // decrement makes the loop examine it.
                            j--;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                safeTrace("FindRelevantAnchorPoints_Combine_AnchorPoints(ref AnchorPointList, double, int)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Removes every point whose bounding rectangle intersects another point's rectangle. Both
        /// members of an overlapping pair are dropped, not just one of them.
        /// </summary>
        private static void FindRelevantAnchorPoints_Delete_Overlapping_AnchorPoints(ref AnchorPointList relevantAnchorPointList)
        {
            try
            {
                Int32Rect rect1, rect2;
                // One flag per point, sized before any removal so the indices match the list
                // during the marking phase.
                int[] overlapping = Enumerable.Repeat(0, relevantAnchorPointList.Count).ToArray();
                for (int i = 0; i < relevantAnchorPointList.Count; i++)
                {
                    rect1 = GeometryAndMath.GetRect(relevantAnchorPointList[i]);
                    // An empty rectangle ends the method before any flagged point is removed,
                    // leaving the list unchanged.
                    if (rect1 == Int32Rect.Empty)
                        return;
                    for (int j = i + 1; j < relevantAnchorPointList.Count; j++)
                    {
                        rect2 = GeometryAndMath.GetRect(relevantAnchorPointList[j]);
                        if (rect2 == Int32Rect.Empty)
                            return;

                        // Each i stops at its first intersecting j, but the later points are still
                        // checked as i values of their own. For A∩B and B∩C, A and B get flagged
                        // when i is A, and C gets flagged when i is B, so all three are removed.
                        if (GeometryAndMath.IntersectsWith(rect1, rect2))
                        {
                            overlapping[i] = 1;
                            overlapping[j] = 1;
                            break;
                        }
                    }
                }
                // Removal runs from the end so that deleting an entry does not shift the indices
                // of entries not yet checked.
                for (int i = relevantAnchorPointList.Count - 1; i >= 0; i--)
                    if (overlapping[i] == 1)
                        relevantAnchorPointList.RemoveAt(i);

            }
            catch (Exception ex)
            {
                safeTrace("FindRelevantAnchorPoints_Delete_Overlapping_AnchorPoints(ref AnchorPointList)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Gives the absolute difference of the horizontal lines' Y for the horizontal direction
        /// and of the vertical lines' X for the vertical direction, which is the opposite pairing
        /// to GetDistance. Any other direction returns -1.
        /// </summary>
        private static int GetDifference(AnchorPoint anchorpoint1, AnchorPoint anchorpoint2, AnchorPointDetection.LineDirections direction)
        {
            int distance = -1;
            try
            {
                if (direction == AnchorPointDetection.LineDirections.horizontal)
                    distance = Math.Abs(anchorpoint1.HorizontalLine.Y - anchorpoint2.HorizontalLine.Y);
                else if (direction == AnchorPointDetection.LineDirections.vertical)
                    distance = Math.Abs(anchorpoint1.VerticalLine.X - anchorpoint2.VerticalLine.X);
            }
            catch (Exception ex)
            {
                safeTrace("GetDifference(AnchorPoint, AnchorPoint, AnchorPointDetection.LineDirections)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return distance;
        }

        /// <summary>
        /// Classifies the offset between two points by comparing the horizontal lines' Y gap with
        /// the vertical lines' X gap. For example, diffY=50 and diffX=3 give vertical, diffY=2 and
        /// diffX=40 give horizontal, and equal gaps, including both zero, give undefined.
        /// </summary>
        private static AnchorPointDetection.LineDirections GetDirection(AnchorPoint anchorpoint1, AnchorPoint anchorpoint2)
        {
            try
            {
                int diffY = Math.Abs(anchorpoint1.HorizontalLine.Y - anchorpoint2.HorizontalLine.Y);
                int diffX = Math.Abs(anchorpoint1.VerticalLine.X - anchorpoint2.VerticalLine.X);
                if (diffY > diffX)
                    return AnchorPointDetection.LineDirections.vertical;
                else if (diffY < diffX)
                    return AnchorPointDetection.LineDirections.horizontal;
                else
                    return AnchorPointDetection.LineDirections.undefined;
            }
            catch (Exception ex)
            {
                safeTrace("GetDirection(AnchorPoint, AnchorPoint)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Gives the absolute difference of the vertical lines' X for the horizontal direction and
        /// of the horizontal lines' Y for the vertical direction. Any other direction leaves the
        /// result at -1, which callers such as FindRelevantAnchorPoints_Combine_AnchorPoints treat
        /// as a stop signal.
        /// </summary>
        private static double GetDistance(AnchorPoint anchorpoint1, AnchorPoint anchorpoint2, AnchorPointDetection.LineDirections direction)
        {
            double distance = -1;
            try
            {
                if (direction == AnchorPointDetection.LineDirections.horizontal)
                    distance = Math.Abs(anchorpoint1.VerticalLine.X - anchorpoint2.VerticalLine.X);
                else if (direction == AnchorPointDetection.LineDirections.vertical)
                    distance = Math.Abs(anchorpoint1.HorizontalLine.Y - anchorpoint2.HorizontalLine.Y);
            }
            catch (Exception ex)
            {
                safeTrace("GetDistance(AnchorPoint, AnchorPoint, AnchorPointDetection.LineDirections)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return distance;
        }

        /// <summary>
        /// Dispatches on the point's type to one of nine per-type checks; a type not matched by any
        /// branch leaves the result false, so such a point is reported as having no partner.
        /// </summary>
        private static bool HasPartnerAnchorPoints(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            bool bHasPartner = false;
            try
            {
                if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_bottom_left(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_bottom_right(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_top_left(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_top_right(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_cross(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_edge_bottom(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_edge_left(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_edge_right(list, anchorpoint, thresholdOffset);
                else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
                    bHasPartner = HasPartnerAnchorPoints_AnchorPoint_edge_top(list, anchorpoint, thresholdOffset);

            }
            catch (Exception ex)
            {
                safeTrace("HasPartnerAnchorPoints(AnchorPointList, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return bHasPartner;
        }

        /// <summary>
        /// Looks for a Corner_bottom_right or Edge_bottom point to the right, then an Edge_left or
        /// Corner_top_left point above; either one is enough.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_bottom_left(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {

            bool bHasPartner = false;
            try
            {
                bool bfind1 = false;
                bool bfind2 = false;

                // The same types list is cleared and refilled for each direction, so each search
                // sees only the types added just before it.
                List<AnchorPointDetection.AnchorPointType> types = new List<AnchorPointDetection.AnchorPointType>();

                types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                AnchorPointList bottomList2 = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Right, anchorpoint, AnchorPoints.NextPartnerType.Right, types, thresholdOffset);
                // A null search result returns false at once, even if an earlier direction had
                // already found a partner, and the later directions are not searched.
                if (bottomList2 == null) return false;
                if (bottomList2.Count > 0)
                    bfind1 = true;


                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                types.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                AnchorPointList leftList2 = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Top, anchorpoint, AnchorPoints.NextPartnerType.Top, types, thresholdOffset);
                if (leftList2 == null) return false;
                if (leftList2.Count > 0)
                    bfind2 = true;

                // Direction results are joined with OR: one non-empty search in any direction
                // counts as a partner.
                if (bfind1 || bfind2)
                    bHasPartner = true;
            }
            catch (Exception ex)
            {
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_bottom_left(AnchorPointList, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return bHasPartner;
        }

        /// <summary>
        /// Looks for a Corner_bottom_left or Edge_bottom point to the left, then a Corner_top_right
        /// or Edge_right point above; either one is enough, and a null search result gives false.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_bottom_right(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            bool bHasPartner = false;
            try
            {
                bool bfind1 = false;
                bool bfind2 = false;

                List<AnchorPointDetection.AnchorPointType> types = new List<AnchorPointDetection.AnchorPointType>();

                types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                AnchorPointList leftList1 = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Left, anchorpoint, AnchorPoints.NextPartnerType.Left, types, thresholdOffset);
                if (leftList1 == null) return false;
                if (leftList1.Count > 0)
                    bfind1 = true;

                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                AnchorPointList rightList1 = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Top, anchorpoint, AnchorPoints.NextPartnerType.Top, types, thresholdOffset);
                if (rightList1 == null) return false;
                if (rightList1.Count > 0)
                    bfind2 = true;

                if (bfind1 || bfind2)
                    bHasPartner = true;
            }
            catch (Exception ex)
            {
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_bottom_right(AnchorPointList, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return bHasPartner;
        }

        /// <summary>
        /// Searches the bottom, left, right and top directions in that order, accepting in each
        /// direction the edge type named for it or another Cross. One non-empty result is enough,
        /// but a null result in any direction returns false without searching the rest.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_cross(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            bool bHasPartner = false;
            try
            {
                bool bfind1 = false;
                bool bfind2 = false;
                bool bfind3 = false;
                bool bfind4 = false;

                List<AnchorPointDetection.AnchorPointType> types = new List<AnchorPointDetection.AnchorPointType>();

                // Below a cross, an Edge_bottom or Cross counts as a partner.
                types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                types.Add(AnchorPointDetection.AnchorPointType.Cross);

                AnchorPointList bottomList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Bottom, anchorpoint, AnchorPoints.NextPartnerType.Bottom, types, thresholdOffset);
                if (bottomList == null) return false;
                if (bottomList.Count > 0)
                    bfind1 = true;


                // Clearing the list first keeps the bottom types from being accepted in the left
                // search.
                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                AnchorPointList leftList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Left, anchorpoint, AnchorPoints.NextPartnerType.Left, types, thresholdOffset);
                if (leftList == null) return false;
                if (leftList.Count > 0)
                    bfind2 = true;

                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                AnchorPointList rightList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Right, anchorpoint, AnchorPoints.NextPartnerType.Right, types, thresholdOffset);
                if (rightList == null) return false;
                if (rightList.Count > 0)
                    bfind3 = true;

                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                AnchorPointList topList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Top, anchorpoint, AnchorPoints.NextPartnerType.Top, types, thresholdOffset);
                if (topList == null) return false;
                if (topList.Count > 0)
                    bfind4 = true;


                if (bfind1 || bfind2 || bfind3 || bfind4)
                    bHasPartner = true;
            }
            catch (Exception ex)
            {
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_cross(AnchorPointList, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return bHasPartner;
        }

        /// <summary>
        /// Searches left for a Corner_bottom_left or Edge_bottom point, right for a
        /// Corner_bottom_right or Edge_bottom point, and upward for a Cross or Edge_top point. Any
        /// one hit is enough, and a null search result returns false.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_edge_bottom(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            bool bHasPartner = false;
            try
            {
                bool bfind1 = false;
                bool bfind2 = false;
                bool bfind3 = false;

                List<AnchorPointDetection.AnchorPointType> types = new List<AnchorPointDetection.AnchorPointType>();

                types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);

                AnchorPointList leftList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Left, anchorpoint, AnchorPoints.NextPartnerType.Left, types, thresholdOffset);
                if (leftList == null) return false;
                if (leftList.Count > 0)
                    bfind1 = true;


                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                AnchorPointList rightList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Right, anchorpoint, AnchorPoints.NextPartnerType.Right, types, thresholdOffset);
                if (rightList == null) return false;
                if (rightList.Count > 0)
                    bfind2 = true;

                // Upward from a bottom edge, a Cross or an Edge_top point is accepted.
                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                AnchorPointList topList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Top, anchorpoint, AnchorPoints.NextPartnerType.Top, types, thresholdOffset);
                if (topList == null) return false;
                if (topList.Count > 0)
                    bfind3 = true;

                if (bfind1 || bfind2 || bfind3)
                    bHasPartner = true;
            }
            catch (Exception ex)
            {
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_edge_bottom(AnchorPointList, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return bHasPartner;
        }

        /// <summary>
        /// Searches downward for a Corner_bottom_left or Edge_left point, right for an Edge_right
        /// or Cross point, and upward for a Corner_top_left or Edge_left point. Any one hit is
        /// enough, and a null search result returns false.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_edge_left(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            bool bHasPartner = false;
            try
            {
                bool bfind1 = false;
                bool bfind2 = false;
                bool bfind3 = false;

                List<AnchorPointDetection.AnchorPointType> types = new List<AnchorPointDetection.AnchorPointType>();

                types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                AnchorPointList botList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Bottom, anchorpoint, AnchorPoints.NextPartnerType.Bottom, types, thresholdOffset);
                if (botList == null) return false;
                if (botList.Count > 0)
                    bfind1 = true;


                // Toward the right, an Edge_right or Cross is accepted, which is the counterpart
                // of the leftward search made for Edge_right points.
                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                AnchorPointList rightList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Right, anchorpoint, AnchorPoints.NextPartnerType.Right, types, thresholdOffset);
                if (rightList == null) return false;
                if (rightList.Count > 0)
                    bfind2 = true;

                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                AnchorPointList topList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Top, anchorpoint, AnchorPoints.NextPartnerType.Top, types, thresholdOffset);
                if (topList == null) return false;
                if (topList.Count > 0)
                    bfind3 = true;

                if (bfind1 || bfind2 || bfind3)
                    bHasPartner = true;
            }
            catch (Exception ex)
            {
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_edge_left(AnchorPointList, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return bHasPartner;
        }

        /// <summary>
        /// Mirrors the Edge_left check: it searches downward for a Corner_bottom_right or
        /// Edge_right point, left for an Edge_left or Cross point, and upward for a
        /// Corner_top_right or Edge_right point. Any one hit is enough, and a null search result
        /// returns false.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_edge_right(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            bool bHasPartner = false;
            try
            {
                bool bfind1 = false;
                bool bfind2 = false;
                bool bfind3 = false;

                List<AnchorPointDetection.AnchorPointType> types = new List<AnchorPointDetection.AnchorPointType>();

                types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                AnchorPointList botList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Bottom, anchorpoint, AnchorPoints.NextPartnerType.Bottom, types, thresholdOffset);
                if (botList == null) return false;
                if (botList.Count > 0)
                    bfind1 = true;


                // Toward the left, an Edge_left or Cross is accepted.
                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                AnchorPointList leftList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Left, anchorpoint, AnchorPoints.NextPartnerType.Left, types, thresholdOffset);
                if (leftList == null) return false;
                if (leftList.Count > 0)
                    bfind2 = true;

                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                AnchorPointList topList = SearchNextAnchorPoint(list, anchorpoint, AnchorPoints.NextPartnerType.Top, anchorpoint, AnchorPoints.NextPartnerType.Top, types, thresholdOffset);
                if (topList == null) return false;
                if (topList.Count > 0)
                    bfind3 = true;

                // The three direction flags are joined with OR, so the point is kept by the
                // partner filter if any direction found a candidate.
                if (bfind1 || bfind2 || bfind3)
                    bHasPartner = true;
            }
            catch (Exception ex)
            {
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_edge_right(AnchorPointList, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return bHasPartner;
        }
    }
}
