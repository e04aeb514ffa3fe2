/*
 * Searches the anchor points of a first image for a pair that, matched by type and position to
 * anchor points of a second image, yields a rotation, scaling and offset estimate under which
 * enough further points land where expected. For each first-image point, the nearest same-type
 * second-image point becomes reference one. Each other first-image point then picks a
 * direction-filtered nearest reference two, EstimateScalingFactors and EstimateOffsets derive the
 * transform from the two references, and remaining points are checked against a CreateSearchArea
 * rectangle. The first pair passing the count and percentage test fills the ref outputs and ends
 * the search; otherwise a per-point tally is left in numberOfMatches. GetMedian is a separate
 * integer median helper that sorts its argument.
 */
#define DEBUG

#region Using Directive

using BRAROZO.ALRITO.LineDetection;

using BRAROZO.ALRITO.Design2.Utilities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Media;
using System.Xml.Serialization;

#endregion // Using Directive

namespace BRAROZO.ALRITO.Design2
{
   public partial class AnchorPointClassification_Helper
   {
    #region Private Methods

    /// <summary>
    /// The three matrices are indexed [i, j] by positions in anchorPointList1 and must be at least
    /// Count by Count. The nine apl2_ lists hold second-image points grouped by type, and
    /// searchAreaSize is only passed on to CreateSearchArea. goodEstimationAp1 is assigned only
    /// when a good set is found, so otherwise it keeps the caller's value.
    /// </summary>
    private void FindMatchingAnchorPointsOrGoodEstimations_optimistic(
 AnchorPointList anchorPointList1,
 Double[,] matrix_1_Angles,
 Double[,] matrix_1_Distances,
 Int32[,] matrix_1_AllowedDirections,
 Int32 searchAreaSize,
 AnchorPointList apl2_CornerBottomLeft,
 AnchorPointList apl2_CornerBottomRight,
 AnchorPointList apl2_CornerTopLeft,
 AnchorPointList apl2_CornerTopRight,
 AnchorPointList apl2_Cross,
 AnchorPointList apl2_EdgeBottom,
 AnchorPointList apl2_EdgeLeft,
 AnchorPointList apl2_EdgeRight,
 AnchorPointList apl2_EdgeTop,
 ref Boolean goodEstimationSetFound,
 ref Double goodEstimatedRotationAngle,
 ref Double goodEstimatedScalingFactorX,
 ref Double goodEstimatedScalingFactorY,
 ref Double goodEstimatedOffsetX,
 ref Double goodEstimatedOffsetY,
 ref AnchorPoint goodEstimationAp1,
 ref Int32 numberOfMatches)
    {
     try
     {
      // Outputs start as an identity transform (no rotation, unit scale, zero offset), so a caller
      // that sees goodEstimationSetFound false reads neutral values.
      numberOfMatches = 0;
      goodEstimationSetFound = false;
      goodEstimatedRotationAngle = 0.0;
      goodEstimatedScalingFactorX = 1.0;
      goodEstimatedScalingFactorY = 1.0;
      goodEstimatedOffsetX = 0.0;
      goodEstimatedOffsetY = 0.0;
      // Check if the anchor point matching is valid
      for (Int32 indexAnchorPoint1 = 0; indexAnchorPoint1 < anchorPointList1.Count; indexAnchorPoint1++)
      {
       AnchorPoint anchorPoint1 = anchorPointList1[indexAnchorPoint1];

       AnchorPointDetection.AnchorPointType anchorPointType1 = anchorPoint1.AnchorPointType;

       // The initial values are needed because ref arguments must be definitely assigned before
       // the call.
       Double anApX_intersection1 = -1.0, anApY_intersection1 = -1.0;
       Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint1, ref anApX_intersection1, ref anApY_intersection1);

       // Create an anchor point array of which we know that the orientation matches the anchor point of the first image
       AnchorPointList apl2 = new AnchorPointList();
       // Selects the second-image list of the same anchor type. A type outside these nine cases
       // leaves apl2 as the new empty list, which the Count check below skips.
       switch (anchorPointType1)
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

       if (apl2.Count == 0)
       {
        continue; // we do not need to do any thing in this case
       }

       // Sort by distance to get the nearest one
       System.Windows.Point pntRef = new System.Windows.Point(anApX_intersection1, anApY_intersection1);
       // Sorting by distance to anchorPoint1's own coordinates makes index 0 the closest same-type
       // candidate in the second image.
       AnchorPointList apl_2_sorted = SortAnchorPointListByDistanceToPoint(apl2, pntRef);



       // Best support count over all partners of anchorPoint1, used by the fallback tally after
       // the partner loop.
       Int32 maxNumberOfRefanchorPoints = 0;

       // This nearest candidate is reference one, the assumed counterpart of anchorPoint1. Its ID
       // is kept so that references two and three must be different points.
       AnchorPoint anchorPointRef1 = apl_2_sorted[0];

       Int32 idRef = anchorPointRef1.ID;


       Double anApRefX_intersection1 = -1.0, anApRefY_intersection1 = -1.0;
       Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPointRef1, ref anApRefX_intersection1, ref anApRefY_intersection1);


       // Highest count seen for any anchorPoint2 paired with the current anchorPoint1.
       Int32 maxNumberOfMatches2 = 0;

       for (Int32 indexAnchorPoint2 = 0; indexAnchorPoint2 < anchorPointList1.Count; indexAnchorPoint2++)
       {
        if (indexAnchorPoint2 == indexAnchorPoint1)
        {
         continue;
        }

        AnchorPoint anchorPoint2 = anchorPointList1[indexAnchorPoint2];

        AnchorPointDetection.AnchorPointType anchorPointType2 = anchorPoint2.AnchorPointType;


        Double anApX_intersection2 = -1.0, anApY_intersection2 = -1.0;
        Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint2, ref anApX_intersection2, ref anApY_intersection2);

        // Caller-precomputed relations between the two first-image points. allowedDirection limits
        // where reference two may lie relative to reference one, and angle is subtracted below to
        // get the rotation.
        Int32 allowedDirection = matrix_1_AllowedDirections[indexAnchorPoint1, indexAnchorPoint2];
        Double distance = matrix_1_Distances[indexAnchorPoint1, indexAnchorPoint2];
        Double angle = matrix_1_Angles[indexAnchorPoint1, indexAnchorPoint2];


        // First-image offset from anchorPoint1 to anchorPoint2, compared with the reference pair
        // by EstimateScalingFactors.
        Double differenceX = (anApX_intersection2 - anApX_intersection1);
        Double differenceY = (anApY_intersection2 - anApY_intersection1);

        // Create an anchor point array of which we know that the orientation matches the anchor point of the first image
        AnchorPointList apl2_1 = new AnchorPointList();
        // Same type selection, here for anchorPoint2. The loop below calls RemoveAt on apl2_1, the
        // result of Copy, rather than on the apl2_ parameter itself.
        switch (anchorPointType2)
        {
         case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
          apl2_1 = apl2_CornerBottomLeft.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
          apl2_1 = apl2_CornerBottomRight.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Corner_top_left:
          apl2_1 = apl2_CornerTopLeft.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Corner_top_right:
          apl2_1 = apl2_CornerTopRight.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Cross:
          apl2_1 = apl2_Cross.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Edge_bottom:
          apl2_1 = apl2_EdgeBottom.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Edge_left:
          apl2_1 = apl2_EdgeLeft.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Edge_right:
          apl2_1 = apl2_EdgeRight.Copy();
          break;
         case AnchorPointDetection.AnchorPointType.Edge_top:
          apl2_1 = apl2_EdgeTop.Copy();
          break;
        }


        // Drops candidates whose position relative to reference one does not fit allowedDirection.
        // The n-- after RemoveAt revisits the index that now holds the next element. Example:
        // removing index 2 of five shifts old index 3 into slot 2, and n returns to 2.
        for (Int32 n = 0; n < apl2_1.Count; n++)
        {
         AnchorPoint apApL2_1 = apl2_1[n];
         Double anApL2_1_X_intersection1 = -1.0, anApL2_1_Y_intersection1 = -1.0;
         Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(apApL2_1, ref anApL2_1_X_intersection1, ref anApL2_1_Y_intersection1);


         if (!IsAnchorDirectionValid(anApRefX_intersection1, anApRefY_intersection1, anApL2_1_X_intersection1, anApL2_1_Y_intersection1, allowedDirection))
         {
          apl2_1.RemoveAt(n);
          n--;
         }
        }


        if (apl2_1.Count == 0)
        {
         continue;
        }


        // Sort by distance to get the nearest one
        System.Windows.Point pntRef2 = new System.Windows.Point(anApX_intersection2, anApY_intersection2);
        // Sorted by distance to anchorPoint2's first-image coordinates, so reference two is the
        // direction-valid candidate closest to that position.
        AnchorPointList apl2_1_sorted = SortAnchorPointListByDistanceToPoint(apl2_1, pntRef2);


        Int32 maxNumberOfRefanchorPoints2 = 0;

        AnchorPoint anchorPointRef2 = apl2_1_sorted[0];

        Int32 idRef2 = anchorPointRef2.ID;

        // Reference two must be a different point from reference one, since a pair made of one
        // point gives no direction between the two references.
        if (idRef2 == idRef)
        {
         continue;// we need to find a second id
        }

        Double anApRef2X_intersection1 = -1.0, anApRef2Y_intersection1 = -1.0;
        Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPointRef2, ref anApRef2X_intersection1, ref anApRef2Y_intersection1);


