/*
 * Aligns a scanned page with its design by matching anchor points, and evaluates checkbox group
 * zones on image snippets. DetectAnchorPointImageOrientationParameters deserializes the anchor
 * configuration and detects anchors in the scanned image. It pairs them one-to-one through
 * Get1to1MatchingAnchorPoints, then feeds edge-sorted pairs into AnchorPoints to derive offsets
 * and scale factors, and falls back to default parameters whenever too little matches. Matching
 * first tries an identity placement, then a greedy search and finally an exhaustive search; each
 * guesses rotation, scale and offset from anchor pairs and confirms them with predicted search
 * areas. EvaluateGroupZone rebuilds a group zone and a snippet image, runs the OMR rules and
 * returns a serialized CheckBoxGroup, and both public methods dispose the images they build and
 * trace every exception before rethrowing it.
 */
using System;
using System.Collections.Generic;
using BRAROZO.ALRITO.CAT.FreeText;
using BRAROZO.ALRITO.Design2.OMR;
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using static BRAROZO.ALRITO.LineDetection.AnchorPointDetection;
using BRAROZO.ALRITO.PEXResults;
using System.Windows;
using System.Windows.Media;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;

namespace BRAROZO.ALRITO.Design2.Analyze
{
    /// <summary>
    /// All members are static; the class keeps no instance state, only the two matching thresholds
    /// read by every call.
    /// </summary>
    public class Analyze_Helper
    {
        /// <summary>
        /// Writes a message to System.Diagnostics.Trace, prefixed with the class path and the
        /// signature of the failing method. Every catch block below calls it before rethrowing, so
        /// failures still show in the trace output when a caller swallows the exception.
        /// </summary>
        private static void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.Design2.Analyze::Analyze_Helper: " + source + ": " + message + System.Environment.NewLine);
        }

        public static readonly string RegionTemplateCustomNode_GroupZone = "GroupZone";
        public static readonly string PageTypeCustomNode_AnchorPointConfigurationInCID = "AnchorPointConfigurationInCID";
        public static readonly string PageTypeCustomNode_UseAnchorPoints = "UseAnchorPoints";

        #region Detect anchor point positions

        /// <summary>
        /// Minimum share of configured anchors that must be matched, in percent.
        /// Get1to1MatchingAnchorPoints accepts its first pass at 40 or more, while the two search
        /// functions require strictly more. So 4 matches out of 10 pass the first pass but not a
        /// search function, and both paths also demand at least three matches.
        /// </summary>
        static double ThresholdMatchingAnchorsInPercent = 40;
        /// <summary>
        /// Largest rotation, in degrees, that the search functions accept between a configured
        /// anchor pair and a candidate scan pair, after the angle has been folded into -180..180.
        /// </summary>
        static double ThresholdRotationAngle = 0.5;

