/*
 * Finds runs of roughly parallel lines with even vertical spacing, and searches for a rotation,
 * scaling and offset that maps nominal anchor points onto detected ones of the same type. Both
 * line methods use the same run walk over the spacings of neighbouring pairs, and the Cur variant
 * first sorts lines into angle buckets. The estimation method builds a transform from one nominal
 * pair and one detected pair. It checks that transform by counting further nominal points whose
 * predicted search area holds a detected point. It returns at the first transform that passes
 * ThresholdMatchingAnchorsInPercent; if none does, it counts the nominal points with enough
 * support. It reads the class fields ThresholdMatchingAnchorsInPercent and
 * _CompareAnchors_MaxTimeDurationInMS, and indexes the angle, distance and direction matrices by
 * positions in the nominal list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;

using BRAROZO.ALRITO.Design2;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Serializer;
using BRAROZO.ALRITO.Design2.Utilities;

using Point = System.Windows.Point;

namespace BRAROZO.ALRITO.Design2
{
   /// <summary>
   /// This class contains all anchor point classification methods.
   /// </summary>
   public partial class AnchorPointClassification_Helper
   {
      /// <summary>
      /// Finds all horizontal lines in possibleHorizontalLineList with equal distance steps between them. minNumberEqualLines must be at least 2.
      /// </summary>
      /// <param name="possibleHorizontalLineList"></param>
      /// <param name="pixelOffset"></param>
      /// <param name="minNumberEqualLines"></param>
      /// <returns></returns>
      private List<List<List<AnchorPointLine>>> FindHorizontalLinesWithEqualDistancesInCur( List<AnchorPointLine> possibleHorizontalLineList,
                                                                                           int pixelOffset,
                                                                                           int minNumberEqualLines,
                                                                                           double allowedAngleVariation )
      {
         // Works in three stages: it buckets lines by angle, drops buckets that are too small,
         // then walks neighbouring pairs in each bucket to find runs with steady spacing. Pairs
         // are taken in list order, so only lines that sit next to each other in the input order
         // are ever compared.
         try
         {
            AnchorPointLine apl;
            double angleFromCurrentLineInDeg, angleInCheckLineInDeg;
            // Tells the code after the bucket loop whether the current line joined a bucket or
            // needs a new one.
            bool foundPPLinList_WithSameAngle = false;
            // Each inner list is one angle bucket, and angleList holds the raw Angle of the line
            // that opened the bucket at the same index.
            List<List<AnchorPointLine>> poss_horizont_lines_with_same_angle_List = new List<List<AnchorPointLine>>();
            List<AnchorPointLine> anchorPointLineList = new List<AnchorPointLine>();
            List<double> angleList = new List<double>();


            //---------------------------------------
            // find lines in list with almost same angle
            //---------------------------------------
            for (int i = 0; i < possibleHorizontalLineList.Count; i++)
            {
               apl = possibleHorizontalLineList[i];

               angleFromCurrentLineInDeg = apl.Angle;
               // Angles above 180 are shifted down by 360 so lines near 0 and near 360 can match;
               // with allowedAngleVariation 3, a line at 359 becomes -1 and joins a bucket opened
               // at 1, because -2 < -1 < 4.
               angleInCheckLineInDeg = angleFromCurrentLineInDeg;
               if (angleInCheckLineInDeg > 180)
                  angleInCheckLineInDeg = angleInCheckLineInDeg - 360;

               foundPPLinList_WithSameAngle = false;
               // The line goes into the first bucket it fits and no other. It is compared with the
               // bucket's opening angle, not a mean, so two members can differ by up to almost
               // twice the allowed variation.
               for (int j = 0; j < poss_horizont_lines_with_same_angle_List.Count; j++)
               {
                  // The opening angle is stored raw, so it is normalised here the same way as the
                  // checked line.
                  angleFromCurrentLineInDeg = angleList[j];
                  if (angleFromCurrentLineInDeg > 180)
                     angleFromCurrentLineInDeg = angleFromCurrentLineInDeg - 360;

                  anchorPointLineList = poss_horizont_lines_with_same_angle_List[j];

                  // Both bounds are strict, so a difference of exactly allowedAngleVariation does
                  // not match, and a variation of 0 gives every line its own bucket.
                  if ((angleFromCurrentLineInDeg - allowedAngleVariation < angleInCheckLineInDeg) && (angleInCheckLineInDeg < angleFromCurrentLineInDeg + allowedAngleVariation))
                  {
                     anchorPointLineList.Add(apl);
                     foundPPLinList_WithSameAngle = true;
                     break;
                  }
               }

               // No bucket fits, so the line opens a new one and its own angle becomes that
               // bucket's reference.
               if (!foundPPLinList_WithSameAngle)
               {
                  List<AnchorPointLine> neu = new List<AnchorPointLine>();
                  neu.Add(apl);
                  poss_horizont_lines_with_same_angle_List.Add(neu);
                  angleList.Add(apl.Angle);
               }
            }

            //---------------------------------------
            // remove all lists in list
            // with not enough lines
            //---------------------------------------
            for (int i = 0; i < poss_horizont_lines_with_same_angle_List.Count; i++)
            {
               // Buckets smaller than minNumberEqualLines cannot produce a long enough run. i is
               // stepped back after RemoveAt so the next bucket, which has moved into slot i, is
               // not skipped, and angleList is trimmed in step to stay parallel.
               if (poss_horizont_lines_with_same_angle_List[i].Count < minNumberEqualLines)
               {
                  poss_horizont_lines_with_same_angle_List.RemoveAt(i);
                  angleList.RemoveAt(i);
                  i--;
               }
            }

            List<Tuple<int, int, double>> listIndexAndHalfMinDist;
            int firstLineInd, secondLineInd;
            Point isp, iep, isp1, iep1;     // IntersectionStartPoint, ....
            double y1A, y1E, y2A, y2E, deltaForHalfY1, deltaForHalfY2, midDistBetweenLines;
            double high, low;
            bool first;

            List<List<List<AnchorPointLine>>> res = new List<List<List<AnchorPointLine>>>();

            for (int i = 0; i < poss_horizont_lines_with_same_angle_List.Count; i++)
            {
               anchorPointLineList = poss_horizont_lines_with_same_angle_List[i];

               //---------------------------------------------------------------
               // calc all half distances between the lines 
               // and save them into a temp list, 
               // where the first and the second Ids of the Lines in the list
               // are also included
               //---------------------------------------------------------------
               listIndexAndHalfMinDist = new List<Tuple<int, int, double>>();
               // Each neighbouring pair is measured twice, once at the start points and once at
               // the end points, so lines that drift apart along their length can be rejected.
               for (int j = 0; j < anchorPointLineList.Count - 1; j++)
               {
                  apl = anchorPointLineList[j];
                  isp = apl.GetStartPoint();
                  iep = apl.GetEndPoint();
                  y1A = isp.Y;
                  y1E = iep.Y;
                  apl = anchorPointLineList[j + 1];
                  isp1 = apl.GetStartPoint();
                  iep1 = apl.GetEndPoint();
                  y2A = isp1.Y;
                  y2E = iep1.Y;
                  // For example, line A runs from y 100 to y 102 and line B from y 130 to y 131,
                  // which gives 30 and 29. The difference of 1 passes with pixelOffset 2, and the
                  // stored mean is 29.5.
                  deltaForHalfY1 = Math.Abs(y2A - y1A);
                  deltaForHalfY2 = Math.Abs(y2E - y1E);

                  // When start and end distances differ by more than pixelOffset the pair is not
                  // parallel enough and adds no tuple. The next tuple's second line can then still
                  // extend a run opened before the gap.
                  if (Math.Abs(deltaForHalfY2 - deltaForHalfY1) > pixelOffset)
                  {
                     continue;
                  }

                  midDistBetweenLines = (deltaForHalfY1 + deltaForHalfY2) / 2;
                  // Each tuple keeps both bucket indices with the mean distance, so the run walk
                  // can fetch the lines again.
                  listIndexAndHalfMinDist.Add(new Tuple<int, int, double>(j, j + 1, midDistBetweenLines));
               }

               //-------------------------------------------
               // go through the temp list, 
               // beginning with the first couple (List two lines) from
               // the list with the same angle (lines in this list)
               //-------------------------------------------
               low = Double.MaxValue;
               // These are placeholders only; the first pair of every run sets the real window.
               high = Double.MinValue;
               List<AnchorPointLine> tempAnchorLineList = new List<AnchorPointLine>();
               List<List<AnchorPointLine>> tempList = new List<List<AnchorPointLine>>();
               first = true;
               // z walks the tuples; the run-closing branch below can hold it on the same tuple
               // for one more pass.
               int z = 0;

               // Trace with means 20, 21, 40, pixelOffset 2 and minimum 3: tuple 0 opens window
               // (18, 22) with L0 and L1, and tuple 1 adds L2. Tuple 2 (40) closes run [L0, L1,
               // L2] and reopens with L2 and L3, which ends with 2 lines and is dropped.
               while (z < listIndexAndHalfMinDist.Count)
               {
                  // A new run takes both lines of the current pair. Its tolerance window is fixed
                  // from this pair's mean and is not widened as the run grows.
                  if (first)
                  {
                     firstLineInd = listIndexAndHalfMinDist[z].Item1;
                     secondLineInd = listIndexAndHalfMinDist[z].Item2;
                     midDistBetweenLines = listIndexAndHalfMinDist[z].Item3;
                     low = midDistBetweenLines - pixelOffset;
                     high = midDistBetweenLines + pixelOffset;

                     tempAnchorLineList = new List<AnchorPointLine>();
                     tempAnchorLineList.Add(anchorPointLineList[firstLineInd]);
                     tempAnchorLineList.Add(anchorPointLineList[secondLineInd]);
                     first = false;
                  }
                  else
                  {
                     firstLineInd = listIndexAndHalfMinDist[z].Item1;
                     secondLineInd = listIndexAndHalfMinDist[z].Item2;
                     midDistBetweenLines = listIndexAndHalfMinDist[z].Item3;

                     // A pair whose mean lies strictly inside the window extends the run. Only its
                     // second line is appended, because its first line is normally the run's
                     // current tail.
                     if ((low < midDistBetweenLines) && (midDistBetweenLines < high))
                     {
                        tempAnchorLineList.Add(anchorPointLineList[secondLineInd]);
                     }
                     else
                     {
                        // A pair outside the window ends the run, which is kept only if it reached
                        // minNumberEqualLines.
                        if (tempAnchorLineList.Count >= minNumberEqualLines)
                           tempList.Add(tempAnchorLineList);

                        //------------------
                        // this allows to test a new combination with the same pair of indices
                        z--;
                        // z-- followed by the z++ below leaves z on the rejected pair, so that
                        // pair opens the next run on the next pass.
                        first = true;
                     }
                  }

                  // This test runs after the increment so the run still open at the end is kept.
                  // After a run closes, z is unchanged and the test does not fire too early.
                  z++;

                  if (z >= listIndexAndHalfMinDist.Count)
                     if (tempAnchorLineList.Count >= minNumberEqualLines)
                        tempList.Add(tempAnchorLineList);
               }

               // Buckets without a kept run are left out, so positions in res do not match bucket
               // positions.
               if (tempList.Count > 0)
                  res.Add(tempList);
            }

         return res;
         }
         catch (Exception ex)
         {
            // The error is logged with the method signature and rethrown with throw; so the caller
            // still gets the original exception and stack trace.
            safeTrace("FindHorizontalLinesWithEqualDistancesInCur(List<AnchorPointLine>, int, int, double)", "exception occurs\r\n" + ex.ToString());
            throw;
         }
      }

      /// <summary>
      /// Finds all horizontal lines in possibleHorizontalLineList with equal distance steps between them. minNumberEqualLines must be at least 2.
      /// </summary>
      /// <param name="possibleHorizontalLineList"></param>
      /// <param name="pixelOffset"></param>
      /// <param name="minNumberEqualLines"></param>
      /// <returns></returns>
      private List<List<AnchorPointLine>> FindHorizontalLinesWithEqualDistancesInRef( List<AnchorPointLine> possibleHorizontalLineList, int pixelOffset, int minNumberEqualLines )
      {
         // Uses the same spacing and run logic as the Cur variant, but over the whole input list
         // with no angle bucketing, and returns a flat list of runs.
         try
         {
            List<Tuple<int, int, double>> listIndexAndHalfMinDist = new List<Tuple<int, int, double>>();

            int firstLineInd, secondLineInd;
            AnchorPointLine apl;
            Point isp, iep;     // IntersectionStartPoint, ....
            Point isp1, iep1;   // IntersectionStartPoint, ....
            double deltaForHalfY1, deltaForHalfY2;
            double y1A, y1E, y2A, y2E;
            double midDistBetweenLines;

            // With fewer than two lines this loop does not run, the tuple list stays empty and the
            // result is an empty list.
            for (int j = 0; j < possibleHorizontalLineList.Count - 1; j++)
            {
               apl = possibleHorizontalLineList[j];
               isp = apl.GetStartPoint();
               iep = apl.GetEndPoint();
               y1A = isp.Y;
               y1E = iep.Y;

               apl = possibleHorizontalLineList[j + 1];
               isp1 = apl.GetStartPoint();
               iep1 = apl.GetEndPoint();
               y2A = isp1.Y;
               y2E = iep1.Y;

               deltaForHalfY1 = Math.Abs(y2A - y1A);
               deltaForHalfY2 = Math.Abs(y2E - y1E);
               // Pairs whose start and end distances differ by more than pixelOffset are treated
               // as not parallel and get no tuple.
               if (Math.Abs(deltaForHalfY2 - deltaForHalfY1) > pixelOffset)
                  continue;

               // For example, start distances of 40 and end distances of 42 give a mean of 41,
               // which is kept when pixelOffset is at least 2.
               midDistBetweenLines = (deltaForHalfY1 + deltaForHalfY2) / 2;

               listIndexAndHalfMinDist.Add(new Tuple<int, int, double>(j, j + 1, midDistBetweenLines));
            }

            double low;
            double high;
            bool first;
            List<AnchorPointLine> tempList = new List<AnchorPointLine>();
            List<List<AnchorPointLine>> res = new List<List<AnchorPointLine>>();

            low = Double.MaxValue;
            high = Double.MinValue;
            first = true;
            int i = 0;

            // The window (mean ± pixelOffset) comes from the first pair of each run, and later
            // pairs join only if their mean lies strictly inside it.
            while (i < listIndexAndHalfMinDist.Count)
            {
               if (first)
               {
                  firstLineInd = listIndexAndHalfMinDist[i].Item1;
                  secondLineInd = listIndexAndHalfMinDist[i].Item2;
                  midDistBetweenLines = listIndexAndHalfMinDist[i].Item3;
                  low = midDistBetweenLines - pixelOffset;
                  high = midDistBetweenLines + pixelOffset;

                  tempList = new List<AnchorPointLine>();
                  tempList.Add(possibleHorizontalLineList[firstLineInd]);
                  tempList.Add(possibleHorizontalLineList[secondLineInd]);
                  first = false;
               }
               else
               {
                  firstLineInd = listIndexAndHalfMinDist[i].Item1;
                  secondLineInd = listIndexAndHalfMinDist[i].Item2;
                  midDistBetweenLines = listIndexAndHalfMinDist[i].Item3;
                  // Only the second line of a matching pair is appended, since its first line is
                  // normally already the run's last entry.
                  if ((low < midDistBetweenLines) && (midDistBetweenLines < high))
                  {
                     tempList.Add(possibleHorizontalLineList[secondLineInd]);
                  }
                  else
                  {
                     // The run ends at the first pair outside the window and is kept only if it
                     // has at least minNumberEqualLines lines.
                     if (tempList.Count >= minNumberEqualLines)
                        res.Add(tempList);

                     //------------------
                     // this allows to test a new combination with the same pair of indices
                     i--;
                     // Together with the i++ below, this keeps i on the rejected pair so that pair
                     // opens the next run.
                     first = true;
                  }
               }
               i++;

               // This saves the run still open when the tuples run out. It cannot fire after a run
               // closes, because i is unchanged in that case.
               if (i >= listIndexAndHalfMinDist.Count)
                  if (tempList.Count >= minNumberEqualLines)
                     res.Add(tempList);
            }
            return res;
         }
         catch (Exception ex)
         {
            // The error is logged and rethrown unchanged.
            safeTrace("FindHorizontalLinesWithEqualDistancesInRef(List<AnchorPointLine>, int, int)", "exception occurs\r\n" + ex.ToString());
            throw;
         }
      }

      #region estimation stuff
      /// <summary>
      /// Tries to find good estimation sets of anchor points of the same type 
      /// in respect to the reference anchor points.
      /// </summary>
      /// <param name="anchorPointList1"></param>
      /// <param name="matrix_1_Angles"></param>
      /// <param name="matrix_1_Distances"></param>
      /// <param name="matrix_1_AllowedDirections"></param>
      /// <param name="searchAreaSize"></param>
      /// <param name="apl2_CornerBottomLeft"></param>
      /// <param name="apl2_CornerBottomRight"></param>
      /// <param name="apl2_CornerTopLeft"></param>
      /// <param name="apl2_CornerTopRight"></param>
      /// <param name="apl2_Cross"></param>
      /// <param name="goodEstimationSetFound"></param>
      /// <param name="goodEstimatedRotationAngle"></param>
      /// <param name="goodEstimatedScalingFactorX"></param>
      /// <param name="goodEstimatedScalingFactorY"></param>
      /// <param name="goodEstimatedOffsetX"></param>
      /// <param name="goodEstimatedOffsetY"></param>
      private void FindMatchingAnchorPointsOrGoodEstimations( AnchorPointList anchorPointList1,
                                                              double[,] matrix_1_Angles, double[,] matrix_1_Distances, int[,] matrix_1_AllowedDirections,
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
                                                              ref bool goodEstimationSetFound,
                                                              ref double goodEstimatedRotationAngle,
                                                              ref double goodEstimatedScalingFactorX, ref double goodEstimatedScalingFactorY,
                                                              ref double goodEstimatedOffsetX, ref double goodEstimatedOffsetY,
                                                              ref AnchorPoint goodEstimationAp1,
                                                              ref int numberOfMatches )
      {
         // Nests loops over nominal points and candidates: nominal i with target k, nominal j with
         // second candidate m, then every other nominal n with its candidates. Time limits cut the
         // loops short.
         try
         {
            // All outputs are reset to an identity transform and zero matches, so callers see
            // neutral values when nothing passes. goodEstimationAp1 is only written when a good
            // set is found.
            numberOfMatches = 0;
            goodEstimationSetFound = false;
            goodEstimatedRotationAngle = 0;
            goodEstimatedScalingFactorX = 1;
            goodEstimatedScalingFactorY = 1;
            goodEstimatedOffsetX = 0;
            goodEstimatedOffsetY = 0;

            AnchorPoint ap1, ap1_second, ap1_third;
            AnchorPoint ap2, ap3;
            BRAROZO.ALRITO.LineDetection.AnchorPointDetection.AnchorPointType at_1a, at_1b, at_1c;
            AnchorPointList apl2, apl2_second, apl2_third;
            bool outer_for_loop, inner_for_loop, found;
            // Start of the whole call, used for the optional overall limit in
            // _CompareAnchors_MaxTimeDurationInMS.
            DateTime start = DateTime.Now;
            DateTime outerLoopStart, innerLoopStart;
            double apIntSecPoint1_nominal_x1, apIntSecPoint1_nominal_y1;
            double apIntSecPoint1_target_x2, apIntSecPoint1_target_y2;
            double apIntSecPoint2_nominal_x1, apIntSecPoint2_nominal_y1;
            double apIntSecPoint2_target_x2, apIntSecPoint2_target_y2;
            double apIntSecPoint3_nominal_x1, apIntSecPoint3_nominal_y1;
            double apIntSecPoint3_target_x2, apIntSecPoint3_target_y2;
            double rotationAngle, distance, ref_angle;
            double ref_dist_x, ref_dist_y;
            double current_angle, scalingFactorX, scalingFactorY, offsetX, offsetY;
            double ratio, goodMatchFactor;
            // Both limits are compared with TotalMilliseconds, so the per-nominal-point limit is
            // 1000 ms and the per-second-point limit is 100 ms.
            double compareAnchorsMaxLoopTimeInSEC = 1000;
            double compareAnchorsMaxLoopTimeInMS = 100;
            int allowedDirection, allowedDirection3;
            int ID, ref_ID, ID3;
            int ind;
            int tmp_numberOfMatches, maxMatchesForSecond, maxMatchesForTarget, numberOfMatchesForValidAnchorPoint;
            int maxValidNumberOfMatchingAnchorPointsInNominalData;
            Rectangle search_area;
            TimeSpan totalTime, outerLoopTime, innerLoopTime;

            // find first corresponding anchor points to start
            // from: good estimation or match anchor points!
            for (int i = 0; i < anchorPointList1.Count; i++)
            {
               // start outer iteration loop
               outerLoopStart = DateTime.Now;
               outer_for_loop = false;
               ap1 = ((List<AnchorPoint>)anchorPointList1)[i];
               at_1a = ap1.AnchorPointType;

               apIntSecPoint1_nominal_x1 = apIntSecPoint1_nominal_y1 = -1;
               Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( ap1,
                                                                                 ref apIntSecPoint1_nominal_x1,
                                                                                 ref apIntSecPoint1_nominal_y1 );

               // A type not covered by the switch leaves an empty list, so that nominal point gets
               // no candidates and adds no matches.
               apl2 = new AnchorPointList();
               switch ( at_1a )
               {
                  case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                     apl2 = apl2_CornerBottomLeft.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                     apl2 = apl2_CornerBottomRight.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Corner_top_left:
                     apl2 = apl2_CornerTopLeft.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Corner_top_right:
                     apl2 = apl2_CornerTopRight.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Cross:
                     apl2 = apl2_Cross.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Edge_bottom:
                     apl2 = apl2_EdgeBottom.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Edge_left:
                     apl2 = apl2_EdgeLeft.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Edge_right:
                     apl2 = apl2_EdgeRight.Copy();
                     break;
                  case AnchorPointDetection.AnchorPointType.Edge_top:
                     apl2 = apl2_EdgeTop.Copy();
                     break;
               }

               // Holds the best verification count for nominal point i over every hypothesis built
               // from it.
               numberOfMatchesForValidAnchorPoint = 0;
               for ( int k = 0; k < apl2.Count; k++ )    // check all anchor points of the same type as the nominal anchor point
               {
                  // Each same-type detected point in turn is assumed to be where nominal point i
                  // landed.
                  AnchorPoint apana_target = ((List<AnchorPoint>)apl2)[k];
                  ID = apana_target.ID;

                  apIntSecPoint1_target_x2 = apIntSecPoint1_target_y2 = -1;
                  Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( apana_target,
                                                                                    ref apIntSecPoint1_target_x2,
                                                                                    ref apIntSecPoint1_target_y2 );

                  // Best count found with this target over all second nominal points.
                  maxMatchesForTarget = 0;
                  for ( int j = 0; j < anchorPointList1.Count; j++ ) // find second reference point
                  {
                     // The second nominal point must differ from the first, since a pair is needed
                     // to fix rotation and scale.
                     if ( j == i ) continue;

                     // The 100 ms inner limit is measured from here and restarts for each second
                     // nominal point.
                     innerLoopStart = DateTime.Now;
                     inner_for_loop = false;

                     ap1_second = ((List<AnchorPoint>)anchorPointList1)[ j ];
                     at_1b = ap1_second.AnchorPointType;

                     apIntSecPoint2_nominal_x1 = apIntSecPoint2_nominal_y1 = -1;
                     Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( ap1_second,
                                                                                       ref apIntSecPoint2_nominal_x1,
                                                                                       ref apIntSecPoint2_nominal_y1 );

                     // read precalculated distances and angles from matrices
                     allowedDirection = matrix_1_AllowedDirections[ i, j ];
                     // The matrices are indexed by positions in anchorPointList1, so they must
                     // cover at least Count by Count entries.
                     distance = matrix_1_Distances[ i, j ];
                     rotationAngle = matrix_1_Angles[ i, j ];      // angle of the nominal anchor point pair

                     // Nominal vector from point 1 to point 2, later compared with the target
                     // vector to estimate the scale.
                     ref_dist_x = apIntSecPoint2_nominal_x1 - apIntSecPoint1_nominal_x1;
                     ref_dist_y = apIntSecPoint2_nominal_y1 - apIntSecPoint1_nominal_y1;

                     apl2_second = new AnchorPointList();
                     switch ( at_1b )
                     {
                        case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                           apl2_second = apl2_CornerBottomLeft.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                           apl2_second = apl2_CornerBottomRight.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Corner_top_left:
                           apl2_second = apl2_CornerTopLeft.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Corner_top_right:
                           apl2_second = apl2_CornerTopRight.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Cross:
                           apl2_second = apl2_Cross.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Edge_bottom:
                           apl2_second = apl2_EdgeBottom.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Edge_left:
                           apl2_second = apl2_EdgeLeft.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Edge_right:
                           apl2_second = apl2_EdgeRight.Copy();
                           break;
                        case AnchorPointDetection.AnchorPointType.Edge_top:
                           apl2_second = apl2_EdgeTop.Copy();
                           break;
                     }

                     // The direction from the target to each candidate must fit the direction
                     // allowed for nominal pair (i, j). RemoveAt with ind-- drops the misfits from
                     // the list that Copy() returned.
                     for ( ind = 0; ind < apl2_second.Count; ind++ )  // remove points with invalid direction!
                     {
                        AnchorPoint pt1 = ((List<AnchorPoint>)apl2_second)[ ind ];
                        double x1 = -1;
                        double y1 = -1;
                        Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( pt1, ref x1, ref y1 );
                        if ( !this.IsAnchorDirectionValid( apIntSecPoint1_target_x2, apIntSecPoint1_target_y2, x1, y1, allowedDirection ) )
                        {
                                    apl2_second.RemoveAt( ind );
                           ind--;
                        }
                     }

                     // Best count reached with any second candidate for this second nominal point.
                     maxMatchesForSecond = 0;
                     for ( int m = 0; m < apl2_second.Count; m++ )
                     {
                        ap2 = ((List<AnchorPoint>)apl2_second)[m];
                        ref_ID = ap2.ID;

                        // Skipping the target's own ID keeps one detected point from standing for
                        // both nominal points.
                        if ( ref_ID == ID )
                           continue;

                        // These coordinates fix the hypothesis: rotation is the angle of the
                        // target pair minus the nominal pair's angle, so 100 and 90 give 10.
                        apIntSecPoint2_target_x2 = apIntSecPoint2_target_y2 = -1;
                        Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( ap2,
                                                                                          ref apIntSecPoint2_target_x2,
                                                                                          ref apIntSecPoint2_target_y2 );

                        // estimate rotation, scaling and offset from the current anchor point pair
                        current_angle = Determine_Anchor_AngleInDeg_0to360( apIntSecPoint1_target_x2, apIntSecPoint1_target_y2,
                                                                            apIntSecPoint2_target_x2, apIntSecPoint2_target_y2 ) - rotationAngle;
                        scalingFactorX = 1;
                        scalingFactorY = 1;
                        // Scaling starts at 1 and is set through ref from the nominal vector, the
                        // target pair and the rotation just found.
                        EstimateScalingFactors( ref_dist_x, ref_dist_y,
                                                apIntSecPoint1_target_x2, apIntSecPoint1_target_y2,
                                                apIntSecPoint2_target_x2, apIntSecPoint2_target_y2,
                                                current_angle, ref scalingFactorX, ref scalingFactorY );
                        offsetX = 0;
                        offsetY = 0;
                        // Offsets are found from nominal point 2 and both target points under the
                        // rotation and scaling just estimated.
                        EstimateOffsets( apIntSecPoint2_nominal_x1, apIntSecPoint2_nominal_y1,
                                         apIntSecPoint1_target_x2, apIntSecPoint1_target_y2,
                                         apIntSecPoint2_target_x2, apIntSecPoint2_target_y2,
                                         current_angle, scalingFactorX, scalingFactorY, ref offsetX, ref offsetY );

                        tmp_numberOfMatches = 2;     // both points of the current pair
                        // Checks the hypothesis against every other nominal point; each one that
                        // lands near a detected point of its type raises the count.
                        for ( int n = 0; n < anchorPointList1.Count; n++ )
                        {
                           if ( n == i || n == j ) continue;

                           ap1_third = ((List<AnchorPoint>)anchorPointList1)[ n ];
                           at_1c = ap1_third.AnchorPointType;

                           apIntSecPoint3_nominal_x1 = apIntSecPoint3_nominal_y1 = -1;
                           Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( ap1_third,
                                                                                             ref apIntSecPoint3_nominal_x1,
                                                                                             ref apIntSecPoint3_nominal_y1 );

                           // Directions are taken from row i, so third candidates are filtered
                           // from the target for nominal i, not from the second point.
                           allowedDirection3 = matrix_1_AllowedDirections[ i, n ];
                           distance = matrix_1_Distances[ i, n ];
                           ref_angle = matrix_1_Angles[ i, n ];

                           apl2_third = new AnchorPointList();
                           switch ( at_1c )
                           {
                              case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                                 apl2_third = apl2_CornerBottomLeft.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                                 apl2_third = apl2_CornerBottomRight.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Corner_top_left:
                                 apl2_third = apl2_CornerTopLeft.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Corner_top_right:
                                 apl2_third = apl2_CornerTopRight.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Cross:
                                 apl2_third = apl2_Cross.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Edge_bottom:
                                 apl2_third = apl2_EdgeBottom.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Edge_left:
                                 apl2_third = apl2_EdgeLeft.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Edge_right:
                                 apl2_third = apl2_EdgeRight.Copy();
                                 break;
                              case AnchorPointDetection.AnchorPointType.Edge_top:
                                 apl2_third = apl2_EdgeTop.Copy();
                                 break;
                           }

                           // Same in-place direction filter as for the second candidates, with ind
                           // stepped back after each removal.
                           for ( ind = 0; ind < apl2_third.Count; ind++ )  // remove points with invalid direction!
                           {
                              ap3 = ((List<AnchorPoint>)apl2_third)[ ind ];
                              apIntSecPoint3_target_x2 = apIntSecPoint3_target_y2 = -1;
                              Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( ap3,
                                                                                                ref apIntSecPoint3_target_x2,
                                                                                                ref apIntSecPoint3_target_y2 );
                              if ( !this.IsAnchorDirectionValid( apIntSecPoint1_target_x2, apIntSecPoint1_target_y2,
                                                                 apIntSecPoint3_target_x2, apIntSecPoint3_target_y2, allowedDirection3 ) )
                              {
                                            apl2_third.RemoveAt( ind );
                                 ind--;
                              }
                           }

                           // CreateSearchArea receives nominal points 1 and 3, the hypothesis
                           // transform and searchAreaSize. It returns the Rectangle in which a
                           // detected point confirms nominal point 3.
                           search_area = CreateSearchArea( apIntSecPoint1_nominal_x1, apIntSecPoint1_nominal_y1,
                                                           apIntSecPoint3_nominal_x1, apIntSecPoint3_nominal_y1,
                                                           current_angle, scalingFactorX, scalingFactorY,
                                                           offsetX, offsetY, searchAreaSize );
                           found = false;
                           for ( int q = 0; q < apl2_third.Count; q++ )
                           {
                              ap3 = ((List<AnchorPoint>)apl2_third)[ q ];
                              ID3 = ap3.ID;

                              // Detected points already used as the target or the second point
                              // cannot confirm a third one.
                              if ( ID3 == ID || ID3 == ref_ID )
                                 continue;

                              apIntSecPoint3_target_x2 = apIntSecPoint3_target_y2 = -1;
                              Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates( ap3,
                                                                                                ref apIntSecPoint3_target_x2,
                                                                                                ref apIntSecPoint3_target_y2 );

                              // The coordinates are cast to int, which truncates 12.9 to 12.
                              // Rectangle.Contains includes the left and top edges but not the
                              // right and bottom ones.
                              if ( search_area.Contains( (int)apIntSecPoint3_target_x2, (int)apIntSecPoint3_target_y2 ) )
                              {
                                 // found is set before the time checks, so a hit found at timeout
                                 // still counts.
                                 found = true;

                                 // The time limits are only checked when a hit is found, so a long
                                 // search without hits is not stopped here.
                                 innerLoopTime = DateTime.Now - innerLoopStart;
                                 if ( innerLoopTime.TotalMilliseconds > compareAnchorsMaxLoopTimeInMS )
                                 {
                                    inner_for_loop = true;
                                    break;
                                 }

                                 outerLoopTime = DateTime.Now - outerLoopStart;
                                 if ( outerLoopTime.TotalMilliseconds > compareAnchorsMaxLoopTimeInSEC )
                                 {
                                    outer_for_loop = true;
                                    break;
                                 }

                                 // A limit of zero or less turns the overall check off. An early
                                 // return leaves the reset outputs, apart from numberOfMatches
                                 // already counted for earlier nominal points.
                                 if ( _CompareAnchors_MaxTimeDurationInMS > 0 )
                                 {
                                    totalTime = DateTime.Now - start;
                                    if ( totalTime.TotalMilliseconds > _CompareAnchors_MaxTimeDurationInMS )
                                       return;
                                 }
                                 // One hit is enough for this third nominal point.
                                 break;
                              }
                           }

                           if ( found )
                              tmp_numberOfMatches++;

                           // A timeout ends the check of this hypothesis with the count reached so
                           // far.
                           if ( inner_for_loop || outer_for_loop )
                              break;
                        }

                        // Keeps the best count over all second candidates, even when this
                        // hypothesis fails the threshold.
                        if ( tmp_numberOfMatches > maxMatchesForSecond )
                           maxMatchesForSecond = tmp_numberOfMatches;

                        // The ratio uses the full nominal count including the pair; 7 matches out
                        // of 10 give 70.
                        ratio = tmp_numberOfMatches / (double)anchorPointList1.Count * 100;
                        if ( (tmp_numberOfMatches >= 3) && (ratio > ThresholdMatchingAnchorsInPercent) )
                        {
                           // The first hypothesis over the threshold ends the whole search at
                           // once; later hypotheses are not tried for a better fit.
                           goodEstimationSetFound = true;
                           goodEstimationAp1 = ap1.Copy();
                           goodEstimatedRotationAngle = current_angle;
                           goodEstimatedScalingFactorX = scalingFactorX;
                           goodEstimatedScalingFactorY = scalingFactorY;
                           goodEstimatedOffsetX = offsetX;
                           goodEstimatedOffsetY = offsetY;
                           return;
                        }

                        // After a timeout no further second candidates are tried for this second
                        // nominal point.
                        if ( inner_for_loop || outer_for_loop )
                           break;
                     }

                     // The best count with this second nominal point becomes the target's best if
                     // it is higher.
                     if ( maxMatchesForSecond > maxMatchesForTarget )
                        maxMatchesForTarget = maxMatchesForSecond;

                     // The 1000 ms outer limit also stops the loop over second nominal points for
                     // this target.
                     if ( outer_for_loop )
                        break;
                  }

                  // Records the best support any target gave nominal point i.
                  if ( maxMatchesForTarget > numberOfMatchesForValidAnchorPoint )
                     numberOfMatchesForValidAnchorPoint = maxMatchesForTarget;

                  // After the outer limit the remaining targets for nominal point i are skipped.
                  if ( outer_for_loop )
                     break;
               }

               // Here the divisor is Count − 1, so 6 matches out of 10 points give 6 / 9 × 100 ≈
               // 66.7. With one nominal point the double division yields NaN, but the >= 3 test
               // already fails.
               maxValidNumberOfMatchingAnchorPointsInNominalData = anchorPointList1.Count - 1;
               goodMatchFactor = numberOfMatchesForValidAnchorPoint / (double)maxValidNumberOfMatchingAnchorPointsInNominalData * 100;
               // numberOfMatches counts nominal points with enough support, not single point
               // matches.
               if ( (numberOfMatchesForValidAnchorPoint >= 3) && (goodMatchFactor > ThresholdMatchingAnchorsInPercent) )
                  numberOfMatches = numberOfMatches + 1;
            }
         }
         catch (Exception ex)
         {
            // The error is logged with the full signature and rethrown unchanged.
            safeTrace("FindMatchingAnchorPointsOrGoodEstimations(AnchorPointList, double[,], double[,], int[,], int,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,ref bool, ref double, ref double, ref double, ref double, ref double, ref AnchorPoint,ref int)", "exception occurs\r\n" + ex.ToString());
            throw;
         }
      }
      #endregion
   }

}