        // Rotation is the 0 to 360 degree angle from reference one to reference two, minus the
        // first-image angle between anchorPoint1 and anchorPoint2. For example, 100 minus 90 gives
        // 10. The difference is not wrapped, so 10 minus 350 gives -340.
        Double estimatedRotationAngle = Determine_Anchor_AngleInDeg_0to360(anApRefX_intersection1, anApRefY_intersection1, anApRef2X_intersection1, anApRef2Y_intersection1) - angle;
        Double estimatedScalingFactorX = 1.0;
        Double estimatedScalingFactorY = 1.0;
        // Scale is estimated after rotation because it takes the rotation as input. Offsets come
        // last because EstimateOffsets needs both rotation and scale.
        EstimateScalingFactors(differenceX, differenceY, anApRefX_intersection1, anApRefY_intersection1, anApRef2X_intersection1, anApRef2Y_intersection1, estimatedRotationAngle, ref estimatedScalingFactorX, ref estimatedScalingFactorY);

        Double estimatedOffsetX = 0;
        Double estimatedOffsetY = 0;
        EstimateOffsets(anApX_intersection2, anApY_intersection2, anApRefX_intersection1, anApRefY_intersection1, anApRef2X_intersection1, anApRef2Y_intersection1, estimatedRotationAngle, estimatedScalingFactorX, estimatedScalingFactorY, ref estimatedOffsetX, ref estimatedOffsetY);


