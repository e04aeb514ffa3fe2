/*
 * Detects anchor points in a preprocessed image, reduces them to the relevant ones, groups them
 * into combinations and derives the scaling and offset between a reference image and a compared
 * image from matching combinations. All members are static and keep no state between calls; each
 * one works only on the lists and values passed in. The methods chain through their lists:
 * detection output feeds the filters, filtered lists feed the combination search, and combination
 * lists from two images feed DetermineParametersAnchorPoints. Pixel distances are defined for a
 * reference resolution and scaled by the average of the X and Y resolution factors. Every public
 * method checks its arguments first, and on any exception writes a trace line through safeTrace
 * and rethrows it.
 */
using System;
using System.Linq;
using System.Windows;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public partial class AnchorPoints
    {
        #region Constants

        /// <summary>
        /// Public const values are compiled into every assembly that reads them, so a change here
        /// takes effect there only after those assemblies are rebuilt.
        /// </summary>
        public const int MIN_HEIGHT = 10;
        public const int MIN_NAME_LENGTH = 1;
        public const int MIN_WIDTH = 10;
        public const string DEFAULT_NAME_ANCHORPOINT = "Ap1";

        #endregion


        #region Global

        /// <summary>
        /// Writes one line to the System.Diagnostics.Trace listeners with a fixed class prefix, the
        /// calling method's signature text and the message; every public method below calls it from
        /// its catch block just before rethrowing.
        /// </summary>
        private static void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- IRIS.ALRITO.Design2.Utilities::AnchorPoints: "
                    + source + ": " + message + Environment.NewLine);
        }

        /// <summary>
        /// Creats the anchor points.
        /// </summary>
        /// <param name="imagePreprocessed">The image preprocessed.</param>
        /// <param name="anchorPointDetectionParameters">The anchor point detection parameters.</param>
        /// <returns></returns>
        public static AnchorPointList CreateAnchorPoints(Image imagePreprocessed, AnchorPointDetectionParameters anchorPointDetectionParameters)
        {
            // Assigned only inside the try; the catch always rethrows, so the return at the end is
            // reached only after a successful search.
            AnchorPointList anchorPointList_Result;


            try
            {
                // Both arguments are checked before any detection work starts, so a null input
                // fails at once with its own exception type instead of deeper in the detector.
                if (imagePreprocessed == null)
                {
                    throw new CustomExceptions.ImageIsNullException();
                }

                if (anchorPointDetectionParameters == null)
                {
                    throw new CustomExceptions.AnchorPointDetectionParametersIsNullException();
                }



                // Only the line detection settings are passed to the detector; the other fields of
                // anchorPointDetectionParameters are not read here.
                LineDetectionParameters lineDetectionParameters = anchorPointDetectionParameters.LineDetectionParameters;
                // A new detector is created on each call, so no search state carries over between
                // images.
                var anchorPointDetection = new AnchorPointDetection();
                anchorPointList_Result = anchorPointDetection.SearchAnchorPoints(
                    image: imagePreprocessed,
                    parameters: lineDetectionParameters
                    );


            }
            catch (Exception ex)
            {
                safeTrace("CreateAnchorPoints(Image, AnchorPointDetectionParameters)", "exception occurs\r\n" + ex.ToString());

                // A bare throw keeps the original stack trace after the trace line has been
                // written.
                throw;
            }

            return anchorPointList_Result;
        }

        /// <summary>
        /// Finds the relevant anchor points.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list.</param>
        /// <param name="dpiX">The DPI x.</param>
        /// <param name="dpiY">The DPI y.</param>
        /// <returns></returns>
        public static AnchorPointList FindRelevantAnchorPoints(AnchorPointList anchorPointList, double dpiX, double dpiY, AnchorPointDetectionParameters anchorPointDetectionParameters)
        {
            AnchorPointList anchorPointList_Result;

            try
            {
                // The list is checked before the resolutions, so when several arguments are bad
                // the null-list exception is the one raised.
                if (anchorPointList == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                // A zero or negative resolution would make the scale factors, and with them every
                // distance threshold below, zero or negative, so both are rejected before any
                // work.
                if (dpiX <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution X");
                }

                if (dpiY <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution Y");
                }

                if (anchorPointDetectionParameters == null)
                {
                    throw new CustomExceptions.AnchorPointDetectionParametersIsNullException();
                }


                double factorX;
                double factorY;
                double refResolutionX = anchorPointDetectionParameters.RefResolutionX;
                double refResolutionY = anchorPointDetectionParameters.RefResolutionY;

                // Each factor is the image resolution relative to the parameters' reference
                // resolution; for example a 600 dpi image with a 300 dpi reference gives 2.0,
                // doubling every pixel distance below.
                factorX = ((double)dpiX / (double)refResolutionX);
                factorY = ((double)dpiY / (double)refResolutionY);



                bool filterMissingPartnerAnchorPoints = anchorPointDetectionParameters.FilterMissingPartnerAnchorPoints;
                bool filterOverlappingAnchorPoints = anchorPointDetectionParameters.FilterOverlappingAnchorPoints;

                double thresholdCheckAnchorsHavePartner;
                // Each threshold averages the X-scaled and Y-scaled constant, rounds with
                // Math.Round's default to-even midpoint rule and truncates to an integer value
                // held as a double; for a constant of 20 with factors 2.0 and 1.0 the result is
                // round((40 + 20) / 2) = 30.
                double thresholdRemoveDoubledAnchorPoints = (int)Math.Round(((Parameters.THRESHOLD_OFFSET * factorX) + (Parameters.THRESHOLD_OFFSET * factorY)) / 2.0);
                double thresholdDistCombination = (int)Math.Round(((Parameters.THRESHOLD_DIST_COMBINATION * factorX) + (Parameters.THRESHOLD_DIST_COMBINATION * factorY)) / 2.0);


                // The anchor line length from the line detection settings is scaled the same way
                // and handed to the combining step together with the combination distance.
                int anchorLineLength = (int)Math.Round(((anchorPointDetectionParameters.LineDetectionParameters.AnchorLineLength * factorX) + (anchorPointDetectionParameters.LineDetectionParameters.AnchorLineLength * factorY)) / 2.0);

                //remove the doubled AnchorPoints
                anchorPointList_Result = anchorPointList.Copy();

                //because of the peculiarity of the anchorpointdetection (search along a horizontal and a vertical line)
                //AnchorPoint will be found twice
                //therefore combine AnchorPoints with a small distance
                FindRelevantAnchorPoints_Combine_AnchorPoints(ref anchorPointList_Result, thresholdDistCombination, anchorLineLength);

                // Order matters: combining always runs first, overlap removal only when enabled,
                // and the partner check last, so each later filter sees the list already reduced
                // by the earlier ones; the helpers take the list by ref and may replace it, and
                // the method returns whatever they leave.
                if (filterOverlappingAnchorPoints)
                {
                    FindRelevantAnchorPoints_Delete_Overlapping_AnchorPoints(ref anchorPointList_Result);
                }

                if (filterMissingPartnerAnchorPoints)
                {
                    //remove AnchorPoints without partner AnchorPoints on the same height (top and bottom) or width (left and right)
                    thresholdCheckAnchorsHavePartner = thresholdRemoveDoubledAnchorPoints;
                    // The partner check reuses the doubled-point distance, so both follow the same
                    // resolution-scaled THRESHOLD_OFFSET constant.
                    FindRelevantAnchorPoints_Check_AnchorPoint_Have_Partner(ref anchorPointList_Result, thresholdCheckAnchorsHavePartner);
                }
            }
            catch (Exception ex)
            {
                safeTrace("FindRelevantAnchorPoints(AnchorPointList, double, double, AnchorPointDetectionParameters)", "exception occurs\r\n" + ex.ToString());

                throw;
            }

            return anchorPointList_Result;
        }

        #endregion

        #region Testing

        /// <summary>
        /// Filter not matching anchorPoints from current image
        /// that have no similar - same types and same locations - counterpart
        /// in reference image anchor point list.
        /// </summary>
        /// <param name="anchorPointList_ref">The anchor point list_ref.</param>
        /// <returns></returns>
        public static AnchorPointList FilterNonMatchingAnchorPoints(AnchorPointList anchorPointList_ref, double dpiX_ref, double dpiY_ref, AnchorPointList anchorPointList_cur, double dpiX_cur, double dpiY_cur)
        {
            AnchorPointDetection.AnchorPointType apType_ref;

            AnchorPointList anchorPointList_result;

            try
            {
                if (anchorPointList_ref == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (dpiX_ref <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Reference image resolution X");
                }


                if (dpiY_ref <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Reference image resolution Y");
                }

                if (anchorPointList_cur == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (dpiX_cur <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Current image resolution X");
                }


                if (dpiY_cur <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Current image resolution Y");
                }



                // Only objects returned by Copy() on matched current points are added here; this
                // method adds to and removes from neither input list.
                anchorPointList_result = new AnchorPointList();


                // calc search rect relative to image resolution factor of comparision (current to reference)
                double factorX = dpiX_cur / dpiX_ref;
                // The factors map reference-image coordinates into current-image coordinates: with
                // a 300 dpi reference and a 600 dpi current image both are 2.0.
                double factorY = dpiY_cur / dpiY_ref;

                // take a bounding distance rectangle around reference image anchor point reference point
                double distanceMatching = 200.0;
                // The fixed search distance of 200 pixels is scaled by the average factor, so in
                // that example it becomes 400; Math.Round keeps it a whole number.
                distanceMatching = Math.Round(((distanceMatching * factorX) + (distanceMatching * factorY)) / 2.0);
                System.Drawing.Rectangle bbox;
                double x;
                double y;
                double width;
                double height;

                // Every reference point is compared with every current point, so the work grows
                // with the product of both counts.
                for (int i = 0; i < anchorPointList_ref.Count; i++)
                {
                    AnchorPoint anchorPoint_ref = anchorPointList_ref[i];
                    apType_ref = anchorPoint_ref.AnchorPointType;
                    var referencePoint = anchorPoint_ref.ReferencePoint;

                    // The reference point is scaled into current-image coordinates before the
                    // distance is subtracted, and the origin is clamped at 0 without shrinking the
                    // width or height; near the top or left edge the box therefore reaches farther
                    // on the far side, e.g. a scaled X of 200 with distance 400 accepts X from 0
                    // to 800, up to 600 past the point.
                    x = Math.Max(0, (referencePoint.X * factorX) - distanceMatching);
                    y = Math.Max(0, (referencePoint.Y * factorY) - distanceMatching);
                    // A side of 2 * distance + 1 makes the box span the point plus or minus the
                    // distance inclusively, because Rectangle.Contains treats the right and bottom
                    // edges as exclusive: X = c - 400 with width 801 accepts c - 400 through c +
                    // 400.
                    width = ((distanceMatching * 2.0) + 1);
                    width = Math.Round(width);
                    height = ((distanceMatching * 2.0) + 1);
                    height = Math.Round(height);

                    bbox = new System.Drawing.Rectangle(
                        (int)x,
                        (int)y,
                        (int)width,
                        (int)height);

                    //  only compare anchors of same type - also check per building search rectangle match
                    for (int j = 0; j < anchorPointList_cur.Count; j++)
                    {
                        AnchorPoint anchorPoint_cur = anchorPointList_cur[j];
                        var refPoint_cur = anchorPoint_cur.ReferencePoint;
                        AnchorPointDetection.AnchorPointType apType_cur = anchorPoint_cur.AnchorPointType;
                        // Points of different types are never matched, however close they are.
                        if (apType_ref == apType_cur)
                        {
                            // location match
                            if (bbox.Contains((int)(refPoint_cur.X), (int)(refPoint_cur.Y)))
                            {
                                anchorPointList_result.Add(anchorPoint_cur.Copy());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("FilterNonMatchingAnchorPoints(AnchorPointList, double, double, AnchorPointList, double, double)", "exception occurs\r\n" + ex.ToString());

                throw;
            }

            return anchorPointList_result;
        }


        /// <summary>
        /// Filters the anchor points for grid without black halos.
        /// </summary>
        /// <param name="anchorPointList">The anchor points.</param>
        /// <param name="image">The image.</param>
        /// <returns></returns>
        public static AnchorPointList FilterAnchorPointsOnBlackBackgroundWithWhiteText(AnchorPointList anchorPointList, Image image, double thresholdBlackPixelPercentage)
        {
            AnchorPointList anchorPointList_Result;

            try
            {
                if (anchorPointList == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (image == null)
                {
                    throw new CustomExceptions.ImageIsNullException();
                }

                // Points are removed from this copy, not from the argument list.
                anchorPointList_Result = anchorPointList.Copy();

                double count;

                for (int i = 0; i < anchorPointList_Result.Count; i++)
                {
                    // Only the area inside the point's SurroundingBBox is examined; the image part
                    // and its binary copy are disposed at the end of each iteration.
                    Int32Rect surroundingBbox = anchorPointList_Result[i].SurroundingBBox;

                    using (Image imagePart = (Image)image.CopyRect(surroundingBbox))
                    {
                        using (ImageBin imageBin = imagePart.CreateImageBinCopy())
                        {
                            // count is a double, so the ratio below is computed in floating point
                            // rather than by integer division; a zero-sized copy gives 0 / 0 =
                            // NaN, the comparison is false and the point is kept.
                            count = imageBin.Width * imageBin.Height;

                            // A point is dropped when its box is more than
                            // thresholdBlackPixelPercentage percent black; e.g. 600 black pixels
                            // in a 40 x 40 box give 37.5 percent, which is removed for a threshold
                            // of 30.
                            if (((imageBin.BlackPixelCount / count) * 100.0) > thresholdBlackPixelPercentage)
                            {
                                anchorPointList_Result.RemoveAt(i);

                                // Decrementing i after RemoveAt makes the loop re-examine the
                                // index the next point has shifted into, so no point is skipped.
                                i--;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("FilterAnchorPointsOnBlackBackgroundWithWhiteText(AnchorPointList, Image, double)", "exception occurs\r\n" + ex.ToString());

                throw;
            }

            return anchorPointList_Result;
        }

        /// <summary>
        /// Suggests the good anchor points.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list.</param>
        /// <param name="imageWidth">Width of the image.</param>
        /// <param name="imageHeight">Height of the image.</param>
        /// <param name="dpiX">The DPI x.</param>
        /// <param name="dpiY">The DPI y.</param>
        /// <returns></returns>
        public static AnchorPointList SuggestGoodAnchorPoints(AnchorPointList anchorPointList, int imageWidth, int imageHeight, int dpiX, int dpiY)
        {
            AnchorPointList anchorPointList_Result;


            try
            {
                if (anchorPointList == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (imageWidth <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image width");
                }

                if (imageHeight <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image height");
                }

                if (dpiX <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution X");
                }

                if (dpiY <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution Y");
                }



                anchorPointList_Result = anchorPointList.Copy(); // deep copy of list

                // An empty input returns the empty copy at once, before any scale factors or
                // combinations are computed.
                if (anchorPointList.Count == 0)
                {
                    return anchorPointList_Result;
                }

                double factorX;
                double factorY;
                // Here the reference resolution is fixed at 300 dpi instead of coming from
                // detection parameters; the combination step called below uses the same fixed
                // value.
                double refResolutionX = 300;
                double refResolutionY = 300;

                factorX = (dpiX / (double)refResolutionX);
                factorY = (dpiY / (double)refResolutionY);


                AnchorPoint anchorPoint;

                double offsetX = 0.2; // 20% margin to the left and right image edge
                double offsetY = 0.2; // 20% margin to the top and bottom image edge

                // For a 2480 x 3508 image the inner region starts at (496, 702) and measures 1488
                // x 2105, i.e. the middle 60 percent in each direction.
                int leftX = (int)Math.Round(imageWidth * offsetX);
                int topY = (int)Math.Round(imageHeight * offsetY);

                int width = (int)Math.Round(imageWidth * (1 - (offsetX * 2.0)));

                int height = (int)Math.Round(imageHeight * (1 - (offsetY * 2.0)));


                // define the inner region of the image,
                // anchor points in this region are no good anchor points
                Int32Rect allowedRect = new Int32Rect(
                    leftX,
                    topY,
                    width,
                    height
                    );

                // keep only anchor points outside the inner region
                AnchorPointList allowedAnchorPointList = new AnchorPointList();

                for (int i = 0; i < anchorPointList_Result.Count; i++)
                {
                    anchorPoint = anchorPointList_Result[i];
                    // A point is kept only when its SurroundingBBox does not intersect the inner
                    // region as GeometryAndMath.IntersectsWith decides; a box reaching into the
                    // middle at all is excluded.
                    if (!GeometryAndMath.IntersectsWith(anchorPoint.SurroundingBBox, allowedRect))
                    {
                        allowedAnchorPointList.Add(anchorPoint);
                    }
                }

                // Uses the same averaged, rounded THRESHOLD_OFFSET distance as the partner filter
                // in FindRelevantAnchorPoints, but scaled against the fixed 300 dpi.
                double distanceHavePartner = (int)Math.Round(((Parameters.THRESHOLD_OFFSET * factorX) + (Parameters.THRESHOLD_OFFSET * factorY)) / 2.0);

                //remove all non-partner anchorpoints
                for (int i = 0; i < allowedAnchorPointList.Count; i++)
                {
                    anchorPoint = allowedAnchorPointList[i];

                    // The partner test runs against the list as it shrinks, so each point is
                    // judged by the points still present when its turn comes; i-- after RemoveAt
                    // keeps the loop from skipping the shifted element.
                    if (!HasPartnerAnchorPoints(allowedAnchorPointList, anchorPoint, distanceHavePartner))
                    {
                        allowedAnchorPointList.RemoveAt(i);
                        i--;
                    }
                }

                // The tolerance sets the area cut-off below: combinations under 70 percent of the
                // baseline area are removed.
                double tolerance = 0.3; // 30% tolerance
                #region new algorithm
                // The combination search receives the integer resolutions and recomputes its own
                // scale factors from them.
                AnchorPointCombinationList combinationList = CreateCombinationsAnchorPoints(allowedAnchorPointList, dpiX, dpiY);
                // The image area is only a starting value; it is replaced by the first
                // combination's bounding area whenever the list has an entry, and is never read
                // otherwise.
                double totalArea = imageWidth * (double)imageHeight;

                //when area comparison shows a significant change in size, we weed out smaller combinations
                for (int i = 0; i < combinationList.Count; i++)
                {
                    AnchorPointList igloo = combinationList[i];
                    // The first combination's bounding rectangle sets the baseline and is always
                    // kept; each later one is compared with that baseline, not with its neighbour.
                    // E.g. a 1000 x 800 baseline gives 800000, and a 700 x 700 combination has
                    // ratio 0.6125 < 0.7 and is removed.
                    if (i == 0)
                    {
                        var boundary = GeometryAndMath.GetRect(igloo);
                        totalArea = boundary.Width * (double)boundary.Height;
                    }
                    else
                    {
                        var boundary = GeometryAndMath.GetRect(igloo);
                        double tempArea = boundary.Width * boundary.Height;

                        double areaRatio = tempArea / totalArea;

                        if (areaRatio < (1.0 - tolerance))
                        {
                            // RemoveAt followed by i-- re-examines the combination that moved into
                            // this index.
                            combinationList.RemoveAt(i);
                            i--;
                        }
                    }

                }

                //activate the anchor points of the remaining combinations
                for (int j = 0; j < combinationList.Count; j++)
                {
                    // Activation runs over every remaining combination, so a point shared by
                    // several combinations is simply set active again.
                    AnchorPointList igloo = combinationList[j];
                    for (int i = 0; i < igloo.Count; i++)
                    {
                        anchorPoint = igloo[i];
                        // Points are looked up in the result list by Name, so activation depends
                        // on names matching between combinations and the result; a null lookup is
                        // skipped. IsActive is only ever set to true here, so points outside every
                        // remaining combination keep whatever value they had.
                        AnchorPoint tempPoint = anchorPointList_Result[anchorPoint.Name];

                        if (tempPoint != null)
                            tempPoint.IsActive = true;
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                safeTrace("SuggestGoodAnchorPoints(AnchorPointList, int, int, int, int)", "exception occurs\r\n" + ex.ToString());

                throw;
            }

            return anchorPointList_Result;
        }

        /// <summary>
        /// Creates the combinations anchor points.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list.</param>
        /// <param name="dpiX">The DPI x.</param>
        /// <param name="dpiY">The DPI y.</param>
        /// <returns></returns>
        public static AnchorPointCombinationList CreateCombinationsAnchorPoints(AnchorPointList anchorPointList, double dpiX, double dpiY)
        {
            // Starts as an empty list, but every path either replaces it with the search result or
            // throws, so this empty value itself is never returned.
            AnchorPointCombinationList anchorPointCombinationList = new AnchorPointCombinationList();

            try
            {
                if (anchorPointList == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }


                if (dpiX <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution X");
                }


                if (dpiY <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution Y");
                }


                double factorX;
                double factorY;
                double refResolutionX = 300;
                double refResolutionY = 300;

                // Distances are stated for 300 dpi: at 150 dpi both factors are 0.5 and each
                // distance constant is halved before rounding.
                factorX = ((double)dpiX / (double)refResolutionX);
                factorY = ((double)dpiY / (double)refResolutionY);


                double distanceFilterMinRelevantAnchorPointDistance;
                double distanceHavePartner;
                #region DEFINE - NewNamingConventions

                // ---> initial image resolution setting at 300 dpi
                distanceFilterMinRelevantAnchorPointDistance = (int)Math.Round(((Parameters.MIN_DIST_COMBINATION * factorX) + (Parameters.MIN_DIST_COMBINATION * factorY)) / 2.0);
                // MIN_DIST_COMBINATION and THRESHOLD_OFFSET are scaled as in the other methods,
                // averaging the X and Y factors and rounding to a whole number.
                distanceHavePartner = (int)Math.Round(((Parameters.THRESHOLD_OFFSET * factorX) + (Parameters.THRESHOLD_OFFSET * factorY)) / 2.0);

                #endregion


                // This overload passes no partner-filter flag; the overload below forwards
                // filterMissingPartnerAnchorPoints to the search instead.
                anchorPointCombinationList =
                    SearchConnectedAnchorPointReferences(anchorPointList, distanceFilterMinRelevantAnchorPointDistance, distanceHavePartner);
            }
            catch (Exception ex)
            {
                safeTrace("CreateCombinationsAnchorPoints(AnchorPointList, double, double)", "exception occurs\r\n" + ex.ToString());

                throw;
            }


            return anchorPointCombinationList;
        }

        /// <summary>
        /// Creates the combinations anchor points.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list.</param>
        /// <param name="dpiX">The DPI x.</param>
        /// <param name="dpiY">The DPI y.</param>
        /// <returns></returns>
        public static AnchorPointCombinationList CreateCombinationsAnchorPoints(AnchorPointList anchorPointList, double dpiX, double dpiY, bool filterMissingPartnerAnchorPoints)
        {
            AnchorPointCombinationList anchorPointCombinationList;

            try
            {
                if (anchorPointList == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (dpiX <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution X");
                }

                if (dpiY <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution Y");
                }

                double factorX;
                double factorY;
                double refResolutionX = 300;
                double refResolutionY = 300;

                factorX = ((double)dpiX / (double)refResolutionX);
                factorY = ((double)dpiY / (double)refResolutionY);


                double distanceFilterMinRelevantAnchorPointDistance;
                double distanceHavePartner;
                #region DEFINE - NewNamingConventions

                // ---> initial image resolution setting at 300 dpi
                distanceFilterMinRelevantAnchorPointDistance = (int)Math.Round(((Parameters.MIN_DIST_COMBINATION * factorX) + (Parameters.MIN_DIST_COMBINATION * factorY)) / 2.0);
                distanceHavePartner = (int)Math.Round(((Parameters.THRESHOLD_OFFSET * factorX) + (Parameters.THRESHOLD_OFFSET * factorY)) / 2.0);

                #endregion

                // Same scaling as the overload above; only the flag is forwarded to the search in
                // addition.
                anchorPointCombinationList =
                    SearchConnectedAnchorPointReferences(anchorPointList, distanceFilterMinRelevantAnchorPointDistance, distanceHavePartner, filterMissingPartnerAnchorPoints);

            }
            catch (Exception ex)
            {
                safeTrace("CreateCombinationsAnchorPoints(AnchorPointList, double, double, bool)", "exception occurs\r\n" + ex.ToString());

                throw;
            }

            return anchorPointCombinationList;
        }

        /// <summary>
        /// Creates the combinations anchor points.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list.</param>
        /// <param name="dpiX">The DPI x.</param>
        /// <param name="dpiY">The DPI y.</param>
        /// <returns></returns>
        public static AnchorPointCombinationList CreateCombinationsAnchorPoints(AnchorPointList anchorPointList, double dpiX, double dpiY, bool filterMissingPartnerAnchorPoints, AnchorPointList sortedListTopToBottom, AnchorPointList sortedListLeftToRight, AnchorPointList sortedListRightToLeft, AnchorPointList sortedListBottomToTop, int startIdxTop, int endIdxTop, int startIdxLeft, int endIdxLeft, int startIdxRight, int endIdxRight, int startIdxBottom, int endIdxBottom, ref AnchorPointCombinationList resultList)
        {




            try
            {
                if (anchorPointList == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (dpiX <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution X");
                }

                if (dpiY <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution Y");
                }

                #region sortedList parameters

                // The four sorted lists are checked for null before their indices, because each
                // index check reads Count of its list.
                if (sortedListTopToBottom == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (sortedListLeftToRight == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (sortedListRightToLeft == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                if (sortedListBottomToTop == null)
                {
                    throw new CustomExceptions.AnchorPointListIsNullException();
                }

                // Each start and end index must lie in [0, Count) of its own sorted list, so an
                // empty sorted list always fails here; start is not required to be less than or
                // equal to end.
                if (startIdxTop < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("startIdxTop");
                }

                if (startIdxTop >= (sortedListTopToBottom).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("startIdxTop", (sortedListTopToBottom).Count.ToString());
                }

                if (endIdxTop < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("endIdxTop");
                }

                if (endIdxTop >= (sortedListTopToBottom).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("endIdxTop", (sortedListTopToBottom).Count.ToString());
                }

                if (startIdxLeft < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("startIdxLeft");
                }

                if (startIdxLeft >= (sortedListLeftToRight).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("startIdxLeft", (sortedListLeftToRight).Count.ToString());
                }

                if (endIdxLeft < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("endIdxLeft");
                }

                if (endIdxLeft >= (sortedListLeftToRight).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("endIdxLeft", (sortedListLeftToRight).Count.ToString());
                }

                if (startIdxRight < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("startIdxRight");
                }

                if (startIdxRight >= (sortedListRightToLeft).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("startIdxRight", (sortedListRightToLeft).Count.ToString());
                }

                if (endIdxRight < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("endIdxRight");
                }

                if (endIdxRight >= (sortedListRightToLeft).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("endIdxRight", (sortedListRightToLeft).Count.ToString());
                }

                if (startIdxBottom < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("startIdxBottom");
                }

                if (startIdxBottom >= (sortedListBottomToTop).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("startIdxBottom", (sortedListBottomToTop).Count.ToString());
                }

                if (endIdxBottom < 0)
                {
                    throw new CustomExceptions.NumberValueIsNegativeException("endIdxBottom");
                }

                if (endIdxBottom >= (sortedListBottomToTop).Count)
                {
                    throw new CustomExceptions.NumberValueIsHigherThanThresholdException("endIdxBottom", (sortedListBottomToTop).Count.ToString());
                }

                #endregion


                // resultList is checked only after all index checks, so an invalid index is
                // reported ahead of a missing result list.
                if (resultList == null)
                {
                    throw new CustomExceptions.AnchorPointCombinationListIsNullException();
                }

                double factorX;
                double factorY;
                double refResolutionX = 300;
                double refResolutionY = 300;

                factorX = ((double)dpiX / (double)refResolutionX);
                factorY = ((double)dpiY / (double)refResolutionY);


                double distanceFilterMinRelevantAnchorPointDistance;
                double distanceHavePartner;
                #region DEFINE - NewNamingConventions

                // ---> initial image resolution setting at 300 dpi
                distanceFilterMinRelevantAnchorPointDistance = (int)Math.Round(((Parameters.MIN_DIST_COMBINATION * factorX) + (Parameters.MIN_DIST_COMBINATION * factorY)) / 2.0);
                distanceHavePartner = (int)Math.Round(((Parameters.THRESHOLD_OFFSET * factorX) + (Parameters.THRESHOLD_OFFSET * factorY)) / 2.0);

                #endregion

                // The search writes its output through resultList by reference; any value it
                // returns is not used, and the list left in resultList is returned below.
                SearchConnectedAnchorPointReferences(anchorPointList, distanceFilterMinRelevantAnchorPointDistance, distanceHavePartner, filterMissingPartnerAnchorPoints,
                    sortedListTopToBottom, sortedListLeftToRight, sortedListRightToLeft, sortedListBottomToTop,
                    startIdxTop, endIdxTop, startIdxLeft, endIdxLeft, startIdxRight, endIdxRight, startIdxBottom, endIdxBottom,
                    ref resultList);

            }
            catch (Exception ex)
            {
                safeTrace("CreateCombinationsAnchorPoints(AnchorPointList, double, double,bool,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,int, int, int, int, int, int, int, int,ref AnchorPointCombinationList)", "exception occurs\r\n" + ex.ToString());

                throw;
            }

            // The list the caller passed by ref, or the one the search put in its place, is both
            // left in the ref argument and returned.
            return resultList;

        }


        /// <summary>
        /// Determines the parameters anchor points.
        /// </summary>
        /// <param name="anchorPointCombinationList_reference">The anchor point combination list_reference.</param>
        /// <param name="anchorPointCombinationList_compare">The anchor point combination list_compare.</param>
        /// <param name="dpiX_reference">The DPI x_reference.</param>
        /// <param name="dpiY_reference">The DPI y_reference.</param>
        /// <param name="dpiX_compare">The DPI x_compare.</param>
        /// <param name="dpiY_compare">The DPI y_compare.</param>
        /// <returns></returns>
        public static ScalingOffsetParameters DetermineParametersAnchorPoints(AnchorPointCombinationList anchorPointCombinationList_reference, AnchorPointCombinationList anchorPointCombinationList_compare, double dpiX_reference, double dpiY_reference, double dpiX_compare, double dpiY_compare)
        {
            ScalingOffsetParameters soParams;

            try
            {
                if (anchorPointCombinationList_reference == null)
                {
                    throw new CustomExceptions.AnchorPointCombinationListIsNullException();
                }

                if (anchorPointCombinationList_compare == null)
                {
                    throw new CustomExceptions.AnchorPointCombinationListIsNullException();
                }


                if (dpiX_reference <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Reference image resolution X");
                }


                if (dpiY_reference <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Reference image resolution Y");
                }

                if (dpiX_compare <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Compare image resolution X");
                }


                if (dpiY_compare <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Compare image resolution Y");
                }



                double scx, scy, offx, offy;

                int compareIdx, referenceIdx;
                int[] indices;

                // A default ScalingOffsetParameters is returned when either list is empty or no
                // matching pair is found, whereas null is returned when the matcher gives no index
                // array or a bounding rectangle is empty, so callers must handle both outcomes.
                soParams = new ScalingOffsetParameters();

                if ((anchorPointCombinationList_reference.Count > 0) && (anchorPointCombinationList_compare.Count > 0))
                {
                    // The scale factors convert compare-image pixels into reference-image pixels:
                    // a 300 dpi reference and a 600 dpi compare image give 0.5.
                    scx = (double)dpiX_reference / (double)dpiX_compare;
                    scy = (double)dpiY_reference / (double)dpiY_compare;

                    indices = FindBiggestMatchingTriangleOrBox(anchorPointCombinationList_reference, anchorPointCombinationList_compare, scx, scy);

                    if (indices == null)
                    {
                        return null;
                    }

                    // indices[0] indexes the reference list and indices[1] the compare list; -1 in
                    // either leaves the default result in place.
                    referenceIdx = indices[0];
                    compareIdx = indices[1];


                    if ((referenceIdx != -1) && (compareIdx != -1))
                    {
                        Int32Rect rect_reference, rect_compare;

                        rect_reference = GeometryAndMath.GetRect(anchorPointCombinationList_reference[referenceIdx]);
                        if (rect_reference == Int32Rect.Empty)
                        {
                            return null;
                        }

                        rect_compare = GeometryAndMath.GetRect(anchorPointCombinationList_compare[compareIdx]);
                        if (rect_compare == Int32Rect.Empty)
                        {
                            return null;
                        }

                        // scale of the compared rectangle relative to the reference rectangle
                        double scaledWidth = (rect_compare.Width * scx) / rect_reference.Width;
                        // scaledWidth and scaledHeight relate the bounding rectangles after the
                        // compare rectangle is brought to reference resolution; with a reference
                        // width of 1000 and a compare width of 2200 at scx 0.5, scaledWidth is
                        // 1100 / 1000 = 1.1.
                        double scaledHeight = (rect_compare.Height * scy) / rect_reference.Height;

                        // offset of the compared rectangle to the reference rectangle
                        offx = (rect_compare.X * scx) / scaledWidth - rect_reference.X;
                        // The offset maps the compare origin to reference resolution, divides out
                        // the size ratio and subtracts the reference origin: a compare X of 420
                        // and a reference X of 100 give 420 * 0.5 / 1.1 - 100, about 90.9;
                        // rectangles that match exactly give 0.
                        offy = (rect_compare.Y * scy) / scaledHeight - rect_reference.Y;

                        // Holds both the resolution ratios and the measured size ratios, in that
                        // order, followed by the offsets.
                        soParams = new ScalingOffsetParameters(scx, scy, scaledWidth, scaledHeight, offx, offy);
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("DetermineParametersAnchorPoints(AnchorPointCombinationList, AnchorPointCombinationList, double, double, double, double)", "exception occurs\r\n" + ex.ToString());

                throw;
            }

            return soParams;
        }
        #endregion
    }
}
