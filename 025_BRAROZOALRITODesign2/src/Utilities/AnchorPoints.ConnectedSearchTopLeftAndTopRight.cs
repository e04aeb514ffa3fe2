/*
 * Builds four-corner anchor point combinations from one known corner, with one method for a start
 * point at the top left and one for a start point at the top right. Each method first asks
 * SearchNextAnchorPoint for candidates along the two sides that leave the start point. It then
 * searches once more for the point that closes the rectangle, and how it does so depends on which
 * of those two searches found anything. Every combination goes to AddToResultList in the slot
 * order that the search directions give: top-left, top-right, bottom-left, bottom-right. A fresh
 * AnchorPoint of type None fills a slot that has no point. A null from any search ends the method
 * with null, an exception is traced and rethrown, and otherwise the shared resultList passed by
 * ref is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BRAROZO.ALRITO.LineDetection;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public partial class AnchorPoints
    {
        /// <summary>
        /// Searches for related anchor points according to the top left anchor point for 2 ICs
        /// </summary>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences_top_left(ref AnchorPointCombinationList resultList, AnchorPointList anchorpointlist, AnchorPoint anchorpoint,
            double minDistCombination, double thresholdOffset)
        {
            // Holds the candidates found below the start point. anchorpointsTemp2 holds the
            // candidates to its right, and anchorpointsTemp holds the points that close the
            // rectangle diagonally. The empty lists created here are replaced by search results
            // before they are read.
            AnchorPointList anchorpointsPosXPosY = new AnchorPointList();
            // Only ever holds the start point at index 0, which every search and every
            // AddToResultList call below reads as the top-left corner.
            AnchorPointList anchorpointsNegXNegY = new AnchorPointList();
            AnchorPointList anchorpointsTemp = new AnchorPointList();
            AnchorPointList anchorpointsTemp2 = new AnchorPointList();

            // Wraps all searching so that any exception is traced with this method's signature
            // before it propagates to the caller.
            try
            {
                // Assigned a new instance right before each use, so no two combinations share the
                // same placeholder object.
                AnchorPoint missingAnchroPoint;
                // Filter of acceptable partner types for the next search. It is reused, so it is
                // cleared before each search and types from an earlier search are not carried into
                // the next one.
                List<AnchorPointDetection.AnchorPointType> pointTypes = new List<AnchorPointDetection.AnchorPointType>();

                // search anchorpoints right
                #region search anchorpoints right
                anchorpointsNegXNegY.Add(anchorpoint);
                // A partner to the right of a top-left start point is accepted only if it is the
                // matching Corner_top_right or a point of type Edge_top.
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                // Both reference pairs are the start point looking right. The second round below
                // is the only place where the two pairs differ.
                anchorpointsTemp2 = SearchNextAnchorPoint(anchorpointlist,
                    anchorpointsNegXNegY[0], NextPartnerType.Right,
                    anchorpointsNegXNegY[0], NextPartnerType.Right,
                    pointTypes, thresholdOffset);
                // A null result ends the whole search with null. An empty list is a valid outcome
                // and is handled by the case analysis below.
                if (anchorpointsTemp2 == null)
                {
                    return null;
                }
                #endregion

                
                // search anchorpoints bottom
                #region search anchorpoints bottom
                pointTypes.Clear();
                // Below a top-left start point, only a Corner_bottom_left or a point of type
                // Edge_left is accepted.
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                anchorpointsPosXPosY = SearchNextAnchorPoint(anchorpointlist,
                    anchorpointsNegXNegY[0], NextPartnerType.Bottom,
                    anchorpointsNegXNegY[0], NextPartnerType.Bottom,
                    pointTypes, thresholdOffset);
                // Aborting here also discards the right-hand candidates that were already found.
                if (anchorpointsPosXPosY == null)
                {
                    return null;
                }
                #endregion

                #region search anchorpoints bottom in case of pos x/y & no distance
                // Both sides have candidates, so every right candidate is paired with every bottom
                // candidate. For example, 2 right and 3 bottom candidates lead to 6 second-round
                // searches.
                if (anchorpointsTemp2.Count > 0 && anchorpointsPosXPosY.Count > 0)
                {
                    for (int p = 0; p < anchorpointsTemp2.Count; p++)
                    {
                        for (int j = 0; j < anchorpointsPosXPosY.Count; j++)
                        {
                            // The diagonal type depends on the pair. Two corners expect
                            // Corner_bottom_right, a corner plus an edge expect the edge type on
                            // the opposite side, and two edges expect Cross.
                            pointTypes.Clear();
                            // Worked case: right = Corner_top_right and bottom = Edge_left leaves
                            // only Edge_right in the filter for the diagonal search.
                            if (anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right &&
                                anchorpointsPosXPosY[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                                }
                            else if (anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right &&
                                anchorpointsPosXPosY[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                                }
                            else if (anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top &&
                                anchorpointsPosXPosY[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                                }
                            else if (anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top &&
                                anchorpointsPosXPosY[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Cross);
                                }

                            // second round
                            anchorpointsTemp = SearchNextAnchorPoint(anchorpointlist,
                                anchorpointsTemp2[p], NextPartnerType.Bottom,
                                anchorpointsPosXPosY[j], NextPartnerType.Right,
                                pointTypes, thresholdOffset);
                            // The second round searched down from the right candidate and right
                            // from the bottom candidate. As in the first round, null aborts, and
                            // combinations already added for earlier pairs may remain in
                            // resultList.
                            if (anchorpointsTemp == null)
                            {
                                return null;
                            }

                            // Each diagonal candidate becomes its own four-point combination. With
                            // none found, the pair is still recorded, with a None placeholder in
                            // the bottom-right slot.
                            if (anchorpointsTemp.Count > 0)
                            {
                                // result list in case of pos x/y distance
                                for (int pointRightBottomIndex = 0; pointRightBottomIndex < anchorpointsTemp.Count; pointRightBottomIndex++)
                                {
                                    // The order is start point, right candidate, bottom candidate,
                                    // diagonal candidate, which matches top-left, top-right,
                                    // bottom-left, bottom-right.
                                    AddToResultList(ref resultList, anchorpointsNegXNegY[0], anchorpointsTemp2[p], anchorpointsPosXPosY[j], anchorpointsTemp[pointRightBottomIndex],
                                        minDistCombination);
                                }
                            }
                            else
                            {
                                // result list in case of no distance
                                missingAnchroPoint = new AnchorPoint();
                                // Type None marks the slot as missing; no other field of the
                                // placeholder is set here.
                                missingAnchroPoint.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, anchorpointsNegXNegY[0], anchorpointsTemp2[p], anchorpointsPosXPosY[j], missingAnchroPoint,
                                    minDistCombination);
                            }
                        }  
                    }
                }
                else if (anchorpointsTemp2.Count > 0 && anchorpointsPosXPosY.Count <= 0)
                {
                    // Only right candidates exist. The rectangle is closed from each right
                    // candidate alone by searching downward, and the bottom-left slot gets the
                    // placeholder.
                    for (int p = 0; p < anchorpointsTemp2.Count; p++)
                    {
                        pointTypes.Clear();
                        // Below a Corner_top_right, the search accepts Edge_right or
                        // Corner_bottom_right. Below an Edge_top, it accepts Cross or Edge_bottom.
                        if (anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
                            {
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                            }
                        else if (anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
                            {
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Cross);
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                            }
                        anchorpointsTemp = SearchNextAnchorPoint(anchorpointlist,
                            anchorpointsTemp2[p], NextPartnerType.Bottom,
                            anchorpointsTemp2[p], NextPartnerType.Bottom,
                            pointTypes, thresholdOffset);
                        if (anchorpointsTemp == null)
                        {
                            return null;
                        }
                        // Unlike the two-sided case, if nothing is found below a right candidate,
                        // no combination is added for it.
                        for (int pointFirstRightIndex = 0; pointFirstRightIndex < anchorpointsTemp.Count; pointFirstRightIndex++)
                        {
                            missingAnchroPoint = new AnchorPoint();
                            missingAnchroPoint.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, anchorpointsNegXNegY[0], anchorpointsTemp2[p], missingAnchroPoint, anchorpointsTemp[pointFirstRightIndex],
                                minDistCombination);
                        }
                    }
                }
                else if (anchorpointsTemp2.Count <= 0 && anchorpointsPosXPosY.Count > 0)
                {
                    // Only bottom candidates exist. Each one is searched rightward for the
                    // diagonal point, and the top-right slot gets the placeholder.
                    for (int p = 0; p < anchorpointsPosXPosY.Count; p++)
                    {
                        pointTypes.Clear();
                        // Right of a Corner_bottom_left, the search accepts Corner_bottom_right or
                        // Edge_bottom. Right of an Edge_left, it accepts Edge_right or Cross.
                        if (anchorpointsPosXPosY[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                        {
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                        }
                        else if (anchorpointsPosXPosY[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                        {
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Cross);
                        }
                        anchorpointsTemp = SearchNextAnchorPoint(anchorpointlist,
                            anchorpointsPosXPosY[p], NextPartnerType.Right,
                            anchorpointsPosXPosY[p], NextPartnerType.Right,
                            pointTypes, thresholdOffset);
                        if (anchorpointsTemp == null)
                        {
                            return null;
                        }
                        // If nothing lies to the right of a bottom candidate, nothing is added for
                        // it. When neither side had candidates, no branch runs at all.
                        for (int pointSecondRightIndex = 0; pointSecondRightIndex < anchorpointsTemp.Count; pointSecondRightIndex++)
                        {
                            missingAnchroPoint = new AnchorPoint();
                            missingAnchroPoint.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, anchorpointsNegXNegY[0], missingAnchroPoint, anchorpointsPosXPosY[p], anchorpointsTemp[pointSecondRightIndex],
                                minDistCombination);
                        }
                    }
                }   
                #endregion
            }
            catch (Exception ex)
            {
                // The trace text names this method's signature. The bare throw rethrows the same
                // exception with its original stack trace, so callers still see the failure.
                safeTrace("SearchConnectedAnchorPointReferences_top_left(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            // Returns the same list the caller passed by ref. When neither side had candidates, it
            // comes back without additions from this call.
            return resultList;
        }

        /// <summary>
        /// Searches for related anchor points according to the top right anchor point
        /// </summary>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences_top_right(ref AnchorPointCombinationList resultList, AnchorPointList anchorpointlist, AnchorPoint anchorpoint,
            double minDistCombination, double thresholdOffset)
        {
            // In this method this list holds the diagonal (bottom-left) results, whereas
            // anchorpointsTemp holds the left candidates and anchorpointsTemp2 the candidates
            // below the start point.
            AnchorPointList anchorpointsPosXPosY = new AnchorPointList();
            // Only ever holds the start point at index 0, which AddToResultList receives as the
            // top-right corner.
            AnchorPointList anchorpointsNegXNegY = new AnchorPointList();
            AnchorPointList anchorpointsTemp = new AnchorPointList();
            AnchorPointList anchorpointsTemp2 = new AnchorPointList();

            // Any exception is traced with this method's signature and then rethrown.
            try
            {
                AnchorPoint missingAnchroPoint;
                List<AnchorPointDetection.AnchorPointType> pointTypes = new List<AnchorPointDetection.AnchorPointType>();

                // search anchorpoints left
                #region search anchorpoints left
                anchorpointsNegXNegY.Add(anchorpoint);
                // Left of a top-right start point, only Corner_top_left or Edge_top is accepted.
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                // Both reference pairs are the start point looking left.
                anchorpointsTemp = SearchNextAnchorPoint(anchorpointlist,
                    anchorpointsNegXNegY[0], NextPartnerType.Left,
                    anchorpointsNegXNegY[0], NextPartnerType.Left,
                    pointTypes, thresholdOffset);
                // A null result aborts with null; an empty list continues to the case analysis.
                if (anchorpointsTemp == null)
                {
                    return null;
                }   
                #endregion

                // search anchorpoints bottom
                #region search anchorpoints bottom
                pointTypes.Clear();
                // Below a top-right start point, only Corner_bottom_right or Edge_right is
                // accepted.
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                anchorpointsTemp2 = SearchNextAnchorPoint(anchorpointlist,
                    anchorpointsNegXNegY[0], NextPartnerType.Bottom,
                    anchorpointsNegXNegY[0], NextPartnerType.Bottom,
                    pointTypes, thresholdOffset);
                // Aborting here also discards the left-hand candidates that were already found.
                if (anchorpointsTemp2 == null)
                {
                    return null;
                }
                #endregion

                #region search anchorpoints bottom in case of neg x/y & distance neg x/y
                // Both sides have candidates, so each left candidate is paired with each bottom
                // candidate. For example, 1 left and 2 bottom candidates give 2 second-round
                // searches.
                if (anchorpointsTemp.Count > 0 && anchorpointsTemp2.Count > 0)
                {
                    for (int j = 0; j < anchorpointsTemp.Count; j++)
                    {
                        for (int p = 0; p < anchorpointsTemp2.Count; p++)
                        {
                            // The filter is rebuilt for every pair. Two corners expect
                            // Corner_bottom_left, a corner plus an edge expect the edge type on
                            // the opposite side, and two edges expect Cross.
                            pointTypes.Clear();
                            // Worked case: left = Edge_top and bottom = Corner_bottom_right leaves
                            // only Edge_bottom in the filter.
                            if (anchorpointsTemp[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left &&
                                anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                                }
                            else if (anchorpointsTemp[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left &&
                                anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                                }
                            else if (anchorpointsTemp[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top &&
                                anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                                }
                            else if (anchorpointsTemp[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top &&
                                anchorpointsTemp2[p].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
                                {
                                    pointTypes.Add(AnchorPointDetection.AnchorPointType.Cross);
                                }

                            // second round
                            anchorpointsPosXPosY = SearchNextAnchorPoint(anchorpointlist,
                                anchorpointsTemp[j], NextPartnerType.Bottom,
                                anchorpointsTemp2[p], NextPartnerType.Left,
                                pointTypes, thresholdOffset);
                            // The second round searched down from the left candidate and left from
                            // the bottom candidate. Null aborts, even when earlier pairs may
                            // already have added combinations.
                            if (anchorpointsPosXPosY == null)
                            {
                                return null;
                            }

                            // Each diagonal hit becomes a separate combination. With none found,
                            // the pair is kept with a None placeholder in the bottom-left slot.
                            if (anchorpointsPosXPosY.Count > 0)
                            {
                                // result list in case of neg x/y & distance neg x/y
                                for (int leftPointLeftBottomIndex = 0; leftPointLeftBottomIndex < anchorpointsPosXPosY.Count; leftPointLeftBottomIndex++)
                                {
                                    // The order is left candidate, start point, diagonal
                                    // candidate, bottom candidate, which is top-left, top-right,
                                    // bottom-left, bottom-right.
                                    AddToResultList(ref resultList, anchorpointsTemp[j], anchorpointsNegXNegY[0], anchorpointsPosXPosY[leftPointLeftBottomIndex], anchorpointsTemp2[p],
                                        minDistCombination);
                                }
                            }
                            else
                            {
                                // result list in case of neg x/y & no distance
                                missingAnchroPoint = new AnchorPoint();
                                missingAnchroPoint.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, anchorpointsTemp[j], anchorpointsNegXNegY[0], missingAnchroPoint, anchorpointsTemp2[p],
                                    minDistCombination);
                            }
                        }  
                    }
                }
                else if (anchorpointsTemp.Count > 0 && anchorpointsTemp2.Count <= 0)
                {
                    // Only left candidates exist. Each one is searched downward for the
                    // bottom-left point, and the bottom-right slot gets the placeholder.
                    for (int j = 0; j < anchorpointsTemp.Count; j++)
                    {
                        pointTypes.Clear();
                        // Below a Corner_top_left, the search accepts Corner_bottom_left or
                        // Edge_left. Below an Edge_top, it accepts Edge_bottom or Cross.
                        if (anchorpointsTemp[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
                            {
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                            }
                        else if (anchorpointsTemp[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
                            {
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                                pointTypes.Add(AnchorPointDetection.AnchorPointType.Cross);
                            }
                        anchorpointsPosXPosY = SearchNextAnchorPoint(anchorpointlist,
                            anchorpointsTemp[j], NextPartnerType.Bottom,
                            anchorpointsTemp[j], NextPartnerType.Bottom,
                            pointTypes, thresholdOffset);
                        if (anchorpointsPosXPosY == null)
                        {
                            return null;
                        }

                        // A left candidate with nothing found below it adds no combination.
                        for (int leftPointLeftBottomIndex = 0; leftPointLeftBottomIndex < anchorpointsPosXPosY.Count; leftPointLeftBottomIndex++)
                        {
                            missingAnchroPoint = new AnchorPoint();
                            missingAnchroPoint.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, anchorpointsTemp[j], anchorpointsNegXNegY[0], anchorpointsPosXPosY[leftPointLeftBottomIndex], missingAnchroPoint,
                                minDistCombination);
                        }
                    }
                }
                else if (anchorpointsTemp.Count <= 0 && anchorpointsTemp2.Count > 0)
                {
                    // Only candidates below the start point exist. Each is searched leftward for
                    // the bottom-left point, and the top-left slot gets the placeholder.
                    for (int j = 0; j < anchorpointsTemp2.Count; j++)
                    {
                        pointTypes.Clear();
                        // Left of a Corner_bottom_right, the search accepts Corner_bottom_left or
                        // Edge_bottom. Left of an Edge_right, it accepts Edge_left or Cross.
                        if (anchorpointsTemp2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                        {
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                        }
                        else if (anchorpointsTemp2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
                        {
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                            pointTypes.Add(AnchorPointDetection.AnchorPointType.Cross);
                        }
                        anchorpointsPosXPosY = SearchNextAnchorPoint(anchorpointlist,
                            anchorpointsTemp2[j], NextPartnerType.Left,
                            anchorpointsTemp2[j], NextPartnerType.Left,
                            pointTypes, thresholdOffset);
                        if (anchorpointsPosXPosY == null)
                        {
                            return null;
                        }

                        // A bottom candidate with nothing to its left adds no combination. When
                        // neither side had candidates, none of the three branches runs.
                        for (int leftPointLeftBottomIndex = 0; leftPointLeftBottomIndex < anchorpointsPosXPosY.Count; leftPointLeftBottomIndex++)
                        {
                            missingAnchroPoint = new AnchorPoint();
                            missingAnchroPoint.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, missingAnchroPoint, anchorpointsNegXNegY[0], anchorpointsPosXPosY[leftPointLeftBottomIndex], anchorpointsTemp2[j],
                                minDistCombination);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the full exception text; the rethrow keeps the original exception and stack
                // trace.
                safeTrace("SearchConnectedAnchorPointReferences_top_right(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            // Same list the caller passed by ref, returned whether or not this call added to it.
            return resultList;
        }
    }
}