        // Starts at 2 because anchorPoint1 and anchorPoint2 already count as matched through their
        // references.
        Int32 numberOfMatchesOrGoodEstimations = 2;

        for (Int32 indexAnchorPoint3 = 0; indexAnchorPoint3 < anchorPointList1.Count; indexAnchorPoint3++)
        {
         if (indexAnchorPoint3 == indexAnchorPoint1 || indexAnchorPoint3 == indexAnchorPoint2)
         {
          continue;
         }

         AnchorPoint anchorPoint3 = anchorPointList1[indexAnchorPoint3];

         AnchorPointDetection.AnchorPointType anchorPointType3 = anchorPoint3.AnchorPointType;


         Double anApX_intersection3 = -1.0, anApY_intersection3 = -1.0;
         Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(anchorPoint3, ref anApX_intersection3, ref anApY_intersection3);

         // These relations are between anchorPoint1 and the third point, so the filter below still
         // measures direction from reference one.
         Int32 allowedDirection3 = matrix_1_AllowedDirections[indexAnchorPoint1, indexAnchorPoint3];
         Double distance3 = matrix_1_Distances[indexAnchorPoint1, indexAnchorPoint3];
         Double angle3 = matrix_1_Angles[indexAnchorPoint1, indexAnchorPoint3];

         // Create an anchor point array of which we know that the orientation matches the anchor point of the first image
         AnchorPointList apl2_2 = new AnchorPointList();
         switch (anchorPointType3)
         {
          case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
           apl2_2 = apl2_CornerBottomLeft.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
           apl2_2 = apl2_CornerBottomRight.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Corner_top_left:
           apl2_2 = apl2_CornerTopLeft.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Corner_top_right:
           apl2_2 = apl2_CornerTopRight.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Cross:
           apl2_2 = apl2_Cross.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Edge_bottom:
           apl2_2 = apl2_EdgeBottom.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Edge_left:
           apl2_2 = apl2_EdgeLeft.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Edge_right:
           apl2_2 = apl2_EdgeRight.Copy();
           break;
          case AnchorPointDetection.AnchorPointType.Edge_top:
           apl2_2 = apl2_EdgeTop.Copy();
           break;
         }


         // Same direction filter as for reference two, with the same n-- step to keep the index on
         // the shifted element.
         for (Int32 n = 0; n < apl2_2.Count; n++)
         {
          AnchorPoint apApL2_2 = apl2_2[n];
          Double anAPL2_2_X_intersection1 = -1.0, anAPL2_2_Y_intersection1 = -1.0;
          Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(apApL2_2, ref anAPL2_2_X_intersection1, ref anAPL2_2_Y_intersection1);


          if (!IsAnchorDirectionValid(anApRefX_intersection1, anApRefY_intersection1, anAPL2_2_X_intersection1, anAPL2_2_Y_intersection1, allowedDirection3))
          {
           apl2_2.RemoveAt(n);
           n--;
          }
         }


         if (apl2_2.Count == 0)
         {
          continue;
         }

         // Create search area for the expected position of the third anchor point
         System.Drawing.Rectangle searchArea2 = CreateSearchArea(anApX_intersection1,
                                                  anApY_intersection1,
                                                  anApX_intersection3,
                                                  anApY_intersection3,
                                                  estimatedRotationAngle,
                                                  estimatedScalingFactorX,
                                                  estimatedScalingFactorY,
                                                  estimatedOffsetX,
                                                  estimatedOffsetY,
                                                  searchAreaSize);

         bool isMatchOrGoodEstimation2 = false;

         // The candidate tested is the direction-valid point nearest the third point's first-image
         // coordinates. The search area it must fall into comes from anchorPoint1, the third point
         // and the estimated transform.
         System.Windows.Point pntRef4 = new System.Windows.Point(anApX_intersection3, anApY_intersection3);
         AnchorPointList apl3_sorted2 = SortAnchorPointListByDistanceToPoint(apl2_2, pntRef4);

         AnchorPoint ap3_2 = apl3_sorted2[0];

         Int32 id3_2 = ap3_2.ID;

         // A third reference that reuses either earlier ID would add no independent support, so it
         // is skipped without counting.
         if (id3_2 == idRef || id3_2 == idRef2)
         {
          continue; // we need to find a third id
         }



         Double anAp3_2_X_intersection1 = -1.0, anAp3_2_Y_intersection1 = -1.0;
         Utilities.AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap3_2, ref anAp3_2_X_intersection1, ref anAp3_2_Y_intersection1);

