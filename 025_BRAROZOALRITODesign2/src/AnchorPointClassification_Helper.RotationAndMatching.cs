using BRAROZO.ALRITO.Design2.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;

using Docutec.LibDGraph2.Interop;
using BRAROZO.ALRITO.CAT;
using BRAROZO.ALRITO.DEnhancement.Interop;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.PEXResults;

using Point = System.Windows.Point;


namespace BRAROZO.ALRITO.Design2
{
    public partial class AnchorPointClassification_Helper
    {
        #region Methods

        /// <summary>
        /// Estimates the rotation angle of the page between the reference page and the current page in degrees (overload with extended parameter list).
        /// </summary>
        /// <param name="pageAnchorPoints1">Anchor points of the reference page.</param>
        /// <param name="pageAnchorPoints2">Anchor points of the current page.</param>
        /// <param name="rotationAngleFound">Indicates if a rotation angle could be estimated (true) or not (false).</param>
        /// <param name="rotationAngleInDeg">Estimated rotation angle in degree</param>
        private bool GetRotationAngleInDegree(PageAnchorPoints pageAnchorPoints1, PageAnchorPoints pageAnchorPoints2, ref bool rotationAngleFound, ref double rotationAngleInDeg)
        {
            // anchor2 starts null and is only set through the ref argument of
            // IsAnchorPointMatching, which writes it on a hit only; each corner loop therefore
            // reads it just after a call that returned true.
            AnchorPoint anchor1, anchor2 = null;
            double anchor_lineIntersection_x, anchor_lineIntersection_y, ap2_lineIntersection_x, ap2_lineIntersection_y;

            // -1 means "no anchor chosen yet"; the later corner loops compare against these IDs so
            // that one current-page anchor never serves two corners. topLeft1_ID is also reused as
            // a scratch ID in several loops below.
            int topLeft1_ID = -1, topRight1_ID = -1, topLeft2_ID = -1, topRight2_ID = -1, bottomLeft2_ID = -1;
            
            // Any exception in this body, including the explicit one thrown when no three corners
            // pair up, lands in the catch at the end, which sets the angle to 0 and returns false.
            try
            {
                // parameters
                AnchorPointList anchorPointList1 = pageAnchorPoints1.AnchorPointList;
                // Size and resolution of each page; the resolutions give the scale between the
                // pages and the reference size places the corner points used for pairing.
                int width1 = pageAnchorPoints1.ImageWidth;
                int height1 = pageAnchorPoints1.ImageHeight;
                double xResolution1 = pageAnchorPoints1.XResolution;
                double yResolution1 = pageAnchorPoints1.YResolution;

                AnchorPointList anchorPointList2 = pageAnchorPoints2.AnchorPointList;
                int width2 = pageAnchorPoints2.ImageWidth;
                int height2 = pageAnchorPoints2.ImageHeight;
                double xResolution2 = pageAnchorPoints2.XResolution;
                double yResolution2 = pageAnchorPoints2.YResolution;

                // Ratio of reference to current resolution, e.g. 300 dpi over 200 dpi gives 1.5.
                // These are double divisions, so a zero current resolution yields infinity (or NaN
                // for 0/0) rather than an exception.
                double scaleFactorX = xResolution1 / xResolution2;
                double scaleFactorY = yResolution1 / yResolution2;

                // load processing parameters
                int pixelOffset = _CompareAnchors_PixelOffset;
                // Thresholds read from fields of this class and handed to the preparation step
                // unchanged.
                int minAPperLine = _CompareAnchors_MinNumberAnchorsPerLine;
                double maxRotationAngleInDeg = _CompareAnchors_MaxRotationAngleInDeg;
                double allowedAngleVariation = _CompareAnchors_AllowedAngleVariation;
                int minEqualLines = _CompareAnchors_MinNumberEqualLines;

                // preparation: reference page
                AnchorPointList AP1 = anchorPointList1.Copy();
                AnchorPointList AP1_unmatched = new AnchorPointList();
                List<AnchorPointTable> anchorPointTables1 = new List<AnchorPointTable>();
                // Square matrices indexed by position in AP1, so they have to be reallocated
                // whenever AP1 changes; the retry below reallocates them before preparing again.
                double[,] lineSetDifferenceMatrix_APTableLines1 = new double[AP1.Count, AP1.Count];
                double[,] lineSetDifferenceMatrix_APLines1 = new double[AP1.Count, AP1.Count];
                int[,] lineCountMatrix_APTableLines1 = new int[AP1.Count, AP1.Count];

                // preparation: current page
                AnchorPointList AP2 = anchorPointList2.Copy();
                AnchorPointList AP2_unmatched = new AnchorPointList();
                List<AnchorPointTable> anchorPointTables2 = new List<AnchorPointTable>();
                // One candidate list per anchor type on the current page; IsAnchorPointMatching
                // only searches the list of a reference anchor's own type, so a point absent from
                // these lists can never be paired.
                AnchorPointList APNotAtImageBoundary_CornerBottomLeft = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_CornerBottomRight = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_CornerTopLeft = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_CornerTopRight = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_Cross = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_EdgeBottom = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_EdgeLeft = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_EdgeRight = new AnchorPointList();
                AnchorPointList APNotAtImageBoundary_EdgeTop = new AnchorPointList();

                // Fills the working lists, unmatched lists, table lists, matrices and per-type
                // candidate lists through ref. The unmatched lists it leaves behind decide whether
                // the retry below runs at all.
                CompareAnchorPoints_Preparation(pixelOffset, minAPperLine, maxRotationAngleInDeg, allowedAngleVariation, minEqualLines,
                                                width1, height1, width2, height2, scaleFactorX, scaleFactorY,
                                                ref AP1, ref AP1_unmatched, ref anchorPointTables1,
                                                ref lineSetDifferenceMatrix_APTableLines1, ref lineSetDifferenceMatrix_APLines1, ref lineCountMatrix_APTableLines1,
                                                ref AP2, ref AP2_unmatched, ref anchorPointTables2,
                                                ref APNotAtImageBoundary_CornerBottomLeft, ref APNotAtImageBoundary_CornerBottomRight,
                                                ref APNotAtImageBoundary_CornerTopLeft, ref APNotAtImageBoundary_CornerTopRight,
                                                ref APNotAtImageBoundary_Cross, ref APNotAtImageBoundary_EdgeBottom,
                                                ref APNotAtImageBoundary_EdgeLeft, ref APNotAtImageBoundary_EdgeRight,
                                                ref APNotAtImageBoundary_EdgeTop);

                // Read once and passed to both searches and to every pairing call, so the
                // estimation and the final pairing work with the same area size.
                int searchAreaSize = _CompareAnchors_SearchAreaSize;

                // first: optimistic search
                int anchorAppearsAtLeastInNTables = 0;

                // matching anchor points have been found so far, defaults will be overriden
                AnchorPoint ap1_Match = null;
                // Identity defaults (no rotation, unit scale, zero offset); they are only used
                // once a search has set goodEstimatedRotationAngleFound to true and overwritten
                // them.
                bool goodEstimatedRotationAngleFound = false;
                double goodEstimatedRotationAngle = 0;
                double goodEstimatedScalingFactorX = 1;
                double goodEstimatedScalingFactorY = 1;
                double goodEstimatedOffsetX = 0;
                double goodEstimatedOffsetY = 0;


                // Optimistic pass first; the pessimistic pass below runs only if this one leaves
                // goodEstimatedRotationAngleFound false, and it writes into the same ref outputs.
                FindMatchingAnchorPointsOrGoodEstimations_optimistic(AP1,
                                lineSetDifferenceMatrix_APTableLines1, lineSetDifferenceMatrix_APLines1, lineCountMatrix_APTableLines1,              
                                searchAreaSize,
                                APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                APNotAtImageBoundary_EdgeTop,
                                ref goodEstimatedRotationAngleFound, ref goodEstimatedRotationAngle,
                                ref goodEstimatedScalingFactorX, ref goodEstimatedScalingFactorY,
                                ref goodEstimatedOffsetX, ref goodEstimatedOffsetY,
                                ref ap1_Match, ref anchorAppearsAtLeastInNTables);

                // second: pessimistic search
                if (!goodEstimatedRotationAngleFound)
                {
                    anchorAppearsAtLeastInNTables = 0;

                    // Receives exactly the same arguments as the optimistic call above, apart from
                    // the reset counter.
                    FindMatchingAnchorPointsOrGoodEstimations(AP1,
                                lineSetDifferenceMatrix_APTableLines1, lineSetDifferenceMatrix_APLines1, lineCountMatrix_APTableLines1,
                                searchAreaSize,
                                APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                APNotAtImageBoundary_EdgeTop,
                                ref goodEstimatedRotationAngleFound, ref goodEstimatedRotationAngle,
                                ref goodEstimatedScalingFactorX, ref goodEstimatedScalingFactorY,
                                ref goodEstimatedOffsetX, ref goodEstimatedOffsetY,
                                ref ap1_Match, ref anchorAppearsAtLeastInNTables);
                }
                
                // if no good enough estimation could be found until this point
                if (!goodEstimatedRotationAngleFound)
                {
                    // The retry runs only when preparation left unmatched points on at least one
                    // page; with both unmatched lists empty the method goes straight to the
                    // failure branch.
                    if (AP1_unmatched.Count > 0 || AP2_unmatched.Count > 0)
                    {
                        // run preparation and block search again using all anchorpoints (not only those which are not next to image boundaries)
                        AP1 = anchorPointList1.Copy();
                        // Sized to the full reference count before trimming, so they are at least
                        // as large as the trimmed AP1 requires.
                        lineSetDifferenceMatrix_APTableLines1 = new double[AP1.Count, AP1.Count];
                        lineSetDifferenceMatrix_APLines1 = new double[AP1.Count, AP1.Count];
                        lineCountMatrix_APTableLines1 = new int[AP1.Count, AP1.Count];

                        AP2 = anchorPointList2.Copy();
                        APNotAtImageBoundary_CornerBottomLeft = new AnchorPointList();
                        APNotAtImageBoundary_CornerBottomRight = new AnchorPointList();
                        APNotAtImageBoundary_CornerTopLeft = new AnchorPointList();
                        APNotAtImageBoundary_CornerTopRight = new AnchorPointList();
                        APNotAtImageBoundary_Cross = new AnchorPointList();
                        APNotAtImageBoundary_EdgeBottom = new AnchorPointList();
                        APNotAtImageBoundary_EdgeLeft = new AnchorPointList();
                        APNotAtImageBoundary_EdgeRight = new AnchorPointList();
                        APNotAtImageBoundary_EdgeTop = new AnchorPointList();

                        // More than twenty reference points are trimmed to twenty, e.g. 35 points
                        // lead to 15 removals; lists of twenty or fewer are used whole.
                        if (AP1.Count > 20)
                        {
                            // Centre of the reference image; dividing by 2.0 keeps the fraction,
                            // e.g. a width of 2481 gives 1240.5.
                            Point imageCenter = new Point(width1 / 2.0, height1 / 2.0);

                            AnchorPointList AP1Sorted = SortAnchorPointListByDistanceToPoint(AP1, imageCenter);
                            int ap1_ID;
                            // Every ID from position 20 onward in the order returned for the image
                            // centre is removed from AP1, so AP1 keeps exactly the IDs at
                            // positions 0 to 19 of that order.
                            for (int j = 20; j < AP1Sorted.Count; j++)
                            {
                                ap1_ID = AP1Sorted[j].ID;
                                // Lookup by ID, since positions in AP1Sorted do not correspond to
                                // positions in AP1.
                                for (int i = 0; i < AP1.Count; i++)
                                {
                                    anchor1 = AP1[i];
                                    topLeft1_ID = anchor1.ID;
                                    if (topLeft1_ID == ap1_ID)
                                    {
                                        // Breaking right after RemoveAt keeps the loop from
                                        // reading indexes shifted by the removal; only the first
                                        // entry carrying that ID is removed.
                                        AP1.RemoveAt(i);
                                        break;
                                    }
                                }
                            }
                        }

                        // Rebuilds the matrices and the per-type candidate lists from the trimmed
                        // AP1 and the full AP2; unlike the first preparation it takes no
                        // thresholds and no table lists.
                        CompareAnchorPoints_PreparationWithoutTables(scaleFactorX, scaleFactorY,
                                                                     ref AP1, ref lineSetDifferenceMatrix_APTableLines1, ref lineSetDifferenceMatrix_APLines1, ref lineCountMatrix_APTableLines1,
                                                                     ref AP2, ref APNotAtImageBoundary_CornerBottomLeft, ref APNotAtImageBoundary_CornerBottomRight,
                                                                     ref APNotAtImageBoundary_CornerTopLeft, ref APNotAtImageBoundary_CornerTopRight,
                                                                     ref APNotAtImageBoundary_Cross, ref APNotAtImageBoundary_EdgeBottom,
                                                                     ref APNotAtImageBoundary_EdgeLeft, ref APNotAtImageBoundary_EdgeRight,
                                                                     ref APNotAtImageBoundary_EdgeTop);

                        // first: optimistic search
                        anchorAppearsAtLeastInNTables = 0;

                        // Same two-stage search as the first round, now over the rebuilt inputs;
                        // the estimation variables change only through these ref arguments.
                        FindMatchingAnchorPointsOrGoodEstimations_optimistic(AP1,
                                    lineSetDifferenceMatrix_APTableLines1, lineSetDifferenceMatrix_APLines1, lineCountMatrix_APTableLines1,
                                    searchAreaSize,
                                    APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                    APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                    APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                    APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                    APNotAtImageBoundary_EdgeTop,
                                    ref goodEstimatedRotationAngleFound, ref goodEstimatedRotationAngle,
                                    ref goodEstimatedScalingFactorX, ref goodEstimatedScalingFactorY,
                                    ref goodEstimatedOffsetX, ref goodEstimatedOffsetY,
                                    ref ap1_Match, ref anchorAppearsAtLeastInNTables);

                        // second: pessimistic search
                        if (!goodEstimatedRotationAngleFound)
                        {
                            anchorAppearsAtLeastInNTables = 0;

                            // Pessimistic pass of the retry, run only if the optimistic one above
                            // found nothing.
                            FindMatchingAnchorPointsOrGoodEstimations(AP1,
                                        lineSetDifferenceMatrix_APTableLines1, lineSetDifferenceMatrix_APLines1, lineCountMatrix_APTableLines1,
                                        searchAreaSize,
                                        APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                        APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                        APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                        APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                        APNotAtImageBoundary_EdgeTop,
                                        ref goodEstimatedRotationAngleFound, ref goodEstimatedRotationAngle,
                                        ref goodEstimatedScalingFactorX, ref goodEstimatedScalingFactorY,
                                        ref goodEstimatedOffsetX, ref goodEstimatedOffsetY,
                                        ref ap1_Match, ref anchorAppearsAtLeastInNTables);
                        }
                    }
                }

                // if a good estimation for exctracting matching anchorpoints has been found
                if (goodEstimatedRotationAngleFound)
                {
                    // extract and sort matching anchor points of the reference page in clockwise direction
                    Point tl = new Point(0, 0);
                    // Four orderings of the same reference anchors, one for each reference image
                    // corner; each corner loop walks its list from the front and takes the first
                    // anchor that pairs.
                    AnchorPointList ap1_TopLeft = SortAnchorPointListByDistanceToPoint(AP1, tl);
                    Point tr = new Point(width1, 0);
                    AnchorPointList ap1_TopRight = SortAnchorPointListByDistanceToPoint(AP1, tr);
                    Point bl = new Point(0, height1);
                    AnchorPointList ap1_BottomLeft = SortAnchorPointListByDistanceToPoint(AP1, bl);
                    Point br = new Point(width1, height1);
                    AnchorPointList ap1_BottomRight = SortAnchorPointListByDistanceToPoint(AP1, br);

                    // (-1, -1) marks a corner that found no pair; the distance step below treats
                    // any -1 coordinate on either page as missing.
                    Point topLeft1_Intersection = new Point(-1, -1), topLeft2_Intersection = new Point(-1, -1);
                    Point topRight1_Intersection = new Point(-1, -1), topRight2_Intersection = new Point(-1, -1);
                    Point bottomLeft1_Intersection = new Point(-1, -1), bottomLeft2_Intersection = new Point(-1, -1);
                    Point bottomRight1_Intersection = new Point(-1, -1), bottomRight2_Intersection = new Point(-1, -1);


                    int ap2_ID = -1;

                    // IDs of reference anchors already used for earlier corners, so later loops
                    // skip them and no reference anchor fills two corners.
                    int topLeft1_CloserID = -1, topRight1_CloserID = -1, bottomLeft1_CloserID = -1;
                    // find closest matching anchors

                    for (int i = 0; i < ap1_TopLeft.Count; i++)
                    {
                        anchor1 = ap1_TopLeft[i];
                        // Uses the rough transform to look for a same-type current-page anchor
                        // around where anchor1's counterpart is expected; on success anchor2 holds
                        // that counterpart.
                        if (IsAnchorPointMatching(anchor1, searchAreaSize,
                                                            APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                                            APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                                            APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                                            APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                                            APNotAtImageBoundary_EdgeTop,
                                                            goodEstimatedRotationAngle, goodEstimatedScalingFactorX,
                                                            goodEstimatedScalingFactorY, goodEstimatedOffsetX, goodEstimatedOffsetY,
                                                            ap1_Match, ref anchor2))
                        {

                            // The line intersections of both paired anchors, read through
                            // GetAnchorPointLineIntersectionCoordinates, become this corner's
                            // points on the reference and current page.
                            topLeft1_CloserID = anchor1.ID;
                            anchor_lineIntersection_x = anchor_lineIntersection_y = -1;
                            AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor1, ref anchor_lineIntersection_x, ref anchor_lineIntersection_y);
                            topLeft1_Intersection = new Point(anchor_lineIntersection_x, anchor_lineIntersection_y);

                            topLeft2_ID = anchor2.ID;
                            ap2_lineIntersection_x = ap2_lineIntersection_y = -1;
                            AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor2, ref ap2_lineIntersection_x, ref ap2_lineIntersection_y);
                            topLeft2_Intersection = new Point(ap2_lineIntersection_x, ap2_lineIntersection_y);


                            // The first pairing ends the loop, so the top-left corner uses the
                            // earliest pairing anchor in ap1_TopLeft's order.
                            break;
                        }
                    }

                    for (int i = 0; i < ap1_TopRight.Count; i++)
                    {
                        anchor1 = ap1_TopRight[i];
                        topRight1_ID = anchor1.ID;
                        // Skips the reference anchor already used for the top-left corner.
                        if (topRight1_ID != topLeft1_CloserID)
                        {
                            if (IsAnchorPointMatching(anchor1, searchAreaSize,
                                                              APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                                              APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                                              APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                                              APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                                              APNotAtImageBoundary_EdgeTop,
                                                              goodEstimatedRotationAngle, goodEstimatedScalingFactorX,
                                                              goodEstimatedScalingFactorY, goodEstimatedOffsetX,
                                                              goodEstimatedOffsetY, ap1_Match, ref anchor2))
                            {
                                ap2_ID = anchor2.ID;
                                // A pairing whose current-page anchor was already used top left is
                                // rejected, and the loop moves on to the next reference anchor.
                                if (ap2_ID != topLeft2_ID)
                                {
                                    topRight1_CloserID = anchor1.ID;
                                    anchor_lineIntersection_x = anchor_lineIntersection_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor1, ref anchor_lineIntersection_x, ref anchor_lineIntersection_y);
                                    topRight1_Intersection = new Point(anchor_lineIntersection_x, anchor_lineIntersection_y);

                                    topRight2_ID = anchor2.ID;
                                    ap2_lineIntersection_x = ap2_lineIntersection_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor2, ref ap2_lineIntersection_x, ref ap2_lineIntersection_y);
                                    topRight2_Intersection = new Point(ap2_lineIntersection_x, ap2_lineIntersection_y);

                                    break;
                                }
                            }
                        }
                    }

