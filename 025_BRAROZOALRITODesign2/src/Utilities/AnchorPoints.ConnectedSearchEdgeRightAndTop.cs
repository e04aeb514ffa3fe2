/*
 * Two private static helpers of the partial AnchorPoints class start from one anchor point and
 * collect the four-point combinations it belongs to, appending each one to resultList through
 * AddToResultList. Each helper first looks for partners in two directions from the start with
 * SearchNextAnchorPoint, filtered by a list of accepted anchor point types. It then searches for
 * the fourth point, using one or both partners and a type filter chosen from the partners' types.
 * A slot that has no real point is filled with a new AnchorPoint of type None. A null from any
 * search makes the helper return null, and exceptions are traced and rethrown.
 */
using System;
using System.Collections.Generic;
using BRAROZO.ALRITO.LineDetection;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public partial class AnchorPoints
    {
        #region Private methods

        /// <summary>
        /// Search connected AnchorPoint References.
        /// </summary>
        /// <param name="resultList">list of found combinations</param>
        /// <param name="anchorpointlist">list of AnchorPoints</param>
        /// <param name="anchorpoint">AnchorPoint for beginning of search</param>
        /// <param name="minDistCombination">value of the min distance</param>
        /// <param name="thresholdOffset">value of the offset for the depending direction</param>
        /// <returns>List of AnchorPointReferences</returns>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences_edge_right(
            ref AnchorPointCombinationList resultList, AnchorPointList anchorpointlist, AnchorPoint anchorpoint,
            double minDistCombination, double thresholdOffset)
        {
            // These four lists hold the partners found left of the start, the one-element start
            // list, the candidates for the fourth point, and the partners found above the start.
            // Each initial empty list is replaced by a search result before it is read.
            AnchorPointList anchorpointLeftLeftPartners = new AnchorPointList();
            AnchorPointList anchorpointStartList = new AnchorPointList();
            AnchorPointList anchorPointTopPartner = new AnchorPointList();
            AnchorPointList anchorpointTopTopPartners = new AnchorPointList();
            // An exception from any search or add below is traced together with the method
            // signature and then rethrown, so the caller still sees it.
            try
            {
                // Holds a placeholder for whichever slot of a combination has no real partner.
                // Despite its name, it also fills the bottom-left or top-right slot in the
                // one-sided branches.
                AnchorPoint partwaytopleft;
                // One type filter is reused for every search. It is cleared before each new set of
                // accepted types, so types from an earlier search do not carry into the next one.
                List<AnchorPointDetection.AnchorPointType> anchorPointTypesToSearch =
                    new List<AnchorPointDetection.AnchorPointType>();

                // The start point is the bottom right corner of the cell
                anchorpointStartList.Add(anchorpoint);

                // Search top right partner
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Edge_right);
                // Above the start point, only Edge_right or Corner_top_right points are accepted
                // as the top-right partner.
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Corner_top_right);

                // The start point and the direction Top are passed for both reference slots. Only
                // the later search for the fourth point passes two different partners.
                anchorpointTopTopPartners = SearchNextAnchorPoint(
                    anchorpointlist,
                    anchorpointStartList[0],
                    NextPartnerType.Top,
                    anchorpointStartList[0],
                    NextPartnerType.Top,
                    anchorPointTypesToSearch,
                    thresholdOffset);

                // A null list means the search failed and the whole method returns null. An empty
                // list only means there is no partner, and it leads to the one-sided branches
                // below.
                if (anchorpointTopTopPartners == null)
                    return null;

                // Search bottom left partner
                anchorPointTypesToSearch.Clear();
                // To the left of the start point, only Cross or Edge_left points are accepted as
                // the bottom-left partner.
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Cross);
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Edge_left);

                // Searches straight left from the start point, again with the same point and
                // direction in both reference slots.
                anchorpointLeftLeftPartners = SearchNextAnchorPoint(
                    anchorpointlist,
                    anchorpointStartList[0],
                    NextPartnerType.Left,
                    anchorpointStartList[0],
                    NextPartnerType.Left,
                    anchorPointTypesToSearch,
                    thresholdOffset);

                // Same null rule as for the top search: the method stops before any combination is
                // built.
                if (anchorpointLeftLeftPartners == null)
                    return null;

                // Three cases follow, depending on which searches found partners. When both lists
                // are empty, none of them applies and resultList is returned unchanged.
                if (anchorpointTopTopPartners.Count > 0 &&
                    anchorpointLeftLeftPartners.Count > 0)
                {
                    // Every top partner is paired with every left partner. For example, 2 top
                    // partners and 3 left partners run the fourth-point search 6 times.
                    for (int i = 0; i < anchorpointTopTopPartners.Count; i++)
                    {
                        // The inner loop gives each top partner a turn with each left partner, so
                        // one pair at a time decides the expected top-left type.
                        for (int j = 0; j < anchorpointLeftLeftPartners.Count; j++)
                        {
                            // The filter is cleared so that it holds only the single type chosen
                            // for this pair.
                            anchorPointTypesToSearch.Clear();
                            // The top partner's type picks the pair of possible results:
                            // Edge_right leads to Cross or Edge_left, and Corner_top_right leads
                            // to Edge_top or Corner_top_left. The left partner then picks one of
                            // the two: Cross gives the first, Edge_left the second.
                            if (anchorpointTopTopPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_right &&
                                anchorpointLeftLeftPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Cross)
                            {
                                // Top right partway right, bottom left crossing: top left crossing
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Cross);
                            }
                            else if (anchorpointTopTopPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_right &&
                                anchorpointLeftLeftPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_left)
                            {
                                // Top right partway right, bottom left partway left: top left partway left
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_left);
                            }
                            else if (anchorpointTopTopPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Corner_top_right &&
                                anchorpointLeftLeftPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Cross)
                            {
                                // Top right corner, bottom left crossing: top left partway top
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_top);
                            }
                            else if (anchorpointTopTopPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Corner_top_right &&
                                anchorpointLeftLeftPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_left)
                            {
                                // Top right corner, bottom left partway left: top left corner
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Corner_top_left);
                            }

                            // The fourth point is searched left of the top partner and above the
                            // left partner together, filtered by the one type chosen above.
                            anchorPointTopPartner = SearchNextAnchorPoint(
                                anchorpointlist,
                                anchorpointTopTopPartners[i],
                                NextPartnerType.Left,
                                anchorpointLeftLeftPartners[j],
                                NextPartnerType.Top,
                                anchorPointTypesToSearch,
                                thresholdOffset);

                            // A null here returns null even though combinations from earlier pairs
                            // may already be in resultList. That list is shared with the caller by
                            // ref.
                            if (anchorPointTopPartner == null)
                                return null;

                            // When candidates exist, each one yields its own combination.
                            // Otherwise, the pair is still recorded with a placeholder.
                            if (anchorPointTopPartner.Count > 0)
                            {
                                // One combination is added per candidate, so two matching top-left
                                // points give two entries for the same pair.
                                for (int k = 0; k < anchorPointTopPartner.Count; k++)
                                {
                                    // Arguments go in the order top-left, top-right, bottom-left,
                                    // bottom-right. The start point takes the last slot, because
                                    // this search begins at the bottom-right corner.
                                    AddToResultList(ref resultList,
                                        anchorPointTopPartner[k],
                                        anchorpointTopTopPartners[i],
                                        anchorpointLeftLeftPartners[j],
                                        anchorpoint,
                                        minDistCombination);
                                }
                            }
                            else
                            {
                                // No top-left point was found, so a fresh None-type point fills
                                // the top-left slot and the pair is still recorded.
                                partwaytopleft = new AnchorPoint();
                                partwaytopleft.AnchorPointType = AnchorPointDetection.
                                    AnchorPointType.None;
                                // minDistCombination is passed through with each combination,
                                // together with the four points.
                                AddToResultList(ref resultList,
                                    partwaytopleft,
                                    anchorpointTopTopPartners[i],
                                    anchorpointLeftLeftPartners[j],
                                    anchorpoint,
                                    minDistCombination);
                            }
                        }
                    }
                }
                else if (anchorpointTopTopPartners.Count > 0 &&
                    anchorpointLeftLeftPartners.Count <= 0)
                {
                    // With only top partners, each one gets its own search to the left for the
                    // top-left point.
                    for (int k = 0; k < anchorpointTopTopPartners.Count; k++)
                    {
                        // The filter is cleared for each top partner, because the accepted types
                        // depend on that partner's type.
                        anchorPointTypesToSearch.Clear();
                        // Two types are accepted here rather than one, because with no left
                        // partner nothing narrows the choice.
                        if (anchorpointTopTopPartners[k].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Edge_right)
                        {
                            // Top right partway right: top left crossing or partway left
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Cross);
                            // Edge_left is the second accepted type for an Edge_right partner,
                            // next to Cross.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_left);
                        }
                        else if (anchorpointTopTopPartners[k].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Corner_top_right)
                        {
                            // Top right corner: top left partway top or corner
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_top);
                            // Corner_top_left is the second accepted type for a Corner_top_right
                            // partner, next to Edge_top.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Corner_top_left);
                        }
                        // The search runs left from the top partner alone, with that partner and
                        // Left given for both reference slots.
                        anchorPointTopPartner = SearchNextAnchorPoint(
                                anchorpointlist,
                                anchorpointTopTopPartners[k],
                                NextPartnerType.Left,
                                anchorpointTopTopPartners[k],
                                NextPartnerType.Left,
                                anchorPointTypesToSearch,
                                thresholdOffset);

                        // A null aborts with null, leaving any combinations already added to
                        // resultList in place.
                        if (anchorPointTopPartner == null)
                            return null;

                        // Unlike the paired branch, an empty result adds nothing here. A top
                        // partner with no matching top-left point produces no combination.
                        for (int i = 0; i < anchorPointTopPartner.Count; i++)
                        {
                            // A new None-type point is created for each combination, so no
                            // placeholder instance is shared between entries.
                            partwaytopleft = new AnchorPoint();
                            // This placeholder goes into the bottom-left slot (the third
                            // argument), since no left partner exists.
                            partwaytopleft.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            // The slot order is the same as in the paired branch: found top-left,
                            // top partner, placeholder, start point.
                            AddToResultList(ref resultList,
                                        anchorPointTopPartner[i],
                                        anchorpointTopTopPartners[k],
                                        partwaytopleft,
                                        anchorpoint,
                                        minDistCombination);
                        }
                    }
                }
                else if (anchorpointTopTopPartners.Count <= 0 &&
                    anchorpointLeftLeftPartners.Count > 0)
                {
                    // With only left partners, each one gets its own upward search for the
                    // top-left point.
                    for (int k = 0; k < anchorpointLeftLeftPartners.Count; k++)
                    {
                        // The filter is cleared for each left partner, because the accepted types
                        // depend on that partner's type.
                        anchorPointTypesToSearch.Clear();
                        // Two types are accepted here, because with no top partner nothing narrows
                        // the choice.
                        if (anchorpointLeftLeftPartners[k].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Cross)
                        {
                            // Bottom left crossing: top left crossing or partway top
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Cross);
                            // Edge_top is the second accepted type for a Cross partner, next to
                            // Cross.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_top);
                        }
                        else if (anchorpointLeftLeftPartners[k].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Edge_left)
                        {
                            // Bottom left partway left: top left partway left or corner
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_left);
                            // Corner_top_left is the second accepted type for an Edge_left
                            // partner, next to Edge_left.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Corner_top_left);
                        }
                        // The search runs upward from the left partner alone, with that partner
                        // and Top given for both reference slots.
                        anchorPointTopPartner = SearchNextAnchorPoint(
                                anchorpointlist,
                                anchorpointLeftLeftPartners[k],
                                NextPartnerType.Top,
                                anchorpointLeftLeftPartners[k],
                                NextPartnerType.Top,
                                anchorPointTypesToSearch,
                                thresholdOffset);

                        // A null aborts with null; earlier additions to resultList stay in place.
                        if (anchorPointTopPartner == null)
                            return null;

                        // An empty result adds nothing, so a left partner with no matching
                        // top-left point produces no combination.
                        for (int i = 0; i < anchorPointTopPartner.Count; i++)
                        {
                            // A new None-type point is made for each combination added.
                            partwaytopleft = new AnchorPoint();
                            // This placeholder goes into the top-right slot (the second argument),
                            // since no top partner exists.
                            partwaytopleft.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            // The order is found top-left, placeholder, left partner, start point.
                            AddToResultList(ref resultList,
                                        anchorPointTopPartner[i],
                                        partwaytopleft,
                                        anchorpointLeftLeftPartners[k],
                                        anchorpoint,
                                        minDistCombination);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The trace names this method's signature and includes the full exception text
                // before it is rethrown.
                safeTrace("SearchConnectedAnchorPointReferences_edge_right(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + ex.ToString());
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
            // Returns the same list that resultList refers to, so the caller sees the additions
            // both through the ref parameter and through the return value.
            return resultList;
        }

        /// <summary>
        /// Search connected AnchorPoint References.
        /// </summary>
        /// <param name="resultList">list of found combinations</param>
        /// <param name="anchorpointlist">list of AnchorPoints</param>
        /// <param name="anchorpoint">AnchorPoint for beginning of search</param>
        /// <param name="minDistCombination">value of the min distance</param>
        /// <param name="thresholdOffset">value of the offset for the depending direction</param>
        /// <returns>List of AnchorPointReferences</returns>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences_edge_top(
            ref AnchorPointCombinationList resultList, AnchorPointList anchorpointlist, AnchorPoint anchorpoint,
            double minDistCombination, double thresholdOffset)
        {
            // These four lists hold the one-element start list, the candidates for the fourth
            // (bottom-right) point, the partners found right of the start, and the partners found
            // below it. Each initial empty list is replaced by a search result before it is read.
            AnchorPointList anchorpointStartList = new AnchorPointList();
            AnchorPointList anchorpointBottomList = new AnchorPointList();
            AnchorPointList anchorpointRightRightPartners = new AnchorPointList();
            AnchorPointList anchorpointBottomBottomPartners = new AnchorPointList();
            // An exception from any search or add below is traced and rethrown to the caller.
            try
            {
                // Holds a placeholder for whichever slot has no real point. Despite its name, it
                // fills the bottom-right, bottom-left or top-right slot depending on the branch.
                AnchorPoint anchorpointBottomLeft;
                // One type filter is reused for every search and cleared before each new set of
                // accepted types.
                List<AnchorPointDetection.AnchorPointType> anchorPointTypesToSearch =
                    new List<AnchorPointDetection.AnchorPointType>();

                // The start point is the top left corner of the cell
                anchorpointStartList.Add(anchorpoint);

                // Search top right partner
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Edge_top);
                // To the right of the start point, only Edge_top or Corner_top_right points are
                // accepted as the top-right partner.
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Corner_top_right);

                // Searches straight right from the start point, with the same point and direction
                // in both reference slots.
                anchorpointRightRightPartners = SearchNextAnchorPoint(
                    anchorpointlist,
                    anchorpointStartList[0],
                    NextPartnerType.Right,
                    anchorpointStartList[0],
                    NextPartnerType.Right,
                    anchorPointTypesToSearch,
                    thresholdOffset);

                // A null list means the search failed and the method returns null. An empty list
                // leads to the one-sided branches.
                if (anchorpointRightRightPartners == null)
                    return null;

                // Search bottom left partner
                anchorPointTypesToSearch.Clear();
                // Below the start point, only Cross or Edge_bottom points are accepted as the
                // bottom-left partner.
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Cross);
                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                    .Edge_bottom);

                // Searches straight down from the start point, with the same point and direction
                // in both reference slots.
                anchorpointBottomBottomPartners = SearchNextAnchorPoint(
                    anchorpointlist,
                    anchorpointStartList[0],
                    NextPartnerType.Bottom,
                    anchorpointStartList[0],
                    NextPartnerType.Bottom,
                    anchorPointTypesToSearch,
                    thresholdOffset);

                // Same null rule: the method stops before any combination is built.
                if (anchorpointBottomBottomPartners == null)
                    return null;

                // Three cases follow, depending on which searches found partners. When both lists
                // are empty, resultList is returned unchanged.
                if (anchorpointRightRightPartners.Count > 0 &&
                    anchorpointBottomBottomPartners.Count > 0)
                {
                    // Every right partner is paired with every bottom partner, so 2 and 3 partners
                    // give 6 searches for the bottom-right point.
                    for (int i = 0; i < anchorpointRightRightPartners.Count; i++)
                    {
                        // The inner loop pairs the current right partner with each bottom partner
                        // in turn.
                        for (int j = 0; j < anchorpointBottomBottomPartners.Count; j++)
                        {
                            // The filter is cleared so that it holds only the single type chosen
                            // for this pair.
                            anchorPointTypesToSearch.Clear();
                            // The right partner's type picks the pair of possible results:
                            // Edge_top leads to Cross or Edge_bottom, and Corner_top_right leads
                            // to Edge_right or Corner_bottom_right. The bottom partner then picks
                            // one: Cross gives the first, Edge_bottom the second.
                            if (anchorpointRightRightPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_top &&
                                anchorpointBottomBottomPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Cross)
                            {
                                // Top right partway top, bottom left crossing: bottom right crossing
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Cross);
                            }
                            else if (anchorpointRightRightPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_top &&
                                anchorpointBottomBottomPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                // Top right partway top, bottom left partway bottom: bottom right partway bottom
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_bottom);
                            }
                            else if (anchorpointRightRightPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Corner_top_right &&
                                anchorpointBottomBottomPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Cross)
                            {
                                // Top right corner, bottom left crossing: bottom right partway right
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_right);
                            }
                            else if (anchorpointRightRightPartners[i].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Corner_top_right &&
                                anchorpointBottomBottomPartners[j].AnchorPointType ==
                                AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                // Top right corner, bottom left partway bottom: bottom right corner
                                anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Corner_bottom_right);
                            }

                            // The bottom-right point is searched below the right partner and right
                            // of the bottom partner together, with the one chosen type.
                            anchorpointBottomList = SearchNextAnchorPoint(
                                anchorpointlist,
                                anchorpointRightRightPartners[i],
                                NextPartnerType.Bottom,
                                anchorpointBottomBottomPartners[j],
                                NextPartnerType.Right,
                                anchorPointTypesToSearch,
                                thresholdOffset);

                            // A null returns null even though earlier pairs may already have added
                            // combinations to the shared resultList.
                            if (anchorpointBottomList == null)
                                return null;

                            // When candidates exist, each one yields a combination. Otherwise, the
                            // pair is recorded with a placeholder.
                            if (anchorpointBottomList.Count > 0)
                            {
                                // One combination is added per candidate found for this pair.
                                for (int k = 0; k < anchorpointBottomList.Count; k++)
                                {
                                    // The start point fills the first slot here, because this
                                    // search begins at the top-left corner. The found point fills
                                    // the last slot.
                                    AddToResultList(ref resultList,
                                        anchorpoint,
                                        anchorpointRightRightPartners[i],
                                        anchorpointBottomBottomPartners[j],
                                        anchorpointBottomList[k],
                                        minDistCombination);
                                }
                            }
                            else
                            {
                                // No bottom-right point was found, so a fresh None-type point
                                // fills the fourth slot and the pair is still recorded.
                                anchorpointBottomLeft = new AnchorPoint();
                                anchorpointBottomLeft.AnchorPointType = AnchorPointDetection.
                                    AnchorPointType.None;
                                // The order is start, right partner, bottom partner, placeholder.
                                AddToResultList(ref resultList,
                                        anchorpoint,
                                        anchorpointRightRightPartners[i],
                                        anchorpointBottomBottomPartners[j],
                                        anchorpointBottomLeft,
                                        minDistCombination);
                            }
                        }
                    }
                }
                else if (anchorpointRightRightPartners.Count > 0 &&
                    anchorpointBottomBottomPartners.Count <= 0)
                {
                    // With only right partners, each one gets its own downward search for the
                    // bottom-right point.
                    for (int i = 0; i < anchorpointRightRightPartners.Count; i++)
                    {
                        // The filter is cleared per right partner, because the accepted types
                        // depend on its type.
                        anchorPointTypesToSearch.Clear();
                        // Two types are accepted, because with no bottom partner nothing narrows
                        // the choice.
                        if (anchorpointRightRightPartners[i].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Edge_top)
                        {
                            // Top right partway top: bottom right crossing or partway bottom
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Cross);
                            // Edge_bottom is the second accepted type for an Edge_top partner,
                            // next to Cross.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_bottom);
                        }
                        else if (anchorpointRightRightPartners[i].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Corner_top_right)
                        {
                            // Top right corner: bottom right partway right or corner
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_right);
                            // Corner_bottom_right is the second accepted type for a
                            // Corner_top_right partner, next to Edge_right.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Corner_bottom_right);
                        }
                        // The search runs downward from the right partner alone, with that partner
                        // and Bottom given for both reference slots.
                        anchorpointBottomList = SearchNextAnchorPoint(
                                anchorpointlist,
                                anchorpointRightRightPartners[i],
                                NextPartnerType.Bottom,
                                anchorpointRightRightPartners[i],
                                NextPartnerType.Bottom,
                                anchorPointTypesToSearch,
                                thresholdOffset);

                        // A null aborts with null; earlier additions to resultList remain.
                        if (anchorpointBottomList == null)
                            return null;

                        // An empty result adds nothing, unlike the paired branch, which records a
                        // placeholder instead.
                        for (int j = 0; j < anchorpointBottomList.Count; j++)
                        {
                            // A new None-type point fills the bottom-left slot (the third
                            // argument) for each combination.
                            anchorpointBottomLeft = new AnchorPoint();
                            anchorpointBottomLeft.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            // The order is start, right partner, placeholder, found bottom-right
                            // point.
                            AddToResultList(ref resultList,
                                    anchorpoint,
                                    anchorpointRightRightPartners[i],
                                    anchorpointBottomLeft,
                                    anchorpointBottomList[j],
                                    minDistCombination);
                        }
                    }
                }
                else if (anchorpointRightRightPartners.Count <= 0 &&
                    anchorpointBottomBottomPartners.Count > 0)
                {
                    // With only bottom partners, each one gets its own search to the right for the
                    // bottom-right point.
                    for (int i = 0; i < anchorpointBottomBottomPartners.Count; i++)
                    {
                        // The filter is cleared per bottom partner, because the accepted types
                        // depend on its type.
                        anchorPointTypesToSearch.Clear();
                        // Two types are accepted, because with no right partner nothing narrows
                        // the choice.
                        if (anchorpointBottomBottomPartners[i].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Cross)
                        {
                            // Bottom left crossing: bottom right crossing or partway right
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Cross);
                            // Edge_right is the second accepted type for a Cross partner, next to
                            // Cross.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_right);
                        }
                        else if (anchorpointBottomBottomPartners[i].AnchorPointType ==
                            AnchorPointDetection.AnchorPointType.Edge_bottom)
                        {
                            // Bottom left partway bottom: bottom right partway bottom or corner
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Edge_bottom);
                            // Corner_bottom_right is the second accepted type for an Edge_bottom
                            // partner, next to Edge_bottom.
                            anchorPointTypesToSearch.Add(AnchorPointDetection.AnchorPointType
                                    .Corner_bottom_right);
                        }
                        // The search runs right from the bottom partner alone, with that partner
                        // and Right given for both reference slots.
                        anchorpointBottomList = SearchNextAnchorPoint(
                                anchorpointlist,
                                anchorpointBottomBottomPartners[i],
                                NextPartnerType.Right,
                                anchorpointBottomBottomPartners[i],
                                NextPartnerType.Right,
                                anchorPointTypesToSearch,
                                thresholdOffset);

                        // A null aborts with null; earlier additions to resultList remain.
                        if (anchorpointBottomList == null)
                            return null;

                        // An empty result adds nothing for this bottom partner.
                        for (int j = 0; j < anchorpointBottomList.Count; j++)
                        {
                            // A new None-type point fills the top-right slot (the second argument)
                            // for each combination.
                            anchorpointBottomLeft = new AnchorPoint();
                            anchorpointBottomLeft.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            // The order is start, placeholder, bottom partner, found bottom-right
                            // point.
                            AddToResultList(ref resultList,
                                        anchorpoint,
                                        anchorpointBottomLeft,
                                        anchorpointBottomBottomPartners[i],
                                        anchorpointBottomList[j],
                                        minDistCombination);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The trace names this method's signature and includes the full exception text
                // before it is rethrown.
                safeTrace("SearchConnectedAnchorPointReferences_edge_top(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            // Returns the list that resultList refers to, so additions are visible both through
            // the ref parameter and through the return value.
            return resultList;
        }

        #endregion Private methods
    }
}