         // Coordinates are truncated to Int32 for Rectangle.Contains, so 12.9 tests as 12.
         // Contains includes the left and top edges but excludes the right and bottom edges.
         if (!searchArea2.Contains((Int32)anAp3_2_X_intersection1, (Int32)anAp3_2_Y_intersection1))
         {
          continue;
         }

         // Comparison is sucessfull - the third anchor point matches the expected position
         isMatchOrGoodEstimation2 = true;

         if (isMatchOrGoodEstimation2)
         {
          numberOfMatchesOrGoodEstimations++;
         }
        }


        // maxNumberOfRefanchorPoints2 is declared inside the anchorPoint2 loop, so it starts at 0
        // for each pair and here takes this pair's count.
        if (numberOfMatchesOrGoodEstimations > maxNumberOfRefanchorPoints2)
        {
         maxNumberOfRefanchorPoints2 = numberOfMatchesOrGoodEstimations; // maxNumberOfRefanchorPoints2 is initially 0
        }


        // The divisor is the full list count, which includes both references. For example, 4
        // counted out of 8 points gives 50.0. The Double cast prevents integer division, which
        // would give 0.
        Double percent = (numberOfMatchesOrGoodEstimations / (Double)anchorPointList1.Count) * 100.0;


        // The first pair with at least three supporting points and strictly above
        // ThresholdMatchingAnchorsInPercent wins. The method returns at once, so later pairs are
        // never tried and numberOfMatches holds only the tally reached so far.
        if (numberOfMatchesOrGoodEstimations >= 3 && percent > ThresholdMatchingAnchorsInPercent)
        {
         goodEstimationSetFound = true;
         // A Copy of the first-image point behind the winning pair is handed out with the
         // transform.
         goodEstimationAp1 = anchorPoint1.Copy();
         goodEstimatedRotationAngle = estimatedRotationAngle;
         goodEstimatedScalingFactorX = estimatedScalingFactorX;
         goodEstimatedScalingFactorY = estimatedScalingFactorY;
         goodEstimatedOffsetX = estimatedOffsetX;
         goodEstimatedOffsetY = estimatedOffsetY;
         return;
        }

