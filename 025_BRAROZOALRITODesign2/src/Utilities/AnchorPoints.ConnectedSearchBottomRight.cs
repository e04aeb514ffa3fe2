/*
 * Builds candidate rectangles whose bottom-right corner is a given anchor point. The code searches
 * left from that point for a bottom partner and upward for a right-side partner. For each partner
 * found, it works out which anchor types may close the shape at the top-left and searches for
 * them. Every found combination, with None-typed placeholders filling any slot that has no
 * partner, goes through AddToResultList into the caller's shared result list. A null from any
 * search aborts the whole call with null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.Design2.Utilities
{    
    public partial class AnchorPoints
    {
        /// <summary>
        /// Appends combinations to resultList and returns that same list. It returns null as soon
        /// as any SearchNextAnchorPoint call returns null, and entries added before that point stay
        /// in resultList. minDistCombination is only passed on to AddToResultList, and
        /// thresholdOffset only to SearchNextAnchorPoint.
        /// </summary>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences_bottom_right(ref AnchorPointCombinationList resultList, AnchorPointList anchorpointlist, AnchorPoint anchorpoint, double minDistCombination, double thresholdOffset)
        {
            // These four lists are filled by the searches below. helpTopList only ever holds the
            // start point, and helpLeftList receives the candidates for the top-left slot.
            AnchorPointList coincidencesHorizontal = new AnchorPointList();
            AnchorPointList helpTopList = new AnchorPointList();
            AnchorPointList helpLeftList = new AnchorPointList();
            AnchorPointList coincidencesVertical = new AnchorPointList();
            try
            {
                AnchorPoint dummyAP;
                List<AnchorPointDetection.AnchorPointType> anchorTypeList = new List<AnchorPointDetection.AnchorPointType>();

                // The start point is stored as helpTopList[0] and passed as the last corner of
                // every combination.
                helpTopList.Add(anchorpoint);
                // A partner to the left of the start point must be a bottom-left corner or a
                // bottom edge point.
                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_bottom);

                // Both reference points and directions are the same here, so the search runs from
                // the start point alone.
                coincidencesHorizontal = SearchNextAnchorPoint(anchorpointlist,
                                            helpTopList[0],
                                            NextPartnerType.Left,
                                            helpTopList[0],
                                            NextPartnerType.Left,
                                            anchorTypeList,
                                            thresholdOffset);
                // Nothing has been added to resultList yet at this point, so returning null leaves
                // it untouched.
                if (null == coincidencesHorizontal) 
                {                    
                    return null;
                }

                // The type list is reused: cleared, then refilled with the types allowed above the
                // start point.
                anchorTypeList.Clear();
                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Corner_top_right);
                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_right);

                coincidencesVertical = SearchNextAnchorPoint(anchorpointlist,
                                            helpTopList[0],
                                            NextPartnerType.Top,
                                            helpTopList[0],
                                            NextPartnerType.Top,
                                            anchorTypeList,
                                            thresholdOffset);

                if (null == coincidencesVertical)
                {                   
                    return null;
                }

                // Three cases are handled. If partners exist both to the left and above, or only
                // in one direction, combinations are built. If neither direction has a partner,
                // nothing is added and resultList comes back unchanged.
                if (coincidencesVertical.Count > 0 && coincidencesHorizontal.Count > 0)
                {
                    for (int iVert = 0; iVert < coincidencesVertical.Count; iVert++)
                    {
                        for (int iHor = 0; iHor < coincidencesHorizontal.Count; iHor++)
                        {
                            // Maps the pair of partner types to the single type expected at the
                            // top-left. For example, Corner_top_right above and Corner_bottom_left
                            // to the left give Corner_top_left, and Edge_right with Edge_bottom
                            // gives Cross. Any other pairing leaves the list empty.
                            anchorTypeList.Clear();
                            if (coincidencesVertical[iVert].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right && coincidencesHorizontal[iHor].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                            {
                                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                            }
                            else if (coincidencesVertical[iVert].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right && coincidencesHorizontal[iHor].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                            }
                            else if (coincidencesVertical[iVert].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right && coincidencesHorizontal[iHor].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                            {
                                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                            }
                            else if (coincidencesVertical[iVert].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right && coincidencesHorizontal[iHor].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Cross);
                            }

                            // The top-left candidate is searched for relative to both partners: to
                            // the left of the vertical one and above the horizontal one.
                            helpLeftList = SearchNextAnchorPoint(anchorpointlist,
                                            coincidencesVertical[iVert],
                                            NextPartnerType.Left,
                                            coincidencesHorizontal[iHor],
                                            NextPartnerType.Top,
                                              anchorTypeList,
                                            thresholdOffset);

                            // Returning here can leave combinations from earlier loop passes in
                            // resultList, even though the caller receives null.
                            if (null == helpLeftList)
                            {                                
                                return null;
                            }

                            if (helpLeftList.Count > 0)
                            {
                                for (int iLeft = 0; iLeft < helpLeftList.Count; iLeft++)
                                {                                   
                                    // Arguments go in slot order: top-left candidate, vertical
                                    // partner, horizontal partner, then the start point.
                                    AddToResultList(ref resultList, helpLeftList[iLeft], coincidencesVertical[iVert], coincidencesHorizontal[iHor], helpTopList[0], minDistCombination);
                                }
                            }                                     

                            else
                            {
                                // When no top-left point is found, a fresh None-typed placeholder
                                // fills that slot, so the three-point combination is still
                                // recorded.
                                dummyAP = new AnchorPoint();    
                                dummyAP.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, dummyAP, coincidencesVertical[iVert], coincidencesHorizontal[iHor], helpTopList[0], minDistCombination);
                            }
                        }
                    }
                }

                else if (coincidencesVertical.Count > 0 && coincidencesHorizontal.Count <= 0)
                {
                    // Only upward partners exist, so the horizontal slot is filled with a
                    // placeholder.
                    for (int iVert = 0; iVert < coincidencesVertical.Count; iVert++)
                    {
                        anchorTypeList.Clear();
                        // With no horizontal partner to narrow the choice, two types are accepted
                        // at the top-left for each kind of vertical partner.
                        if (coincidencesVertical[iVert].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
                        {
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                        }
                        else if (coincidencesVertical[iVert].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
                        {
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Cross);
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                        }

                        // The search runs leftward from the vertical partner only, which serves as
                        // both reference points.
                        helpLeftList = SearchNextAnchorPoint(anchorpointlist,
                                        coincidencesVertical[iVert],
                                        NextPartnerType.Left,
                                        coincidencesVertical[iVert],
                                        NextPartnerType.Left,
                                          anchorTypeList,
                                        thresholdOffset);

                        if (null == helpLeftList)
                        {                           
                            return null;
                        }

                        // Unlike the two-sided case, an empty candidate list adds nothing, so a
                        // lone vertical partner is never recorded on its own.
                        for (int iLeft = 0; iLeft < helpLeftList.Count; iLeft++)
                        {
                            // A new placeholder is created for each combination rather than shared
                            // between them.
                            dummyAP = new AnchorPoint();
                            dummyAP.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, helpLeftList[iLeft], coincidencesVertical[iVert], dummyAP, helpTopList[0], minDistCombination);
                        }
                    }
                }
            
                else if (coincidencesVertical.Count <= 0 && coincidencesHorizontal.Count > 0)
                {
                    // Only leftward partners exist, so the vertical slot is filled with a
                    // placeholder.
                    for (int iHor = 0; iHor < coincidencesHorizontal.Count; iHor++)
                    {
                        anchorTypeList.Clear();

                        // Corner_bottom_left allows Edge_left or Corner_top_left above it, and
                        // Edge_bottom allows Cross or Edge_top.
                        if (coincidencesHorizontal[iHor].AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                        {
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_left);
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Corner_top_left);
                        }
                        else if (coincidencesHorizontal[iHor].AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
                        {
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Cross);
                            anchorTypeList.Add(AnchorPointDetection.AnchorPointType.Edge_top);
                        }

                        // The search runs upward from the horizontal partner only.
                        helpLeftList = SearchNextAnchorPoint(anchorpointlist,
                                        coincidencesHorizontal[iHor],
                                        NextPartnerType.Top,
                                        coincidencesHorizontal[iHor],
                                        NextPartnerType.Top,
                                        anchorTypeList,
                                        thresholdOffset);

                        if (null == helpLeftList)
                        {                           
                            return null;
                        }

                        // An empty candidate list adds nothing here either, so a lone horizontal
                        // partner is not recorded.
                        for (int iLeft = 0; iLeft < helpLeftList.Count; iLeft++)
                        {                            
                            dummyAP = new AnchorPoint();
                            dummyAP.AnchorPointType = AnchorPointDetection.AnchorPointType.None;
                            // The placeholder takes the vertical slot, the second argument, while
                            // the horizontal partner keeps its own position.
                            AddToResultList(ref resultList, helpLeftList[iLeft], dummyAP, coincidencesHorizontal[iHor], helpTopList[0], minDistCombination);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is traced with the method signature, then rethrown with its stack
                // intact. Any entries already added to resultList remain there.
                safeTrace("SearchConnectedAnchorPointReferences_bottom_right(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + exc.ToString());
                throw;
            }
            // The returned list is the same instance as the ref parameter, including entries the
            // caller had before this call.
            return resultList;
        }
    }
}
