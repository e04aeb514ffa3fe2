/*
 * Builds four-point anchor combinations around one anchor point by chaining directional partner
 * searches and handing each group to AddToResultList. It first treats the point as the corner
 * whose partners lie to its right and below. It then looks for a fourth point that can be reached
 * from both partners. Only if that adds nothing does it retry with partners above and to the left,
 * with the point itself filling the fourth slot. A null from any search ends the method with null,
 * while an empty result only means no partner in that direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Design2;
namespace BRAROZO.ALRITO.Design2.Utilities
{
    public partial class AnchorPoints
    {
        /// <summary>
        /// Search the related anchor points which forms a cross combination.
        /// </summary>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences_cross(ref AnchorPointCombinationList resultList,
                                                                                             AnchorPointList anchorpointlist,
                                                                                             AnchorPoint anchorpoint,
                                                                                             double minDistCombination,
                                                                                             double thresholdOffset)
        {
            // Holds the partners found below the start point in case 1 and left of it in case 2.
            // Each SearchNextAnchorPoint result replaces it.
            AnchorPointList resultList1 = new AnchorPointList();
            // Holds the partners found to the right of the start point in case 1 and above it in
            // case 2.
            AnchorPointList resultList2 = new AnchorPointList();
            // In case 1 this holds only the start point at index 0. In case 2 it receives the
            // points diagonal to the start, found through the top and left partners.
            AnchorPointList resultList0 = new AnchorPointList();
            // In case 1 this receives the diagonal points reached from the right and bottom
            // partners, and in case 2 it holds only the start point. It must start as a real list:
            // if case 1 finds no partners it is never reassigned, and the Clear call in case 2
            // runs on this instance.
            AnchorPointList resultListD = new AnchorPointList();

            #region variables
            // This is set as soon as case 1 adds any combination. Case 2 runs only while it is
            // still false, so case 2 never adds to a result that case 1 already extended.
            bool isCrossFound = false;
            #endregion variables

            #region code
            // Any exception from the searches or from AddToResultList is traced in the catch block
            // and then rethrown to the caller.
            try
            {
                #region case 1 -> start point is anchorpoint right side
                //ref anchor point situated on the right side of anchor point
                List<AnchorPointDetection.AnchorPointType> types = new List<AnchorPointDetection.AnchorPointType>();
                // Case 1 takes the anchor point as the corner whose partners lie to its right and
                // below. It becomes the first argument of every AddToResultList call in this case.
                resultList0.Add(anchorpoint);
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_right);

                // Looks for right-side partners of type Cross or Edge_right. The same point and
                // direction are passed for both start pairs; the diagonal searches below fill
                // these pairs with two different partners.
                resultList2 = SearchNextAnchorPoint(anchorpointlist, resultList0[0], NextPartnerType.Right, resultList0[0], NextPartnerType.Right, types, thresholdOffset);

                // A null result ends the whole method with null. An empty list only means there is
                // no right partner, and the search goes on.
                if (resultList2 == null) //there is no anchor point at the right side of anchorpoint
                {
                    return null;
                }

                //ref anchor point situated on the bottom side of anchor point
                types.Clear();
                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                // Runs the same search downward, accepting Cross or Edge_bottom. As above, null
                // aborts the method and an empty list does not.
                resultList1 = SearchNextAnchorPoint(anchorpointlist, resultList0[0], NextPartnerType.Bottom, resultList0[0], NextPartnerType.Bottom, types, thresholdOffset);

                if (resultList1 == null) //there is no anchor point at the bottom side of anchorpoint
                {
                    return null;
                }

                //after we found a possible start combination we can search for the partner
                // resultList2... right sided, could be right or right_border
                // resultList1... bottom sided, could be right or lower_border
                //now we will search partneranchor points as right border, and lower_border_points for each of the points found

                if (resultList2.Count > 0 && resultList1.Count > 0)
                {
                    // Every right partner is paired with every bottom partner. With 2 right and 3
                    // bottom partners, 6 diagonal searches run, and each adds at least one entry
                    // unless a search returns null.
                    for (int j = 0; j < resultList2.Count; j++)
                    {
                        for (int k = 0; k < resultList1.Count; k++)
                        {
                            types.Clear();
                            // Picks the type expected at the diagonal point from the pair's types.
                            // For example, a right partner of Edge_right and a bottom partner of
                            // Cross give Edge_right. A pair that matches none of the four cases
                            // passes an empty types list on.
                            if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                            }
                            else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                            }
                            else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                            }
                            else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                            }

                            // Searches for the diagonal point from two sides at once: downward
                            // from the right partner and rightward from the bottom partner.
                            resultListD = SearchNextAnchorPoint(anchorpointlist, resultList2[j], NextPartnerType.Bottom, resultList1[k], NextPartnerType.Right, types, thresholdOffset);

                            // A null here returns null even if earlier pairs already added
                            // entries. Those entries stay in resultList, because it is passed by
                            // ref.
                            if (resultListD == null) //there is no anchor point at the bottom side of anchorpoint
                            {
                                return null;
                            }

                            // Each diagonal match yields its own entry, with arguments in the
                            // order start, right partner, bottom partner, diagonal.
                            if (resultListD.Count > 0)
                            {
                                for (int l = 0; l < resultListD.Count; l++)
                                {
                                    AddToResultList(ref resultList, resultList0[0], resultList2[j], resultList1[k], resultListD[l], minDistCombination);
                                    isCrossFound = true;
                                }
                            }
                            else
                            {
                                // No diagonal point matched, but the three known points are still
                                // added, with a new AnchorPoint of type None in the diagonal slot.
                                AnchorPoint tmpAnchor = new AnchorPoint();
                                tmpAnchor.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, resultList0[0], resultList2[j], resultList1[k], tmpAnchor, minDistCombination); // add with undefined AnchorPoint
                                isCrossFound = true;
                            }
                        }
                    }
                }
                else if (resultList2.Count > 0 && resultList1.Count <= 0)
                {
                    // Only right partners exist, so the diagonal is searched straight down from
                    // each one. A Cross partner accepts Cross or Edge_bottom, and an Edge_right
                    // partner accepts Edge_right or Corner_bottom_right.
                    for (int j = 0; j < resultList2.Count; j++)
                    {
                        types.Clear();
                        if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                        {
                            types.Add(AnchorPointDetection.AnchorPointType.Cross);
                            types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                        }
                        else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
                        {
                            types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                            types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                        }
                        resultListD = SearchNextAnchorPoint(anchorpointlist, resultList2[j], NextPartnerType.Bottom, resultList2[j], NextPartnerType.Bottom, types, thresholdOffset);

                        if (resultListD == null) //there is no anchor point at the bottom side of anchorpoint
                        {
                            return null;
                        }

                        // Unlike the two-partner branch, an empty diagonal result adds nothing
                        // here. The missing bottom partner goes into the third slot as an anchor
                        // of type None.
                        for (int l = 0; l < resultListD.Count; l++)
                        {
                            AnchorPoint tmpAnchor = new AnchorPoint();
                            tmpAnchor.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, resultList0[0], resultList2[j], tmpAnchor, resultListD[l], minDistCombination); // add with undefined AnchorPoint
                            isCrossFound = true;
                        }
                    }
                }
                else if (resultList2.Count <= 0 && resultList1.Count > 0)
                {

                    // Only bottom partners exist, so this mirrors the branch above and searches
                    // rightward from each bottom partner for the diagonal.
                    for (int j = 0; j < resultList1.Count; j++)
                    {
                        types.Clear();
                        if (resultList1[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                        {
                            types.Add(AnchorPointDetection.AnchorPointType.Cross);
                            types.Add(AnchorPointDetection.AnchorPointType.Edge_right);
                        }
                        else if (resultList1[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                        {
                            types.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);
                            types.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                        }

                        resultListD = SearchNextAnchorPoint(anchorpointlist, resultList1[j], NextPartnerType.Right, resultList1[j], NextPartnerType.Right, types, thresholdOffset);

                        if (resultListD == null) //there is no anchor point at the right side of anchorpoint
                        {
                            return null;
                        }

                        // The missing right partner fills the second slot as an anchor of type
                        // None. Nothing is added for a bottom partner whose rightward search comes
                        // back empty.
                        for (int l = 0; l < resultListD.Count; l++)
                        {
                            AnchorPoint tmpAnchor = new AnchorPoint();
                            tmpAnchor.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, resultList0[0], tmpAnchor, resultList1[j], resultListD[l], minDistCombination); // add with undefined AnchorPoint
                            isCrossFound = true;
                        }
                    }
                }
                #endregion  case 1 -> start point is anchorpoint right side

                #region case 2 -> start point is anchorpoint top side
                // Case 2 runs when case 1 added nothing, including when case 1 found no partners
                // at all. It treats the anchor point as the opposite corner and searches upward
                // and leftward. The point then takes the fourth argument slot of AddToResultList
                // instead of the first, and resultList0 and resultListD swap roles.
                if (!isCrossFound)
                {
                    //OK, nothing found clear resultList1, resultList2
                    resultList0.Clear();
                    resultList1.Clear();
                    resultList2.Clear();
                    resultListD.Clear();

                    //and test the next possiblity --> the anchorpoint is situated on the top line, left line = double interpretation possible
                    //now we will start searching while this point has the top parter lines as start point.
                    resultListD.Add(anchorpoint);
                    // The start point now sits in resultListD[0]. Top-side partners may be Cross
                    // or Edge_top.
                    types.Clear();
                    types.Add(AnchorPointDetection.AnchorPointType.Cross);
                    types.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                    resultList2 = SearchNextAnchorPoint(anchorpointlist, resultListD[0], NextPartnerType.Top, resultListD[0], NextPartnerType.Top, types, thresholdOffset);

                    if (resultList2 == null) //there is no anchor point at the top side of anchorpoint
                    {
                        return null;
                    }

                    //now search for the left partner
                    types.Clear();
                    types.Add(AnchorPointDetection.AnchorPointType.Cross);
                    types.Add(AnchorPointDetection.AnchorPointType.Edge_left);

                    // As with the top search, a null from this left search ends the method with
                    // null, and an empty list does not.
                    resultList1 = SearchNextAnchorPoint(anchorpointlist, resultListD[0], NextPartnerType.Left, resultListD[0], NextPartnerType.Left, types, thresholdOffset);

                    if (resultList1 == null) //there is no anchor point at the left side of anchorpoint
                    {
                        return null;
                    }

                    //after we found a possible start combination we can search for the partner
                    if (resultList2.Count > 0 && resultList1.Count > 0)
                    {

                        // Each top partner is paired with each left partner. The point diagonal to
                        // the start is searched leftward from the top partner and upward from the
                        // left partner.
                        for (int j = 0; j < resultList2.Count; j++)
                        {
                            for (int k = 0; k < resultList1.Count; k++)
                            {
                                types.Clear();

                                // This uses the case 1 mapping, mirrored. Cross with Cross gives
                                // Cross, Cross with Edge_left gives Edge_left, Edge_top with Cross
                                // gives Edge_top, and Edge_top with Edge_left gives
                                // Corner_top_left. Any other pair leaves types empty.
                                if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                                {
                                    types.Add(AnchorPointDetection.AnchorPointType.Cross);
                                }
                                else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                                {
                                    types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                                }
                                else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                                {
                                    types.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                                }
                                else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top && resultList1[k].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                                {
                                    types.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                                }

                                resultList0 = SearchNextAnchorPoint(anchorpointlist, resultList2[j], NextPartnerType.Left, resultList1[k], NextPartnerType.Top, types, thresholdOffset);

                                if (resultList0 == null) //there is no anchor point at the top left side of anchorpoint
                                {
                                    return null;
                                }

                                // Found diagonals go into the first slot, so entries read
                                // diagonal, top partner, left partner, start point.
                                if (resultList0.Count > 0)
                                {
                                    for (int l = 0; l < resultList0.Count; l++)
                                    {
                                        //combination good --> compatible, add to resultList
                                        AddToResultList(ref resultList, resultList0[l], resultList2[j], resultList1[k], resultListD[0], minDistCombination);
                                        isCrossFound = true;
                                    }
                                }
                                else
                                {
                                    //combination is not compatible ==> MissASP
                                    AnchorPoint tmpAnchor = new AnchorPoint();
                                    // With no diagonal match, the first slot gets a new anchor of
                                    // type None and the entry is still added.
                                    tmpAnchor.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                    AddToResultList(ref resultList, tmpAnchor, resultList2[j], resultList1[k], resultListD[0], minDistCombination); // add with undefined AnchorPoint
                                    isCrossFound = true;
                                }
                            }
                        }
                    }
                    else if (resultList2.Count > 0 && resultList1.Count <= 0)
                    {

                        // Only top partners exist, so the search runs leftward from each one. A
                        // Cross partner accepts Cross or Edge_left, and an Edge_top partner
                        // accepts Edge_top or Corner_top_left.
                        for (int j = 0; j < resultList2.Count; j++)
                        {
                            types.Clear();
                            if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                                types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                            }
                            else if (resultList2[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                                types.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                            }

                            //try to search the missed anchor point
                            resultList0 = SearchNextAnchorPoint(anchorpointlist, resultList2[j], NextPartnerType.Left, resultList2[j], NextPartnerType.Left, types, thresholdOffset);

                            if (resultList0 == null) //there is no anchor point at the left side of anchorpoint
                            {
                                return null;
                            }

                            // The missing left partner becomes an anchor of type None in the third
                            // slot. Nothing is added when the leftward search returns an empty
                            // list.
                            for (int l = 0; l < resultList0.Count; l++)
                            {
                                //combination good --> compatible, add to resultList
                                AnchorPoint tmpAnchor = new AnchorPoint();
                                tmpAnchor.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, resultList0[l], resultList2[j], tmpAnchor, resultListD[0], minDistCombination); // add with undefined AnchorPoint
                                isCrossFound = true;
                            }
                        }
                    }
                    else if (resultList2.Count <= 0 && resultList1.Count > 0)
                    {

                        // Only left partners exist, so the search runs upward from each one. A
                        // Cross partner accepts Cross or Edge_top, and an Edge_left partner
                        // accepts Edge_left or Corner_top_left.
                        for (int j = 0; j < resultList1.Count; j++)
                        {
                            types.Clear();
                            if (resultList1[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Cross);
                                types.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                            }
                            else if (resultList1[j].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
                            {
                                types.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                                types.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                            }

                            resultList0 = SearchNextAnchorPoint(anchorpointlist, resultList1[j], NextPartnerType.Top, resultList1[j], NextPartnerType.Top, types, thresholdOffset);

                            if (resultList0 == null) //there is no anchor point at the top side of anchorpoint
                            {
                                return null;
                            }

                            // The missing top partner fills the second slot as an anchor of type
                            // None. An empty upward search adds nothing for this left partner.
                            for (int l = 0; l < resultList0.Count; l++)
                            {
                                //combination good --> compatible, add to resultList
                                AnchorPoint tmpAnchor = new AnchorPoint();
                                tmpAnchor.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, resultList0[l], tmpAnchor, resultList1[j], resultListD[0], minDistCombination); // add with undefined AnchorPoint
                                isCrossFound = true;
                            }
                        }
                    }
                }
                #endregion  case 2 -> start point is anchorpoint top side

            }
            catch (Exception ex)
            {
                // Logs the method signature and the full exception text through safeTrace before
                // rethrowing.
                safeTrace("SearchConnectedAnchorPointReferences_cross(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + ex.ToString());
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

            #endregion code

            // Returns the same list the caller passed by ref. If neither case added anything, the
            // list comes back unchanged.
            return resultList;
        }
    }
}