        if (maxNumberOfRefanchorPoints2 > maxNumberOfMatches2)
        {
         maxNumberOfMatches2 = maxNumberOfRefanchorPoints2;
        }
       }

       // Carries the best pair count for this anchorPoint1 into the fallback test.
       if (maxNumberOfMatches2 > maxNumberOfRefanchorPoints)
       {
        maxNumberOfRefanchorPoints = maxNumberOfMatches2;
       }

       Int32 maxMatches = anchorPointList1.Count - 1;  // because we take one point out since it is the reference point


       // The fallback divides by Count - 1. For example, a best count of 5 among 10 points gives 5
       // / 9 * 100, about 55.6, whereas the early check computes 50 for the same count. With a
       // single point the division is 0 / 0.0, giving NaN without throwing, and the >= 3 test
       // fails first anyway.
       Double fallbackPercent = (maxNumberOfRefanchorPoints / (Double)maxMatches) * 100.0;

       if (maxNumberOfRefanchorPoints >= 3 && fallbackPercent > ThresholdMatchingAnchorsInPercent)
       {
        // numberOfMatches counts first-image points whose best pairing passed the fallback test.
        // It holds no transform.
        numberOfMatches++;
       }
      }
     }
     catch (Exception ex)
     {
      // The trace records the full signature and exception text. The bare throw rethrows the same
      // exception with its stack trace intact.
      this.safeTrace("FindMatchingAnchorPointsOrGoodEstimations_optimistic(AnchorPointList, double[,], double[,], int[,], int,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,ref bool, ref double, ref double, ref double, ref double, ref double, ref AnchorPoint,ref int)", "exception occurs\r\n" + ex.ToString());
      throw;
     }
    }

    /// <summary>
    /// Returns the median of integer values, using truncated integer averaging for even counts.
    /// </summary>
    private Int32 GetMedian(List<Int32> list)
    {
     Int32 returnValue;
     try
     {
      // Null or empty input yields 0, which callers cannot tell apart from a real median of 0.
      if (list == null || list.Count == 0)
      {
       return 0;
      }

      // Sorts the caller's list in place, so its order is changed after the call.
      list.Sort();
      // For an odd size, size / 2 is the middle index. For example, 5 elements give index 2, so
      // [5, 1, 3, 9, 7] sorted yields 5.
      Int32 size = list.Count;
      if (size % 2 == 0)
      {
       // if even number //
       Int32 lowerMiddle = list[(size / 2) - 1];
       Int32 upperMiddle = list[size / 2];
       // Integer division truncates toward zero. For example, [1, 2, 3, 4] gives (2 + 3) / 2 = 2,
       // and [-3, -2] gives -5 / 2 = -2.
       returnValue = (lowerMiddle + upperMiddle) / 2;
      }
      else
      {
       // if odd number //
       returnValue = list[size / 2];
      }
     }
     catch (Exception ex)
     {
      this.safeTrace("GetMedian(List<int>)", "exception occurs\r\n" + ex.ToString());
      throw;
     }

     return returnValue;
    }


    #endregion // Private Methods
   }
}
