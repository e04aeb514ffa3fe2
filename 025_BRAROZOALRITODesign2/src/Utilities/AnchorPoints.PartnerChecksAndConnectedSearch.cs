/*
 * Private static helpers of the partial AnchorPoints class that look for neighbouring anchor
 * points of expected types in given directions. The HasPartnerAnchorPoints methods each run a few
 * direction searches through SearchNextAnchorPoint and report whether any search found a match.
 * SearchConnectedAnchorPointReferences walks an anchor point list and hands each point, by its
 * type, to a per-type routine that appends point combinations to one shared
 * AnchorPointCombinationList passed by ref. The bottom-left routine finds neighbours above and to
 * the right of its start, then looks for the diagonal point, and records each combination through
 * AddToResultList. Every method logs an exception through safeTrace and rethrows it.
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

        #region private static bool HasPartnerAnchorPoints...


        /// <summary>
        /// Looks below the point for Edge_bottom or Cross, to its left for Corner_top_left or
        /// Edge_top, and to its right for Corner_top_right or Edge_top. The result is true when at
        /// least one direction returns a non-empty list. A null from any search returns false at
        /// once, even if an earlier direction already found a partner: bottom finding one point and
        /// left returning null still gives false.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_edge_top(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            AnchorPointList resultsearch_bottom;
            AnchorPointList resultsearch_left;
            AnchorPointList resultsearch_right;
            bool returnvalue = false;

            try
            {
                var hasPartnerAPs_bottom = false;
                var hasPartnerAPs_left = false;
                var hasPartnerAPs_right = false;
                // One type list is reused for all three searches, so it is cleared before each new
                // direction; otherwise the types of earlier directions would carry into later
                // searches.
                List<AnchorPointDetection.AnchorPointType> listtype = new List<AnchorPointDetection.AnchorPointType>();

                // search anchor points bottom
                listtype.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                listtype.Add(AnchorPointDetection.AnchorPointType.Cross);
                // Here the same point and direction fill both pairs of search arguments, unlike
                // the diagonal search in the bottom-left routine, which passes two different
                // points with two different directions.
                resultsearch_bottom = SearchNextAnchorPoint(list, anchorpoint, NextPartnerType.Bottom, anchorpoint, NextPartnerType.Bottom, listtype, thresholdOffset);
                // Null is treated as a failed search rather than as "no partner", so the remaining
                // directions are not searched.
                if (resultsearch_bottom == null)
                {
                    return false;
                }
                else
                {
                    if (resultsearch_bottom.Count > 0)
                    {
                        hasPartnerAPs_bottom = true;
                    }
                }

                // search anchor points left
                listtype.Clear();
                listtype.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                listtype.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                resultsearch_left = SearchNextAnchorPoint(list, anchorpoint, NextPartnerType.Left, anchorpoint, NextPartnerType.Left, listtype, thresholdOffset);
                if (resultsearch_left == null)
                {
                    return false;
                }
                else
                {
                    if (resultsearch_left.Count > 0)
                    {
                        hasPartnerAPs_left = true;
                    }
                }

                // search anchor points right
                listtype.Clear();
                listtype.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                listtype.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                resultsearch_right = SearchNextAnchorPoint(list, anchorpoint, NextPartnerType.Right, anchorpoint, NextPartnerType.Right, listtype, thresholdOffset);
                if (resultsearch_right == null)
                {
                    return false;
                }
                else
                {
                    if (resultsearch_right.Count > 0)
                    {
                        hasPartnerAPs_right = true;
                    }
                }

                // Any single direction is enough; the counts themselves are not used beyond being
                // above zero.
                if (hasPartnerAPs_bottom || hasPartnerAPs_left || hasPartnerAPs_right)
                {
                    returnvalue = true;
                }
            }
            catch (Exception exc)
            {
                // The method signature and exception text go to the trace, and the bare throw
                // rethrows the same exception with its original stack trace.
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_edge_top(AnchorPointList, AnchorPoint, double)", "exception occurs" + "\r\n" + exc.ToString());
                throw;
            }

            return returnvalue;
        }

        /// <summary>
        /// Same pattern as the edge-top check with two directions: below for Corner_bottom_left or
        /// Edge_left, and right for Corner_top_right or Edge_top. There is no left search, and a
        /// null from either search returns false.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_top_left(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            AnchorPointList resultsearch_bottom;
            AnchorPointList resultsearch_right;
            bool returnvalue = false;

            try
            {
                var hasPartnerAPs_bottom = false;
                var hasPartnerAPs_right = false;
                List<AnchorPointDetection.AnchorPointType> listtype = new List<AnchorPointDetection.AnchorPointType>();

                // search anchor points bottom
                listtype.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                listtype.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                resultsearch_bottom = SearchNextAnchorPoint(list, anchorpoint, NextPartnerType.Bottom, anchorpoint, NextPartnerType.Bottom, listtype, thresholdOffset);
                if (resultsearch_bottom == null)
                {
                    return false;
                }
                else
                {
                    if (resultsearch_bottom.Count > 0)
                    {
                        hasPartnerAPs_bottom = true;
                    }
                }

                // search anchor points right
                listtype.Clear();
                listtype.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                listtype.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                resultsearch_right = SearchNextAnchorPoint(list, anchorpoint, NextPartnerType.Right, anchorpoint, NextPartnerType.Right, listtype, thresholdOffset);
                if (resultsearch_right == null)
                {
                    return false;
                }
                else
                {
                    if (resultsearch_right.Count > 0)
                    {
                        hasPartnerAPs_right = true;
                    }
                }

                // True if either direction found at least one point.
                if (hasPartnerAPs_bottom || hasPartnerAPs_right)
                {
                    returnvalue = true;
                }
            }
            catch (Exception exc)
            {
                // Logged with this method's signature before the exception is rethrown unchanged.
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_top_left(AnchorPointList, AnchorPoint, double)", "exception occurs" + "\r\n" + exc.ToString());
                throw;
            }

            return returnvalue;
        }

        /// <summary>
        /// Mirror of the top-left check: below for Corner_bottom_right or Edge_right, and left for
        /// Corner_top_left or Edge_top. A null from either search returns false before the other
        /// result is considered.
        /// </summary>
        private static bool HasPartnerAnchorPoints_AnchorPoint_top_right(AnchorPointList list, AnchorPoint anchorpoint, double thresholdOffset)
        {
            AnchorPointList resultsearch_bottom;
            AnchorPointList resultsearch_left;
            bool returnvalue = false;

            try
            {
                var hasPartnerAPs_bottom = false;
                var hasPartnerAPs_left = false;

                List<AnchorPointDetection.AnchorPointType> listtype = new List<AnchorPointDetection.AnchorPointType>();

                // search anchor points bottom
                listtype.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                listtype.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                resultsearch_bottom = SearchNextAnchorPoint(list, anchorpoint, NextPartnerType.Bottom, anchorpoint, NextPartnerType.Bottom, listtype, thresholdOffset);
                if (resultsearch_bottom == null)
                {
                    return false;
                }
                else
                {
                    if (resultsearch_bottom.Count > 0)
                    {
                        hasPartnerAPs_bottom = true;
                    }
                }

                // search anchor points left
                listtype.Clear();
                listtype.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                listtype.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                resultsearch_left = SearchNextAnchorPoint(list, anchorpoint, NextPartnerType.Left, anchorpoint, NextPartnerType.Left, listtype, thresholdOffset);
                if (resultsearch_left == null)
                {
                    return false;
                }
                else
                {
                    if (resultsearch_left.Count > 0)
                    {
                        hasPartnerAPs_left = true;
                    }
                }

                // True if either direction found at least one point.
                if (hasPartnerAPs_bottom || hasPartnerAPs_left)
                {
                    returnvalue = true;
                }
            }
            catch (Exception exc)
            {
                // Logged with this method's signature before the exception is rethrown unchanged.
                safeTrace("HasPartnerAnchorPoints_AnchorPoint_top_right(AnchorPointList, AnchorPoint, double)", "exception occurs" + "\r\n" + exc.ToString());
                throw;
            }

            return returnvalue;
        }

        #endregion private static bool HasPartnerAnchorPoints...

        #region private static AnchorPointList SearchConnectedAnchorPointReferences...



        /// <summary>
        /// Builds all combinations by dispatching each point on its type to a per-type routine.
        /// Every routine appends to returnlist through ref, so their return values are ignored
        /// here. A routine that returns null part way through does not stop the loop, and anything
        /// it added before that stays in the list. Points of any type not tested below are skipped.
        /// An empty input list gives an empty result.
        /// </summary>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences(AnchorPointList anchorpointlist, double minDistCombination, double thresholdOffset)
        {
            var returnlist = new AnchorPointCombinationList();

            try
            {
                AnchorPointDetection.AnchorPointType type;
                // Index order decides the order in which combinations are appended, because every
                // routine adds to the same list.
                for (int i = 0; i < anchorpointlist.Count; i++)
                {
                    type = anchorpointlist[i].AnchorPointType;
                    if (type == AnchorPointDetection.AnchorPointType.Corner_top_left)
                    {
                        SearchConnectedAnchorPointReferences_top_left(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Corner_top_right)
                    {
                        SearchConnectedAnchorPointReferences_top_right(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                    {
                        SearchConnectedAnchorPointReferences_bottom_left(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                    {
                        SearchConnectedAnchorPointReferences_bottom_right(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Cross)
                    {
                        SearchConnectedAnchorPointReferences_cross(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Edge_top)
                    {
                        SearchConnectedAnchorPointReferences_edge_top(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Edge_left)
                    {
                        SearchConnectedAnchorPointReferences_edge_left(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Edge_right)
                    {
                        SearchConnectedAnchorPointReferences_edge_right(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                    else if (type == AnchorPointDetection.AnchorPointType.Edge_bottom)
                    {
                        SearchConnectedAnchorPointReferences_edge_bottom(ref returnlist, anchorpointlist, anchorpointlist[i], minDistCombination, thresholdOffset);
                    }
                }
            }
            catch (Exception exc)
            {
                safeTrace("SearchConnectedAnchorPointReferences(AnchorPointList, double, double)", "exception occurs" + "\r\n" + exc.ToString());
                throw;
            }

            return returnlist;
        }

        /// <summary>
        /// Starts at one bottom-left point, finds candidates above it and to its right, and then
        /// searches for the diagonal point. Three cases follow, depending on which neighbour lists
        /// are non-empty. If both are empty nothing is added and resultList is returned unchanged.
        /// A null from any search returns null, although combinations already added in this call
        /// stay in resultList because it is shared by ref.
        /// </summary>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences_bottom_left(ref AnchorPointCombinationList resultList, AnchorPointList anchorpointlist, AnchorPoint anchorpoint, double minDistCombination, double thresholdOffset)
        {
            // Holds only the start point; every later reference uses index 0.
            AnchorPointList startList = new AnchorPointList();
            AnchorPointList tl_destinations = new AnchorPointList();
            AnchorPointList tr_right_destinations = new AnchorPointList();
            AnchorPointList tr_top_destinations = new AnchorPointList();

            try
            {
                AnchorPoint node;

                List<AnchorPointDetection.AnchorPointType> listType = new List<AnchorPointDetection.AnchorPointType>();

                // *** start with bottom left, start_bl ***
                startList.Add(anchorpoint);

                // search tr_top_destinations
                listType.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                listType.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                // Points above the start may be Corner_top_left or Edge_left.
                tr_top_destinations = SearchNextAnchorPoint(anchorpointlist, startList[0], NextPartnerType.Top, startList[0], NextPartnerType.Top, listType, thresholdOffset);
                if (tr_top_destinations == null)
                {
                    return null;
                }

                // search tr_right_destinations
                listType.Clear();
                listType.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                listType.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                // Points to the right of the start may be Corner_bottom_right or Edge_bottom.
                tr_right_destinations = SearchNextAnchorPoint(anchorpointlist, startList[0], NextPartnerType.Right, startList[0], NextPartnerType.Right, listType, thresholdOffset);
                if (tr_right_destinations == null)
                {
                    return null;
                }

                // With both neighbours present, every pairing is tried; two points above and three
                // to the right give six diagonal searches.
                if (tr_top_destinations.Count > 0 && tr_right_destinations.Count > 0)
                {
                    // search the opposite corner of start_bl
                    for (int i = 0; i < tr_top_destinations.Count; i++)
                    {
                        for (int j = 0; j < tr_right_destinations.Count; j++)
                        {
                            // Cleared per pair because the expected diagonal type depends on the
                            // types of both neighbours in that pair.
                            listType.Clear();
                            // Corner_top_left above with Corner_bottom_right to the right expects
                            // Corner_top_right; with Edge_bottom it expects Edge_top. Edge_left
                            // above expects Edge_right with Corner_bottom_right, and Cross with
                            // Edge_bottom.
                            if (tr_top_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left && tr_right_destinations[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                            {
                                listType.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                            }
                            else if (tr_top_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left && tr_right_destinations[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                listType.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                            }
                            else if (tr_top_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left && tr_right_destinations[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                            {
                                listType.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                            }
                            else if (tr_top_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left && tr_right_destinations[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                listType.Add(AnchorPointDetection.AnchorPointType.Cross);
                            }

                            // Searches to the right of the point above and upward from the point
                            // to the right, both for the single expected type.
                            tl_destinations = SearchNextAnchorPoint(anchorpointlist, tr_top_destinations[i], NextPartnerType.Right, tr_right_destinations[j], NextPartnerType.Top, listType, thresholdOffset);
                            if (tl_destinations == null)
                            {
                                return null;
                            }

                            // Each diagonal candidate gives its own combination, so two matches
                            // for one pair add two entries.
                            if (tl_destinations.Count > 0)
                            {
                                for (int k = 0; k < tl_destinations.Count; k++)
                                {
                                    // The four points are passed in one fixed order in all three
                                    // cases: point above, diagonal point, start, point to the
                                    // right.
                                    AddToResultList(ref resultList, tr_top_destinations[i], tl_destinations[k], startList[0], tr_right_destinations[j], minDistCombination);
                                }
                            }
                            else
                            {
                                // When no diagonal point is found, a fresh AnchorPoint of type
                                // None fills that slot so the three known points are still
                                // recorded.
                                node = new AnchorPoint();
                                node.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, tr_top_destinations[i], node, startList[0], tr_right_destinations[j], minDistCombination);
                            }
                        }
                    }
                }
                else if (tr_top_destinations.Count > 0 && tr_right_destinations.Count <= 0)
                {
                    for (int i = 0; i < tr_top_destinations.Count; i++)
                    {
                        listType.Clear();
                        // A Corner_top_left above accepts Corner_top_right or Edge_top as the
                        // diagonal; an Edge_left above accepts Cross or Edge_right.
                        if (tr_top_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
                        {
                            listType.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                            listType.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                        }
                        else if (tr_top_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                        {
                            listType.Add(AnchorPointDetection.AnchorPointType.Cross);
                            listType.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                        }
                        // The same point and direction fill both pairs of search arguments, since
                        // only one neighbour is known.
                        tl_destinations = SearchNextAnchorPoint(anchorpointlist, tr_top_destinations[i], NextPartnerType.Right, tr_top_destinations[i], NextPartnerType.Right, listType, thresholdOffset);
                        if (tl_destinations == null)
                        {
                            return null;
                        }
                        // Unlike the two-neighbour case, an empty diagonal list adds nothing here,
                        // so a lone point above without a diagonal gives no combination.
                        for (int k = 0; k < tl_destinations.Count; k++)
                        {
                            // A new placeholder is made for each combination, so no two entries
                            // share one None instance.
                            node = new AnchorPoint();
                            node.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, tr_top_destinations[i], tl_destinations[k], startList[0], node, minDistCombination);
                        }
                    }
                }
                else if (tr_top_destinations.Count <= 0 && tr_right_destinations.Count > 0)
                {
                    for (int i = 0; i < tr_right_destinations.Count; i++)
                    {
                        listType.Clear();
                        // A Corner_bottom_right accepts Edge_right or Corner_top_right above it;
                        // an Edge_bottom accepts Cross or Edge_top.
                        if (tr_right_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
                        {
                            listType.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                            listType.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                        }
                        else if (tr_right_destinations[i].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                        {
                            listType.Add(AnchorPointDetection.AnchorPointType.Cross);
                            listType.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                        }
                        tl_destinations = SearchNextAnchorPoint(anchorpointlist, tr_right_destinations[i], NextPartnerType.Top, tr_right_destinations[i], NextPartnerType.Top, listType, thresholdOffset);
                        if (tl_destinations == null)
                        {
                            return null;
                        }
                        // An empty diagonal list adds nothing, as in the top-only case.
                        for (int k = 0; k < tl_destinations.Count; k++)
                        {
                            node = new AnchorPoint();
                            node.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            // The placeholder goes first, in the slot used for the point above, so
                            // the positions match the other two cases.
                            AddToResultList(ref resultList, node, tl_destinations[k], startList[0], tr_right_destinations[i], minDistCombination);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Logged with this method's signature before the exception is rethrown unchanged.
                safeTrace("SearchConnectedAnchorPointReferences_bottom_left(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs" + "\r\n" + exc.ToString());
                throw;
            }

            // Returns the same list instance the caller passed by ref, now holding this point's
            // combinations as well.
            return resultList;
        }

        #endregion private static AnchorPointList SearchConnectedAnchorPointReferences...
    }
}