        /// <summary>
        /// Computes the offset and scale factors that map the design onto a scanned page and
        /// returns them through the four ref arguments. When it does not throw it always returns
        /// true, so a missing or weak match shows only as default values plus a trace message. Any
        /// exception resets the outputs to defaults before it propagates. The freetext buffer may
        /// be null.
        /// </summary>
        public static bool DetectAnchorPointImageOrientationParameters(
            byte[] anchorPointConfigurationBuffer, double designResolutionX,
            double designResolutionY,
            byte[] imageBuffer, int imageWidth, int imageHeight, double imageResolutionX, double imageResolutionY,
            byte[] freetextBuffer, int pageIndex,
            ref double offsetX, ref double offsetY, ref double scaleFactorX, ref double scaleFactorY)
        {
            // default values
            ScalingOffsetParameters parameters;
            // The outputs are first set to the values of the parameterless
            // ScalingOffsetParameters, so every early return and the exception path leave the
            // caller with the same defaults.
            parameters = new ScalingOffsetParameters();
            offsetX = parameters.Offset_x;
            offsetY = parameters.Offset_y;
            scaleFactorX = parameters.ScalingFactor_x;
            scaleFactorY = parameters.ScalingFactor_y;
            // Declared outside the try so that the finally block can dispose the reconstructed
            // image on every exit, including the early returns.
            Image image = null;
            try
            {
                // Both design resolutions must be positive because they feed the dpi factors
                // below. Zero or negative values throw and reach the catch block, which resets the
                // defaults and rethrows.
                if (designResolutionX <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Design resolution X");
                }
                if (designResolutionY <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Design resolution Y");
                }

                // A null buffer throws inside ReconstructAnchorPointConfiguration, so the null
                // test here only covers a deserializer that yields nothing.
                AnchorPointConfigurationInCID anchorPointConfiguration = ReconstructAnchorPointConfiguration(anchorPointConfigurationBuffer);
                if (anchorPointConfiguration == null)
                {
                    throw new AnchorPointConfigurationIsNullException();
                }
                BRAROZO.ALRITO.LineDetection.AnchorPointList anchorPointListConfig = anchorPointConfiguration.AnchorPointList;
                // Only anchors flagged active take part. The approved list keeps their configured
                // order, and that order defines the slot index of the matching result used further
                // down.
                BRAROZO.ALRITO.LineDetection.AnchorPointList anchorPointListConfig_Approved = new BRAROZO.ALRITO.LineDetection.AnchorPointList();
                foreach (BRAROZO.ALRITO.LineDetection.AnchorPoint ap in anchorPointListConfig)
                {
                    if (ap.IsActive == true)
                    {
                        anchorPointListConfig_Approved.Add(ap);
                    }
                }
                AnchorPointDetectionParameters anchorPointDetectionParameter = anchorPointConfiguration.AnchorPointDetectionParameters;
                // ReconstructImage rejects a null buffer and a non-positive size or resolution, so
                // the later divisions by imageResolutionX and imageResolutionY never see zero.
                image = ReconstructImage(imageBuffer, imageWidth, imageHeight, imageResolutionX, imageResolutionY);
                if (image == null)
                {
                    throw new ImageIsNullException();
                }
                FreeText freetext = null;
                // Free text is optional; without a buffer CreateAnchorPoints receives null.
                if (freetextBuffer != null)
                {
                    freetext = ReconstructFreetext(freetextBuffer);
                }
                AnchorPointClassification_Helper anchorPointClassification_Helper = new AnchorPointClassification_Helper();
                // Detects anchors in the scanned image at its own resolution. These keep scan
                // coordinates: they are normed to design resolution only inside the matching, and
                // they are looked up again by ID when the edge lists are built.
                BRAROZO.ALRITO.LineDetection.AnchorPointList anchorPointListScan = anchorPointClassification_Helper.CreateAnchorPoints(image,
                    true, imageResolutionX, imageResolutionY, freetext, pageIndex);
                // With no active configured anchor or no detected anchor there is nothing to pair,
                // so the defaults are reported as success rather than as an error.
                if (anchorPointListConfig_Approved.Count == 0 ||
                    anchorPointListScan.Count == 0)
                {
                    parameters = new ScalingOffsetParameters();
                    offsetX = parameters.Offset_x;
                    offsetY = parameters.Offset_y;
                    scaleFactorX = parameters.ScalingFactor_x;
                    scaleFactorY = parameters.ScalingFactor_y;

                    safeTrace("DetectAnchorPointImageOrientationParameters(byte[], double, double,byte[], int, int, double, double,byte[], int,ref double, ref double, ref double, ref double)", "!!!No orientation parameters detected. Default parameters are set!!!");
                    return true;
                }

                // create PageAnchorPoints of config model:
                double dpiFactorX = designResolutionX / imageResolutionX;  // e.g. 300 / 100 = 3.0
                // Expresses the scan size in design pixels so that both PageAnchorPoints describe
                // the same physical page; rounding keeps whole pixels.
                int imageWidth_inDpi = (int)Math.Round(imageWidth * dpiFactorX); // e.g. 2362 * 3.0 = 7086
                double dpiFactorY = designResolutionY / imageResolutionY;  // e.g. 300 / 100 = 3.0
                int imageHeight_inDpi = (int)Math.Round(imageHeight * dpiFactorY); // e.g. 1064 * 3.0 = 3192

                // pap_config holds the configured anchors at design resolution and pap_scan the
                // detected anchors at scan resolution. Get1to1MatchingAnchorPoints derives its dpi
                // factor from the two resolution pairs, so swapping the arguments would invert the
                // norming.
                PageAnchorPoints pap_config = new PageAnchorPoints();
                pap_config.AnchorPointList = anchorPointListConfig_Approved;
                pap_config.ImageWidth = imageWidth_inDpi;
                pap_config.ImageHeight = imageHeight_inDpi;
                pap_config.XResolution = designResolutionX;
                pap_config.YResolution = designResolutionY;

                PageAnchorPoints pap_scan = new PageAnchorPoints();
                pap_scan.AnchorPointList = anchorPointListScan;
                pap_scan.ImageWidth = imageWidth;
                pap_scan.ImageHeight = imageHeight;
                pap_scan.XResolution = imageResolutionX;
                pap_scan.YResolution = imageResolutionY;

                // create pairs:
                int numberOfMatches = 0;
                int numberOfAllAnchorPoints = 0;
                // Returns one slot per approved configured anchor, in the same order, holding
                // either the matched scan anchor normed to design resolution or null. An empty
                // list means that no strategy found an acceptable match.
                BRAROZO.ALRITO.LineDetection.AnchorPointList anchorPointList2 = Get1to1MatchingAnchorPoints(pap_config,
                    pap_scan, ref numberOfMatches, ref numberOfAllAnchorPoints);
                // A null or empty pairing falls back to defaults exactly like the empty-input case
                // above.
                if (anchorPointList2 == null ||
                    anchorPointList2.Count == 0)
                {
                    parameters = new ScalingOffsetParameters();
                    offsetX = parameters.Offset_x;
                    offsetY = parameters.Offset_y;
                    scaleFactorX = parameters.ScalingFactor_x;
                    scaleFactorY = parameters.ScalingFactor_y;

                    safeTrace("DetectAnchorPointImageOrientationParameters(byte[], double, double,byte[], int, int, double, double,byte[], int,ref double, ref double, ref double, ref double)", "!!!No orientation parameters detected. Default parameters are set!!!");
                    return true;
                }

                // sort matched anchor points by their position at each page edge
                AnchorPointCombinationList apc_m = new AnchorPointCombinationList();
                // apc_i collects combinations built from configured anchors and apc_m those built
                // from matched scan anchors. Both are filled through ref by
                // AnchorPoints.CreateCombinationsAnchorPoints.
                AnchorPointCombinationList apc_i = new AnchorPointCombinationList();

                // Each edge gets two parallel lists: apl2_* holds configured anchors and apl1_*
                // the scan anchors paired with them. Both are always inserted at the same index,
                // so position j in one list pairs with position j in the other and both lists have
                // the same count.
                AnchorPointList apl1_EdgeBottom = new AnchorPointList();
                AnchorPointList apl2_EdgeBottom = new AnchorPointList();

                AnchorPointList apl1_EdgeLeft = new AnchorPointList();
                AnchorPointList apl2_EdgeLeft = new AnchorPointList();

                AnchorPointList apl1_EdgeRight = new AnchorPointList();
                AnchorPointList apl2_EdgeRight = new AnchorPointList();

                AnchorPointList apl1_EdgeTop = new AnchorPointList();
                AnchorPointList apl2_EdgeTop = new AnchorPointList();

                // insertion sort:
                // bottom:
                for (int i = 0; i < anchorPointListConfig_Approved.Count; i++)
                {
                    // Index i is valid in anchorPointList2 because it has exactly one slot per
                    // approved anchor. Null slots are skipped, and a match is kept only if a
                    // detected anchor with the same ID exists. The copy of that detected anchor
                    // carries scan-resolution coordinates, not the normed ones.
                    AnchorPoint ap2 = anchorPointListConfig_Approved[i];
                    AnchorPoint ap1 = anchorPointList2[i];
                    if (ap1 != null)
                    {
                        int id = ap1.ID;
                        AnchorPoint apToAdd = null;
                        for (int j = 0; j < anchorPointListScan.Count; j++)
                        {
                            int idList1 = anchorPointListScan[j].ID;
                            if (id == idList1)
                            {
                                apToAdd = anchorPointListScan[j].Copy();
                                break;
                            }
                        }
                        if (apToAdd != null)
                        {
                            // The bottom order is ascending by the configured box's top Y: an item
                            // goes before the first entry with a larger Y, and ties go after the
                            // existing entries. Example: Y values arriving as 50, 20, 80 end up as
                            // 20, 50, 80.
                            double y = ap2.SurroundingBBox.Y;
                            bool itemInserted = false;
                            for (int j = 0; j < apl2_EdgeBottom.Count; j++)
                            {
                                AnchorPoint apListItem1 = apl2_EdgeBottom[j];
                                double apListItemY1 = apListItem1.SurroundingBBox.Y;
                                if (y < apListItemY1)
                                {
                                    apl2_EdgeBottom.Insert(j, ap2);
                                    apl1_EdgeBottom.Insert(j, apToAdd);
                                    itemInserted = true;
                                    break;
                                }
                            }
                            if (!itemInserted)
                            {
                                apl2_EdgeBottom.Add(ap2);
                                apl1_EdgeBottom.Add(apToAdd);
                            }
                        }
                    }
                }

                // left:
                for (int i = 0; i < anchorPointListConfig_Approved.Count; i++)
                {
                    AnchorPoint ap2 = anchorPointListConfig_Approved[i];
                    AnchorPoint ap1 = anchorPointList2[i];
                    if (ap1 != null)
                    {
                        int id = ap1.ID;
                        AnchorPoint apToAdd = null;
                        for (int j = 0; j < anchorPointListScan.Count; j++)
                        {
                            int idList1 = anchorPointListScan[j].ID;
                            if (id == idList1)
                            {
                                apToAdd = anchorPointListScan[j].Copy();
                                break;
                            }
                        }
                        if (apToAdd != null)
                        {
                            // The left order is ascending by the configured box's left X, with the
                            // same strict comparison, so equal X values keep their arrival order.
                            double x = ap2.SurroundingBBox.X;
                            bool itemInserted = false;
                            for (int j = 0; j < apl2_EdgeLeft.Count; j++)
                            {
                                AnchorPoint apListItem1 = apl2_EdgeLeft[j];
                                double apListItemX1 = apListItem1.SurroundingBBox.X;
                                if (x < apListItemX1)
                                {
                                    apl2_EdgeLeft.Insert(j, ap2);
                                    apl1_EdgeLeft.Insert(j, apToAdd);
                                    itemInserted = true;
                                    break;
                                }
                            }
                            if (!itemInserted)
                            {
                                apl2_EdgeLeft.Add(ap2);
                                apl1_EdgeLeft.Add(apToAdd);
                            }
                        }
                    }
                }

                // right:
                for (int i = 0; i < anchorPointListConfig_Approved.Count; i++)
                {
                    AnchorPoint ap2 = anchorPointListConfig_Approved[i];
                    AnchorPoint ap1 = anchorPointList2[i];
                    if (ap1 != null)
                    {
                        int id = ap1.ID;
                        AnchorPoint apToAdd = null;
                        for (int j = 0; j < anchorPointListScan.Count; j++)
                        {
                            int idList1 = anchorPointListScan[j].ID;
                            if (id == idList1)
                            {
                                apToAdd = anchorPointListScan[j].Copy();
                                break;
                            }
                        }
                        if (apToAdd != null)
                        {
                            // The right order is descending by the box's right-most pixel column X
                            // + Width - 1. Example: a box at X 10 with width 5 (column 14) and one
                            // at X 30 with width 2 (column 31) end up as 31 first, then 14.
                            double xPlusOne2 = ap2.SurroundingBBox.X + ap2.SurroundingBBox.Width - 1;
                            bool itemInserted = false;
                            for (int j = 0; j < apl2_EdgeRight.Count; j++)
                            {
                                AnchorPoint apListItem2 = apl2_EdgeRight[j];
                                double xPlusOne1 = apListItem2.SurroundingBBox.X + apListItem2.SurroundingBBox.Width - 1;
                                if (xPlusOne2 > xPlusOne1)
                                {
                                    apl2_EdgeRight.Insert(j, ap2);
                                    apl1_EdgeRight.Insert(j, apToAdd);
                                    itemInserted = true;
                                    break;
                                }
                            }
                            if (!itemInserted)
                            {
                                apl2_EdgeRight.Add(ap2);
                                apl1_EdgeRight.Add(apToAdd);
                            }
                        }
                    }
                }

                // top:
                for (int i = 0; i < anchorPointListConfig_Approved.Count; i++)
                {
                    AnchorPoint ap2 = anchorPointListConfig_Approved[i];
                    AnchorPoint ap1 = anchorPointList2[i];
                    if (ap1 != null)
                    {
                        int id = ap1.ID;
                        AnchorPoint apToAdd = null;
                        for (int j = 0; j < anchorPointListScan.Count; j++)
                        {
                            int idList1 = anchorPointListScan[j].ID;
                            if (id == idList1)
                            {
                                apToAdd = anchorPointListScan[j].Copy();
                                break;
                            }
                        }
                        if (apToAdd != null)
                        {
                            // The top order is descending by the bottom-most pixel row Y + Height
                            // - 1, mirroring the right-edge ordering on the vertical axis.
                            double yPlusOne2 = ap2.SurroundingBBox.Y + ap2.SurroundingBBox.Height - 1;
                            bool itemInserted = false;
                            for (int j = 0; j < apl2_EdgeTop.Count; j++)
                            {
                                AnchorPoint apListItem2 = apl2_EdgeTop[j];
                                double yPlusOne1 = apListItem2.SurroundingBBox.Y + apListItem2.SurroundingBBox.Height - 1;
                                if (yPlusOne2 > yPlusOne1)
                                {
                                    apl2_EdgeTop.Insert(j, ap2);
                                    apl1_EdgeTop.Insert(j, apToAdd);
                                    itemInserted = true;
                                    break;
                                }
                            }
                            if (!itemInserted)
                            {
                                apl2_EdgeTop.Add(ap2);
                                apl1_EdgeTop.Add(apToAdd);
                            }
                        }
                    }
                }

                // Windows of at most numberOfIniAPs + 1 anchors per edge are passed on. Start is 0
                // for a non-empty list and -1 for an empty one, and end is capped at the last
                // index. Example: 5 bottom entries give 0..3, 2 entries give 0..1, and none gives
                // -1..-1.
                int numberOfIniAPs = 3;
                int bottomStart1 = Math.Min(0, apl1_EdgeBottom.Count - 1);
                int bottomEnd1 = Math.Min(bottomStart1 + numberOfIniAPs, apl1_EdgeBottom.Count - 1);
                int leftStart1 = Math.Min(0, apl1_EdgeLeft.Count - 1);
                int leftEnd1 = Math.Min(leftStart1 + numberOfIniAPs, apl1_EdgeLeft.Count - 1);
                int rightStart1 = Math.Min(0, apl1_EdgeRight.Count - 1);
                int rightEnd1 = Math.Min(rightStart1 + numberOfIniAPs, apl1_EdgeRight.Count - 1);
                int topStart1 = Math.Min(0, apl1_EdgeTop.Count - 1);
                int topEnd1 = Math.Min(topStart1 + numberOfIniAPs, apl1_EdgeTop.Count - 1);

                int bottomStart2 = Math.Min(0, apl2_EdgeBottom.Count - 1);
                int bottomEnd2 = Math.Min(bottomStart2 + numberOfIniAPs, apl2_EdgeBottom.Count - 1);
                int leftStart2 = Math.Min(0, apl2_EdgeLeft.Count - 1);
                int leftEnd2 = Math.Min(leftStart2 + numberOfIniAPs, apl2_EdgeLeft.Count - 1);
                int rightStart2 = Math.Min(0, apl2_EdgeRight.Count - 1);
                int rightEnd2 = Math.Min(rightStart2 + numberOfIniAPs, apl2_EdgeRight.Count - 1);
                int topStart2 = Math.Min(0, apl2_EdgeTop.Count - 1);
                int topEnd2 = Math.Min(topStart2 + numberOfIniAPs, apl2_EdgeTop.Count - 1);

                // detect best matching anchor point combinations
                int anchorPointCombinationFuntionToCall = 1;

                #region find matching anchor points with changing function
                // The 180-degree flag is never changed inside the loop, so combinations are always
                // built without that rotation. anchorPointCombinationFuntionToCall selects the
                // edge whose window advances after each attempt: 1 bottom, 2 left, 3 right, 4 top.
                bool make180Rotation = false;
                // The loop repeats while the returned parameters are not set. It also stops as
                // soon as the edge whose turn it is has no further window.
                bool abort = true;
                // Because each apl1_* and apl2_* pair has equal counts, the *1 and *2 start and
                // end indices always move in step.
                while (abort)
                {
                    // Both calls use corresponding windows on the parallel lists, so configured
                    // and scan combinations describe the same anchors. The configured side is
                    // built at design resolution and the scan side at image resolution.
                    AnchorPoints.CreateCombinationsAnchorPoints(anchorPointListConfig_Approved,
                        designResolutionX, designResolutionY,
                        make180Rotation,
                        apl2_EdgeBottom, apl2_EdgeLeft, apl2_EdgeRight, apl2_EdgeTop,
                        bottomStart2, bottomEnd2, leftStart2, leftEnd2,
                        rightStart2, rightEnd2, topStart2, topEnd2,
                        ref apc_i);
                    AnchorPoints.CreateCombinationsAnchorPoints(anchorPointList2,
                        imageResolutionX, imageResolutionY,
                        make180Rotation,
                        apl1_EdgeBottom, apl1_EdgeLeft, apl1_EdgeRight, apl1_EdgeTop,
                        bottomStart1, bottomEnd1, leftStart1, leftEnd1,
                        rightStart1, rightEnd1, topStart1, topEnd1,
                        ref apc_m);

                    // Derives offsets and scale factors from the two combination sets. A null
                    // result is treated as an error, while an unset result only triggers another
                    // round with the next window.
                    parameters = AnchorPoints.DetermineParametersAnchorPoints(apc_i, apc_m,
                        designResolutionX, designResolutionY,
                        imageResolutionX, imageResolutionY);
                    if (parameters == null)
                    {
                        throw new ScalingOffsetParametersIsNullException();
                    }

                    // The outputs are updated every round. If the loop ends by running out of
                    // windows, the last attempt's values are returned even when IsSet is false.
                    offsetX = parameters.Offset_x;
                    offsetY = parameters.Offset_y;
                    scaleFactorX = parameters.ScalingFactor_x;
                    scaleFactorY = parameters.ScalingFactor_y;

                    if (anchorPointCombinationFuntionToCall == 1)
                    {
                        // Moves the bottom window forward by numberOfIniAPs. Example with 5
                        // entries: start 0 becomes 3 and end becomes min(6, 4) = 4; the next
                        // bottom turn moves start to 6, past the end, which ends the loop. An
                        // empty list (start -1) moves to 2 and also ends it.
                        bottomStart1 += numberOfIniAPs;
                        bottomStart2 += numberOfIniAPs;

                        // Running past the end of this edge ends the whole search, not just the
                        // rounds for this edge.
                        if (bottomStart1 >= apl1_EdgeBottom.Count &&
                            bottomStart2 >= apl2_EdgeBottom.Count)
                        {
                            // no more combinations
                            break;
                        }
                        else
                        {
                            // Only one side has run out here; its start steps back to its previous
                            // window while the other advances.
                            if (bottomStart1 >= apl1_EdgeBottom.Count)
                                bottomStart1 -= numberOfIniAPs;
                            if (bottomStart2 >= apl2_EdgeBottom.Count)
                                bottomStart2 -= numberOfIniAPs;
                            bottomEnd1 = Math.Min(bottomStart1 + numberOfIniAPs, apl1_EdgeBottom.Count - 1);
                            bottomEnd2 = Math.Min(bottomStart2 + numberOfIniAPs, apl2_EdgeBottom.Count - 1);
                        }
                    }
                    else if (anchorPointCombinationFuntionToCall == 2)
                    {
                        // Same window advance for the left-edge lists; running past both ends
                        // stops the loop.
                        leftStart1 += numberOfIniAPs;
                        leftStart2 += numberOfIniAPs;

                        if (leftStart1 >= apl1_EdgeLeft.Count &&
                            leftStart2 >= apl2_EdgeLeft.Count)
                        {
                            // no more combinations
                            break;
                        }
                        else
                        {
                            if (leftStart1 >= apl1_EdgeLeft.Count)
                                leftStart1 -= numberOfIniAPs;
                            if (leftStart2 >= apl2_EdgeLeft.Count)
                                leftStart2 -= numberOfIniAPs;
                            leftEnd1 = Math.Min(leftStart1 + numberOfIniAPs, apl1_EdgeLeft.Count - 1);
                            leftEnd2 = Math.Min(leftStart2 + numberOfIniAPs, apl2_EdgeLeft.Count - 1);
                        }
                    }
                    else if (anchorPointCombinationFuntionToCall == 3)
                    {
                        // Same window advance for the right-edge lists.
                        rightStart1 += numberOfIniAPs;
                        rightStart2 += numberOfIniAPs;

                        if (rightStart1 >= apl1_EdgeRight.Count &&
                            rightStart2 >= apl2_EdgeRight.Count)
                        {
                            // no more combinations
                            break;
                        }
                        else
                        {
                            if (rightStart1 >= apl1_EdgeRight.Count)
                                rightStart1 -= numberOfIniAPs;
                            if (rightStart2 >= apl2_EdgeRight.Count)
                                rightStart2 -= numberOfIniAPs;
                            rightEnd1 = Math.Min(rightStart1 + numberOfIniAPs, apl1_EdgeRight.Count - 1);
                            rightEnd2 = Math.Min(rightStart2 + numberOfIniAPs, apl2_EdgeRight.Count - 1);
                        }
                    }
                    else if (anchorPointCombinationFuntionToCall == 4)
                    {
                        // Same window advance for the top-edge lists.
                        topStart1 += numberOfIniAPs;
                        topStart2 += numberOfIniAPs;

                        if (topStart1 >= apl1_EdgeTop.Count &&
                            topStart2 >= apl2_EdgeTop.Count)
                        {
                            // no more combinations
                            break;
                        }
                        else
                        {
                            if (topStart1 >= apl1_EdgeTop.Count)
                                topStart1 -= numberOfIniAPs;
                            if (topStart2 >= apl2_EdgeTop.Count)
                                topStart2 -= numberOfIniAPs;
                            topEnd1 = Math.Min(topStart1 + numberOfIniAPs, apl1_EdgeTop.Count - 1);
                            topEnd2 = Math.Min(topStart2 + numberOfIniAPs, apl2_EdgeTop.Count - 1);
                        }
                    }

                    // Round-robin: after the top edge the bottom window is advanced again.
                    anchorPointCombinationFuntionToCall++;
                    if (anchorPointCombinationFuntionToCall > 4)
                    {
                        anchorPointCombinationFuntionToCall = 1;
                    }
                    // Another round runs only while the parameters report not set.
                    if (!parameters.IsSet)
                    {
                        abort = true;
                    }
                    else
                    {
                        abort = false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // use default values
                parameters = new ScalingOffsetParameters();
                // Defaults are written back before rethrowing, so the caller's ref variables never
                // keep a partial result from a failed attempt.
                offsetX = parameters.Offset_x;
                offsetY = parameters.Offset_y;
                scaleFactorX = parameters.ScalingFactor_x;
                scaleFactorY = parameters.ScalingFactor_y;

                safeTrace("DetectAnchorPointImageOrientationParameters(byte[], double, double,byte[], int, int, double, double,byte[], int,ref double, ref double, ref double, ref double)", "exception occurs\r\n" + ex);
                throw;
            }
            finally
            {
                // Disposes the reconstructed image on every exit path, including exceptions and
                // the early returns.
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }

            // After the loop, IsSet false means the last attempt's values were kept; this is only
            // logged and the call still reports success.
            if (!parameters.IsSet)
            {
                safeTrace("DetectAnchorPointImageOrientationParameters(byte[], double, double,byte[], int, int, double, double,byte[], int,ref double, ref double, ref double, ref double)", "!!!No orientation parameters detected. Default parameters are set!!!");
            }

            return true;
        }

        /// <summary>
        /// Returns only anchor point pairs with match
        /// </summary>
        /// <param name="pageAnchorPoints1"></param>
        /// <param name="pageAnchorPoints2"></param>
        /// <param name="numberOfMatches"></param>
        /// <returns></returns>
        private static AnchorPointList Get1to1MatchingAnchorPoints(PageAnchorPoints pageAnchorPoints1, PageAnchorPoints pageAnchorPoints2,
            ref int numberOfMatches, ref int numberOfAllAnchorPoints)
        {
            // As called from DetectAnchorPointImageOrientationParameters, pageAnchorPoints1 is the
            // configured side and pageAnchorPoints2 the scanned side. The result has one slot per
            // configured anchor, in order, holding a matched scan anchor copy or null. It is an
            // empty list when no strategy succeeds.
            AnchorPointList res = null;
            try
            {
                AnchorPointList anchorPointList1 = pageAnchorPoints1.AnchorPointList;
                int imageWidth = pageAnchorPoints1.ImageWidth;
                int imageHeight = pageAnchorPoints1.ImageHeight;
                double imageDpiX = pageAnchorPoints1.XResolution;
                double imageDpiY = pageAnchorPoints1.YResolution;

                AnchorPointList anchorPointList2 = pageAnchorPoints2.AnchorPointList;
                int imageWidth2 = pageAnchorPoints2.ImageWidth;
                int imageHeight2 = pageAnchorPoints2.ImageHeight;
                double imageDpiX2 = pageAnchorPoints2.XResolution;
                double imageDpiY2 = pageAnchorPoints2.YResolution;

                //Computes the correct factor between the resolution of the anchor points 1st and 2nd input anchor points
                double dpiFactor_x = imageDpiX / imageDpiX2;
                // Example: a design at 300 dpi and a scan at 100 dpi give factors of 3, so
                // NormAnchorPointsToDpiValue moves a scan line at x 120 to x 360.
                double dpiFactor_y = imageDpiY / imageDpiY2;

                AnchorPointClassification_Helper anchorPointClassification_Helper = new AnchorPointClassification_Helper();
                var pixelOffset = anchorPointClassification_Helper._CompareAnchors_PixelOffset;
                var minNumberAnchorsPerLine = anchorPointClassification_Helper._CompareAnchors_MinNumberAnchorsPerLine;
                var maxRotationAngleInDeg = anchorPointClassification_Helper._CompareAnchors_MaxRotationAngleInDeg;
                var allowedAngleVariation = anchorPointClassification_Helper._CompareAnchors_AllowedAngleVariation;
                var minNumberEqualLines = anchorPointClassification_Helper._CompareAnchors_MinNumberEqualLines;

                AnchorPointList anchorPointList1Cpy = anchorPointList1.Copy();

                // These arrays are reallocated with the same size inside
                // CompareAnchorPoints_Preparation and returned through ref, so their contents come
                // from there.
                double[,] matrix_1_Angles = new double[anchorPointList1Cpy.Count, anchorPointList1Cpy.Count];
                double[,] matrix_1_Distances = new double[anchorPointList1Cpy.Count, anchorPointList1Cpy.Count];
                int[,] matrix_1_AllowedDirections = new int[anchorPointList1Cpy.Count, anchorPointList1Cpy.Count];

                // The scan anchors are copied, normed to design resolution and split into buckets
                // by anchor type. Every later lookup compares only anchors of the same type.
                AnchorPointList anchorPointList2_Cpy = anchorPointList2.Copy();
                AnchorPointList apl2_CornerBottomLeft = new AnchorPointList();
                AnchorPointList apl2_CornerBottomRight = new AnchorPointList();
                AnchorPointList apl2_CornerTopLeft = new AnchorPointList();
                AnchorPointList apl2_CornerTopRight = new AnchorPointList();
                AnchorPointList apl2_Cross = new AnchorPointList();
                AnchorPointList apl2_EdgeBottom = new AnchorPointList();
                AnchorPointList apl2_EdgeLeft = new AnchorPointList();
                AnchorPointList apl2_EdgeRight = new AnchorPointList();
                AnchorPointList apl2_EdgeTop = new AnchorPointList();
                // After this call anchorPointList2_Cpy holds the normed scan anchors and the
                // apl2_* buckets hold copies of them.
                CompareAnchorPoints_Preparation(dpiFactor_x, dpiFactor_y,
                    ref anchorPointList1Cpy, ref matrix_1_Angles, ref matrix_1_Distances, ref matrix_1_AllowedDirections,
                    ref anchorPointList2_Cpy, ref apl2_CornerBottomLeft, ref apl2_CornerBottomRight,
                    ref apl2_CornerTopLeft, ref apl2_CornerTopRight, ref apl2_Cross,
                    ref apl2_EdgeBottom, ref apl2_EdgeLeft, ref apl2_EdgeRight, ref apl2_EdgeTop);

                // Half the side length of every square search area, in design-resolution pixels,
                // since both sides are compared after norming.
                int searchAreaSize = anchorPointClassification_Helper._CompareAnchors_SearchAreaSize;

                res = new AnchorPointList();
                numberOfMatches = 0;
                numberOfAllAnchorPoints = anchorPointList1.Count;
                AnchorPoint apNext1 = null;
                bool found = false;

                // The first pass assumes no rotation, unit scale and zero offset, meaning the scan
                // already lines up with the design once the resolutions are equalized.
                double estimatedRotationAngle = 0;
                double estimatedScalingFactor_x = 1;
                double estimatedScalingFactor_y = 1;
                double estimatedOffsetX = 0;
                double estimatedOffsetY = 0;

                AnchorPoint ap2;
                #region find matching anchor points with changing function
                for (int i = 0; i < anchorPointList1.Count; i++)
                {
                    ap2 = anchorPointList1[i];
                    // Passing ap2 as its own estimation anchor centres the search square on the
                    // configured anchor's line intersection. Example: intersection (400, 250) with
                    // size 15 gives X 385..414 and Y 235..264. The first same-type scan anchor
                    // whose intersection falls there is taken.
                    if (IsAnchorPointMatching(ap2, searchAreaSize,
                        apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft,
                        apl2_CornerTopRight, apl2_Cross, apl2_EdgeBottom, apl2_EdgeLeft,
                        apl2_EdgeRight, apl2_EdgeTop, estimatedRotationAngle, estimatedScalingFactor_x,
                        estimatedScalingFactor_y, estimatedOffsetX, estimatedOffsetY, ap2, ref apNext1))
                    {
                        numberOfMatches++;
                        res.Add(apNext1.Copy());
                    }
                    else
                    {
                        // A null slot keeps the result aligned with the configured list, so the
                        // caller can index both with the same i.
                        res.Add(null);
                    }
                }
                // numberOfAllAnchorPoints is not zero here because the caller returns early on an
                // empty configured list. Example: 3 matches out of 7 is about 42.9 percent and is
                // accepted; 4 out of 12 is 33.3 percent and falls through to the estimation
                // searches.
                double numberOfMatchesInPercent = numberOfMatches / (double)numberOfAllAnchorPoints * 100;
                if (numberOfMatches >= 3 &&
                    numberOfMatchesInPercent >= ThresholdMatchingAnchorsInPercent)
                {
                    return res;
                }
                else
                {
                    // The identity pass is discarded. res stays empty unless an estimation search
                    // succeeds, and the caller treats an empty result as no match.
                    res = new AnchorPointList();
                    numberOfMatches = 0;
                    numberOfAllAnchorPoints = anchorPointList1.Count;
                    AnchorPoint goodEstimationAp1 = null;
                    found = false;

                    estimatedRotationAngle = 0;
                    estimatedScalingFactor_x = 1;
                    estimatedScalingFactor_y = 1;
                    estimatedOffsetX = 0;
                    estimatedOffsetY = 0;
                    // The greedy search tries only the nearest candidate per anchor and returns on
                    // the first estimate that confirms enough anchors. The exhaustive search below
                    // runs only when the greedy one finds nothing.
                    FindMatchingAnchorPointsOrGoodEstimations_optimistic(anchorPointList1,
                        matrix_1_Angles, matrix_1_Distances, matrix_1_AllowedDirections, searchAreaSize,
                        apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft,
                        apl2_CornerTopRight, apl2_Cross, apl2_EdgeBottom, apl2_EdgeLeft,
                        apl2_EdgeRight, apl2_EdgeTop, ref found, ref estimatedRotationAngle, ref estimatedScalingFactor_x,
                        ref estimatedScalingFactor_y, ref estimatedOffsetX, ref estimatedOffsetY, ref goodEstimationAp1,
                        ref numberOfMatches);
                    if (!found)
                    {
                        // The count from a failed greedy run is dropped before the exhaustive run
                        // recomputes it.
                        numberOfMatches = 0;
                        FindMatchingAnchorPointsOrGoodEstimations(anchorPointList1,
                        matrix_1_Angles, matrix_1_Distances, matrix_1_AllowedDirections, searchAreaSize,
                        apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft,
                        apl2_CornerTopRight, apl2_Cross, apl2_EdgeBottom, apl2_EdgeLeft,
                        apl2_EdgeRight, apl2_EdgeTop, ref found, ref estimatedRotationAngle, ref estimatedScalingFactor_x,
                        ref estimatedScalingFactor_y, ref estimatedOffsetX, ref estimatedOffsetY, ref goodEstimationAp1,
                        ref numberOfMatches);
                    }
                    // Once an estimate is found, every configured anchor is matched again through
                    // search areas placed by that rotation, scale and offset around
                    // goodEstimationAp1. numberOfMatches is recounted on this path but not checked
                    // against any threshold.
                    if (found)
                    {
                        numberOfMatches = 0;
                        numberOfAllAnchorPoints = anchorPointList1.Count;
                        apNext1 = null;
                        for (int i = 0; i < anchorPointList1.Count; i++)
                        {
                            ap2 = anchorPointList1[i];
                            if (IsAnchorPointMatching(ap2, searchAreaSize,
                                apl2_CornerBottomLeft, apl2_CornerBottomRight, apl2_CornerTopLeft,
                                apl2_CornerTopRight, apl2_Cross, apl2_EdgeBottom, apl2_EdgeLeft,
                                apl2_EdgeRight, apl2_EdgeTop,
                                estimatedRotationAngle, estimatedScalingFactor_x,
                                estimatedScalingFactor_y, estimatedOffsetX, estimatedOffsetY, goodEstimationAp1, ref apNext1))
                            {
                                numberOfMatches++;
                                res.Add(apNext1.Copy());
                            }
                            else
                            {
                                res.Add(null);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Both counts are set to -1 in the caller's ref variables before the exception
                // propagates.
                numberOfAllAnchorPoints = -1;
                numberOfMatches = -1;
                safeTrace("Get1to1MatchingAnchorPoints(PageAnchorPoints, PageAnchorPoints, ref int, ref int)", "exception occurs\r\n" + ex);
                throw;
            }

            return res;
        }

        /// <summary>
        /// Looks for a scan anchor of ap1's type whose line intersection lies in the search area
        /// predicted from goodEstimationAp1 and the estimated transform. It returns true for the
        /// first fitting candidate in bucket order, with a copy of it in ap2_match. Otherwise it
        /// returns false and leaves ap2_match unchanged. The buckets must already hold anchors
        /// normed to the configured resolution.
        /// </summary>
        private static bool IsAnchorPointMatching(AnchorPoint ap1,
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
            double goodEstimatedRotationAngle, double goodEstimatedScalingFactorX,
            double goodEstimatedScalingFactorY, double goodEstimatedOffsetX,
            double goodEstimatedOffsetY, AnchorPoint goodEstimationAp1, ref AnchorPoint ap2_match)
        {
            try
            {
                AnchorPointDetection.AnchorPointType apType = ap1.AnchorPointType;

                double goodEstimationAp1IntersectionPoint_X = -1;
                double goodEstimationAp1IntersectionPoint_Y = -1;
                // The estimation anchor's intersection is the rotation centre used to predict
                // where ap1 should appear.
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(goodEstimationAp1,
                    ref goodEstimationAp1IntersectionPoint_X, ref goodEstimationAp1IntersectionPoint_Y);

                double ap1IntersectionPoint_X = -1;
                double ap1IntersectionPoint_Y = -1;
                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1,
                    ref ap1IntersectionPoint_X, ref ap1IntersectionPoint_Y);

                Rectangle searchArea = CreateSearchArea(goodEstimationAp1IntersectionPoint_X, goodEstimationAp1IntersectionPoint_Y,
                    ap1IntersectionPoint_X, ap1IntersectionPoint_Y,
                    goodEstimatedRotationAngle, goodEstimatedScalingFactorX, goodEstimatedScalingFactorY,
                    goodEstimatedOffsetX, goodEstimatedOffsetY, searchAreaSize);

                #region Detected sorted items
                AnchorPointList apl2 = new AnchorPointList();
                // Only the bucket that matches ap1's type is searched. A type outside the nine
                // cases leaves apl2 empty, so the method returns false.
                switch (apType)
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
                #endregion
                for (int i = 0; i < apl2.Count; i++)
                {
                    AnchorPoint ap2TSF = apl2[i];
                    double ap2IntersectionPoint_X_TSF = -1;
                    double ap2IntersectionPoint_Y_TSF = -1;
                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2TSF,
                        ref ap2IntersectionPoint_X_TSF, ref ap2IntersectionPoint_Y_TSF);

                    // Coordinates are truncated to int before the containment test, so 414.9
                    // counts as 414 and still falls inside a box whose last column is 414.
                    if (searchArea.Contains((int)ap2IntersectionPoint_X_TSF, (int)ap2IntersectionPoint_Y_TSF))
                    {
                        ap2_match = ap2TSF.Copy();
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                safeTrace("IsAnchorPointMatching(AnchorPoint, int,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,double, double, double, double, double, AnchorPoint,ref AnchorPoint)", "exception occurs\r\n" + ex);
                throw;
            }

            return false;
        }
        /// <summary>
        /// Predicts where the point (ap1_comp_x, ap1_comp_y) appears in scan space and returns a
        /// square of side 2 * searchAreaSize around it. The point is rotated by the negated angle
        /// around (ap1_x, ap1_y), shifted by the offset and then multiplied by the scale, the
        /// reverse of EstimateOffsets. Example: no rotation, offset (10, 2), scale 1.02 and point
        /// (290, 148) give (306, 153); with size 15 the rectangle is at X 291, Y 138, 30 by 30.
        /// </summary>
        private static Rectangle CreateSearchArea(double ap1_x, double ap1_y,
            double ap1_comp_x, double ap1_comp_y,
            double estimatedRotationAngle,
            double estimatedScalingFactorX, double estimatedScalingFactorY,
            double estimatedOffsetX, double estimatedOffsetY, int searchAreaSize)
        {
            Rectangle searchArea;
            try
            {
                RotateTransform rotateTransform = new RotateTransform();
                // The sign is flipped relative to EstimateOffsets and EstimateScalingFactors,
                // which rotate scan points by the positive angle.
                rotateTransform.Angle = estimatedRotationAngle * -1;
                rotateTransform.CenterX = ap1_x;
                rotateTransform.CenterY = ap1_y;
                var rotatedPoint = rotateTransform.Transform(new Point(ap1_comp_x, ap1_comp_y));
                double rotatedPointX = rotatedPoint.X;
                double rotatedPointY = rotatedPoint.Y;
                double offsetPointX = rotatedPointX + estimatedOffsetX;
                double offsetPointY = rotatedPointY + estimatedOffsetY;
                double scaledPointX = offsetPointX * estimatedScalingFactorX;
                double scaledPointY = offsetPointY * estimatedScalingFactorY;
                // Only the corner is rounded; width and height are exact multiples of
                // searchAreaSize.
                int searchArea_x = (int)Math.Round(scaledPointX - searchAreaSize);
                int searchArea_y = (int)Math.Round(scaledPointY - searchAreaSize);
                int searchArea_width = 2 * searchAreaSize;
                int searchArea_height = 2 * searchAreaSize;
                searchArea = new Rectangle(searchArea_x, searchArea_y, searchArea_width, searchArea_height);
            }
            catch (Exception ex)
            {
                safeTrace("CreateSearchArea(double, double, double, double, double, double, double, double, int)", "exception occurs\r\n" + ex);
                throw;
            }

            return searchArea;
        }

        /// <summary>
        /// Prepares both sides for matching: it builds pairwise geometry matrices for the
        /// configured list and type buckets for the scan list after norming it by the dpi factors.
        /// The buckets are appended to, so callers must pass empty lists. anchorPointList2 is
        /// replaced by the normed copy on return, while anchorPointList1 is left as passed.
        /// </summary>
        private static void CompareAnchorPoints_Preparation(double dpiX_factor, double dpiY_factor,
            ref AnchorPointList anchorPointList1,
            ref double[,] matrix_1_Angles, ref double[,] matrix_1_Distances, ref int[,] matrix_1_AllowedDirections,
            ref AnchorPointList anchorPointList2,
            ref AnchorPointList apl2_CornerBottomLeft,
            ref AnchorPointList apl2_CornerBottomRight,
            ref AnchorPointList apl2_CornerTopLeft,
            ref AnchorPointList apl2_CornerTopRight,
            ref AnchorPointList apl2_Cross,
            ref AnchorPointList apl2_EdgeBottom,
            ref AnchorPointList apl2_EdgeLeft,
            ref AnchorPointList apl2_EdgeRight,
            ref AnchorPointList apl2_EdgeTop)
        {
            try
            {
                // CreateMatricesFor_Angles_Distances_AllowedDirections allocates these again, so
                // the arrays that reach the caller are the ones it creates.
                matrix_1_Angles = new double[anchorPointList1.Count, anchorPointList1.Count];
                matrix_1_Distances = new double[anchorPointList1.Count, anchorPointList1.Count];
                matrix_1_AllowedDirections = new int[anchorPointList1.Count, anchorPointList1.Count];

                CreateMatricesFor_Angles_Distances_AllowedDirections(anchorPointList1, ref matrix_1_Angles,
                    ref matrix_1_Distances, ref matrix_1_AllowedDirections);

                AnchorPointList anchorPointList2Norm = NormAnchorPointsToDpiValue(anchorPointList2,
                    dpiX_factor, dpiY_factor);

                AnchorPoint ap2;
                for (int i = 0; i < anchorPointList2Norm.Count; i++)  // use normed values for orientation detection!!!
                {
                    ap2 = anchorPointList2Norm[i];
                    // Each normed anchor is copied into exactly one bucket by its type; an
                    // unlisted type is left out of the buckets but stays in the normed list.
                    switch (ap2.AnchorPointType)
                    {
                        case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                            apl2_CornerBottomLeft.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                            apl2_CornerBottomRight.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Corner_top_left:
                            apl2_CornerTopLeft.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Corner_top_right:
                            apl2_CornerTopRight.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Cross:
                            apl2_Cross.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Edge_bottom:
                            apl2_EdgeBottom.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Edge_left:
                            apl2_EdgeLeft.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Edge_right:
                            apl2_EdgeRight.Add(ap2.Copy());
                            break;
                        case AnchorPointDetection.AnchorPointType.Edge_top:
                            apl2_EdgeTop.Add(ap2.Copy());
                            break;
                    }
                }

                // Hands the normed list back through ref, replacing the caller's copy.
                anchorPointList2 = anchorPointList2Norm.Copy();
            }
            catch (Exception ex)
            {
                safeTrace("CompareAnchorPoints_Preparation(double, double,ref AnchorPointList, ref double[,], ref double[,], ref int[,],ref AnchorPointList,ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList, ref AnchorPointList)", "exception occurs\r\n" + ex);
                throw;
            }
        }
        /// <summary>
        /// Fills three n-by-n matrices for every ordered pair (i, j) of distinct anchors: the
        /// distance, the allowed-direction code and the angle from anchor i's line intersection to
        /// anchor j's. Diagonal cells stay 0. The matrices are not symmetric: [j, i] holds the
        /// reverse direction and an angle 180 degrees apart, so callers must index with the
        /// reference anchor first.
        /// </summary>
        private static void CreateMatricesFor_Angles_Distances_AllowedDirections(
            AnchorPointList anchorPointList,
            ref double[,] matrix_Angles,
            ref double[,] matrix_Distances,
            ref int[,] matrix_AllowedDirections)
        {
            try
            {
                matrix_Angles = new double[anchorPointList.Count, anchorPointList.Count];
                matrix_Distances = new double[anchorPointList.Count, anchorPointList.Count];
                matrix_AllowedDirections = new int[anchorPointList.Count, anchorPointList.Count];
                for (int i = 0; i < anchorPointList.Count; i++)
                {
                    AnchorPoint ap1 = anchorPointList[i];
                    double ap1_x = -1;
                    double ap1_y = -1;
                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1, ref ap1_x, ref ap1_y);
                    for (int j = 0; j < anchorPointList.Count; j++)
                    {
                        if (i != j)
                        {
                            AnchorPoint ap2 = anchorPointList[j];
                            double ap2_x = -1;
                            double ap2_y = -1;
                            AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2, ref ap2_x, ref ap2_y);
                            double hor_diff = ap2_x - ap1_x;
                            double ver_diff = ap2_y - ap1_y;
                            // Example: intersections (100, 100) and (130, 140) give differences 30
                            // and 40 and a distance of 50. The direction is Q3Q4 because the
                            // vertical part is larger and points downward, and the angle is about
                            // 306.9 degrees.
                            double distance = Determine_Anchor_Distance(hor_diff, ver_diff);
                            matrix_Distances[i, j] = distance;
                            AnchorPointClassification_Helper.AllowedDirections allowedDirection = Determine_Anchor_AllowedDirection(hor_diff, ver_diff);
                            matrix_AllowedDirections[i, j] = (int)allowedDirection;
                            double angle = Determine_Anchor_AngleInDeg_0to360(ap1_x, ap1_y, ap2_x, ap2_y);
                            matrix_Angles[i, j] = angle;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("CreateMatricesFor_Angles_Distances_AllowedDirections(AnchorPointList, ref double[,], ref double[,], ref int[,])", "exception occurs\r\n" + ex);
                throw;
            }
        }
        /// <summary>
        /// Euclidean length of the difference vector; squaring makes the signs of the inputs
        /// irrelevant.
        /// </summary>
        private static double Determine_Anchor_Distance(double horizontalDifference, double verticalDifference)
        {
            double res;
            try
            {
                double hDiff = Math.Pow(horizontalDifference, 2);
                double vDiff = Math.Pow(verticalDifference, 2);
                res = Math.Sqrt(hDiff + vDiff);
            }
            catch (Exception ex)
            {
                safeTrace("Determine_Anchor_Distance(double, double)", "exception occurs\r\n" + ex);
                throw;
            }
            return res;
        }
        /// <summary>
        /// Maps a difference vector in image coordinates, where y grows downward, to the pair of
        /// quadrants that share the axis it lies closest to, or to a single quadrant on an exact
        /// diagonal. Q1 is right-up, Q2 left-up, Q3 left-down and Q4 right-down, matching the
        /// classification in IsAnchorDirectionValid. A zero vector stays ALL.
        /// </summary>
        private static AnchorPointClassification_Helper.AllowedDirections Determine_Anchor_AllowedDirection(double horizontalDifference,
            double verticalDifference)
        {
            AnchorPointClassification_Helper.AllowedDirections direction;
            try
            {
                direction = AnchorPointClassification_Helper.AllowedDirections.ALL;

                // diff compares the horizontal and vertical magnitudes: negative means mostly
                // vertical, positive mostly horizontal, and zero an exact 45-degree diagonal.
                // Example: h = 50 and v = -10 give diff 40 and, with v < 0 and h > 0, Q1Q4.
                double diff = Math.Abs(horizontalDifference) - Math.Abs(verticalDifference);
                if (verticalDifference > 0)
                {
                    //Q4
                    if (horizontalDifference > 0)
                    {
                        if (diff < 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q3Q4;
                        }
                        else if (diff == 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q4;
                        }
                        else if (diff > 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q1Q4;
                        }
                    }
                    //Q3
                    else if (horizontalDifference < 0)
                    {
                        if (diff > 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q2Q3;
                        }
                        else if (diff == 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q3;
                        }
                        else if (diff < 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q3Q4;
                        }
                    }
                    //Q3Q4
                    else if (horizontalDifference == 0 && diff < 0)
                    {
                        // A vector straight down gets both lower quadrants; with h = 0 and v > 0,
                        // diff is -v, so the diff condition always holds.
                        direction = AnchorPointClassification_Helper.AllowedDirections.Q3Q4;
                    }
                }
                else if (verticalDifference < 0)
                {
                    // Q1
                    if (horizontalDifference > 0)
                    {
                        if (diff > 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q1Q4;
                        }
                        else if (diff == 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q1;
                        }
                        else if (diff < 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q1Q2;
                        }
                    }
                    // Q2
                    else if (horizontalDifference < 0)
                    {
                        if (diff < 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q1Q2;
                        }
                        else if (diff == 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q2;
                        }
                        else if (diff > 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q2Q3;
                        }
                    }
                    //Q1Q2
                    else if (horizontalDifference == 0 && diff < 0)
                    {
                        // A vector straight up gets both upper quadrants, for the same reason as
                        // the straight-down case.
                        direction = AnchorPointClassification_Helper.AllowedDirections.Q1Q2;
                    }
                }
                else if (verticalDifference == 0)
                {
                    //Q1Q4
                    if (horizontalDifference > 0)
                    {
                        // On the horizontal axis diff equals |h|, so any nonzero h passes; h = 0
                        // with v = 0 keeps ALL.
                        if (diff > 0)
                        {
                            direction = AnchorPointClassification_Helper.AllowedDirections.Q1Q4;
                        }
                    }
                    //Q2Q3
                    else if (horizontalDifference < 0 && diff > 0)
                    {
                        direction = AnchorPointClassification_Helper.AllowedDirections.Q2Q3;
                    }
                }

            }
            catch (Exception ex)
            {
                safeTrace("Determine_Anchor_AllowedDirection(double, double)", "exception occurs\r\n" + ex);
                throw;
            }
            return direction;
        }
        /// <summary>
        /// Returns the direction from point 1 to point 2 in degrees within 0..360, counted
        /// counterclockwise as seen on the image. Example: point 2 at (+10, -10) relative to point
        /// 1, which is up-right, gives about 45 degrees; at (+10, +10), down-right, it gives about
        /// 315.
        /// </summary>
        private static double Determine_Anchor_AngleInDeg_0to360(double ap1_x, double ap1_y,
            double ap2_x, double ap2_y)
        {
            double angle;
            try
            {
                AnchorPointClassification_Helper anchorPointClassification_Helper = new AnchorPointClassification_Helper();
                double delta_x = ap2_x - ap1_x;
                // The helper's _Eps is added to the x difference, and negating the result turns
                // the angle measured in y-down coordinates into a counterclockwise one.
                angle = Math.Atan2(ap2_y - ap1_y, delta_x + anchorPointClassification_Helper._Eps) * -1d;
                // Negative angles are shifted by one full turn in radians before the conversion to
                // degrees.
                if (angle < 0)
                {
                    angle += 2 * anchorPointClassification_Helper._Pi;
                }
                angle = angle * 180 / anchorPointClassification_Helper._Pi;
            }
            catch (Exception ex)
            {
                safeTrace("Determine_Anchor_AngleInDeg_0to360(double, double, double, double)", "exception occurs\r\n" + ex);
                throw;
            }
            return angle;
        }
        /// <summary>
        /// Returns copies of the anchors in which the X and Y of both the horizontal and the
        /// vertical line are multiplied by the factors and rounded; widths and heights are kept
        /// unscaled. Example: factors of 3 and a horizontal line at (120, 45) with width 60 give a
        /// line at (360, 135) that is still 60 wide. An empty input yields an empty list, and the
        /// input lines are only read.
        /// </summary>
        private static AnchorPointList NormAnchorPointsToDpiValue(AnchorPointList anchorPointList,
            double dpiX_factor,
            double dpiY_factor)
        {
            AnchorPoint apN;
            AnchorPointList apListN;
            try
            {
                apListN = new AnchorPointList();
                double x, y, xN, yN;
                int w, h, wN, hN;
                Line hL;
                Line vL;
                Line hLN;
                Line vLN;
                for (int i = 0; i < anchorPointList.Count; i++)
                {
                    AnchorPoint ap = anchorPointList[i];
                    hL = ap.HorizontalLine;
                    x = hL.X;
                    y = hL.Y;
                    // wN and hN hold the original, unscaled size of the horizontal line.
                    wN = hL.Width;
                    hN = hL.Height;
                    xN = x * dpiX_factor;
                    yN = y * dpiY_factor;
                    hLN = new Line();
                    hLN.X = (int)Math.Round(xN);
                    hLN.Y = (int)Math.Round(yN);
                    hLN.Width = wN;
                    hLN.Height = hN;
                    vL = ap.VerticalLine;
                    x = vL.X;
                    y = vL.Y;
                    w = vL.Width;
                    h = vL.Height;
                    xN = x * dpiX_factor;
                    yN = y * dpiY_factor;
                    vLN = new Line();
                    vLN.X = (int)Math.Round(xN);
                    vLN.Y = (int)Math.Round(yN);
                    vLN.Width = w;
                    vLN.Height = h;
                    // Fresh Line objects are assigned to the copy, so the input anchor's own lines
                    // are not written.
                    apN = ap.Copy();
                    apN.HorizontalLine = hLN;
                    apN.VerticalLine = vLN;
                    apListN.Add(apN);
                }
            }
            catch (Exception ex)
            {
                safeTrace("NormAnchorPointsToDpiValue(AnchorPointList, double, double)", "exception occurs\r\n" + ex);
                throw;
            }
            return apListN;
        }
        #region Greedy function
        /// <summary>
        /// Greedy search for a rotation, scale and offset that map configured anchors onto normed
        /// scan anchors. Each configured anchor i is paired with its nearest same-type candidate,
        /// and each other anchor k with its nearest direction-consistent candidate. A transform is
        /// derived from those two pairs, and the method counts how many remaining anchors l land in
        /// their predicted boxes. The first transform confirming at least three anchors and more
        /// than ThresholdMatchingAnchorsInPercent is returned; otherwise the outputs stay at
        /// identity and false.
        /// </summary>
        private static void FindMatchingAnchorPointsOrGoodEstimations_optimistic(
            AnchorPointList anchorPointList1,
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
            ref double goodEstimatedRotationAngle, ref double goodEstimatedScalingFactorX,
            ref double goodEstimatedScalingFactorY, ref double goodEstimatedOffsetX,
            ref double goodEstimatedOffsetY, ref AnchorPoint goodEstimationAp1,
            ref int numberOfMatches)
        {
            try
            {
                // The outputs are reset first, so a search that finds nothing reports identity
                // values and false.
                numberOfMatches = 0;
                goodEstimationSetFound = false;
                goodEstimatedRotationAngle = 0;
                goodEstimatedScalingFactorX = 1;
                goodEstimatedScalingFactorY = 1;
                goodEstimatedOffsetX = 0;
                goodEstimatedOffsetY = 0;

                #region Initialize variables
                AnchorPoint ap1;
                AnchorPointDetection.AnchorPointType ap1_type;
                double ap1_x;
                double ap1_y;
                AnchorPointList apl2;

                AnchorPoint ap1Next;
                AnchorPointDetection.AnchorPointType ap1Next_Type;
                AnchorPointList apl2_Next;

                AnchorPoint ap1NextNext;
                AnchorPointDetection.AnchorPointType ap1NextNext_Type;
                AnchorPointList apl2_NextNext;

                AnchorPoint ap2;
                int ap2_ID;
                double ap2_x;
                double ap2_y;

                AnchorPoint ap2Next;
                int ap2Next_ID;
                double ap2Next_x;
                double ap2Next_y;

                AnchorPoint ap2NextNext;
                int ap2NextNext_ID;
                double ap2NextNext_x;
                double ap2NextNext_y;

                Point apPoint;

                double ap1_next_x;
                double ap1_next_y;

                double ap1_nextnext_x;
                double ap1_nextnext_y;

                double angleInDeg; // rotation angle
                double newAngle;
                double estimatedScalingFactor_x;
                double estimatedScalingFactor_y;
                double estimatedOffsetX;
                double estimatedOffsetY;

                int allowedDirections;
                double ap1_next_to_ap1_distance;
                double ap1_nextnext_to_ap1_distance;
                double ap1_nextnext_to_ap1_angle;

                Rectangle searchArea;

                int numberOfSubsequentMatches;
                int numberOfBestSubsequentMatchesUntilNow;
                int numberOfMatchesBestUntilNow;
                int numberOfMatchesBestUntilNowNext;

                double numberOfMatchesInPercent;

                double diff_ap1_next_to_ap1_x;
                double diff_ap1_next_to_ap1_y;
                #endregion Initialize variables

                for (int i = 0; i < anchorPointList1.Count; i++)
                {
                    #region Estimate anchor-to-anchor transformations with adjacent anchor points
                    ap1 = anchorPointList1[i];
                    ap1_type = ap1.AnchorPointType;
                    ap1_x = -1;
                    ap1_y = -1;
                    // All positions are line intersections. Configured values are at design
                    // resolution and the scan candidates were normed to it, so distances across
                    // the two sides are comparable.
                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1, ref ap1_x, ref ap1_y);
                    apl2 = new AnchorPointList();
                    switch (ap1_type)
                    {
                        #region anchorpointtypes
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
                            #endregion
                    }

                    if (apl2.Count > 0)
                    {
                        // only the nearest candidate is used
                        apPoint = new Point(ap1_x, ap1_y);
                        // Sorting by distance to the configured position picks the candidate
                        // nearest to where the anchor would be with no transform; only that one is
                        // tried as i's partner.
                        apl2 = SortAnchorPointListByDistanceToPoint(apl2, apPoint);
                        numberOfMatchesBestUntilNow = 0;
                        ap2 = apl2[0];
                        ap2_ID = ap2.ID;
                        ap2_x = -1;
                        ap2_y = -1;
                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2, ref ap2_x, ref ap2_y);
                        numberOfBestSubsequentMatchesUntilNow = 0;
                        #region estimate anchor-to-anchor for next anchor
                        for (int k = 0; k < anchorPointList1.Count; k++)
                        {
                            if (k != i)
                            {
                                ap1Next = anchorPointList1[k];
                                ap1Next_Type = ap1Next.AnchorPointType;
                                ap1_next_x = -1;
                                ap1_next_y = -1;
                                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1Next, ref ap1_next_x, ref ap1_next_y);
                                // Reads the precomputed relation from i to k, in the same [i, k]
                                // order used when the matrices were built.
                                allowedDirections = matrix_1_AllowedDirections[i, k];
                                ap1_next_to_ap1_distance = matrix_1_Distances[i, k];
                                angleInDeg = matrix_1_Angles[i, k];

                                diff_ap1_next_to_ap1_x = ap1_next_x - ap1_x;
                                diff_ap1_next_to_ap1_y = ap1_next_y - ap1_y;

                                apl2_Next = new AnchorPointList();
                                switch (ap1Next_Type)
                                {
                                    #region anchorpointtypes
                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                                        apl2_Next = apl2_CornerBottomLeft.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                                        apl2_Next = apl2_CornerBottomRight.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Corner_top_left:
                                        apl2_Next = apl2_CornerTopLeft.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Corner_top_right:
                                        apl2_Next = apl2_CornerTopRight.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Cross:
                                        apl2_Next = apl2_Cross.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_bottom:
                                        apl2_Next = apl2_EdgeBottom.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_left:
                                        apl2_Next = apl2_EdgeLeft.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_right:
                                        apl2_Next = apl2_EdgeRight.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_top:
                                        apl2_Next = apl2_EdgeTop.Copy();
                                        break;
                                        #endregion
                                }
                                for (int j2 = 0; j2 < apl2_Next.Count; j2++)
                                {
                                    ap2Next = apl2_Next[j2];
                                    ap2Next_x = -1;
                                    ap2Next_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2Next, ref ap2Next_x, ref ap2Next_y);
                                    // Keeps only candidates that lie in the same direction from
                                    // ap2 as k lies from i. Example: if k is below and slightly
                                    // right of i (Q3Q4), a candidate above ap2 is removed.
                                    // Decrementing j2 after RemoveAt re-examines the element that
                                    // shifted into that slot.
                                    if (!IsAnchorDirectionValid(ap2_x, ap2_y, ap2Next_x, ap2Next_y,
                                        allowedDirections))
                                    {
                                        apl2_Next.RemoveAt(j2);
                                        j2--;
                                    }
                                }
                                if (apl2_Next.Count > 0)
                                {
                                    apPoint = new Point(ap1_next_x, ap1_next_y);
                                    apl2_Next = SortAnchorPointListByDistanceToPoint(apl2_Next, apPoint);
                                    numberOfMatchesBestUntilNowNext = 0;
                                    ap2Next = apl2_Next[0];
                                    ap2Next_ID = ap2Next.ID;
                                    // A candidate that is already i's partner cannot also be k's
                                    // partner, so that pair is skipped.
                                    if (ap2Next_ID != ap2_ID)
                                    {
                                        ap2Next_x = -1;
                                        ap2Next_y = -1;
                                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2Next, ref ap2Next_x, ref ap2Next_y);

                                        #region compute orientation parameters
                                        // The rotation estimate is the scan pair's angle minus the
                                        // configured pair's angle.
                                        newAngle = Determine_Anchor_AngleInDeg_0to360(ap2_x, ap2_y, ap2Next_x, ap2Next_y) - angleInDeg; // new rotation angle

                                        double normalizedAngle = newAngle;

                                        // Folds the angle into -180..180 for the threshold test
                                        // only; newAngle keeps its raw value, which is the same
                                        // rotation. Example: a configured angle of 359.8 and a
                                        // scan angle of 0.1 give -359.7, folded to 0.3 and
                                        // accepted; 10 and 12 give 2, which is skipped.
                                        if (normalizedAngle < 0)
                                            normalizedAngle += 360;
                                        double angleForSmallestDistance = normalizedAngle;
                                        if (normalizedAngle > 180)
                                            angleForSmallestDistance = normalizedAngle - 360;

                                        if (Math.Abs(angleForSmallestDistance) > ThresholdRotationAngle)  //Value is in 0-360 --> Value in + and - Ranges around 0
                                        {
                                            // A rejected rotation abandons this k entirely, since
                                            // only the nearest candidate is tried.
                                            continue;
                                        }

                                        estimatedScalingFactor_x = 1;
                                        estimatedScalingFactor_y = 1;
                                        // The scale is estimated before the offset because
                                        // EstimateOffsets divides by it.
                                        EstimateScalingFactors(diff_ap1_next_to_ap1_x, diff_ap1_next_to_ap1_y,
                                            ap2_x, ap2_y, ap2Next_x, ap2Next_y, newAngle, ref estimatedScalingFactor_x, ref estimatedScalingFactor_y);

                                        estimatedOffsetX = 0;
                                        estimatedOffsetY = 0;
                                        EstimateOffsets(ap1_next_x, ap1_next_y,
                                            ap2_x, ap2_y, ap2Next_x, ap2Next_y, newAngle, estimatedScalingFactor_x, estimatedScalingFactor_y,
                                            ref estimatedOffsetX, ref estimatedOffsetY);
                                        #endregion

                                        numberOfSubsequentMatches = 2; // ap1 and ap1_next already matched
                                        for (int l = 0; l < anchorPointList1.Count; l++)
                                        {
                                            if (l != i && l != k)
                                            {
                                                ap1NextNext = anchorPointList1[l];
                                                ap1NextNext_Type = ap1NextNext.AnchorPointType;
                                                ap1_nextnext_x = -1;
                                                ap1_nextnext_y = -1;
                                                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1NextNext, ref ap1_nextnext_x, ref ap1_nextnext_y);
                                                // The direction from i to l in the configured layout
                                                // filters l's candidates relative to ap2, as was
                                                // done for k.
                                                allowedDirections = matrix_1_AllowedDirections[i, l];
                                                ap1_nextnext_to_ap1_distance = matrix_1_Distances[i, l];
                                                ap1_nextnext_to_ap1_angle = matrix_1_Angles[i, l];

                                                apl2_NextNext = new AnchorPointList();
                                                switch (ap1NextNext_Type)
                                                {
                                                    #region anchorpointtypes
                                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                                                        apl2_NextNext = apl2_CornerBottomLeft.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                                                        apl2_NextNext = apl2_CornerBottomRight.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Corner_top_left:
                                                        apl2_NextNext = apl2_CornerTopLeft.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Corner_top_right:
                                                        apl2_NextNext = apl2_CornerTopRight.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Cross:
                                                        apl2_NextNext = apl2_Cross.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_bottom:
                                                        apl2_NextNext = apl2_EdgeBottom.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_left:
                                                        apl2_NextNext = apl2_EdgeLeft.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_right:
                                                        apl2_NextNext = apl2_EdgeRight.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_top:
                                                        apl2_NextNext = apl2_EdgeTop.Copy();
                                                        break;
                                                        #endregion
                                                }
                                                for (int i2 = 0; i2 < apl2_NextNext.Count; i2++)
                                                {
                                                    ap2NextNext = apl2_NextNext[i2];
                                                    ap2NextNext_x = -1;
                                                    ap2NextNext_y = -1;
                                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2NextNext, ref ap2NextNext_x, ref ap2NextNext_y);
                                                    if (!IsAnchorDirectionValid(ap2_x, ap2_y, ap2NextNext_x, ap2NextNext_y,
                                                        allowedDirections))
                                                    {
                                                        apl2_NextNext.RemoveAt(i2);
                                                        i2--;
                                                    }
                                                }

                                                #region detect matches
                                                if (apl2_NextNext.Count > 0)
                                                {
                                                    // l's predicted position comes from rotating l's
                                                    // configured point around i's, then applying the
                                                    // offset and scale. Only the candidate nearest to
                                                    // l's configured position is then tested against the
                                                    // box.
                                                    searchArea = CreateSearchArea(ap1_x, ap1_y,
                                                        ap1_nextnext_x, ap1_nextnext_y,
                                                        newAngle, estimatedScalingFactor_x, estimatedScalingFactor_y, estimatedOffsetX,
                                                        estimatedOffsetY, searchAreaSize);
                                                    apPoint = new Point(ap1_nextnext_x, ap1_nextnext_y);
                                                    apl2_NextNext = SortAnchorPointListByDistanceToPoint(apl2_NextNext, apPoint);
                                                    bool print = false;
                                                    ap2NextNext = apl2_NextNext[0];
                                                    ap2NextNext_ID = ap2NextNext.ID;
                                                    // The nearest candidate counts only if it is not
                                                    // already the partner of i or k and its intersection
                                                    // falls in the predicted box. Otherwise l adds
                                                    // nothing, even if a farther candidate would fit.
                                                    if (ap2NextNext_ID != ap2_ID && ap2NextNext_ID != ap2Next_ID)
                                                    {
                                                        ap2NextNext_x = -1;
                                                        ap2NextNext_y = -1;
                                                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2NextNext, ref ap2NextNext_x, ref ap2NextNext_y);
                                                        if (searchArea.Contains((int)ap2NextNext_x, (int)ap2NextNext_y))
                                                        {
                                                            print = true;
                                                        }
                                                        if (print)
                                                        {
                                                            numberOfSubsequentMatches++;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                        }

                                        if (numberOfSubsequentMatches > numberOfMatchesBestUntilNowNext)
                                        {
                                            numberOfMatchesBestUntilNowNext = numberOfSubsequentMatches;
                                        }
                                        // Example: 6 configured anchors with 3 confirmed (i, k and
                                        // one l) give 50 percent and end the search; with 8
                                        // anchors the same 3 give 37.5 percent and the search goes
                                        // on.
                                        numberOfMatchesInPercent = numberOfSubsequentMatches / (double)anchorPointList1.Count * 100;
                                        if (numberOfSubsequentMatches >= 3 &&
                                            numberOfMatchesInPercent > ThresholdMatchingAnchorsInPercent)
                                        {
                                            goodEstimationSetFound = true;
                                            goodEstimationAp1 = ap1.Copy();
                                            goodEstimatedRotationAngle = newAngle;
                                            goodEstimatedScalingFactorX = estimatedScalingFactor_x;
                                            goodEstimatedScalingFactorY = estimatedScalingFactor_y;
                                            goodEstimatedOffsetX = estimatedOffsetX;
                                            goodEstimatedOffsetY = estimatedOffsetY;
                                            return;
                                        }
                                        if (numberOfMatchesBestUntilNowNext > numberOfBestSubsequentMatchesUntilNow)
                                        {
                                            numberOfBestSubsequentMatchesUntilNow = numberOfMatchesBestUntilNowNext;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        // Per-anchor tally: numberOfMatches counts anchors i whose best confirmed
                        // count reaches 3 and exceeds the threshold over n - 1 anchors. It
                        // survives only when no estimate is found, because an early return skips
                        // it and the caller then resets it.
                        if (numberOfBestSubsequentMatchesUntilNow > numberOfMatchesBestUntilNow)
                        {
                            numberOfMatchesBestUntilNow = numberOfBestSubsequentMatchesUntilNow;
                        }
                        // With a single configured anchor count is 0 and the ratio is not a
                        // number, but the best count is then 0, so the first condition already
                        // fails.
                        int count = anchorPointList1.Count - 1;
                        double numberOfMatchesInPercentForTest = numberOfMatchesBestUntilNow / ((double)count) * 100;
                        if (numberOfMatchesBestUntilNow >= 3 && numberOfMatchesInPercentForTest > ThresholdMatchingAnchorsInPercent)
                        {
                            numberOfMatches = numberOfMatches + 1;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                safeTrace("FindMatchingAnchorPointsOrGoodEstimations_optimistic(AnchorPointList, double[,], double[,], int[,], int,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,ref bool, ref double, ref double, ref double, ref double, ref double, ref AnchorPoint,ref int)", "exception occurs\r\n" + ex);
                throw;
            }
        }
        /// <summary>
        /// Exhaustive counterpart of the greedy search. Every same-type candidate for i and every
        /// direction-consistent candidate for k are tried, and an anchor l counts when any of its
        /// candidates other than the two partners falls inside the predicted box. It uses the same
        /// rotation threshold, estimates, acceptance rule and outputs, and returns on the first
        /// acceptable estimate. Its cost grows with the product of the candidate counts.
        /// </summary>
        private static void FindMatchingAnchorPointsOrGoodEstimations(
            AnchorPointList anchorPointList1,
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
            ref double goodEstimatedRotationAngle, ref double goodEstimatedScalingFactorX,
            ref double goodEstimatedScalingFactorY, ref double goodEstimatedOffsetX,
            ref double goodEstimatedOffsetY, ref AnchorPoint goodEstimationAp1,
            ref int numberOfMatches)
        {
            try
            {
                numberOfMatches = 0;
                goodEstimationSetFound = false;
                goodEstimatedRotationAngle = 0;
                goodEstimatedScalingFactorX = 1;
                goodEstimatedScalingFactorY = 1;
                goodEstimatedOffsetX = 0;
                goodEstimatedOffsetY = 0;

                #region Initialize variables
                AnchorPoint ap1;
                AnchorPointDetection.AnchorPointType ap1_type;
                double ap1_x;
                double ap1_y;
                AnchorPointList apl2;

                AnchorPoint ap1Next;
                AnchorPointDetection.AnchorPointType ap1Next_Type;
                AnchorPointList apl2_Next;

                AnchorPoint ap1NextNext;
                AnchorPointDetection.AnchorPointType ap1NextNext_Type;
                AnchorPointList apl2_NextNext;

                AnchorPoint ap2;
                int ap2_ID;
                double ap2_x;
                double ap2_y;

                AnchorPoint ap2Next;
                int ap2Next_ID;
                double ap2Next_x;
                double ap2Next_y;

                AnchorPoint ap2NextNext;
                int ap2NextNext_ID;
                double ap2NextNext_x;
                double ap2NextNext_y;

                double ap1_next_x;
                double ap1_next_y;

                double ap1_nextnext_x;
                double ap1_nextnext_y;

                double angleInDeg; // rotation angle
                double newAngle;
                double estimatedScalingFactor_x;
                double estimatedScalingFactor_y;
                double estimatedOffsetX;
                double estimatedOffsetY;

                int allowedDirections;
                double ap1_next_to_ap1_distance;
                double ap1_nextnext_to_ap1_distance;
                double ap1_nextnext_to_ap1_angle;

                Rectangle searchArea;

                int numberOfSubsequentMatches;
                int numberOfBestSubsequentMatchesUntilNow;
                int numberOfMatchesBestUntilNow;
                int numberOfMatchesBestUntilNowNext;

                double numberOfMatchesInPercent;

                double diff_ap1_next_to_ap1_x;
                double diff_ap1_next_to_ap1_y;

                #endregion Initialize variables

                for (int i = 0; i < anchorPointList1.Count; i++)
                {
                    #region Estimate anchor-to-anchor transformations with adjacent anchor points
                    ap1 = anchorPointList1[i];
                    ap1_type = ap1.AnchorPointType;
                    ap1_x = -1;
                    ap1_y = -1;
                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1, ref ap1_x, ref ap1_y);
                    apl2 = new AnchorPointList();
                    switch (ap1_type)
                    {
                        #region anchorpointtypes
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
                            #endregion
                    }
                    numberOfMatchesBestUntilNow = 0;
                    // Unlike the greedy version, i's candidates are not sorted, so the first
                    // acceptable estimate depends on bucket order, which is the order of the
                    // normed scan list.
                    for (int j = 0; j < apl2.Count; j++)
                    {
                        ap2 = apl2[j];
                        ap2_ID = ap2.ID;
                        ap2_x = -1;
                        ap2_y = -1;
                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2, ref ap2_x, ref ap2_y);
                        numberOfBestSubsequentMatchesUntilNow = 0;
                        #region estimate anchor-to-anchor for next anchor
                        for (int k = 0; k < anchorPointList1.Count; k++)
                        {
                            if (k != i)
                            {
                                ap1Next = anchorPointList1[k];
                                ap1Next_Type = ap1Next.AnchorPointType;
                                ap1_next_x = -1;
                                ap1_next_y = -1;
                                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1Next, ref ap1_next_x, ref ap1_next_y);
                                allowedDirections = matrix_1_AllowedDirections[i, k];
                                ap1_next_to_ap1_distance = matrix_1_Distances[i, k];
                                angleInDeg = matrix_1_Angles[i, k];

                                diff_ap1_next_to_ap1_x = ap1_next_x - ap1_x;
                                diff_ap1_next_to_ap1_y = ap1_next_y - ap1_y;

                                apl2_Next = new AnchorPointList();
                                switch (ap1Next_Type)
                                {
                                    #region anchorpointtypes
                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                                        apl2_Next = apl2_CornerBottomLeft.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                                        apl2_Next = apl2_CornerBottomRight.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Corner_top_left:
                                        apl2_Next = apl2_CornerTopLeft.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Corner_top_right:
                                        apl2_Next = apl2_CornerTopRight.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Cross:
                                        apl2_Next = apl2_Cross.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_bottom:
                                        apl2_Next = apl2_EdgeBottom.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_left:
                                        apl2_Next = apl2_EdgeLeft.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_right:
                                        apl2_Next = apl2_EdgeRight.Copy();
                                        break;
                                    case AnchorPointDetection.AnchorPointType.Edge_top:
                                        apl2_Next = apl2_EdgeTop.Copy();
                                        break;
                                        #endregion
                                }
                                for (int j2 = 0; j2 < apl2_Next.Count; j2++)
                                {
                                    ap2Next = apl2_Next[j2];
                                    ap2Next_x = -1;
                                    ap2Next_y = -1;
                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2Next, ref ap2Next_x, ref ap2Next_y);
                                    if (!IsAnchorDirectionValid(ap2_x, ap2_y, ap2Next_x, ap2Next_y,
                                        allowedDirections))
                                    {
                                        apl2_Next.RemoveAt(j2);
                                        j2--;
                                    }
                                }
                                numberOfMatchesBestUntilNowNext = 0;
                                // Every remaining candidate for k is tried; the rotation check's
                                // continue here only skips to the next candidate.
                                for (int j3 = 0; j3 < apl2_Next.Count; j3++)
                                {
                                    ap2Next = apl2_Next[j3];
                                    ap2Next_ID = ap2Next.ID;
                                    if (ap2Next_ID != ap2_ID)
                                    {
                                        ap2Next_x = -1;
                                        ap2Next_y = -1;
                                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2Next, ref ap2Next_x, ref ap2Next_y);

                                        #region compute orientation parameters
                                        newAngle = Determine_Anchor_AngleInDeg_0to360(ap2_x, ap2_y, ap2Next_x, ap2Next_y) - angleInDeg; // new rotation angle

                                        double normalizedAngle = newAngle;

                                        if (normalizedAngle < 0)
                                            normalizedAngle += 360;
                                        double angleForSmallestDistance = normalizedAngle;
                                        if (normalizedAngle > 180)
                                            angleForSmallestDistance = normalizedAngle - 360;

                                        if (Math.Abs(angleForSmallestDistance) > ThresholdRotationAngle)  //Value is in 0-360 --> Value in + and - Ranges around 0
                                        {
                                            continue;
                                        }

                                        estimatedScalingFactor_x = 1;
                                        estimatedScalingFactor_y = 1;
                                        EstimateScalingFactors(diff_ap1_next_to_ap1_x, diff_ap1_next_to_ap1_y,
                                            ap2_x, ap2_y, ap2Next_x, ap2Next_y, newAngle, ref estimatedScalingFactor_x, ref estimatedScalingFactor_y);

                                        estimatedOffsetX = 0;
                                        estimatedOffsetY = 0;
                                        EstimateOffsets(ap1_next_x, ap1_next_y,
                                            ap2_x, ap2_y, ap2Next_x, ap2Next_y, newAngle, estimatedScalingFactor_x, estimatedScalingFactor_y,
                                            ref estimatedOffsetX, ref estimatedOffsetY);
                                        #endregion
                                        numberOfSubsequentMatches = 2; // ap1 and ap1_next already matched
                                        for (int l = 0; l < anchorPointList1.Count; l++)
                                        {
                                            if (l != i && l != k)
                                            {
                                                ap1NextNext = anchorPointList1[l];
                                                ap1NextNext_Type = ap1NextNext.AnchorPointType;
                                                ap1_nextnext_x = -1;
                                                ap1_nextnext_y = -1;
                                                AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap1NextNext, ref ap1_nextnext_x, ref ap1_nextnext_y);
                                                allowedDirections = matrix_1_AllowedDirections[i, l];
                                                ap1_nextnext_to_ap1_distance = matrix_1_Distances[i, l];
                                                ap1_nextnext_to_ap1_angle = matrix_1_Angles[i, l];

                                                apl2_NextNext = new AnchorPointList();
                                                switch (ap1NextNext_Type)
                                                {
                                                    #region anchorpointtypes
                                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
                                                        apl2_NextNext = apl2_CornerBottomLeft.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
                                                        apl2_NextNext = apl2_CornerBottomRight.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Corner_top_left:
                                                        apl2_NextNext = apl2_CornerTopLeft.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Corner_top_right:
                                                        apl2_NextNext = apl2_CornerTopRight.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Cross:
                                                        apl2_NextNext = apl2_Cross.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_bottom:
                                                        apl2_NextNext = apl2_EdgeBottom.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_left:
                                                        apl2_NextNext = apl2_EdgeLeft.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_right:
                                                        apl2_NextNext = apl2_EdgeRight.Copy();
                                                        break;
                                                    case AnchorPointDetection.AnchorPointType.Edge_top:
                                                        apl2_NextNext = apl2_EdgeTop.Copy();
                                                        break;
                                                        #endregion
                                                }
                                                for (int i2 = 0; i2 < apl2_NextNext.Count; i2++)
                                                {
                                                    ap2NextNext = apl2_NextNext[i2];
                                                    ap2NextNext_x = -1;
                                                    ap2NextNext_y = -1;
                                                    AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2NextNext, ref ap2NextNext_x, ref ap2NextNext_y);
                                                    if (!IsAnchorDirectionValid(ap2_x, ap2_y, ap2NextNext_x, ap2NextNext_y,
                                                        allowedDirections))
                                                    {
                                                        apl2_NextNext.RemoveAt(i2);
                                                        i2--;
                                                    }
                                                }
                                                // The box is computed even when no candidate is
                                                // left; l then simply adds nothing.
                                                searchArea = CreateSearchArea(ap1_x, ap1_y,
                                                    ap1_nextnext_x, ap1_nextnext_y,
                                                    newAngle, estimatedScalingFactor_x, estimatedScalingFactor_y, estimatedOffsetX,
                                                    estimatedOffsetY, searchAreaSize);

                                                #region detect matches
                                                bool print = false;
                                                // The first qualifying candidate ends the scan, so
                                                // each l adds at most one to the count.
                                                for (int i3 = 0; i3 < apl2_NextNext.Count; i3++)
                                                {
                                                    ap2NextNext = apl2_NextNext[i3];
                                                    ap2NextNext_ID = ap2NextNext.ID;
                                                    if (ap2NextNext_ID != ap2_ID && ap2NextNext_ID != ap2Next_ID)
                                                    {
                                                        ap2NextNext_x = -1;
                                                        ap2NextNext_y = -1;
                                                        AnchorPoints.GetAnchorPointLineIntersectionCoordinates(ap2NextNext, ref ap2NextNext_x, ref ap2NextNext_y);
                                                        if (searchArea.Contains((int)ap2NextNext_x, (int)ap2NextNext_y))
                                                        {
                                                            print = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                #endregion
                                                if (print == true)
                                                {
                                                    numberOfSubsequentMatches++;
                                                }
                                            }
                                        }
                                        if (numberOfSubsequentMatches > numberOfMatchesBestUntilNowNext)
                                        {
                                            numberOfMatchesBestUntilNowNext = numberOfSubsequentMatches;
                                        }
                                        numberOfMatchesInPercent = numberOfSubsequentMatches / (double)anchorPointList1.Count * 100;
                                        if (numberOfSubsequentMatches >= 3 &&
                                            numberOfMatchesInPercent > ThresholdMatchingAnchorsInPercent)
                                        {
                                            goodEstimationSetFound = true;
                                            goodEstimationAp1 = ap1.Copy();
                                            goodEstimatedRotationAngle = newAngle;
                                            goodEstimatedScalingFactorX = estimatedScalingFactor_x;
                                            goodEstimatedScalingFactorY = estimatedScalingFactor_y;
                                            goodEstimatedOffsetX = estimatedOffsetX;
                                            goodEstimatedOffsetY = estimatedOffsetY;
                                            return;
                                        }
                                    }
                                }
                                // numberOfMatchesBestUntilNowNext is reset per k, so this keeps
                                // the best count over all k for the current candidate of i.
                                if (numberOfMatchesBestUntilNowNext > numberOfBestSubsequentMatchesUntilNow)
                                {
                                    numberOfBestSubsequentMatchesUntilNow = numberOfMatchesBestUntilNowNext;
                                }
                            }
                        }
                        #endregion
                        if (numberOfBestSubsequentMatchesUntilNow > numberOfMatchesBestUntilNow)
                        {
                            numberOfMatchesBestUntilNow = numberOfBestSubsequentMatchesUntilNow;
                        }
                    }
                    // Same per-anchor tally as in the greedy version, taken here over all
                    // candidates of i.
                    int count = anchorPointList1.Count - 1;
                    double numberOfMatchesInPercentForTest = numberOfMatchesBestUntilNow / ((double)count) * 100;
                    if (numberOfMatchesBestUntilNow >= 3 && numberOfMatchesInPercentForTest > ThresholdMatchingAnchorsInPercent)
                    {
                        numberOfMatches = numberOfMatches + 1;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                safeTrace("FindMatchingAnchorPointsOrGoodEstimations(AnchorPointList, double[,], double[,], int[,], int,AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList, AnchorPointList,ref bool, ref double, ref double, ref double, ref double, ref double, ref AnchorPoint,ref int)", "exception occurs\r\n" + ex);
                throw;
            }
        }
        /// <summary>
        /// Checks that the vector from point 1 to point 2 lies in a region allowed by a code from
        /// Determine_Anchor_AllowedDirection. The vector is classified as one quadrant or, on an
        /// axis, as the two quadrants sharing it. The test is textual: the enum name of the current
        /// direction must appear inside the allowed name. Example: with Q3Q4 allowed, down-right
        /// (Q4) and straight down (Q3Q4) pass, and up-right (Q1) fails.
        /// </summary>
        private static bool IsAnchorDirectionValid(double ap1_x, double ap1_y, double ap2_x, double ap2_y,
            int allowedDirectionsInt)
        {
            bool res;
            try
            {
                double hDiff = ap2_x - ap1_x;
                double vDiff = ap2_y - ap1_y;
                AnchorPointClassification_Helper.AllowedDirections curAllowedDirection = 
                    AnchorPointClassification_Helper.AllowedDirections.ALL;
                if (hDiff < 0 &&
                    vDiff < 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q2;
                }
                else if (hDiff < 0 &&
                    vDiff == 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q2Q3;
                }
                else if (hDiff < 0 &&
                    vDiff > 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q3;
                }
                else if (hDiff == 0 &&
                    vDiff < 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q1Q2;
                }
                else if (hDiff == 0 &&
                    vDiff > 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q3Q4;
                }
                else if (hDiff > 0 &&
                    vDiff < 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q1;
                }
                else if (hDiff > 0 &&
                    vDiff == 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q1Q4;
                }
                else if (hDiff > 0 &&
                    vDiff > 0)
                {
                    curAllowedDirection = AnchorPointClassification_Helper.AllowedDirections.Q4;
                }
                // The int stored in the matrix is cast back to the enum so that its name can be
                // compared.
                AnchorPointClassification_Helper.AllowedDirections allowedDirection =
                    (AnchorPointClassification_Helper.AllowedDirections)allowedDirectionsInt;
                string curAllowedDirectionStr = curAllowedDirection.ToString();
                res = allowedDirection.ToString().Contains(curAllowedDirectionStr);
            }
            catch (Exception ex)
            {
                safeTrace("IsAnchorDirectionValid(double, double, double, double, int)", "exception occurs\r\n" + ex);
                throw;
            }
            return res;
        }
        /// <summary>
        /// Returns a new list ordered by increasing distance from each anchor's ReferencePoint to
        /// the given point, using coordinates truncated to int. Insertion uses a strict comparison,
        /// so equal distances keep their input order. Example: reference (100, 100) and anchors at
        /// (103, 104), (90, 100), (100, 95) give distances 5, 10 and 5 and the order first, third,
        /// second. The input list is not changed.
        /// </summary>
        private static AnchorPointList SortAnchorPointListByDistanceToPoint(AnchorPointList list, Point referencePoint)
        {
            AnchorPointList apSorted;
            AnchorPoint ap;
            try
            {
                double length;
                double previousLength;
                int lengthX, lengthY;
                int itemPoint_x, itemPoint_y;
                int referencePoint_x = (int)referencePoint.X;
                int referencePoint_y = (int)referencePoint.Y;

                apSorted = new AnchorPointList();
                // distanceList runs parallel to apSorted, so every insertion keeps a distance and
                // its anchor at the same index.
                List<double> distanceList = new List<double>();
                for (int i = 0; i < list.Count; i++)
                {
                    ap = list[i];
                    itemPoint_x = (int)ap.ReferencePoint.X;
                    itemPoint_y = (int)ap.ReferencePoint.Y;
                    lengthX = Math.Abs(referencePoint_x - itemPoint_x);
                    lengthY = Math.Abs(referencePoint_y - itemPoint_y);
                    length = Math.Sqrt(Math.Pow(lengthX, 2) + Math.Pow(lengthY, 2));
                    bool insert = false;
                    for (int j = 0; j < apSorted.Count; j++)
                    {
                        AnchorPoint insertItem = apSorted[j];
                        previousLength = distanceList[j];
                        if (length < previousLength)
                        {
                            apSorted.Insert(j, ap);
                            distanceList.Insert(j, length);
                            insert = true;
                            break;
                        }
                    }
                    if (!insert)
                    {
                        apSorted.Add(ap);
                        distanceList.Add(length);
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("SortAnchorPointListByDistanceToPoint(AnchorPointList, Point)", "exception occurs\r\n" + ex);
                throw;
            }
            return apSorted;
        }

        #region Estimations
        /// <summary>
        /// Computes the offset that, after scaling, moves configured point k onto its scan partner.
        /// The partner is rotated around ap2 by the estimated angle and divided by the scale
        /// factors, and k's configured coordinates are subtracted. Example: rotated point (306,
        /// 153) with scale 1.02 becomes (300, 150); configured k at (290, 148) gives offset (10,
        /// 2), which CreateSearchArea turns back into (306, 153).
        /// </summary>
        private static void EstimateOffsets(double ap1_next_x, double ap1_next_y,
            double ap2_x, double ap2_y, double ap2_estimation_x, double ap2_estimation_y,
            double estimatedRotationAngle,
            double estimatedScalingFactorX, double estimatedScalingFactorY,
            ref double offsetX, ref double offsetY)
        {
            try
            {
                var ptToTransform = new Point(ap2_estimation_x, ap2_estimation_y);
                RotateTransform rotateTransform = new RotateTransform();
                rotateTransform.Angle = estimatedRotationAngle;
                rotateTransform.CenterX = ap2_x;
                rotateTransform.CenterY = ap2_y;
                var rotatedPoint = rotateTransform.Transform(ptToTransform);

                double rotatedPointX = rotatedPoint.X;
                double rotatedPointY = rotatedPoint.Y;
                // The factors are never 0 here: EstimateScalingFactors sets them only from lengths
                // that round to nonzero, and otherwise they stay 1.
                double scalingPointX = rotatedPointX / estimatedScalingFactorX;
                double scalingPointY = rotatedPointY / estimatedScalingFactorY;

                double offsetPointX = scalingPointX - ap1_next_x;
                double offsetPointY = scalingPointY - ap1_next_y;
                offsetX = offsetPointX;
                offsetY = offsetPointY;
            }
            catch (Exception ex)
            {
                // On an exception both offsets are zeroed before rethrowing.
                offsetX = 0;
                offsetY = 0;
                safeTrace("EstimateOffsets(double, double, double, double, double, double, double, ref double, ref double)", "exception occurs\r\n" + ex);
                throw;
            }
        }
        /// <summary>
        /// Estimates the scale per axis by rotating ap2's partner around ap2 by the estimated angle
        /// and dividing the resulting component lengths by the configured pair's differences.
        /// Example: configured differences (100, 50) and a rotated partner 102 and 51 away from ap2
        /// give 1.02 on both axes. If only one axis is usable its factor is copied to the other; if
        /// neither is, the caller's preset values are left unchanged.
        /// </summary>
        private static void EstimateScalingFactors(double diff_hor_ap1_to_ap1next, double diff_ver_ap1_to_ap1next,
            double ap2_x, double ap2_y, double ap2_estimation_x, double ap2_estimation_y,
            double estimatedRotationAngle, ref double scalingFactorX, ref double scalingFactorY)
        {
            try
            {
                var ptToTransform = new Point(ap2_estimation_x, ap2_estimation_y);
                RotateTransform rotateTransform = new RotateTransform();
                rotateTransform.Angle = estimatedRotationAngle * (1);
                rotateTransform.CenterX = ap2_x;
                rotateTransform.CenterY = ap2_y;
                var rotatedPoint = rotateTransform.Transform(ptToTransform);
                double rotatedPointX = rotatedPoint.X;
                double rotatedPointY = rotatedPoint.Y;
                double newLength_hor = Math.Abs(ap2_x - rotatedPointX);
                double newLength_ver = Math.Abs(ap2_y - rotatedPointY);

                // Rounding to five decimals before comparing with double.Epsilon means that
                // magnitudes which round to zero at that precision, such as 0.000004, fail the
                // check, so neither a zero divisor nor a zero factor can arise.
                bool hCheck = (Math.Abs(Math.Round(diff_hor_ap1_to_ap1next, 5)) > double.Epsilon) &&
                    (Math.Abs(Math.Round(newLength_hor, 5)) > double.Epsilon);
                bool vCheck = (Math.Abs(Math.Round(diff_ver_ap1_to_ap1next, 5)) > double.Epsilon) &&
                    (Math.Abs(Math.Round(newLength_ver, 5)) > double.Epsilon);
                if (hCheck && vCheck == true)
                {
                    scalingFactorX = newLength_hor / Math.Abs(diff_hor_ap1_to_ap1next);
                    scalingFactorY = newLength_ver / Math.Abs(diff_ver_ap1_to_ap1next);
                }
                else if (hCheck)
                {
                    scalingFactorX = newLength_hor / Math.Abs(diff_hor_ap1_to_ap1next);// => if 0.0 because of incorrect detection of anchor point --> heavy deviations
                    scalingFactorY = scalingFactorX;
                }
                else if (vCheck)
                {
                    scalingFactorY = newLength_ver / Math.Abs(diff_ver_ap1_to_ap1next);  // => same here
                    scalingFactorX = scalingFactorY;
                }
            }
            catch (Exception ex)
            {
                // On an exception both factors are set to 1 before rethrowing.
                scalingFactorX = 1;
                scalingFactorY = 1;
                safeTrace("EstimateScalingFactors(double, double, double, double, double, double, double, ref double, ref double)", "exception occurs\r\n" + ex);
                throw;
            }
        }
        #endregion

        #endregion

        #endregion

        #region Evaluate anchor point zone

        /// <summary>
        /// Evaluates one checkbox group on an image snippet and returns the serialized
        /// CheckBoxGroup. Zone coordinates are converted from design resolution into snippet
        /// coordinates. Each single zone is judged by the OMR phase-1 rules and, when
        /// validateGroupZone is set, the phase-2 group rules run as well. The results are mapped to
        /// CheckBox and CheckBoxGroup values, with boxes shifted by the snippet's page position,
        /// and the snippet image is disposed in every case.
        /// </summary>
        public static byte[] EvaluateGroupZone(byte[] groupZoneBuffer, byte[] imageSnippetBuffer,
            int snippetWidth, int snippetHeight, int snippetPositionX, int snippetPositionY, double snippetResolutionX,
            double snippetResolutionY, double scaleFactorX, double scaleFactorY, double designResolutionX,
            double designResolutionY, bool validateGroupZone)
        {
            byte[] resultBuffer = null;
            Image snippetImage = null;
            try
            {
                // The image is rebuilt before the resolution ratios are computed, and
                // ReconstructImage throws on non-positive resolutions, so the divisions below
                // never divide by zero.
                snippetImage = ReconstructImage(imageSnippetBuffer, snippetWidth, snippetHeight,
                    snippetResolutionX, snippetResolutionY);
                if (snippetImage == null)
                {
                    throw new ImageIsNullException();
                }
                GroupZone groupZone = ReconstructGroupZone(groupZoneBuffer);
                if (groupZone == null)
                {
                    throw new GroupZoneIsNullException();
                }
                // Scale factors and design resolutions must be positive; zero or negative values
                // throw before any coordinates are computed.
                if (scaleFactorX <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Horizontal scaling factor");
                }
                if (scaleFactorY <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Vertical scaling factor");
                }
                if (designResolutionX <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Design resolution X");
                }
                if (designResolutionY <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Design resolution Y");
                }

                // Example: a design at 300 dpi and a snippet at 200 dpi give ratios of 1.5 in each
                // direction.
                double dpiRatioX = designResolutionX / snippetResolutionX;
                double dpiRatioY = designResolutionY / snippetResolutionY;
                // This set carries the resolution ratios with the caller's scale factors and zero
                // offsets, and the next one the same ratios with scale factors of 1. Single-zone
                // snippet boxes are computed with the first set and reference-image boxes with the
                // second.
                ScalingOffsetParameters scalingOffsetParameters = new ScalingOffsetParameters(dpiRatioX, dpiRatioY,
                    scaleFactorX, scaleFactorY, 0, 0);

                ScalingOffsetParameters scalingOffsetParametersDesignResToImgSnippetRes = new ScalingOffsetParameters(dpiRatioX, dpiRatioY,
                    1, 1, 0, 0);


                // The group's reference-image box, converted with the scale-free parameters,
                // becomes DesignedBoundingBox of the result.
                Int32Rect gZoneDesignedBoundingBox =
                    OMR.OMR_Helper.CalculateScaledRect(groupZone.BoundingBoxInReferenceImage.X, groupZone.BoundingBoxInReferenceImage.Y,
                        groupZone.BoundingBoxInReferenceImage.Width, groupZone.BoundingBoxInReferenceImage.Height,
                        scalingOffsetParametersDesignResToImgSnippetRes);

                List<Int32Rect> checkBoxesSnippetCoordinates = new List<Int32Rect>();
                List<Int32Rect> checkBoxesDesignedCoordinates = new List<Int32Rect>();
                // Design boxes are built per single zone in list order. The result loop reads them
                // by the same index, so the single-zone order must not change between here and
                // there.
                for (int i = 0; i < groupZone.SingleZoneList.Count; i++)
                {
                    SingleZone singleZone = groupZone.SingleZoneList[i];
                    Int32Rect sZoneSnippetBoundingBox =
                        OMR.OMR_Helper.CalculateScaledRect(singleZone.X, singleZone.Y, singleZone.Width,
                            singleZone.Height, scalingOffsetParameters);
                    checkBoxesSnippetCoordinates.Add(sZoneSnippetBoundingBox);
                    Int32Rect sZoneDesignedBoundingBox =
                        OMR.OMR_Helper.CalculateScaledRect(singleZone.BoundingBoxInReferenceImage.X, singleZone.BoundingBoxInReferenceImage.Y, singleZone.BoundingBoxInReferenceImage.Width, singleZone.BoundingBoxInReferenceImage.Height,
                            scalingOffsetParametersDesignResToImgSnippetRes);
                    checkBoxesDesignedCoordinates.Add(sZoneDesignedBoundingBox);
                }

                // transform coordinates and sizes of all single zones of group snippet: 
                GroupZone groupZoneCpy = FitCoordinatesToSnippet(groupZone, snippetWidth, snippetHeight, scalingOffsetParameters);

                // Phase 1 applies the per-zone rules on the snippet; phase 2 applies group-level
                // rules to that result, and only when validateGroupZone is true.
                GroupZone groupZoneEv = OMR.OMR_Helper.OMR_GroupZone_Evaluation_Phase1_OnlySingleZonesRules(groupZoneCpy, snippetImage,
                    scaleFactorX, scaleFactorY);
                if (validateGroupZone)
                {
                    groupZoneEv = OMR.OMR_Helper.OMR_GroupZone_Evaluation_Phase2_OnlyGroupZoneRules(
                        groupZoneEv);
                }

                CheckBoxGroup checkBoxGroup = new CheckBoxGroup();
                // The group box is the snippet's own rectangle on the page.
                checkBoxGroup.BoundingBox =
                    new Int32Rect(snippetPositionX, snippetPositionY, snippetWidth, snippetHeight);
                checkBoxGroup.DesignedBoundingBox = gZoneDesignedBoundingBox;
                checkBoxGroup.CheckBoxes = new CheckBoxes();
                for (int i = 0; i < groupZoneEv.SingleZoneList.Count; i++)
                {
                    SingleZone singleZone = groupZoneEv.SingleZoneList[i];
                    CheckBox checkBox = new CheckBox();
                    // Page position of each checkbox: the snippet origin plus the zone's X and Y
                    // from the fitted copy, which is indexed in parallel with the evaluated list.
                    checkBox.BoundingBox = 
                        new Int32Rect(snippetPositionX + groupZoneCpy.SingleZoneList[i].X,
                            snippetPositionY + groupZoneCpy.SingleZoneList[i].Y,
                            groupZoneCpy.SingleZoneList[i].Width, 
                            groupZoneCpy.SingleZoneList[i].Height);
                    checkBox.DesignedBoundingBox = checkBoxesDesignedCoordinates[i];
                    checkBox.Name = singleZone.Name;
                    // Canceled maps to Invalid, Checked to Checked and NotChecked to NotChecked;
                    // any other state leaves Unknown.
                    checkBox.Result = CheckBox.CheckBoxResult.Unknown;
                    if (singleZone.IsChecked == SingleZone.EvaluationState.Canceled)
                    {
                        checkBox.Result = CheckBox.CheckBoxResult.Invalid;
                    }
                    else if (singleZone.IsChecked == SingleZone.EvaluationState.Checked)
                    {
                        checkBox.Result = CheckBox.CheckBoxResult.Checked;
                    }
                    else if (singleZone.IsChecked == SingleZone.EvaluationState.NotChecked)
                    {
                        checkBox.Result = CheckBox.CheckBoxResult.NotChecked;
                    }
                    checkBox.PixelCount = singleZone.BlackPixelCountDuringEvaluation;
                    checkBox.Text = singleZone.CheckBoxValue;
                    checkBoxGroup.CheckBoxes.Add(checkBox);
                }

                checkBoxGroup.Name = groupZoneEv.Name;
                // The text stays empty unless the group's rule result is Correct.
                checkBoxGroup.Text = CreateGroupZoneResultValue(groupZoneEv);
                // The rule result Correct maps to Accepted and False to Rejected; any other value
                // leaves NotValidated.
                checkBoxGroup.ValidationResult = CheckBoxGroup.Validation.NotValidated;
                if (groupZoneEv.CheckRuleResult == GroupZone.CheckRuleResults.Correct)
                {
                    checkBoxGroup.ValidationResult = CheckBoxGroup.Validation.Accepted;
                }
                else if (groupZoneEv.CheckRuleResult == GroupZone.CheckRuleResults.False)
                {
                    checkBoxGroup.ValidationResult = CheckBoxGroup.Validation.Rejected;
                }

                // The serialized group is the only output; the caller receives null only if an
                // exception is thrown, and then the exception propagates anyway.
                resultBuffer = checkBoxGroup.Serialize();
            }
            catch (Exception ex)
            {
                safeTrace("EvaluateGroupZone(byte[], byte[], int, int, int, int, double, double, double, double, double, double, bool)", "exception occurs\r\n" + ex);
                throw;
            }
            finally
            {
                if (snippetImage != null)
                {
                    snippetImage.Dispose();
                    snippetImage = null;
                }
            }
            return resultBuffer;
        }
        /// <summary>
        /// Builds the text value of an evaluated group from its checked single zones, and only when
        /// CheckRuleResult is Correct. ConcatenateValues joins the checked CheckBoxValue strings
        /// with ';', for example A and C give "A;C". SumUpValues adds them as integers: "2" and "5"
        /// give "7", none checked gives "0", and any unparsable checked value makes the whole
        /// result "-1". Other formats return an empty string.
        /// </summary>
        private static string CreateGroupZoneResultValue(GroupZone groupZone)
        {
            string resultValue;
            try
            {
                if (groupZone.CheckRuleResult != GroupZone.CheckRuleResults.Correct)
                {
                    return "";
                }
                resultValue = "";

                string delimitingSign = Convert.ToChar(';').ToString();

                GroupZone.ResultOutputFormats resultOutputFormat = groupZone.ResultOutputFormat;
                switch (resultOutputFormat)
                {
                    case GroupZone.ResultOutputFormats.ConcatenateValues:
                    {
                        var list = groupZone.SingleZoneList;
                        for (int i = 0; i < list.Count; i++)
                        {
                            var sZone = list[i];
                            if (sZone.IsChecked == SingleZone.EvaluationState.Checked)
                            {
                                // An empty value does not start the list, so the next checked
                                // value is appended without a leading ';'.
                                if (string.IsNullOrEmpty(resultValue))
                                {
                                    resultValue += sZone.CheckBoxValue;
                                }
                                else
                                {
                                    resultValue += delimitingSign + sZone.CheckBoxValue;
                                }
                            }
                        }
                    }
                        break;
                    case GroupZone.ResultOutputFormats.SumUpValues:
                    {
                        int sum = 0;
                        var list = groupZone.SingleZoneList;
                        for (int i = 0; i < list.Count; i++)
                        {
                            var sZone = list[i];
                            if (sZone.IsChecked == SingleZone.EvaluationState.Checked)
                            {
                                int sumAux = -1;
                                // The first unparsable checked value returns at once, discarding
                                // any sum collected so far.
                                bool successfulParse = int.TryParse(sZone.CheckBoxValue, out sumAux);
                                if (!successfulParse)
                                {
                                    // value could not be parsed --> "-1"
                                    return "-1";
                                }
                                else
                                {
                                    // sum up checked values
                                    sum += sumAux;
                                }
                            }
                        }

                        resultValue = sum.ToString();
                    }
                        break;
                }
            }
            catch (Exception ex)
            {
                safeTrace("CreateGroupZoneResultValue(GroupZone)", "exception occurs\r\n" + ex);
                throw;
            }
            return resultValue;
        }

        /// <summary>
        /// Deserializes an AnchorPointConfigurationInCID into a fresh instance with
        /// Serializer.ReadFromBinaryBuffer. A null buffer throws
        /// AnchorPointConfigurationBufferIsNullException, which is traced and rethrown.
        /// </summary>
        private static AnchorPointConfigurationInCID ReconstructAnchorPointConfiguration(byte[] anchorPointConfigurationBuffer)
        {
            AnchorPointConfigurationInCID res;
            try
            {
                if (anchorPointConfigurationBuffer == null)
                {
                    throw new AnchorPointConfigurationBufferIsNullException();
                }
                res = new AnchorPointConfigurationInCID();
                Serializer.Serializer serializer = new Serializer.Serializer();
                serializer.ReadFromBinaryBuffer(res, anchorPointConfigurationBuffer);
            }
            catch (Exception ex)
            {
                safeTrace("ReconstructAnchorPointConfiguration(byte[])", "exception occurs\r\n" + ex);
                throw;
            }
            return res;
        }

        /// <summary>
        /// Rebuilds free text from its buffer through FreeText.ReadFromBuffer; a null buffer throws
        /// FreetextBufferIsNullException, although the caller already skips this call when no
        /// buffer was given.
        /// </summary>
        private static FreeText ReconstructFreetext(byte[] freetextBuffer)
        {
            FreeText res;
            try
            {
                if (freetextBuffer == null)
                {
                    throw new FreetextBufferIsNullException();
                }
                res = new FreeText();
                res.ReadFromBuffer(freetextBuffer);
            }
            catch (Exception ex)
            {
                safeTrace("ReconstructAnchorPointList(byte[])", "exception occurs\r\n" + ex);
                throw;
            }
            return res;
        }
        /// <summary>
        /// Deserializes a group zone the same way as the anchor configuration; a null buffer throws
        /// GroupZoneBufferIsNullException.
        /// </summary>
        private static GroupZone ReconstructGroupZone(byte[] groupZoneBuffer)
        {
            GroupZone res;
            try
            {
                if (groupZoneBuffer == null)
                {
                    throw new GroupZoneBufferIsNullException();
                }
                res = new GroupZone();
                Serializer.Serializer serializer = new Serializer.Serializer();
                serializer.ReadFromBinaryBuffer(res, groupZoneBuffer);
            }
            catch (Exception ex)
            {
                safeTrace("ReconstructGroupZone(byte[])", "exception occurs\r\n" + ex);
                throw;
            }
            return res;
        }
        /// <summary>
        /// Wraps a raw pixel buffer as an Image in the 8-bit unpacked format in which 0 is black.
        /// It first checks that the buffer is not null and that width, height and both resolutions
        /// are positive. The caller must dispose the returned image, as both public methods do in
        /// their finally blocks.
        /// </summary>
        private static Image ReconstructImage(
            byte[] imageBuffer, int width, int height, double horizontalResolution, double verticalResolution)
        {
            Image image;
            try
            {
                if (imageBuffer == null)
                {
                    throw new ImageBufferIsNullException();
                }
                if (width <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Width");
                }
                if (height <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Height");
                }
                if (horizontalResolution <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Horizontal resolution");
                }
                if (verticalResolution <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Vertical resolution");
                }

                image = new Image();
                image.SetPixelArray(PixelArrayFormat.PIXELFARBFORMAT_8BIT_UNPACKED_BLACK_IS_ZERO, imageBuffer,
                    width, height, horizontalResolution, verticalResolution);
            }
            catch (Exception ex)
            {
                safeTrace("ReconstructImage(byte[], int, int, double, double)", "exception occurs\r\n" + ex);
                throw;
            }
            return image;
        }
        /// <summary>
        /// Returns a copy of the group zone placed at the snippet origin with the snippet's size.
        /// Each single zone's BoundingBox is recomputed from its X, Y, Width and Height through
        /// CalculateScaledRect with the given parameters. Only the object returned by
        /// GroupZone.Copy is written here.
        /// </summary>
        private static GroupZone FitCoordinatesToSnippet(GroupZone groupZone, int newWidth, int newHeight, ScalingOffsetParameters parameters)
        {
            GroupZone groupZoneCpy;
            try
            {
                groupZoneCpy = groupZone.Copy();
                groupZoneCpy.X = 0;
                groupZoneCpy.Y = 0;
                groupZoneCpy.Width = newWidth;
                groupZoneCpy.Height = newHeight;
                SingleZone sZone;
                for (int i = 0; i < groupZoneCpy.SingleZoneList.Count; i++)
                {
                    sZone = groupZoneCpy.SingleZoneList[i];
                    sZone.BoundingBox = OMR.OMR_Helper.CalculateScaledRect(sZone.X, sZone.Y, sZone.Width, sZone.Height, parameters);
                }
            }
            catch (Exception ex)
            {
                safeTrace("FitCoordinatesToSnippet(GroupZone, int, int, ScalingOffsetParameters)", "exception occurs\r\n" + ex);
                throw;
            }
            return groupZoneCpy;
        }
        #endregion

    }
}
