/*
 * Scores how well the anchor points and table structures of a second page match those of a first
 * page, and reports the match count together with the number of first-page items counted.
 * CompareAnchorPoints_v3 reads each page's anchor list, image size and resolution, then calls
 * CompareAnchorPoints_Preparation. That step moves table anchors out of the first list, builds
 * angle, distance and direction matrices for the rest, rescales the second page to the first
 * page's resolution and sorts its anchors into per-type lists. The optimistic and regular search
 * helpers then look for a placement, and every first-page anchor and table is recounted against
 * it. CompareTableStructures compares the vertical line spacing of two tables, and
 * CreateClusterMedianList merges close integers into one median value per cluster.
 */
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.CAT;
using BRAROZO.ALRITO.LineDetection;
using static BRAROZO.ALRITO.LineDetection.AnchorPointDetection;
using BRAROZO.ALRITO.Serializer;
using System;
using System.Collections.Generic;
using System.Windows;


namespace BRAROZO.ALRITO.Design2
{
    public partial class AnchorPointClassification_Helper
    {
        #region Compare Anchor Points v3

        /// <summary>
        /// Both counters are ref outputs. Early exits leave numberOfMatches at 0 with the total
        /// already set. A successful run ends with the matches found under the chosen placement, or
        /// 0 if they fall below ThresholdMatchingAnchorsInPercent. An exception leaves both at -1
        /// and is rethrown.
        /// </summary>
        private void CompareAnchorPoints_v3(PageAnchorPoints pageAnchorPoints1, PageAnchorPoints pageAnchorPoints2, ref int numberOfMatches, ref int numberOfAllAnchorPoints)
        {
            try
            {
                #region Predefined Variables

                // The *_withoutRess lists are the untouched inputs. They feed the size gates and
                // are copied again for the fallback pass, while the working lists below are
                // replaced by the preparation calls.
                AnchorPointList globalList1_withoutRess = pageAnchorPoints1.AnchorPointList;
                int w1 = pageAnchorPoints1.ImageWidth;
                int h1 = pageAnchorPoints1.ImageHeight;
                double xRes1 = pageAnchorPoints1.XResolution;
                double yRes1 = pageAnchorPoints1.YResolution;

                AnchorPointList globalList2_withoutRess = pageAnchorPoints2.AnchorPointList;
                int w2 = pageAnchorPoints2.ImageWidth;
                int h2 = pageAnchorPoints2.ImageHeight;
                double xRes2 = pageAnchorPoints2.XResolution;
                double yRes2 = pageAnchorPoints2.YResolution;

                // determination of dpi factor for normalise the ref values to current values:
                double factorXres = xRes1 / xRes2;
                // Example: 300 dpi on the first page and 150 on the second gives a factor of 2, so
                // second-page coordinates are doubled onto the first page's pixel grid.
                double factorYres = yRes1 / yRes2;

                int offset = _CompareAnchors_PixelOffset; //diffs from dpi values
                // The tolerances and limits all come from the class's _CompareAnchors_* settings,
                // so tuning them changes table detection and matching for every call.
                int minNumberAnchorsPerLine = _CompareAnchors_MinNumberAnchorsPerLine;
                double rotationAngle = _CompareAnchors_MaxRotationAngleInDeg;
                double allowedAngleVariation = _CompareAnchors_AllowedAngleVariation;

                int minNumberEqualLines = _CompareAnchors_MinNumberEqualLines;

                // Pages are compared on copies, because the preparation step removes table anchors
                // and reassigns these variables.
                AnchorPointList anchorPointList1 = globalList1_withoutRess.Copy();
                AnchorPointList anchorPointList1Tables = new AnchorPointList();
                List<AnchorPointTable> anchorPointTables1 = new List<AnchorPointTable>();
                // These matrices are reallocated inside the preparation call once the table
                // anchors are gone. They are created here only so the ref arguments are not empty.
                double[,] matrix_1_Angles = new double[anchorPointList1.Count, anchorPointList1.Count];
                double[,] matrix_1_Distances = new double[anchorPointList1.Count, anchorPointList1.Count];
                int[,] matrix_1_AllowedDirections = new int[anchorPointList1.Count, anchorPointList1.Count];

                AnchorPointList anchorPointList2 = globalList2_withoutRess.Copy();
                AnchorPointList anchorPointList2_normed_Tables = new AnchorPointList();
                List<AnchorPointTable> anchorPointTables2 = new List<AnchorPointTable>();

                // One list per anchor type lets the search helpers look for second-page candidates
                // of the same type only. The preparation methods Add to these lists, so each pass
                // must start with new empty ones.
                AnchorPointList apl2_CornerBottomLeft = new AnchorPointList();
                AnchorPointList apl2_CornerBottomRight = new AnchorPointList();
                AnchorPointList apl2_CornerTopLeft = new AnchorPointList();
                AnchorPointList apl2_CornerTopRight = new AnchorPointList();
                AnchorPointList apl2_Cross = new AnchorPointList();
                AnchorPointList apl2_EdgeBottom = new AnchorPointList();
                AnchorPointList apl2_EdgeLeft = new AnchorPointList();
                AnchorPointList apl2_EdgeRight = new AnchorPointList();
                AnchorPointList apl2_EdgeTop = new AnchorPointList();

                // Must run before any search: it fills the matrices and type lists the searches
                // read, and it replaces anchorPointList2 with the normalised anchors that are not
                // part of a table.
                CompareAnchorPoints_Preparation(
                    offset, minNumberAnchorsPerLine, rotationAngle, allowedAngleVariation, minNumberEqualLines,
                    w1, h1, w2, h2, factorXres, factorYres,
                    ref anchorPointList1, ref anchorPointList1Tables, ref anchorPointTables1, ref matrix_1_Angles, ref matrix_1_Distances, ref matrix_1_AllowedDirections,
                    ref anchorPointList2, ref anchorPointList2_normed_Tables, ref anchorPointTables2,
                    ref apl2_CornerBottomLeft, ref apl2_CornerBottomRight, ref apl2_CornerTopLeft, ref apl2_CornerTopRight, ref apl2_Cross, ref apl2_EdgeBottom, ref apl2_EdgeLeft, ref apl2_EdgeRight, ref apl2_EdgeTop);

                //anchorPoints2 sind jetzt von allen anchorpoints die normalisierten
                //anchorPointList2 hat aber nicht mehr alle anchorPoints

                int searchOffset = _CompareAnchors_SearchAreaSize; //also dpi offset value

                #region Statistic
                numberOfMatches = 0;
                // The total counts each remaining first-page anchor as one item and each detected
                // first-page table as one item, because the final recount scores a whole table as
                // a single match.
                numberOfAllAnchorPoints = anchorPointList1.Count + anchorPointTables1.Count;
                #endregion

                #endregion Predefined Variables

                #region check if anchor lists are containing enought anchors
                //Zu kleine listen heisst automatisch fehler!
                if (globalList1_withoutRess.Count < 3)
                {
                    // Fewer than three anchors on either page ends the comparison with zero
                    // matches, checked on the full lists before tables were removed.
                    safeTrace("CompareAnchorPoints_v3(PageAnchorPoints, PageAnchorPointsref int, ref int)",
                        Environment.NewLine + "   ---- Skip Anchor matching: Reason: Anchor list 1 has < 3 anchors");
                    return;
                }
                if (globalList2_withoutRess.Count < 3)
                {
                    safeTrace("CompareAnchorPoints_v3(PageAnchorPoints, PageAnchorPointsref int, ref int)",
                        Environment.NewLine + "   ---- Skip Anchor matching: Reason: Anchor list 2 has < 3 anchors");
                    return;
                }
                // Compares the non-table anchors left on the second page with those on the first.
                // Example: 40 against 50 gives 80 percent, and anything under
                // ThresholdMatchingAnchorsInPercent stops here with zero matches.
                if ((anchorPointList2.Count / (double)anchorPointList1.Count * 100) < ThresholdMatchingAnchorsInPercent)
                {
                    safeTrace("CompareAnchorPoints_v3(PageAnchorPoints, PageAnchorPointsref int, ref int)",
                        Environment.NewLine + "   ---- Skip Anchor matching: Reason: Ratio between Anchor list 1 and 2 is too low");
                    return;
                }
                #endregion


                // The search helpers overwrite these placement values through ref parameters. They
                // are only read in the recount when a search reports success.
                AnchorPoint matchAnchorPoint = null;
                bool foundOptimisticResults = false;
                bool foundResults = false;
                double dpiMatchX = 0;
                double dpiMatchY = 1;
                double dpiMatchW = 1;
                double dpiMatchH = 0;
                double deltaX = 0;

                #region Find Matching
                // The optimistic search runs first. The regular search runs only when it fails,
                // and it starts from a reset match count so the two tries are never added
                // together.
                FindMatchingAnchorPointsOrGoodEstimations_optimistic(
                    anchorPointList1, matrix_1_Angles, matrix_1_Distances, matrix_1_AllowedDirections, searchOffset,
                    apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft, apl2_CornerTopRight, apl2_Cross,
                    apl2_EdgeBottom, apl2_EdgeLeft, apl2_EdgeRight, apl2_EdgeTop,
                    ref foundOptimisticResults, ref dpiMatchX, ref dpiMatchY, ref dpiMatchW, ref dpiMatchH, ref deltaX, ref matchAnchorPoint, ref numberOfMatches);

                if (foundOptimisticResults == false)
                {
                    numberOfMatches = 0;
                    FindMatchingAnchorPointsOrGoodEstimations(
                    anchorPointList1, matrix_1_Angles, matrix_1_Distances, matrix_1_AllowedDirections, searchOffset,
                   apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft, apl2_CornerTopRight, apl2_Cross,
                   apl2_EdgeBottom, apl2_EdgeLeft, apl2_EdgeRight, apl2_EdgeTop,
                    ref foundResults, ref dpiMatchX, ref dpiMatchY, ref dpiMatchW, ref dpiMatchH, ref deltaX, ref matchAnchorPoint, ref numberOfMatches);
                }

                // When neither search succeeds, a second pass without table handling is tried, so
                // a best estimate is still produced.
                if (!foundOptimisticResults && !foundResults)
                {// for Pflichtenheft we need in any case the best estimation!!!!

                    // The second pass is tried only if one of the pages had table anchors. Pages
                    // without tables keep the result of the first pass.
                    if (anchorPointList1Tables.Count > 0 || anchorPointList2_normed_Tables.Count > 0)
                    {// to prevent estimation without any anchor tables


                        // --> e.g. A3 doc with 3 anchor table struktures have 240 anchors, while 
                        //      B doc with 20 anchor table struktures have only 80 anchors!!!

                        // at first we have to limit the anchor list on a similar value --> find most likely anchors:
                        double statement = (numberOfMatches / (double)numberOfAllAnchorPoints) * 100;
                        // Example: 12 matches out of 40 items is 30 percent. With at least three
                        // matches above the threshold, the partial count from the failed search is
                        // returned as it is, and the final threshold check is skipped.
                        if (numberOfMatches >= 3 && statement > ThresholdMatchingAnchorsInPercent)
                        {// we got the right values:            
                            return; // finish this iteration!
                        }
                        else
                        {// we have to solve the problem

                            // Start again from the original lists. anchorPointTables1 is emptied,
                            // so tables play no part in this pass or in its recount.
                            anchorPointList1 = globalList1_withoutRess.Copy();
                            anchorPointTables1 = new List<AnchorPointTable>();
                            matrix_1_Angles = new double[anchorPointList1.Count, anchorPointList1.Count];
                            matrix_1_Distances = new double[anchorPointList1.Count, anchorPointList1.Count];
                            matrix_1_AllowedDirections = new int[anchorPointList1.Count, anchorPointList1.Count];

                            anchorPointList2 = globalList2_withoutRess.Copy();

                            // The type lists are recreated because
                            // CompareAnchorPoints_PreparationWithoutTables appends to them and
                            // would otherwise mix in anchors from the first pass.
                            apl2_CornerBottomLeft = new AnchorPointList();
                            apl2_CornerBottomRight = new AnchorPointList();
                            apl2_CornerTopLeft = new AnchorPointList();
                            apl2_CornerTopRight = new AnchorPointList();
                            apl2_Cross = new AnchorPointList();
                            apl2_EdgeBottom = new AnchorPointList();
                            apl2_EdgeLeft = new AnchorPointList();
                            apl2_EdgeRight = new AnchorPointList();
                            apl2_EdgeTop = new AnchorPointList();

                            // Large first-page lists are cut to the 20 anchors nearest the image
                            // centre. This keeps a page with many table anchors comparable to one
                            // with few. Example: a 2000 by 3000 image keeps the 20 anchors closest
                            // to (1000, 1500).
                            if (anchorPointList1.Count > 20)
                            {
                                System.Windows.Point center = new System.Windows.Point((double)w1 / 2, (double)h1 / 2);

                                AnchorPointList sortedAPL = SortAnchorPointListByDistanceToPoint(anchorPointList1, center);
                                // here we have a wholey sorted list!!! Lets cut down to 20 values:
                                for (int x = 20; x < sortedAPL.Count; x++)
                                {
                                    // Every anchor from position 20 on in the sorted list is
                                    // removed from the working list by matching ID. Only the first
                                    // anchor carrying that ID is removed, so duplicate IDs would
                                    // leave extras behind.
                                    int removeID = sortedAPL[x].ID;
                                    for (int i = 0; i < anchorPointList1.Count; i++)
                                    {
                                        if (anchorPointList1[i].ID == removeID)
                                        {
                                            anchorPointList1.RemoveAt(i);
                                            break;
                                        }
                                    }
                                }
                            }

                            #region CompareAnchorPoints_Preparation
                            // Rebuilds the matrices for the reduced first list and normalises and
                            // buckets the whole second list, with no table search on either page.
                            CompareAnchorPoints_PreparationWithoutTables(
                                factorXres, factorYres,
                                ref anchorPointList1, ref matrix_1_Angles, ref matrix_1_Distances, ref matrix_1_AllowedDirections,
                                ref anchorPointList2, ref apl2_CornerBottomLeft, ref apl2_CornerBottomRight, ref apl2_CornerTopLeft, ref apl2_CornerTopRight, ref apl2_Cross, ref apl2_EdgeBottom,
                                ref apl2_EdgeLeft, ref apl2_EdgeRight, ref apl2_EdgeTop);
                            #endregion


                            numberOfMatches = 0;
                            // The total now counts only the reduced anchor list, because this pass
                            // has no first-page tables.
                            numberOfAllAnchorPoints = anchorPointList1.Count;

                            // Same two-step search as before, now on the reduced data. The success
                            // flags it sets decide whether the recount below runs.
                            FindMatchingAnchorPointsOrGoodEstimations_optimistic(anchorPointList1, matrix_1_Angles, matrix_1_Distances, matrix_1_AllowedDirections, searchOffset,
                            apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft, apl2_CornerTopRight, apl2_Cross,
                            apl2_EdgeBottom, apl2_EdgeLeft, apl2_EdgeRight, apl2_EdgeTop,
                            ref foundOptimisticResults, ref dpiMatchX, ref dpiMatchY, ref dpiMatchW, ref dpiMatchH, ref deltaX, ref matchAnchorPoint, ref numberOfMatches);

                            if (foundOptimisticResults == false)
                            {
                                numberOfMatches = 0;
                                numberOfAllAnchorPoints = anchorPointList1.Count;
                                FindMatchingAnchorPointsOrGoodEstimations(anchorPointList1, matrix_1_Angles, matrix_1_Distances, matrix_1_AllowedDirections, searchOffset,
                                 apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft, apl2_CornerTopRight, apl2_Cross,
                                 apl2_EdgeBottom, apl2_EdgeLeft, apl2_EdgeRight, apl2_EdgeTop,
                                 ref foundResults, ref dpiMatchX, ref dpiMatchY, ref dpiMatchW, ref dpiMatchH, ref deltaX, ref matchAnchorPoint, ref numberOfMatches);
                            }
                        }
                    }
                }


                // The recount uses the placement (dpiMatch*, deltaX and matchAnchorPoint) from
                // whichever search succeeded. Only anchors that fit that single placement count as
                // matches, not the estimate the search itself produced.
                if (foundOptimisticResults || foundResults)
                {
                    // count also the tables:
                    numberOfMatches = 0;
                    // In the fallback pass anchorPointTables1 is empty, so this equals the reduced
                    // anchor count and the table loop below does not run.
                    numberOfAllAnchorPoints = anchorPointList1.Count + anchorPointTables1.Count;
                    AnchorPoint anchorPoint_1;
                    AnchorPoint anchorPoint_1Cur = null;
                    for (int i = 0; i < anchorPointList1.Count; i++)
                    {
                        anchorPoint_1 = anchorPointList1[i];
                        // anchorPoint_1Cur receives the matched second-page anchor as a ref
                        // output. Only the boolean result is used for counting here.
                        if (IsAnchorPointMatching(
                            anchorPoint_1, searchOffset,
                            apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft, apl2_CornerTopRight, apl2_Cross,
                            apl2_EdgeBottom, apl2_EdgeLeft, apl2_EdgeRight, apl2_EdgeTop,
                            dpiMatchX, dpiMatchY, dpiMatchW, dpiMatchH, deltaX, matchAnchorPoint, ref anchorPoint_1Cur))
                        {
                            numberOfMatches++;
                        }
                    }
                    // count now the tables:
                    AnchorPointTable anchorPointTableRef;
                    for (int i = 0; i < anchorPointTables1.Count; i++)
                    {
                        anchorPointTableRef = anchorPointTables1[i];
                        // A first-page table counts as one match if a second-page table fits under
                        // the same placement and search offset.
                        if (IsAnchorPointTableMatching(
                            anchorPointTableRef, anchorPointTables2,
                            searchOffset, dpiMatchX, dpiMatchY, dpiMatchW, dpiMatchH, deltaX))
                        {
                            numberOfMatches++;
                        }
                    }
                }
                #endregion

                // statistic test: als z.B. plan generic dokument prüfen (z.B. CAD/GIS-Dokument), bei dem anchorPoints und tables erkannt werden, 
                // und dann solche Übereinstimmungsbeiwerte liefern, die wegen dem hohen Anteil von Anchorpoints und Tables, die im dritten Dokument zufällig sind,
                // eine aus statistischer Sicht zu übereinstimmende Struktur suggerieren...
                if ((numberOfMatches / (double)numberOfAllAnchorPoints) * 100 < ThresholdMatchingAnchorsInPercent)
                {
                    // Example: 8 matches out of 40 items is 20 percent. Below
                    // ThresholdMatchingAnchorsInPercent the score becomes 0, so a page with many
                    // chance matches of anchors and tables is not reported as similar.
                    numberOfMatches = 0;
                }
            }
            catch (Exception ex)
            {
                // Because the counters are ref parameters, a caller that catches the rethrown
                // exception sees -1 in both.
                numberOfAllAnchorPoints = -1;
                numberOfMatches = -1;
                safeTrace("CompareAnchorPoints_v3(PageAnchorPoints, PageAnchorPointsref int, ref int)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
        }

        #endregion Compare Anchor Points v3

        #region Compare Anchor Points Preparation
        /// <summary>
        /// Changes nine outputs in place: the first list loses its table anchors, the first-page
        /// tables and matrices are rebuilt, the second list is replaced by its normalised non-table
        /// anchors, and the type lists are appended to.
        /// </summary>
        private void CompareAnchorPoints_Preparation(int pixelOffset, int minNumberAnchorsPerLine, double maxRotationAngle, double allowedAngleVariation, int minNumberEqualLines,
            int imageWidth1, int imageHeight1, int imageWidth2,int imageHeight2, double dpiX_factor, double dpiY_factor, 
            ref AnchorPointList anchorPointList1, ref AnchorPointList anchorPointList1Tables, ref List<AnchorPointTable> anchorPointTables1,
            ref double[,] matrix_1_Angles, ref double[,] matrix_1_Distances, ref int[,] matrix_1_AllowedDirections,
            ref AnchorPointList anchorPointList2, ref AnchorPointList anchorPointList2_normed_Tables, ref List<AnchorPointTable> anchorPointTables2,
            ref AnchorPointList apl2_CornerBottomLeft, ref AnchorPointList apl2_CornerBottomRight,
            ref AnchorPointList apl2_CornerTopLeft, ref AnchorPointList apl2_CornerTopRight, ref AnchorPointList apl2_Cross,
            ref AnchorPointList apl2_EdgeBottom, ref AnchorPointList apl2_EdgeLeft, ref AnchorPointList apl2_EdgeRight, ref AnchorPointList apl2_EdgeTop)
        {
            try
            {
                // IDs are numbered 0..n-1 only when the first anchor still has ID -1. Later steps
                // match anchors by ID, so they need IDs that are not shared.
                if (anchorPointList1 != null && anchorPointList1.Count > 0 && anchorPointList1[0].ID == -1)
                {// anchor points MUST have unique id throw all detected instances!!!
                    for (int i = 0; i < anchorPointList1.Count; i++)
                    {
                        anchorPointList1[i].ID = i;
                    }
                }

                // only look for tables on one document (if they are on sourcedocument!)
                anchorPointTables1 = SearchTablePatternInAnchorPointListInRef(anchorPointList1, pixelOffset, minNumberAnchorsPerLine, minNumberEqualLines, imageWidth1,imageHeight1);
                // move anchor points of found tables into separate list:
                MoveTableAnchorPointsIntoSeparateList(anchorPointTables1, ref anchorPointList1, ref anchorPointList1Tables);

                // The matrices are sized after the table anchors are moved out, so row and column
                // i match index i of the reduced first list.
                matrix_1_Angles = new double[anchorPointList1.Count, anchorPointList1.Count];
                matrix_1_Distances = new double[anchorPointList1.Count, anchorPointList1.Count];
                matrix_1_AllowedDirections = new int[anchorPointList1.Count, anchorPointList1.Count];
                CreateMatricesFor_Angles_Distances_AllowedDirections(anchorPointList1, ref matrix_1_Angles, ref matrix_1_Distances, ref matrix_1_AllowedDirections);

                // --> find and reject anchor tables anchor points at detected list:
                // norm anchor points:
                var anchorPointList2Normed = NormAnchorPointsToDpiValue(anchorPointList2, dpiX_factor, dpiY_factor);
                //definition of the diagonal tables size for second doc:
                int width2n = (int)Math.Round(imageWidth2 * dpiX_factor);
                // The second page's width and height are scaled by the same factors as its
                // anchors. Example: 1700 px wide with factor 1.5 becomes 2550, so the table search
                // uses the same size units as the normalised points.
                int height2n = (int)Math.Round(imageHeight2 * dpiY_factor);
                // The tables found on the first page act as the pattern for the search on the
                // second page, so tables are looked for on the second page only in the shapes
                // found on the first.
                anchorPointTables2 = SearchTablePatternInAnchorPointListInCur(anchorPointList2Normed, anchorPointTables1, pixelOffset, minNumberAnchorsPerLine,
                    maxRotationAngle, allowedAngleVariation, minNumberEqualLines, width2n, height2n);

                // Anchors belonging to second-page tables go to anchorPointList2_normed_Tables and
                // are left out of the type lists below.
                MoveTableAnchorPointsIntoSeparateList(anchorPointTables2, ref anchorPointList2Normed, ref anchorPointList2_normed_Tables);

                AnchorPoint anchorPoint;
                // Each remaining anchor is copied into the list for its type. Types not listed
                // reach the default branch and are kept in anchorPointList2 but never searched.
                for (int i = 0; i < anchorPointList2Normed.Count; i++)
                {
                    anchorPoint = anchorPointList2Normed[i];
                    switch (anchorPoint.AnchorPointType)
                    {
                        case AnchorPointType.Corner_bottom_left:
                            {
                                apl2_CornerBottomLeft.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Corner_bottom_right:
                            {
                                apl2_CornerBottomRight.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Corner_top_left:
                            {
                                apl2_CornerTopLeft.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Corner_top_right:
                            {
                                apl2_CornerTopRight.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Cross:
                            {
                                apl2_Cross.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_bottom:
                            {
                                apl2_EdgeBottom.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_left:
                            {
                                apl2_EdgeLeft.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_right:
                            {
                                apl2_EdgeRight.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_top:
                            {
                                apl2_EdgeTop.Add(anchorPoint.Copy());
                            }
                            break;
                        default:
                            {
                                //nothing to specify!
                            }
                            break;
                    }
                }
                // The caller's second list now holds only normalised non-table anchors, which is
                // why its count can be lower than the original list in the ratio check after this
                // call.
                anchorPointList2 = anchorPointList2Normed.Copy();
            }
            catch (Exception ex)
            {
                safeTrace("CompareAnchorPoints_Preparation(int, int, double, double, int, int, int, int, int, double, double" +
                    ",ref AnchorPointList, ref AnchorPointList, ref List<AnchorPointTable>, ref double[,], ref double[,], ref int[,]" +
                    ",ref AnchorPointList, ref AnchorPointList, ref List<AnchorPointTable>" +
                    ",ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList)",
                    "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
        }


        /// <summary>
        /// Same steps as CompareAnchorPoints_Preparation without the table search. Every anchor on
        /// both pages is treated as a single point, and the whole second list is normalised and
        /// sorted by type.
        /// </summary>
        private void CompareAnchorPoints_PreparationWithoutTables(double dpiX_factor, double dpiY_factor,
            ref AnchorPointList anchorPointList1, ref double[,] matrix_1_Angles, ref double[,] matrix_1_Distances, ref int[,] matrix_1_AllowedDirections,
            ref AnchorPointList anchorPointList2,
            ref AnchorPointList apl2_CornerBottomLeft, ref AnchorPointList apl2_CornerBottomRight,
            ref AnchorPointList apl2_CornerTopLeft, ref AnchorPointList apl2_CornerTopRight, ref AnchorPointList apl2_Cross,
            ref AnchorPointList apl2_EdgeBottom, ref AnchorPointList apl2_EdgeLeft, 
            ref AnchorPointList apl2_EdgeRight, ref AnchorPointList apl2_EdgeTop)
        {
            try
            {
                // The matrices are rebuilt from the list as passed, so any shortening of
                // anchorPointList1 must happen before this call.
                matrix_1_Angles = new double[anchorPointList1.Count, anchorPointList1.Count];
                matrix_1_Distances = new double[anchorPointList1.Count, anchorPointList1.Count];
                matrix_1_AllowedDirections = new int[anchorPointList1.Count, anchorPointList1.Count];
                CreateMatricesFor_Angles_Distances_AllowedDirections(anchorPointList1, ref matrix_1_Angles, ref matrix_1_Distances, ref matrix_1_AllowedDirections);

                // norm anchor points:
                var anchorPointList2Normed = NormAnchorPointsToDpiValue(anchorPointList2, dpiX_factor, dpiY_factor);

                AnchorPoint anchorPoint;
                // Anchors are appended, so the type lists passed in must be empty for the buckets
                // to hold only this page's anchors.
                for (int i = 0; i < anchorPointList2Normed.Count; i++)
                {
                    anchorPoint = anchorPointList2Normed[i];
                    switch (anchorPoint.AnchorPointType)
                    {
                        case AnchorPointType.Corner_bottom_left:
                            {
                                apl2_CornerBottomLeft.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Corner_bottom_right:
                            {
                                apl2_CornerBottomRight.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Corner_top_left:
                            {
                                apl2_CornerTopLeft.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Corner_top_right:
                            {
                                apl2_CornerTopRight.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Cross:
                            {
                                apl2_Cross.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_bottom:
                            {
                                apl2_EdgeBottom.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_left:
                            {
                                apl2_EdgeLeft.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_right:
                            {
                                apl2_EdgeRight.Add(anchorPoint.Copy());
                            }
                            break;
                        case AnchorPointType.Edge_top:
                            {
                                apl2_EdgeTop.Add(anchorPoint.Copy());
                            }
                            break;
                        default:
                            {
                                //nothing to specify!
                            }
                            break;
                    }
                }
                // The second list is replaced by the normalised copy. The type lists hold separate
                // copies of the same anchors.
                anchorPointList2 = anchorPointList2Normed.Copy();
            }
            catch (Exception ex)
            {
                safeTrace("CompareAnchorPoints_Preparation(double, double" +
                    ",ref AnchorPointList, ref double[,], ref double[,], ref int[,]" +
                    ",ref AnchorPointList,ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList)",
                    "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
        }


        #endregion Compare Anchor Points Preparation

        #region Compare Table Structures

        /// <summary>
        /// compares vertical structure --> to get more stability for 
        /// more than one table structures per side!
        /// </summary>
        private bool CompareTableStructures(AnchorPointTable anchorPointTableRef, AnchorPointTable anchorPointTableCur, int pixelOffset)
        {
            // Compares only the vertical spacing pattern. Two tables match when the gaps between
            // their neighbouring lines have the same proportions, whatever the absolute scale.
            try
            {
                double pixelDistRef;
                double pixelDistCur;
                Point from;
                Point to;
                double fromYref;
                double toYref;
                double dpiFactor;
                List<AnchorPointLine> refList = anchorPointTableRef.VerticalLineSet;
                List<AnchorPointLine> curList = anchorPointTableCur.VerticalLineSet;
                int verticalIterationMaxRef = refList.Count - 1;
                int verticalIterationMaxCur = curList.Count - 1;

                // Tables with a different number of vertical lines never match.
                if (verticalIterationMaxRef != verticalIterationMaxCur)
                {// simple table structure definition
                    return false;
                }

                List<double> refStructureList = new List<double>();                
                // Each gap between neighbouring lines is the mean of the Y distances at their
                // start points and at their end points. Example: starts at 100 and 130, ends at
                // 104 and 136, gives (30 + 32) / 2 = 31.
                for (int i = 0; i < refList.Count - 1; i++)
                {// ref list look at next entry!
                    AnchorPointLine refLine = refList[i];
                    from = refLine.GetStartPoint();
                    to = refLine.GetEndPoint();
                    fromYref = from.Y;
                    toYref = to.Y;
                    AnchorPointLine refLineNext = refList[i + 1];
                    Point fromNext = refLineNext.GetStartPoint();
                    Point toNext = refLineNext.GetEndPoint();
                    double fromYref2 = fromNext.Y;
                    double toYref2 = toNext.Y;
                    double diff1 = Math.Abs(fromYref2 - fromYref);
                    double diff2 = Math.Abs(toYref2 - toYref);
                    pixelDistRef = (diff1 + diff2) / 2;
                    refStructureList.Add(pixelDistRef);
                }
                List<double> curStructureList = new List<double>();
                // Same gap calculation for the second table.
                for (int i = 0; i < curList.Count - 1; i++)
                {
                    AnchorPointLine refLine = curList[i];
                    from = refLine.GetStartPoint();
                    to = refLine.GetEndPoint();
                    fromYref = from.Y;
                    toYref = to.Y;
                    AnchorPointLine curLineNext = curList[i + 1];
                    Point fromNext = curLineNext.GetStartPoint();
                    Point toNext = curLineNext.GetEndPoint();
                    double fromYref2 = fromNext.Y;
                    double toYref2 = toNext.Y;
                    double diff1 = Math.Abs(fromYref2 - fromYref);
                    double diff2 = Math.Abs(toYref2 - toYref);
                    pixelDistRef = (diff1 + diff2) / 2;
                    curStructureList.Add(pixelDistRef);
                }
                // A table with fewer than two vertical lines produces no gaps and is rejected.
                if (refStructureList.Count == 0 || curStructureList.Count == 0 || refStructureList.Count != curStructureList.Count)
                {
                    return false;
                }

                // The first gaps set the scale between the tables. Example: 40 against 20 gives a
                // factor of 2, so a second-table gap of 25 becomes 50 and is compared with the
                // first table's 50.
                dpiFactor = refStructureList[0] / curStructureList[0];
                // Starts at 1 because the first gap matches by construction once scaled by its own
                // ratio.
                int equalCounter = 1;
                for (int i = 1; i < refStructureList.Count; i++)
                {
                    pixelDistRef = refStructureList[i];
                    pixelDistCur = curStructureList[i] * dpiFactor;
                    // A gap matches only when the scaled difference is strictly less than
                    // pixelOffset pixels.
                    if (Math.Abs(pixelDistRef - pixelDistCur) < pixelOffset)
                    {
                        equalCounter++;
                    }
                }           
                
                // The count must reach the number of gaps minus one, so one gap may differ.
                // Example: 5 gaps need a count of 4, meaning 3 of the remaining 4 must match.
                if (equalCounter < refStructureList.Count - 1)
                {
                    return false;
                }                
            }
            catch (Exception ex)
            {
                safeTrace("CompareTableStructures(AnchorPointTable, AnchorPointTable, int)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
            // Reached only when every rejection test above has been passed.
            return true;
        }

        /// <summary>
        /// creates a list with distances of two elements in a median cluster
        /// </summary>
        private List<int> CreateClusterMedianList(List<int> list, int range)
        {
            // max and last are indexes into the working copy, not values.
            int max, last, median;           
            List<int> tmpList;
            try
            {
                // clustering:
                // Approach --> use median clustering
                // this clustering approach has the advantage that it clusters values which are next to each other:
                // sort list:
                if (list == null || list.Count < 0)
                {
                    return new List<int>();
                }
                // Sorts the caller's list in place, so the caller sees it reordered after the
                // call.
                list.Sort();
                List<int> tmpListMedian = new List<int>();
                List<List<int>> listOfListMedian;
                // The sorted values are copied so absorbed values can be removed without shrinking
                // the caller's list.
                for (int i = 0; i < list.Count; i++)
                {
                    tmpListMedian.Add(list[i]);
                }
                listOfListMedian = new List<List<int>>();
                // Each value left in the working list starts a new cluster. Values absorbed into
                // an earlier cluster were removed and never start one.
                for (last = 0; last < tmpListMedian.Count; last++)
                {
                    tmpList = new List<int>();
                    tmpList.Add(tmpListMedian[last]);
                    for (max = last + 1; max < tmpListMedian.Count; max++)
                    {
                        // A value joins the cluster only while it is below the first value plus
                        // range. The limit is measured from that first value, not chained from the
                        // last member. Example: {3, 5, 9, 10, 20} with range 5 gives {3, 5}, {9,
                        // 10} and {20}.
                        if (tmpListMedian[max] < (tmpListMedian[last] + range))
                        { // here we add other values to the equal cluster!
                            tmpList.Add(tmpListMedian[max]);
                            // After removing an item the index steps back, because the next value
                            // has moved into the slot just checked.
                            tmpListMedian.RemoveAt(max);
                            max--;
                        }
                    }
                    // With a range of zero or less nothing is absorbed, because sorted values are
                    // never below the first value, so each value forms its own cluster.
                    listOfListMedian.Add(tmpList);
                }
                // ermittle Medianlist:
                // im folgenden haben wir immer einen sortierten Wert:
                // hole median list:
                // es können durchaus werte außerhalb der range sein!!!!
                List<int> matchList = new List<int>();
                // One median per cluster is returned, in ascending cluster order. An empty input
                // gives an empty result.
                for (int i = 0; i < listOfListMedian.Count; i++)
                {
                    median = GetMedian(listOfListMedian[i]);
                    matchList.Add(median);
                }
                return matchList;
            }
            catch (Exception ex)
            {
                safeTrace("CreateClusterMedianList(List<int>, int)", "exception occurs" + Environment.NewLine + ex.ToString());
                throw;
            }
        }
        #endregion Compare Table Structures
    }
}