                    // Bottom-left corner, built the same way as the two top corners.
                    for (int i = 0; i < ap1_BottomLeft.Count; i++)
                    {
                        anchor1 = ap1_BottomLeft[i];
                        topLeft1_ID = anchor1.ID;
                        // Excludes the reference anchors already chosen for the two top corners.
                        if (topLeft1_ID != topLeft1_CloserID && topLeft1_ID != topRight1_CloserID)
                        {
                            if (IsAnchorPointMatching(anchor1, searchAreaSize,
                                                              APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                                              APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                                              APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                                              APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                                              APNotAtImageBoundary_EdgeTop,
                                                              goodEstimatedRotationAngle, goodEstimatedScalingFactorX,
                                                              goodEstimatedScalingFactorY, goodEstimatedOffsetX,
                                                              goodEstimatedOffsetY, ap1_Match, ref anchor2))
                            {
                                ap2_ID = anchor2.ID;
                                // The current-page counterpart must differ from the counterparts
                                // of both top corners.
                                if (ap2_ID != topLeft2_ID && ap2_ID != topRight2_ID)
                                {
                                    bottomLeft1_CloserID = anchor1.ID;
                                    anchor_lineIntersection_x = anchor_lineIntersection_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor1, ref anchor_lineIntersection_x, ref anchor_lineIntersection_y);
                                    bottomLeft1_Intersection = new Point(anchor_lineIntersection_x, anchor_lineIntersection_y);

                                    bottomLeft2_ID = anchor2.ID;
                                    ap2_lineIntersection_x = ap2_lineIntersection_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor2, ref ap2_lineIntersection_x, ref ap2_lineIntersection_y);
                                    bottomLeft2_Intersection = new Point(ap2_lineIntersection_x, ap2_lineIntersection_y);

                                    break;
                                }
                            }
                        }
                    }

                    for (int i = 0; i < ap1_BottomRight.Count; i++)
                    {
                        anchor1 = ap1_BottomRight[i];
                        topLeft1_ID = anchor1.ID;
                        // Excludes the three reference anchors chosen earlier; no ID is stored for
                        // this corner because no later loop needs one.
                        if (topLeft1_ID != topLeft1_CloserID && topLeft1_ID != topRight1_CloserID && topLeft1_ID != bottomLeft1_CloserID)
                        {
                            if (IsAnchorPointMatching(anchor1, searchAreaSize,
                                                              APNotAtImageBoundary_CornerBottomLeft, APNotAtImageBoundary_CornerBottomRight,
                                                              APNotAtImageBoundary_CornerTopLeft, APNotAtImageBoundary_CornerTopRight,
                                                              APNotAtImageBoundary_Cross, APNotAtImageBoundary_EdgeBottom,
                                                              APNotAtImageBoundary_EdgeLeft, APNotAtImageBoundary_EdgeRight,
                                                              APNotAtImageBoundary_EdgeTop,
                                                              goodEstimatedRotationAngle, goodEstimatedScalingFactorX,
                                                              goodEstimatedScalingFactorY, goodEstimatedOffsetX,
                                                              goodEstimatedOffsetY, ap1_Match, ref anchor2))
                            {
                                ap2_ID = anchor2.ID;
                                // The counterpart must be new as well; if every candidate
                                // collides, the bottom-right points stay at (-1, -1).
                                if (ap2_ID != topLeft2_ID && ap2_ID != topRight2_ID && ap2_ID != bottomLeft2_ID)
                                {
                                    anchor_lineIntersection_x = anchor_lineIntersection_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor1, ref anchor_lineIntersection_x, ref anchor_lineIntersection_y);
                                    bottomRight1_Intersection = new Point(anchor_lineIntersection_x, anchor_lineIntersection_y);

                                    ap2_lineIntersection_x = ap2_lineIntersection_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchor2, ref ap2_lineIntersection_x, ref ap2_lineIntersection_y);
                                    bottomRight2_Intersection = new Point(ap2_lineIntersection_x, ap2_lineIntersection_y);

                                    break;
                                }
                            }
                        }
                    }


                    // compute topLeft, topRight, bottomLeft, bottomRight as combination of available anchors

                    double distTopLeft1ToTopLeft2 = double.MaxValue, distTopRight1ToTopRight2 = double.MaxValue,
                           distBottomLeft1ToBottomLeft2 = double.MaxValue, distBottomRight1ToBottomRight2 = double.MaxValue;
                    // Every distance starts at double.MaxValue, so any sum containing a missing
                    // corner is at least double.MaxValue: MaxValue plus an ordinary distance
                    // rounds back to MaxValue, and MaxValue plus MaxValue overflows to positive
                    // infinity.
                    double dist4Anchors = double.MaxValue, dist3Anchors_1 = double.MaxValue,
                           dist3Anchors_2 = double.MaxValue, dist3Anchors_3 = double.MaxValue, dist3Anchors_min = double.MaxValue;

                    // A corner is scored only when both pages have coordinates for it; its score
                    // is the distance from the current-page point to the matching reference image
                    // corner.
                    if (topLeft1_Intersection.X != -1 && topLeft1_Intersection.Y != -1 &&
                        topLeft2_Intersection.X != -1 && topLeft2_Intersection.Y != -1)
                    {
                        distTopLeft1ToTopLeft2 = Utilities.GeometryAndMath.GetDistance(topLeft2_Intersection, tl);
                    }
                    if (topRight1_Intersection.X != -1 && topRight1_Intersection.Y != -1 &&
                        topRight2_Intersection.X != -1 && topRight2_Intersection.Y != -1)
                    {
                        distTopRight1ToTopRight2 = Utilities.GeometryAndMath.GetDistance(topRight2_Intersection, tr);
                    }
                    if (bottomLeft1_Intersection.X != -1 && bottomLeft1_Intersection.Y != -1 &&
                        bottomLeft2_Intersection.X != -1 && bottomLeft2_Intersection.Y != -1)
                    {
                        distBottomLeft1ToBottomLeft2 = Utilities.GeometryAndMath.GetDistance(bottomLeft2_Intersection, bl);
                    }
                    if (bottomRight1_Intersection.X != -1 && bottomRight1_Intersection.Y != -1 &&
                        bottomRight2_Intersection.X != -1 && bottomRight2_Intersection.Y != -1)
                    {
                        distBottomRight1ToBottomRight2 = Utilities.GeometryAndMath.GetDistance(bottomRight2_Intersection, br);
                    }

                    // pick 3 anchors: top left, top right, bottom left
                    dist4Anchors = distTopLeft1ToTopLeft2 + distTopRight1ToTopRight2 + distBottomLeft1ToBottomLeft2;

                    // other combinations of 3 anchors
                    dist3Anchors_1 = distTopLeft1ToTopLeft2 + distTopRight1ToTopRight2 + distBottomRight1ToBottomRight2;
                    // The four three-corner combinations each leave out one corner; the one
                    // labelled dist4Anchors is top left, top right and bottom left.
                    dist3Anchors_2 = distTopLeft1ToTopLeft2 + distBottomLeft1ToBottomLeft2 + distBottomRight1ToBottomRight2;
                    dist3Anchors_3 = distTopRight1ToTopRight2 + distBottomLeft1ToBottomLeft2 + distBottomRight1ToBottomRight2;

                    // Starts with the dist4Anchors combination; each test below uses a strict <,
                    // so on a tie the earlier combination is kept.
                    dist3Anchors_min = dist4Anchors;
                    // The three slots keep fixed roles for the angle computation: first the
                    // origin, second the top-right argument, third the bottom argument, even when
                    // other corners fill them.
                    Point ap1_topLeftPoint = topLeft1_Intersection,
                          ap1_topRightPoint = topRight1_Intersection,
                          ap1_bottomPoint = bottomLeft1_Intersection,
                          ap2_topLeftPoint = topLeft2_Intersection,
                          ap2_topRightPoint = topRight2_Intersection,
                          ap2_bottomPoint = bottomLeft2_Intersection;

                    // Example: if top left, top right and bottom right score 10 + 12 + 9 = 31
                    // while bottom left is missing, dist4Anchors is at least double.MaxValue and
                    // this combination wins.
                    if (dist3Anchors_1 < dist3Anchors_min)
                    {
                        dist3Anchors_min = dist3Anchors_1;
                        ap1_topLeftPoint = topLeft1_Intersection;
                        ap1_topRightPoint = topRight1_Intersection;
                        ap1_bottomPoint = bottomRight1_Intersection;
                        ap2_topLeftPoint = topLeft2_Intersection;
                        ap2_topRightPoint = topRight2_Intersection;
                        ap2_bottomPoint = bottomRight2_Intersection;
                    }
                    if (dist3Anchors_2 < dist3Anchors_min)
                    {
                        dist3Anchors_min = dist3Anchors_2;
                        ap1_topLeftPoint = topLeft1_Intersection;
                        ap1_topRightPoint = bottomLeft1_Intersection;
                        ap1_bottomPoint = bottomRight1_Intersection;
                        ap2_topLeftPoint = topLeft2_Intersection;
                        ap2_topRightPoint = bottomLeft2_Intersection;
                        ap2_bottomPoint = bottomRight2_Intersection;
                    }
                    if (dist3Anchors_3 < dist3Anchors_min)
                    {
                        dist3Anchors_min = dist3Anchors_3;
                        ap1_topLeftPoint = topRight1_Intersection;
                        ap1_topRightPoint = bottomLeft1_Intersection;
                        ap1_bottomPoint = bottomRight1_Intersection;
                        ap2_topLeftPoint = topRight2_Intersection;
                        ap2_topRightPoint = bottomLeft2_Intersection;
                        ap2_bottomPoint = bottomRight2_Intersection;
                    }

                    // True when no combination has all three of its corners paired, because every
                    // sum then contains a double.MaxValue term.
                    if (dist3Anchors_min >= double.MaxValue)
                    {
                        // Caught by this method's own catch, so the caller gets false and an angle
                        // of 0.
                        throw new Exception("No matching anchors found");
                    }

                    // compute rotation angle
                    rotationAngleInDeg = GetRotationAngleFromAnchorsInDeg(ap1_topLeftPoint, ap1_topRightPoint,
                                                                ap1_bottomPoint, ap2_topLeftPoint,
                                                                ap2_topRightPoint, ap2_bottomPoint);

                }
                else
                {
                    // No estimate after every pass; on this path rotationAngleInDeg keeps whatever
                    // value the caller passed in.
                    safeTrace("GetRotationAngleInDegree(PageAnchorPoints, PageAnchorPoints, ref bool, ref double)", "No matching anchors found");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The angle is reset to 0 only here, on exceptions, not on the no-estimate path
                // above.
                rotationAngleInDeg = 0;                
                safeTrace("GetRotationAngleInDegree(PageAnchorPoints, PageAnchorPoints, ref bool, ref double)", "exception occurs\r\n" + ex.ToString());
                return false;
            }
            // Reached only after rotationAngleInDeg was written from three paired corners.
            return true;
        }

        /// <summary>
        /// Converts the radian result of GetRotationAngleFromAnchorsInRad to degrees and moves
        /// negative values up by one turn. The first three points are from the reference page, the
        /// last three from the current page, in the slot order chosen by the caller.
        /// </summary>
        private double GetRotationAngleFromAnchorsInDeg(System.Windows.Point refAnchorRectTopLeft, System.Windows.Point refAnchorRectTopRight, System.Windows.Point refAnchorRectBottom,
                                        System.Windows.Point curAnchorRectTopLeft, System.Windows.Point curAnchorRectTopRight, System.Windows.Point curAnchorRectBottom)
        {
            double rotationAngleInDeg;
            try
            {
                // Multiplying by 180 / _Pi turns radians into degrees, e.g. -0.1 rad becomes about
                // -5.73 degrees.
                rotationAngleInDeg = GetRotationAngleFromAnchorsInRad(refAnchorRectTopLeft, refAnchorRectTopRight, refAnchorRectBottom,
                                                curAnchorRectTopLeft, curAnchorRectTopRight, curAnchorRectBottom) * 180.0 / _Pi;

                // A single addition suffices because the radian method returns -Math.Atan(...), at
                // most 90 degrees in magnitude; -5.73 becomes 354.27. NaN passes both tests
                // unchanged, since comparisons with NaN are false.
                if (rotationAngleInDeg < 0)
                    rotationAngleInDeg += 360.0;

                // Brings a value above 360 back into one turn with a single subtraction.
                if (rotationAngleInDeg > 360.0)
                    rotationAngleInDeg -= 360.0;
            }
            catch (Exception ex)
            {                
                // Logs and rethrows with the original stack trace; GetRotationAngleInDegree's
                // catch turns the exception into a false result.
                safeTrace("GetRotationAngleFromAnchorsInDeg(Point, Point, Point, Point, Point, Point)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return rotationAngleInDeg;
        }

        /// <summary>
        /// Angle from two anchors relative to the x-axis.
        /// </summary>
        /// <param name="refAnchorRectTopLeft">The reference anchor from which the angle relative to x-axis will be calculated</param>
        /// <param name="refAnchorRectTopRight">The anchor with which the angle to the x-axis will be calculated.</param>
        /// <param name="curAnchorRectTopLeft">The reference anchor from which the angle relative to x-axis will be calculated</param>
        /// <param name="curAnchorRectTopRight">The anchor with which the angle to the x-axis will be calculated.</param>
        private double GetRotationAngleFromAnchorsInRad(
                            System.Windows.Point refAnchorRectTopLeft, System.Windows.Point refAnchorRectTopRight, System.Windows.Point refAnchorRectBottom,
                            System.Windows.Point curAnchorRectTopLeft, System.Windows.Point curAnchorRectTopRight, System.Windows.Point curAnchorRectBottom)
        {
            // Both triangles are shifted so their first point is the origin; the angle then comes
            // from the two direction angles of the reference triangle and a ratio built from the
            // current triangle's x offsets and the reference triangle's side lengths.
            double rotationAngle, x, y, radRef, radCur, distTop1, distBottom1, distTop2, distBottom2;
            try
            {
                Point topLeftOrigin1 = refAnchorRectTopLeft, topLeftOrigin2 = curAnchorRectTopLeft;
                Point topRight1 = refAnchorRectTopRight, topRight2 = curAnchorRectTopRight;
                Point bottomLeft1 = refAnchorRectBottom, bottomLeft2 = curAnchorRectBottom;
                
            
                // we use the top left corner as origin and calculate everything with respect to that origin
                topRight1 = (Point)(topRight1 - topLeftOrigin1);
                // Point minus Point yields a WPF Vector; the cast back to Point keeps the relative
                // coordinates for the distance and Atan2 calls.
                bottomLeft1 = (Point)(bottomLeft1 - topLeftOrigin1);
     

                // The current triangle is shifted by its own first point, so the two pages may
                // differ by any translation.
                topRight2 = (Point)(topRight2 - topLeftOrigin2);
                bottomLeft2 = (Point)(bottomLeft2 - topLeftOrigin2);

                // Guards the division in topRightFraction: a current bottom point straight above
                // or below the origin (x offset 0) is treated as offset 1 instead of dividing by
                // zero.
                if (bottomLeft2.X == 0)
                    bottomLeft2.X = 1;

                // distance from reference bottom left point to the origin
                distBottom1 = Utilities.GeometryAndMath.GetDistance(new Point(), bottomLeft1);
                // distance from the reference top right point to the origin
                distTop1 = Utilities.GeometryAndMath.GetDistance(new Point(), topRight1);
                // distance from the current top right point to the origin
                distTop2 = Utilities.GeometryAndMath.GetDistance(new Point(), topRight2);
                // distance from the current bottom left point to the origin
                distBottom2 = Utilities.GeometryAndMath.GetDistance(new Point(), bottomLeft2);

                // Example with identical triangles (0,0), (100,0), (50,100) on both pages:
                // distBottom1 is about 111.80, distTop1 is 100, so the fraction is (100 × 111.80)
                // / (50 × 100), about 2.236.
                double topRightFraction = (topRight2.X * distBottom1) / (bottomLeft2.X * distTop1);

                //radian angle with x axis of topright point from reference
                radRef = Math.Atan2(topRight1.Y, topRight1.X);    

                //radian angle with x axis of bottom left point from reference
                radCur = Math.Atan2(bottomLeft1.Y, bottomLeft1.X);     


                //calculate angle
                x = topRightFraction * Math.Cos(radCur) - Math.Cos(radRef);
                // For that example radRef is 0 and radCur about 1.107 rad, so x ≈ 2.236 × 0.447 −
                // 1 ≈ 0 and y ≈ 2.236 × 0.894 − 0 ≈ 2.
                y = topRightFraction * Math.Sin(radCur) - Math.Sin(radRef);

                // The example gives -atan(0 / 2) = 0, no rotation. Math.Atan keeps the result
                // between -π/2 and π/2; when y is 0, x / y is ±infinity (atan gives ±π/2), or NaN
                // if x is 0 too, and NaN is returned unchanged.
                rotationAngle = -Math.Atan(x / y);
            }
            catch (Exception ex)
            {                
                // Logs and rethrows; GetRotationAngleFromAnchorsInDeg passes the exception on
                // after logging it as well.
                safeTrace("GetRotationAngleFromAnchorsInRad(Point, Point, Point, Point, Point, Point)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return rotationAngle;
        }

        /// <summary>
        /// Checks if the second point is located in the direction that is set in the allowedDirection enumeration from the first point.
        /// </summary>
        /// <param name="ap1_x">x-value of the first point</param>
        /// <param name="ap1_y">y-value of the first point</param>
        /// <param name="ap2_x">x-value of the second point</param>
        /// <param name="ap2_y">y-value of the second point</param>
        /// <param name="allowedDirectionsInt">Integer that represents the allowed direction of the search for anchorpoints for the first point. </param>
        private bool IsAnchorDirectionValid(double ap1_x, double ap1_y, double ap2_x, double ap2_y, int allowedDirectionsInt)
        {
            bool result;
            try
            {
                // The offset from the first to the second point is classified into one of eight
                // named directions; positive x with negative y is named Q1, negative x with
                // negative y Q2.
                double deltaX = ap2_x - ap1_x;
                double deltaY = ap2_y - ap1_y;

                // ALL is kept only when both offsets are exactly 0, i.e. the two points coincide.
                AllowedDirections curDirection = AllowedDirections.ALL;

                // Offsets along an axis get two-quadrant names, e.g. deltaX = -4, deltaY = 0 gives
                // Q2Q3; the exact comparisons mean any nonzero offset, however small, already
                // selects a single quadrant.
                if (deltaX < 0 && deltaY < 0)
                {
                    curDirection = AllowedDirections.Q2;
                }
                else if (deltaX < 0 && deltaY == 0)
                {
                    curDirection = AllowedDirections.Q2Q3;
                }
                else if (deltaX < 0 && deltaY > 0)
                {
                    curDirection = AllowedDirections.Q3;
                }
                else if (deltaX == 0 && deltaY < 0)
                {
                    curDirection = AllowedDirections.Q1Q2;
                }
                else if (deltaX == 0 && deltaY > 0)
                {
                    curDirection = AllowedDirections.Q3Q4;
                }
                else if (deltaX > 0 && deltaY < 0)
                {
                    curDirection = AllowedDirections.Q1;
                }
                else if (deltaX > 0 && deltaY == 0)
                {
                    curDirection = AllowedDirections.Q1Q4;
                }
                else if (deltaX > 0 && deltaY > 0)
                {
                    curDirection = AllowedDirections.Q4;
                }

                // The int is cast to the enum and the two values are compared by their names, not
                // numerically.
                AllowedDirections allowedDirection = (AllowedDirections)allowedDirectionsInt;
                string tmpDir = curDirection.ToString();
                // Substring test: deltaX = 5 and deltaY = -3 give "Q1", which is contained in
                // allowed names such as "Q1" or "Q1Q4". Coinciding points give "ALL", which passes
                // only if the allowed name contains "ALL".
                result = allowedDirection.ToString().Contains(tmpDir);
            }
            catch (Exception ex)
            {
                // Logs and rethrows so the exception reaches the caller unchanged.
                safeTrace("IsAnchorDirectionValid(double, double, double, double, int)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// Decides whether a reference anchor has a same-type counterpart on the current page. The
        /// area comes from CreateSearchArea, fed with the line intersection of goodEstimationAp1,
        /// that of ap1, the estimated rotation, scale and offset, and searchAreaSize; the first
        /// candidate whose intersection lies inside it is written to ap2_match.
        /// </summary>
        private bool IsAnchorPointMatching(AnchorPoint ap1,
                                           int searchAreaSize,
                                           AnchorPointList apl2_CornerBottomLeft,
                                           AnchorPointList apl2_CornerBottomRight,
                                           AnchorPointList apl2_CornerTopLeft,
                                           AnchorPointList apl2_CornerTopRight,
                                           AnchorPointList apl2_Cross,
                                           AnchorPointList apl2_EdgeBottom,
                                           AnchorPointList apl2_EdgeLeft,
                                           AnchorPointList apl2_EdgeRight,
                                           AnchorPointList apl2_EdgeTop,
                                           double goodEstimatedRotationAngle,
                                           double goodEstimatedScalingFactorX,
                                           double goodEstimatedScalingFactorY,
                                           double goodEstimatedOffsetX,
                                           double goodEstimatedOffsetY,
                                           AnchorPoint goodEstimationAp1,
                                           ref AnchorPoint ap2_match)
        {
            try
            {
                AnchorPoint ap2;
                Rectangle rect;
                AnchorPointDetection.AnchorPointType apType;
                AnchorPointList list = new AnchorPointList();

                double aX, aY, x, y, ap1_lineCenter_x, ap1_lineCenter_y;
                // -1 presets for the estimation anchor's intersection coordinates, which are read
                // by GetAnchorPointLineIntersectionCoordinates before building the area.
                aX = aY = -1;
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(goodEstimationAp1, ref aX, ref aY);

                apType = ap1.AnchorPointType;

                ap1_lineCenter_x = ap1_lineCenter_y = -1;
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1, ref ap1_lineCenter_x, ref ap1_lineCenter_y);

                // The area depends on ap1 and the estimate only, so it is computed once before
                // scanning the candidates.
                rect = CreateSearchArea(aX, aY, ap1_lineCenter_x, ap1_lineCenter_y, goodEstimatedRotationAngle, goodEstimatedScalingFactorX, goodEstimatedScalingFactorY, goodEstimatedOffsetX, goodEstimatedOffsetY, searchAreaSize);


                // Only candidates of ap1's own type are considered; a type outside the nine listed
                // cases leaves list empty, and the method returns false.
                switch (apType)
                {
                    case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                        list = apl2_CornerBottomLeft.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                        list = apl2_CornerBottomRight.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Corner_top_left:
                        list = apl2_CornerTopLeft.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Corner_top_right:
                        list = apl2_CornerTopRight.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Cross:
                        list = apl2_Cross.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Edge_bottom:
                        list = apl2_EdgeBottom.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Edge_left:
                        list = apl2_EdgeLeft.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Edge_right:
                        list = apl2_EdgeRight.Copy();
                        break;
                    case AnchorPointDetection.AnchorPointType.Edge_top:
                        list = apl2_EdgeTop.Copy();
                        break;
                    default:
                        break;
                }

                // Candidates are tested in list order and the first hit wins, not necessarily the
                // one nearest the predicted position.
                for (int i = 0; i < list.Count; i++)
                {
                    ap2 = list[i];
                    // find matching line
                    x = y = -1;
                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2, ref x, ref y);

                    // The int cast truncates toward zero, e.g. 12.9 becomes 12;
                    // System.Drawing.Rectangle.Contains includes the left and top edges and
                    // excludes the right and bottom ones.
                    if (rect.Contains((int)x, (int)y))
                    {
                        // ap2_match is written only on a hit, so after false the caller's variable
                        // keeps its previous value.
                        ap2_match = ap2.Copy();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {                
                safeTrace("IsAnchorPointMatching(AnchorPoint, int,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,double, double, double, double, double, AnchorPoint,ref AnchorPoint)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return false;
        }


        /// <summary>
        /// Tests whether a reference table has a counterpart among the current-page tables: same
        /// vertical line count and all four corners inside areas predicted from the rough
        /// transform. Returns true at the first such table, false if none qualifies or the list is
        /// empty.
        /// </summary>
        private bool IsAnchorPointTableMatching(AnchorPointTable anchorPointTable1, List<AnchorPointTable> anchorPointTables2, int searchAreaSize, double goodEstimatedRotationAngle, double goodEstimatedScalingFactorX, double goodEstimatedScalingFactorY, double goodEstimatedOffsetX, double goodEstimatedOffsetY)
        {
            try
            {
                double averageRowHeight;
                double x11, x12, x13, x14, y11, y12, x21, x22, x23, x24, y21;
                double y13, y14, expectedY13, expectedY14;
                double y22, y23, y24;
                int rows1, cols1, rows2, cols2;

                Int32Rect rect1 = anchorPointTable1.TableArea;
                x11 = anchorPointTable1.Point_TopLeft.X;
                y11 = anchorPointTable1.Point_TopLeft.Y;
                x12 = anchorPointTable1.Point_TopRight.X;
                y12 = anchorPointTable1.Point_TopRight.Y;

                x13 = anchorPointTable1.Point_BottomLeft.X;
                y13 = anchorPointTable1.Point_BottomLeft.Y;

                x14 = anchorPointTable1.Point_BottomRight.X;
                y14 = anchorPointTable1.Point_BottomRight.Y;

                // Both counts are lines minus one, e.g. four horizontal lines give cols1 = 3.
                cols1 = anchorPointTable1.HorizontalLineSet.Count - 1;
                rows1 = anchorPointTable1.VerticalLineSet.Count - 1;

                // Step between horizontal lines, e.g. a table area 300 pixels high with cols1 = 3
                // gives 100. With a single horizontal line cols1 is 0 and the double division
                // gives infinity, or NaN for a zero height.
                averageRowHeight = rect1.Height / (double)cols1;

                // Every current-page table is tried in order; a table with a different rows count
                // is skipped without building any search area.
                for (int tableIndex = 0; tableIndex < anchorPointTables2.Count; tableIndex++)
                {
                    AnchorPointTable apt2 = anchorPointTables2[tableIndex];
                    x21 = apt2.Point_TopLeft.X;
                    y21 = apt2.Point_TopLeft.Y;

                    x22 = apt2.Point_TopRight.X;
                    y22 = apt2.Point_TopRight.Y;

                    x23 = apt2.Point_BottomLeft.X;
                    y23 = apt2.Point_BottomLeft.Y;

                    x24 = apt2.Point_BottomRight.X;
                    y24 = apt2.Point_BottomRight.Y;

                    cols2 = apt2.HorizontalLineSet.Count - 1;
                    rows2 = apt2.VerticalLineSet.Count - 1;

                    if (rows1 == rows2)
                    {
                        if (cols1 == cols2)
                        {
                            // Same horizontal line count: the reference bottom corners are used as
                            // they are.
                            expectedY13 = y13;
                            expectedY14 = y14;
                        }
                        else
                        {
                            // Different count: the bottom corners are extrapolated from the top
                            // ones, e.g. y11 = 200, step 100 and cols2 = 5 give expectedY13 = 700;
                            // the bottom x values stay those of the reference table.
                            expectedY13 = y11 + averageRowHeight * cols2;
                            expectedY14 = y12 + averageRowHeight * cols2;
                        }

                        // Each area is built with (0, 0) as the first coordinate pair, where
                        // IsAnchorPointMatching passes the estimation anchor's intersection
                        // instead.
                        Rectangle rect11 = CreateSearchArea(0, 0, x11, y11, goodEstimatedRotationAngle,
                           goodEstimatedScalingFactorX, goodEstimatedScalingFactorY,
                           goodEstimatedOffsetX, goodEstimatedOffsetY, searchAreaSize);

                        Rectangle rect12 = CreateSearchArea(0, 0, x12, y12, goodEstimatedRotationAngle,
                           goodEstimatedScalingFactorX, goodEstimatedScalingFactorY,
                           goodEstimatedOffsetX, goodEstimatedOffsetY, searchAreaSize);

                        Rectangle rect13 = CreateSearchArea(0, 0, x13, expectedY13, goodEstimatedRotationAngle,
                           goodEstimatedScalingFactorX, goodEstimatedScalingFactorY,
                           goodEstimatedOffsetX, goodEstimatedOffsetY, searchAreaSize);

                        Rectangle rect14 = CreateSearchArea(0, 0, x14, expectedY14, goodEstimatedRotationAngle,
                           goodEstimatedScalingFactorX, goodEstimatedScalingFactorY,
                           goodEstimatedOffsetX, goodEstimatedOffsetY, searchAreaSize);

                        // All four current-page corners, truncated to int, must fall in their own
                        // areas; a single miss rejects that table and the loop continues.
                        if (rect11.Contains((int)x21, (int)y21) &&
                           rect12.Contains((int)x22, (int)y22) &&
                           rect13.Contains((int)x23, (int)y23) &&
                           rect14.Contains((int)x24, (int)y24))
                        {
                            return true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {                
                safeTrace("IsAnchorPointTableMatching(AnchorPointTable, List<AnchorPointTable>, int,double, double, double, double, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return false;
        }

        /// <summary>
        /// True when the rectangle touches or crosses any image edge. Example: width 1000, X = 900
        /// and Width = 100 give 1000 &gt;= 1000, so true; Int32Rect.Empty, all zero, is true
        /// through X &lt;= 0.
        /// </summary>
        private bool IsRectTouchingImageBoundary(Int32Rect rect, int imageWidth, int imageHeight)
        {
            try
            {
                // The left and top tests use <= 0, so a rectangle starting exactly at column or
                // row 0 already counts as touching.
                if (rect.X <= 0)
                {
                    return true;
                }
                if (rect.Y <= 0)
                {
                    return true;
                }
                // The right and bottom tests use >=, so a rectangle whose last pixel is the
                // image's last column or row counts as touching.
                if (rect.X + rect.Width >= imageWidth)
                {
                    return true;
                }
                if (rect.Y + rect.Height >= imageHeight)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {                
                // Logs and rethrows so the caller decides how to handle the failure.
                safeTrace("IsRectTouchingImageBoundary(Int32Rect, int, int)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return false;
        }

        #endregion Methods
    }
}
