/*
 * Searches a list of anchor points for four-point combinations that frame a region from the top,
 * left, right and bottom, and finds single partner points that line up with two reference points.
 * When missing-partner filtering is on, the first SearchConnectedAnchorPointReferences hands the
 * work to the three-argument overload. Otherwise it builds four edge-sorted lists, tries every mix
 * of the five outermost candidates per side, and keeps combinations whose size score exceeds a
 * minimum, largest first. The second overload runs the same combination test over caller-given
 * index windows and adds to a shared result list. SearchNextAnchorPoint filters candidates by type
 * and by alignment to two references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRAROZO.ALRITO.LineDetection;

using BRAROZO.ALRITO.CAT;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public partial class AnchorPoints
    {
        /// <summary>
        /// Each stored combination is an AnchorPointList in the order top, left, right, bottom.
        /// resultList is kept sorted by descending score, where score = (height + width) / 4
        /// computed in integer arithmetic. The four sorted lists are only filled and used in the
        /// unfiltered branch.
        /// </summary>
        private static AnchorPointCombinationList SearchConnectedAnchorPointReferences(AnchorPointList anchorpointlist,
            double minDistCombination, double thresholdOffset, bool filterMissingPartnerAnchorPoints)
        {
            AnchorPointCombinationList resultList = new AnchorPointCombinationList();
            AnchorPointList sortedListTopToBottom = new AnchorPointList();
            AnchorPointList sortedListLeftToRight = new AnchorPointList();
            AnchorPointList sortedListRightToLeft = new AnchorPointList();
            AnchorPointList sortedListBottomToTop = new AnchorPointList();
            try
            {
                // With filtering on, the whole result comes from the three-argument overload and
                // none of the sorting or combining below runs.
                if (filterMissingPartnerAnchorPoints)
                {
                    resultList = SearchConnectedAnchorPointReferences(anchorpointlist, minDistCombination, thresholdOffset);
                }
                else
                {
                    bool inserted;

                    // sort by top edge, smallest first
                    for (int i = 0; i < anchorpointlist.Count; i++)
                    {
                        AnchorPoint anchorPoint = anchorpointlist[i];
                        // Insertion sort: the point goes before the first entry with a strictly
                        // larger Y, so points with equal Y keep their input order; the left-edge
                        // sort below works the same way on X.
                        int offsetY = anchorPoint.SurroundingBBox.Y;
                        inserted = false;
                        for (int j = 0; j < sortedListTopToBottom.Count; j++)
                        {
                            if (offsetY < sortedListTopToBottom[j].SurroundingBBox.Y)
                            {
                                sortedListTopToBottom.Insert(j, anchorPoint);
                                inserted = true;
                                break;
                            }
                        }
                        if (!inserted)
                        {
                            sortedListTopToBottom.Add(anchorPoint);
                        }
                    }

                    // sort by left edge, smallest first
                    for (int i = 0; i < anchorpointlist.Count; i++)
                    {
                        AnchorPoint anchorPoint = anchorpointlist[i];
                        int offsetX = anchorPoint.SurroundingBBox.X;
                        inserted = false;
                        for (int j = 0; j < sortedListLeftToRight.Count; j++)
                        {
                            if (offsetX < sortedListLeftToRight[j].SurroundingBBox.X)
                            {
                                sortedListLeftToRight.Insert(j, anchorPoint);
                                inserted = true;
                                break;
                            }
                        }
                        if (!inserted)
                        {
                            sortedListLeftToRight.Add(anchorPoint);
                        }
                    }

                    // sort by right edge, largest first
                    for (int i = 0; i < anchorpointlist.Count; i++)
                    {
                        AnchorPoint anchorPoint = anchorpointlist[i];
                        // Right edge is inclusive: a box at X=10 with Width=5 covers columns 10 to
                        // 14, so endX is 14; the bottom edge below uses the same rule with Y and
                        // Height.
                        int endX = anchorPoint.SurroundingBBox.X + anchorPoint.SurroundingBBox.Width - 1;
                        inserted = false;
                        for (int j = 0; j < sortedListRightToLeft.Count; j++)
                        {
                            AnchorPoint sortedPoint = sortedListRightToLeft[j];
                            int sortedEndX = sortedPoint.SurroundingBBox.X + sortedPoint.SurroundingBBox.Width - 1;
                            // Strict > keeps points with equal right edges in input order, as in
                            // the ascending sorts.
                            if (endX > sortedEndX)
                            {
                                sortedListRightToLeft.Insert(j, anchorPoint);
                                inserted = true;
                                break;
                            }
                        }
                        if (!inserted)
                        {
                            sortedListRightToLeft.Add(anchorPoint);
                        }
                    }

                    // sort by bottom edge, largest first
                    for (int i = 0; i < anchorpointlist.Count; i++)
                    {
                        AnchorPoint anchorPoint = anchorpointlist[i];
                        int endY = anchorPoint.SurroundingBBox.Y + anchorPoint.SurroundingBBox.Height - 1;
                        inserted = false;
                        for (int j = 0; j < sortedListBottomToTop.Count; j++)
                        {
                            AnchorPoint sortedPoint = sortedListBottomToTop[j];
                            int sortedEndY = sortedPoint.SurroundingBBox.Y + sortedPoint.SurroundingBBox.Height - 1;
                            if (endY > sortedEndY)
                            {
                                sortedListBottomToTop.Insert(j, anchorPoint);
                                inserted = true;
                                break;
                            }
                        }
                        if (!inserted)
                        {
                            sortedListBottomToTop.Add(anchorPoint);
                        }
                    }

                    // only the outermost candidates of each side are combined
                    int maxCandidates = 5;
                    // Each side takes at most the first five entries of its sorted list, so at
                    // most 5*5*5*5 = 625 combinations are tested; with only 3 points, all 3 are
                    // used on every side.
                    int endIdxTop = Math.Min(sortedListTopToBottom.Count, maxCandidates);
                    int endIdxLeft = Math.Min(sortedListLeftToRight.Count, maxCandidates);
                    int endIdxRight = Math.Min(sortedListRightToLeft.Count, maxCandidates);
                    int endIdxBottom = Math.Min(sortedListBottomToTop.Count, maxCandidates);

                    for (int i0 = 0; i0 < endIdxTop; i0++)
                    {
                        // Each loop runs from the outermost candidate inwards: the highest top
                        // first, then the leftmost left, the rightmost right and the lowest
                        // bottom.
                        AnchorPoint anchorPoint0 = sortedListTopToBottom[i0];
                        int offsetY0 = anchorPoint0.SurroundingBBox.Y;
                        for (int i1 = 0; i1 < endIdxLeft; i1++)
                        {
                            AnchorPoint anchorPoint1 = sortedListLeftToRight[i1];
                            int offsetX1 = anchorPoint1.SurroundingBBox.X;
                            for (int i3 = 0; i3 < endIdxRight; i3++)
                            {
                                AnchorPoint anchorPoint3 = sortedListRightToLeft[i3];
                                int endX3 = anchorPoint3.SurroundingBBox.X + anchorPoint3.SurroundingBBox.Width - 1;
                                for (int i2 = 0; i2 < endIdxBottom; i2++)
                                {
                                    AnchorPoint anchorPoint2 = sortedListBottomToTop[i2];
                                    int endY2 = anchorPoint2.SurroundingBBox.Y + anchorPoint2.SurroundingBBox.Height - 1;
                                    // The top/bottom pair and the left/right pair must each be
                                    // distinct points as IsEqual judges them; the same point may
                                    // still serve, for example, as both top and left.
                                    if (!IsEqual(anchorPoint0, anchorPoint2) && !IsEqual(anchorPoint1, anchorPoint3))
                                    {
                                        // bottom above top and right before left: stop searching
                                        if (endY2 < offsetY0 && endX3 < offsetX1)
                                        {
                                            // This returns the whole result built so far and ends
                                            // all four loops at once, not just this combination.
                                            return resultList;
                                        }

                                        // Kept only when the bottom edge is at or below the top
                                        // and the right edge is at or right of the left; mixed
                                        // cases with just one of these true are skipped without
                                        // stopping.
                                        if (endY2 >= offsetY0 && endX3 >= offsetX1)
                                        {
                                            // The order top, left, right, bottom matters: the
                                            // ranking loop below reads entries 0 to 3 of stored
                                            // combinations with exactly these roles.
                                            AnchorPointList tmpList = new AnchorPointList();
                                            tmpList.Add(anchorPoint0);
                                            tmpList.Add(anchorPoint1);
                                            tmpList.Add(anchorPoint3);
                                            tmpList.Add(anchorPoint2);
                                            // Combinations that
                                            // IsAnchorPointListPartOfCombination2 reports as
                                            // already covered by resultList are not added again.
                                            if (!IsAnchorPointListPartOfCombination2(tmpList, resultList))
                                            {
                                                // calc deltas of both dimensions
                                                int height = Math.Abs(endY2 - offsetY0);
                                                int width = Math.Abs(endX3 - offsetX1);
                                                // calc offset of this reference point combination
                                                double offsetReferenceCombination = (height + width) / 4;
                                                // The score above uses integer division before
                                                // conversion to double: top Y=100, bottom end 900,
                                                // left X=50 and right end 650 give height 800 and
                                                // width 600, so 1400 / 4 = 350, and a sum of 1401
                                                // also gives 350. Only scores strictly above
                                                // minDistCombination are kept.
                                                if (offsetReferenceCombination > minDistCombination)
                                                {
                                                    // insert ordered by offset, largest first
                                                    inserted = false;
                                                    // Inserts before the first stored combination with a
                                                    // lower score; equal scores go after the existing
                                                    // ones, so the list stays in descending order with
                                                    // ties in discovery order.
                                                    for (int j = 0; j < resultList.Count; j++)
                                                    {
                                                        List<AnchorPoint> referenceCombination = resultList[j];

                                                        int top_tmp = referenceCombination[0].SurroundingBBox.Y;
                                                        int left_tmp = referenceCombination[1].SurroundingBBox.X;
                                                        int right_tmp = referenceCombination[2].SurroundingBBox.X + referenceCombination[2].SurroundingBBox.Width - 1;
                                                        // Recomputes the stored combination's score from its
                                                        // four points with the same formula, since scores
                                                        // are not kept alongside the lists.
                                                        int height_tmp = Math.Abs(referenceCombination[3].SurroundingBBox.Y + referenceCombination[3].SurroundingBBox.Height - 1 - top_tmp);
                                                        int width_tmp = Math.Abs(right_tmp - left_tmp);
                                                        double offsetReferenceCombination_tmp = (height_tmp + width_tmp) / 4;

                                                        if (offsetReferenceCombination > offsetReferenceCombination_tmp)
                                                        {
                                                            resultList.Insert(j, tmpList);
                                                            inserted = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!inserted)
                                                    {
                                                        // Reached when no stored combination scores lower,
                                                        // including when resultList is empty, so the first
                                                        // accepted combination lands at index 0.
                                                        resultList.Add(tmpList);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs with the full overload signature, then rethrows the original exception with
                // its stack trace.
                safeTrace("SearchConnectedAnchorPointReferences(AnchorPointList, double, double, bool)", "exception occurs\r\n" + e.ToString());
                throw;
            }
            // Reached when the loops finish without the early stop, and also after the filtering
            // branch.
            return resultList;
        }
        /// <summary>
        /// Index-window variant: loops over [start, end) of each caller-sorted list and adds
        /// passing combinations to resultList in the same descending-score order. Unlike the first
        /// overload it has no early stop. With filtering on, it replaces resultList with the
        /// three-argument overload's result instead of adding to it.
        /// </summary>
        private static void SearchConnectedAnchorPointReferences(AnchorPointList anchorpointlist, double minDistCombination,
            double thresholdOffset, bool filterMissingPartnerAnchorPoints, AnchorPointList sortedListTopToBottom, AnchorPointList sortedListLeftToRight,
            AnchorPointList sortedListRightToLeft, AnchorPointList sortedListBottomToTop, int startIdxTop, int endIdxTop, int startIdxLeft,
            int endIdxLeft, int startIdxRight, int endIdxRight, int startIdxBottom, int endIdxBottom, ref AnchorPointCombinationList resultList)
        {
            try
            {
                if (filterMissingPartnerAnchorPoints)
                {
                    resultList = SearchConnectedAnchorPointReferences(anchorpointlist, minDistCombination, thresholdOffset);
                }
                else
                {
                    for (int i0 = startIdxTop; i0 < endIdxTop; i0++)
                    {
                        AnchorPoint anchorPoint0 = sortedListTopToBottom[i0];
                        int offsetY0 = anchorPoint0.SurroundingBBox.Y;
                        for (int i1 = startIdxLeft; i1 < endIdxLeft; i1++)
                        {
                            AnchorPoint anchorPoint1 = sortedListLeftToRight[i1];
                            int offsetX1 = anchorPoint1.SurroundingBBox.X;
                            for (int i3 = startIdxRight; i3 < endIdxRight; i3++)
                            {
                                AnchorPoint anchorPoint3 = sortedListRightToLeft[i3];
                                int endX3 = anchorPoint3.SurroundingBBox.X + anchorPoint3.SurroundingBBox.Width - 1;
                                for (int i2 = startIdxBottom; i2 < endIdxBottom; i2++)
                                {
                                    AnchorPoint anchorPoint2 = sortedListBottomToTop[i2];
                                    int endY2 = anchorPoint2.SurroundingBBox.Y + anchorPoint2.SurroundingBBox.Height - 1;
                                    // The same distinctness and extent tests as the first
                                    // overload, folded into one condition.
                                    if (!IsEqual(anchorPoint0, anchorPoint2)
                                         && !IsEqual(anchorPoint1, anchorPoint3)
                                         && endY2 >= offsetY0 && endX3 >= offsetX1)
                                    {

                                        AnchorPointList tmpList = new AnchorPointList();
                                        tmpList.Add(anchorPoint0);
                                        tmpList.Add(anchorPoint1);
                                        tmpList.Add(anchorPoint3);
                                        tmpList.Add(anchorPoint2);
                                        // Because resultList is passed by ref and may carry
                                        // entries from earlier calls, this also rejects
                                        // combinations found before.
                                        bool isPartOfCombination = IsAnchorPointListPartOfCombination2(tmpList, resultList);
                                        if (!isPartOfCombination)
                                        {
                                            // insert reference combination in result list with correct placement
                                            // to fullfill ordered insert method
                                            bool inserted = false;
                                            // calc deltas of both dimensions
                                            int height = Math.Abs(endY2 - offsetY0);
                                            int width = Math.Abs(endX3 - offsetX1);
                                            // calc ofset of this reference point combination
                                            double offsetReferenceCombination = (height + width) / 4;
                                            // check
                                            if (offsetReferenceCombination > minDistCombination)
                                            {
                                                for (int j = 0; j < resultList.Count; j++)
                                                {
                                                    List<AnchorPoint> referenceCombination = resultList[j];

                                                    int offsetY2_tmp = referenceCombination[0].SurroundingBBox.Y;
                                                    int width32_tmp = referenceCombination[1].SurroundingBBox.X;
                                                    int width33_tmp = referenceCombination[2].SurroundingBBox.X + referenceCombination[2].SurroundingBBox.Width - 1;
                                                    int height30_tmp = referenceCombination[3].SurroundingBBox.Y + referenceCombination[3].SurroundingBBox.Height - 1;

                                                    int height_tmp = Math.Abs(height30_tmp - offsetY2_tmp);
                                                    int width_tmp = Math.Abs(width33_tmp - width32_tmp);
                                                    double offsetReferenceCombination_tmp = (height_tmp + width_tmp) / 4;

                                                    if (offsetReferenceCombination > offsetReferenceCombination_tmp)
                                                    {
                                                        resultList.Insert(j, tmpList);
                                                        inserted = true;
                                                        break;
                                                    }
                                                }
                                                if (!inserted)
                                                {
                                                    resultList.Add(tmpList);
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                safeTrace("SearchConnectedAnchorPointReferences(AnchorPointList, double, double,bool,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,int, int, int, int, int, int, int, int,ref AnchorPointCombinationList)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }
        /// <summary>
        /// Returns the points whose type is in nextPossibleTypes and that are neither reference
        /// point. Each must also pass CheckCoordinates against both references with their partner
        /// types, and have a GetDifference offset below thresholdOffset from each reference along
        /// the direction GetDirection reports. Returns null instead of a list as soon as any such
        /// candidate gets an undefined direction or a difference of -1, dropping the matches
        /// already collected.
        /// </summary>
        private static AnchorPointList SearchNextAnchorPoint(AnchorPointList anchorpointlist,
            AnchorPoint referenceAnchorPoint1, NextPartnerType partnerTypeRef1,
            AnchorPoint referenceAnchorPoint2, NextPartnerType partnerTypeRef2,
            List<AnchorPointDetection.AnchorPointType> nextPossibleTypes, double thresholdOffset)
        {
            AnchorPointList resultList = new AnchorPointList();
            AnchorPointDetection.LineDirections directionRef1;
            AnchorPointDetection.LineDirections directionRef2;
            bool referencesMatch = false;
            bool type_match = false;
            bool difference_found = false;
            bool difference_found2 = false;

            try
            {
                for (int i = 0; i < anchorpointlist.Count; i++)
                {
                    // Reset for every candidate; the type loop sets it on the first listed type
                    // that equals the candidate's.
                    type_match = false;

                    // compare type
                    for (int j = 0; j < nextPossibleTypes.Count; j++)
                    {
                        if (anchorpointlist[i].AnchorPointType == nextPossibleTypes[j])
                        {
                            type_match = true;
                            break;
                        }
                    }

                    if (type_match && !IsEqual(referenceAnchorPoint1, anchorpointlist[i]) && !IsEqual(referenceAnchorPoint2, anchorpointlist[i]))
                    {
                        // check first reference
                        bool referencesMatch1 = CheckCoordinates(referenceAnchorPoint1, anchorpointlist[i],
                            partnerTypeRef1, thresholdOffset);
                        // check second reference
                        referencesMatch = CheckCoordinates(referenceAnchorPoint2, anchorpointlist[i],
                            partnerTypeRef2, thresholdOffset);

                        // check matching
                        if (referencesMatch1 & referencesMatch)
                        {
                            // check offset difference on found direction to reference 1

                            // get direction from reference 1 to this
                            directionRef1 = GetDirection(referenceAnchorPoint1, anchorpointlist[i]);
                            // check for no match
                            if (directionRef1 == AnchorPointDetection.LineDirections.undefined)
                            {
                                // One undefined direction aborts the whole search with null, so
                                // callers face both null and an empty list as outcomes.
                                return null;
                            }

                            // get offset differnce in this direction from reference 1 to this
                            double tmpDifference_1 = GetDifference(referenceAnchorPoint1, anchorpointlist[i],
                                directionRef1);
                            // check for no match
                            if (tmpDifference_1 == -1)
                            {
                                return null;
                            }
                            // check against thrreshold
                            if (tmpDifference_1 < thresholdOffset)
                            {
                                // Set only for a difference strictly below thresholdOffset: 4.9
                                // against a threshold of 5 passes, exactly 5 does not.
                                difference_found = true;
                            }
                            else
                            {
                                difference_found = false;
                            }
                            // get direction from reference 2 to this
                            directionRef2 = GetDirection(referenceAnchorPoint2, anchorpointlist[i]);
                            // check for no match
                            if (directionRef2 == AnchorPointDetection.LineDirections.undefined)
                            {
                                return null;
                            }

                            // get offset differnce in this direction from reference 2 to this
                            double tmpDifference_2 = GetDifference(referenceAnchorPoint2, anchorpointlist[i],
                                directionRef2);
                            // check for no match
                            if (tmpDifference_2 == -1)
                            {
                                return null;
                            }
                            // check against thrreshold
                            if (tmpDifference_2 < thresholdOffset)
                            {
                                difference_found2 = true;
                            }
                            else
                            {
                                difference_found2 = false;
                            }

                            //  if all requirments are meet
                            if (difference_found && difference_found2)
                            {
                                // Reached only when both flags were set for this candidate; each
                                // flag is assigned on every path to here, so no value from an
                                // earlier candidate carries over.
                                resultList.Add(anchorpointlist[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                safeTrace("SearchNextAnchorPoint(AnchorPointList, AnchorPoint, NextPartnerType, AnchorPoint, NextPartnerType, List<AnchorPointDetection.AnchorPointType>, double)", "exception occurs\r\n" + e.ToString());
                throw;
            }
            return resultList;
        }

        #region functions_helper

        /// <summary>
        /// Side tag given with each reference to CheckCoordinates in SearchNextAnchorPoint.
        /// </summary>
        public enum NextPartnerType
        {
            Top,
            Left,
            Right,
            Bottom
        }

        #endregion
    }
}
