/*
 * Builds candidate quadruples of connected anchor points around one starting anchor point so that
 * two receptors can later be matched through these point sets. Each method first searches the
 * receptor's anchor point list in two directions from the start point and then, from each hit,
 * searches for a fourth point that closes the shape. Every search goes through
 * SearchNextAnchorPoint with a list of allowed anchor point types, and every finished quadruple
 * goes to AddToResultList. A slot that has no partner is filled with a new AnchorPoint of type
 * None. A null from any search aborts the whole method with null, and exceptions are traced and
 * rethrown.
 */
namespace BRAROZO.ALRITO.Design2.Utilities
{
    public partial class AnchorPoints
    {
        /// <summary> Search the anchor point combination left and bottom</summary>
        /// <param name="anchorpointlist">contains the anchor points which belong to one receptor</param>
        /// <param name="resultList">result contains the anchorpoint combination of connected anchorpoints used for transform two receptors on a specific way</param>
        /// <param name="anchorpoint">Anchor point from type ANCHORPOINT_BOTTOM and ANCHORPOINT_LEFT</param>
        /// <param name="minDistCombination"> for structures of minimal dimension</param>
        /// <param name="thresholdOffset">is the offset for search of the anchorpoint in geometrical environment</param>
        /// <returns>It's the resultList with adding new anchorpoint combinations</returns>
        private static BRAROZO.ALRITO.LineDetection.AnchorPointCombinationList SearchConnectedAnchorPointReferences_edge_bottom(ref BRAROZO.ALRITO.LineDetection.AnchorPointCombinationList resultList, BRAROZO.ALRITO.LineDetection.AnchorPointList anchorpointlist, BRAROZO.ALRITO.LineDetection.AnchorPoint anchorpoint, double minDistCombination, double thresholdOffset)
        {
            // Holds the results of the Left search from the start point. In the two-directions
            // branch these are the second reference for the fourth-point search.
            BRAROZO.ALRITO.LineDetection.AnchorPointList leftValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            // Holds only the start point, at index 0, so the searches and AddToResultList can
            // refer to it as bottomValues[0].
            BRAROZO.ALRITO.LineDetection.AnchorPointList bottomValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            // Holds the fourth-point hits. It is reassigned by each search in the loops and is not
            // collected across iterations.
            BRAROZO.ALRITO.LineDetection.AnchorPointList newRValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            // Despite its name, this list receives the results of the Top search from the start
            // point.
            BRAROZO.ALRITO.LineDetection.AnchorPointList leftRValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            try
            {
                // find top anchorpoint
                BRAROZO.ALRITO.LineDetection.AnchorPoint noAP;
                // One filter list is shared by all searches in this method. It is cleared before
                // each new search so that types from an earlier search do not carry over.
                System.Collections.Generic.List<BRAROZO.ALRITO.LineDetection.AnchorPointDetection.AnchorPointType> anchorPointTypes = new System.Collections.Generic.List<LineDetection.AnchorPointDetection.AnchorPointType>();
                bottomValues.Add(anchorpoint);
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                // The Top search accepts only Cross or Edge_top partners. These are the types the
                // pairing rules below test for leftRValues.
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_top);
                // result are all connected top direction anchorpoints from current bottom anchorpoint
                leftRValues = SearchNextAnchorPoint(anchorpointlist, bottomValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Top, bottomValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Top, anchorPointTypes, thresholdOffset);
                // A null result ends the method with null rather than an empty combination list.
                // Callers must handle null separately from an unchanged resultList.
                if (leftRValues == null)
                {
                    return null;
                }
                // find left anchorpoint
                anchorPointTypes.Clear();
                // The Left search accepts Edge_bottom or Corner_bottom_left partners, the two
                // types the pairing rules check for leftValues.
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_bottom);
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                // result are all connected left direction anchorpoints from current bottom anchorpoint
                leftValues = SearchNextAnchorPoint(anchorpointlist, bottomValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Left, bottomValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Left, anchorPointTypes, thresholdOffset);
                // Null aborts the method before any combination has been added.
                if (leftValues == null)
                {
                    return null;
                }
                // from the anchorpoints in the anchorpoints left und right of down start new search with filters for only top down and left right
                if (leftRValues.Count > 0 && leftValues.Count > 0)
                {
                    // Every top hit is paired with every left hit. For example, 2 top hits and 3
                    // left hits give 6 fourth-point searches, and each pair adds at least one
                    // combination.
                    for (int i = 0; i < leftRValues.Count; i++)
                    {
                        for (int j = 0; j < leftValues.Count; j++)
                        {
                            // Exactly one type is allowed for the fourth point, and it depends on
                            // the types of the pair. If the pair matches none of the four cases,
                            // the list stays empty when it is passed on.
                            anchorPointTypes.Clear();
                            // Cross above with Edge_bottom to the left asks for a Cross. Cross
                            // with Corner_bottom_left asks for Edge_left. Edge_top with
                            // Edge_bottom asks for Edge_top. Edge_top with Corner_bottom_left asks
                            // for Corner_top_left.
                            if (leftRValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Cross &&
                                leftValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                            }
                            else if (leftRValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Cross &&
                                leftValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_left);
                            }
                            else if (leftRValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_top &&
                                leftValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_bottom)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_top);
                            }
                            else if (leftRValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_top &&
                                leftValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_top_left);
                            }
                            // SearchNextAnchorPoint gets two references here. The search looks
                            // Left from the top hit and Top from the left hit, so the fourth point
                            // is sought relative to both neighbours.
                            newRValues = SearchNextAnchorPoint(anchorpointlist, leftRValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Left, leftValues[j], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Top, anchorPointTypes, thresholdOffset);
                            // A null from any pair returns null at once, even if earlier pairs
                            // have already called AddToResultList.
                            if (newRValues == null)
                            {
                                return null;
                            }
                            // One combination is added per fourth-point hit. By the direction
                            // labels, the slot order is fourth point, top hit, left hit, start
                            // point.
                            if (newRValues.Count > 0)
                            {
                                for (int k = 0; k < newRValues.Count; k++)
                                {
                                    AddToResultList(ref resultList, newRValues[k], leftRValues[i], leftValues[j], bottomValues[0], minDistCombination);
                                }
                            }
                            else
                            {
                                // If no fourth point is found, the pair is still recorded, with a
                                // None placeholder in the fourth slot, so a three-point
                                // combination is kept.
                                noAP = new BRAROZO.ALRITO.LineDetection.AnchorPoint();
                                noAP.AnchorPointType = LineDetection.AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, noAP, leftRValues[i], leftValues[j], bottomValues[0], minDistCombination);
                            }
                        }
                    }
                }
                else if (leftRValues.Count > 0 && leftValues.Count <= 0)
                {
                    // Branch for when only the Top search found partners. The fourth point is then
                    // searched Left of each top hit alone, and the empty left slot becomes None.
                    for (int i = 0; i < leftRValues.Count; i++)
                    {
                        anchorPointTypes.Clear();
                        // The allowed types depend on the top hit. A Cross admits Cross or
                        // Edge_left, and an Edge_top admits Edge_top or Corner_top_left. These are
                        // the same outcomes the two-directions branch allows for that top type.
                        if (leftRValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Cross)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_left);
                        }
                        else if (leftRValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_top)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_top);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_top_left);
                        }
                        // Both references are the same top hit with the same Left direction, so
                        // this is effectively a one-sided search.
                        newRValues = SearchNextAnchorPoint(anchorpointlist, leftRValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Left, leftRValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Left, anchorPointTypes, thresholdOffset);
                        if (newRValues == null)
                        {
                            return null;
                        }
                        // Unlike the two-directions branch, nothing is added when this search
                        // finds no fourth point, so a top hit alone never produces a combination.
                        for (int j = 0; j < newRValues.Count; j++)
                        {
                            noAP = new BRAROZO.ALRITO.LineDetection.AnchorPoint();
                            noAP.AnchorPointType = LineDetection.AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, newRValues[j], leftRValues[i], noAP, bottomValues[0], minDistCombination);
                        }
                    }
                }
                else if (leftRValues.Count <= 0 && leftValues.Count > 0)
                {
                    // Mirror branch for when only the Left search found partners. The fourth point
                    // is searched Top of each left hit, and the top slot becomes None.
                    for (int i = 0; i < leftValues.Count; i++)
                    {
                        anchorPointTypes.Clear();
                        // An Edge_bottom left hit admits Cross or Edge_top above it. A
                        // Corner_bottom_left admits Edge_left or Corner_top_left.
                        if (leftValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_bottom)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_top);
                        }
                        else if (leftValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_left);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_top_left);
                        }
                        // This is a single-reference search looking Top from the left hit.
                        newRValues = SearchNextAnchorPoint(anchorpointlist, leftValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Top, leftValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Top, anchorPointTypes, thresholdOffset);
                        if (newRValues == null)
                        {
                            return null;
                        }
                        // Combinations are added only for fourth points actually found. When
                        // neither first search found anything, no branch runs and resultList is
                        // returned as received.
                        for (int j = 0; j < newRValues.Count; j++)
                        {
                            noAP = new BRAROZO.ALRITO.LineDetection.AnchorPoint();
                            noAP.AnchorPointType = LineDetection.AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, newRValues[j], noAP, leftValues[i], bottomValues[0], minDistCombination);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The trace text repeats the method signature by hand, so it must be updated if
                // the parameters change. The exception is rethrown after tracing, so callers still
                // see the failure.
                safeTrace("SearchConnectedAnchorPointReferences_edge_bottom(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            // Returns the same list that was passed by ref, so callers can use either the return
            // value or the ref argument.
            return resultList;
        }
        /// <summary>
        ///  Search the anchor point combination left and bottom
        /// </summary>
        /// <param name="anchorpointlist">contains the anchor points which belong to one receptor</param>
        /// <param name="resultList">result contains the anchorpoint combination of connected anchorpoints to define a triple of them for transform two receptors on a specific way</param>
        /// <param name="anchorpoint">Anchorpoint from type ANCHORPOINT_RIGHT and ANCHORPOINT_BOTTOM</param>
        /// <returns>It's the adding resultList</returns>
        private static BRAROZO.ALRITO.LineDetection.AnchorPointCombinationList SearchConnectedAnchorPointReferences_edge_left(ref BRAROZO.ALRITO.LineDetection.AnchorPointCombinationList resultList, BRAROZO.ALRITO.LineDetection.AnchorPointList anchorpointlist, BRAROZO.ALRITO.LineDetection.AnchorPoint anchorpoint, double minDistCombination, double thresholdOffset)
        {
            // Holds only the start point, at index 0. Here the start point takes the left role,
            // and every combination begins with it.
            BRAROZO.ALRITO.LineDetection.AnchorPointList leftValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            BRAROZO.ALRITO.LineDetection.AnchorPointList bottomValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            BRAROZO.ALRITO.LineDetection.AnchorPointList newRValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            // Holds the results of the Right search from the start point.
            BRAROZO.ALRITO.LineDetection.AnchorPointList rightValues = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
            try
            {
                // find right anchorpoints
                BRAROZO.ALRITO.LineDetection.AnchorPoint noAP;
                System.Collections.Generic.List<BRAROZO.ALRITO.LineDetection.AnchorPointDetection.AnchorPointType> anchorPointTypes = new System.Collections.Generic.List<LineDetection.AnchorPointDetection.AnchorPointType>();
                // The start point is stored first so that every search and every AddToResultList
                // call can use leftValues[0].
                leftValues.Add(anchorpoint);
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_right);
                // The Right search accepts only Cross or Edge_right partners, the two types the
                // pairing rules test for rightValues.
                rightValues = SearchNextAnchorPoint(anchorpointlist, leftValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Right, leftValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Right, anchorPointTypes, thresholdOffset);
                if (rightValues == null)
                {
                    return null;
                }
                // find bottom anchorpoint
                anchorPointTypes.Clear();
                // The filter list is reused. The Bottom search accepts Edge_left or
                // Corner_bottom_left partners below the start point.
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_left);
                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left);
                bottomValues = SearchNextAnchorPoint(anchorpointlist, leftValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Bottom, leftValues[0], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Bottom, anchorPointTypes, thresholdOffset);
                // A null from either initial search returns null before any combination is added.
                if (bottomValues == null)
                {
                    return null;
                }
                // search anchorpoints connected to the right and bottom anchorpoint
                if (rightValues.Count > 0 && bottomValues.Count > 0)
                {
                    // Every right hit is paired with every bottom hit. For example, 1 right hit
                    // and 2 bottom hits give 2 fourth-point searches.
                    for (int i = 0; i < rightValues.Count; i++)
                    {
                        for (int j = 0; j < bottomValues.Count; j++)
                        {
                            anchorPointTypes.Clear();
                            // Cross beside Edge_left below asks for a Cross. Cross with
                            // Corner_bottom_left asks for Edge_bottom. Edge_right with Edge_left
                            // asks for Edge_right. Edge_right with Corner_bottom_left asks for
                            // Corner_bottom_right. Other pairings leave the filter list empty.
                            if (rightValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Cross &&
                                bottomValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_left)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                            }
                            else if (rightValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Cross &&
                                bottomValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_bottom);
                            }
                            else if (rightValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_right &&
                                bottomValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_left)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_right);
                            }
                            else if (rightValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_right &&
                                bottomValues[j].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                            {
                                anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                            }

                            // This is a two-reference search looking Bottom from the right hit and
                            // Right from the bottom hit, so the fourth point closes the shape
                            // opposite the start point.
                            newRValues = SearchNextAnchorPoint(anchorpointlist, rightValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Bottom, bottomValues[j], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Right, anchorPointTypes, thresholdOffset);
                            // A null from any pair aborts with null, even after earlier pairs have
                            // added combinations.
                            if (newRValues == null)
                            {
                                return null;
                            }
                            if (newRValues.Count > 0)
                            {
                                for (int k = 0; k < newRValues.Count; k++)
                                {
                                    // By the direction labels, the slot order is start point,
                                    // right hit, bottom hit, fourth point. This matches the
                                    // upper-left, upper-right, lower-left, lower-right order of
                                    // the bottom-edge method, though the start point sits in a
                                    // different slot.
                                    AddToResultList(ref resultList, leftValues[0], rightValues[i], bottomValues[j], newRValues[k], minDistCombination);
                                }
                            }
                            else
                            {
                                // A missing fourth point still records the pair, with a None
                                // placeholder in the last slot.
                                noAP = new BRAROZO.ALRITO.LineDetection.AnchorPoint();
                                noAP.AnchorPointType = LineDetection.AnchorPointDetection.AnchorPointType.None;
                                AddToResultList(ref resultList, leftValues[0], rightValues[i], bottomValues[j], noAP, minDistCombination);
                            }
                        }
                    }
                }
                else if (rightValues.Count > 0 && bottomValues.Count <= 0)
                {
                    // Branch for when only the Right search found partners. The fourth point is
                    // searched Bottom of each right hit, and the bottom slot becomes None.
                    for (int i = 0; i < rightValues.Count; i++)
                    {
                        anchorPointTypes.Clear();
                        // A Cross right hit admits Cross or Edge_bottom below it. An Edge_right
                        // admits Edge_right or Corner_bottom_right. These are the two outcomes the
                        // two-directions branch allows for that right type.
                        if (rightValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Cross)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_bottom);
                        }
                        else if (rightValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_right)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_right);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                        }
                        // Both references are the same right hit with the same Bottom direction,
                        // so this is a single-sided search.
                        newRValues = SearchNextAnchorPoint(anchorpointlist, rightValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Bottom, rightValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Bottom, anchorPointTypes, thresholdOffset);
                        if (newRValues == null)
                        {
                            return null;
                        }
                        // Nothing is added when this search is empty, so a right hit without a
                        // fourth point is dropped.
                        for (int j = 0; j < newRValues.Count; j++)
                        {
                            noAP = new BRAROZO.ALRITO.LineDetection.AnchorPoint();
                            noAP.AnchorPointType = LineDetection.AnchorPointDetection.AnchorPointType.None;
                            AddToResultList(ref resultList, leftValues[0], rightValues[i], noAP, newRValues[j], minDistCombination);
                        }
                    }
                }
                else if (rightValues.Count <= 0 && bottomValues.Count > 0)
                {
                    // Mirror branch for when only the Bottom search found partners. The fourth
                    // point is searched Right of each bottom hit, and the right slot becomes None.
                    for (int i = 0; i < bottomValues.Count; i++)
                    {
                        anchorPointTypes.Clear();
                        // An Edge_left bottom hit admits Cross or Edge_right beside it. A
                        // Corner_bottom_left admits Edge_bottom or Corner_bottom_right.
                        if (bottomValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Edge_left)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Cross);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_right);
                        }
                        else if (bottomValues[i].AnchorPointType == LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_left)
                        {
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Edge_bottom);
                            anchorPointTypes.Add(LineDetection.AnchorPointDetection.AnchorPointType.Corner_bottom_right);
                        }
                        // This is a single-reference search looking Right from the bottom hit.
                        newRValues = SearchNextAnchorPoint(anchorpointlist, bottomValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Right, bottomValues[i], BRAROZO.ALRITO.Design2.Utilities.AnchorPoints.NextPartnerType.Right, anchorPointTypes, thresholdOffset);
                        if (newRValues == null)
                        {
                            return null;
                        }
                        for (int j = 0; j < newRValues.Count; j++)
                        {
                            noAP = new BRAROZO.ALRITO.LineDetection.AnchorPoint();
                            noAP.AnchorPointType = LineDetection.AnchorPointDetection.AnchorPointType.None;
                            // Only found fourth points produce combinations here. If neither
                            // initial search found anything, the method falls through and returns
                            // resultList unchanged.
                            AddToResultList(ref resultList, leftValues[0], noAP, bottomValues[i], newRValues[j], minDistCombination);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The trace text names the method signature by hand and must be kept in step with
                // it. The rethrow keeps the original exception for the caller.
                safeTrace("SearchConnectedAnchorPointReferences_edge_left(ref AnchorPointCombinationList, AnchorPointList, AnchorPoint, double, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            // The returned list is the same one passed by ref.
            return resultList;
        }
    }
}
