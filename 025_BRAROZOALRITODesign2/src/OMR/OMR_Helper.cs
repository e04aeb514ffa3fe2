/*
 * Evaluates optical mark zones on a scanned page image. Each single zone's rectangle is cut from
 * the page, optionally cleaned of noise and shrunk to its black pixels, sometimes layered with a
 * reference image, binarized, and its black-pixel count is compared with a min/max band to set
 * Checked, NotChecked or Canceled. Group evaluation works on a copy of the group zone: it runs
 * every single zone through ProcessSingleZone or ProcessSingleZone_IPS, counts the checked ones
 * and applies the group's Exact, UpTo or AtLeast rule. Other helpers derive default thresholds,
 * build in-memory reference images, scale rectangles, format results and split or rebuild names
 * that end in digits. Everything is static with no shared state, and most methods write a caught
 * exception to the trace before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;
using BRAROZO.ALRITO.Imaging;

namespace BRAROZO.ALRITO.Design2.OMR
    {
    /// <summary>
    /// Has only static members, so calls share nothing except the zone and image objects the caller
    /// passes in, which several methods change in place.
    /// </summary>
    public class OMR_Helper
        {

        #region Debug Helper

        /// <summary>
        /// Every catch block in the class calls this with its own signature text before rethrowing,
        /// so the trace shows which routine failed along with the full exception text.
        /// </summary>
        private static void safeTraceStatic(string source, string message)
            {
            // The trailing NewLine, added on top of WriteLine's own line end, leaves a blank line
            // between trace entries.
            System.Diagnostics.Trace.WriteLine("----- IRIS.ALRITO.Design2.OMR::OMR_Helper: " + source + ": " + message + Environment.NewLine);
            }
        #endregion

        #region Public Functions [STATIC]

        /// <summary>
        /// Scales a given rectangle so that it fits the right position in the bitmap   
        /// </summary>
        /// <param name="x"> x-coordinate of the left upper rectangle corner </param>
        /// <param name="y"> y-coordinate of the left upper rectangle corner </param>
        /// <param name="width"> width of the rectangle </param>
        /// <param name="height"> height of the rectangle </param>
        /// <param name="parameters"> mainly a structure containing the scaling factors for X and Y and the offset </param>
        /// <returns> returns the scaled rect as System::Windows::Int32Rect </returns>
        public static Int32Rect CalculateScaledRect(int x, int y, int width, int height,
                                        ScalingOffsetParameters parameters)
            {
            try
                {
                #region Check in- and outputs
                // X and Y may be zero but not negative, while width and height must be at least 1.
                // A rectangle at the page origin therefore passes, but a zero-sized one does not.
                if (x < 0) { throw new NumberValueIsNegativeException("X"); }
                if (y < 0) { throw new NumberValueIsNegativeException("Y"); }
                if (width <= 0) { throw new NumberValueIsZeroOrNegativeException("Width"); }
                if (height <= 0) { throw new NumberValueIsZeroOrNegativeException("Height"); }
                // The null check on parameters comes after the number checks, so bad coordinates
                // are reported first even when parameters is also missing.
                if (parameters == null) { throw new ScalingOffsetParametersIsNullException(); }
                #endregion

                // The DPI factors divide the result and the scaling factors multiply it. With a
                // scaling factor of 2 and a DPI factor of 2 on the same axis, coordinates come out
                // unchanged apart from the offset.
                double dpiFactor_x = parameters.DpiFactor_x;
                double dpiFactor_y = parameters.DpiFactor_y;
                double offset_x;
                double offset_y;
                double scalingFactor_x;
                double scalingFactor_y;

                scalingFactor_x = parameters.ScalingFactor_x;
                scalingFactor_y = parameters.ScalingFactor_y;

                // The offsets are added to x and y before scaling, so they are given in the
                // unscaled input units and are scaled along with the position.
                offset_x = parameters.Offset_x;
                offset_y = parameters.Offset_y;

                // The position is truncated by the int cast, while the size is rounded with
                // Math.Round, whose default rounds half to even. Example: x=100, offset 10,
                // scaling 2, DPI 1 gives left 220. Width 25 with scaling 0.5 and DPI 1 gives 12.5,
                // which rounds to 12.
                return new Int32Rect((int)(((double)(x + offset_x)) * scalingFactor_x / dpiFactor_x),
                                     (int)(((double)(y + offset_y)) * scalingFactor_y / dpiFactor_y),
                                     (int)Math.Round((width * scalingFactor_x) / dpiFactor_x),
                                     (int)Math.Round((height * scalingFactor_y) / dpiFactor_y));
                }
            catch (Exception e)
                {
                safeTraceStatic("CalculateScaledRect(int, int, int, int, ScalingOffsetParameters)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            }
        /// <summary>
        /// Sets the zone's ThresholdMinPixel and ThresholdMaxPixel from the black pixels found
        /// inside its bounding box on the given image. The same zone object is changed in place and
        /// returned. These are the stored thresholds that ProcessSingleZone_UseOriginalSize later
        /// compares against directly.
        /// </summary>
        public static SingleZone CreateSingleZoneDefaultThresholdValues(SingleZone singleZone, Image imageComplete)
            {
            // Both images start as null so the finally block can dispose exactly what was created,
            // whichever path returns.
            Image imageOfSingleZone = null;
            ImageBin imageOfSingleZone_Binarized = null;

            try
                {
                #region Check in- and outputs
                if (singleZone == null) { throw new SingleZoneIsNullException(); }
                if (imageComplete == null) { throw new ImageIsNullException(); }
                #endregion

                int nBlackPixels;
                int thresholdMinPixel;
                int thresholdMaxPixel;
                double nBlackMax;

                Int32Rect singleZoneRect = singleZone.BoundingBox;

                // An empty bounding box is not an error here, unlike in GetImageRect. It yields a
                // 0/0 band, under which ProcessSingleZone_UseOriginalSize marks only a zone with
                // exactly zero black pixels as Checked.
                if (singleZoneRect == Int32Rect.Empty)
                    {
                    singleZone.ThresholdMinPixel = 0;
                    singleZone.ThresholdMaxPixel = 0;
                    return singleZone;
                    }

                // The crop is binarized once so its black pixels can be counted, or its
                // black-pixel boundary found, without touching the full page.
                imageOfSingleZone = (Image)imageComplete.CopyRect(singleZoneRect);
                imageOfSingleZone_Binarized = imageOfSingleZone.CreateSharedImageBin();

                // For FitToBlackPixel, the rectangle is replaced by the black-pixel boundary
                // inside the crop and the crop is cut again. Width and height then describe the
                // tighter box, and the remaining-pixel count below uses that box.
                if (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel)
                    {
                    singleZoneRect = imageOfSingleZone_Binarized.GetBlackPixelBoundary();

                    // A crop with no black pixel at all gives an empty boundary and the same 0/0
                    // band as an empty bounding box.
                    if (singleZoneRect == Int32Rect.Empty)
                        {
                        singleZone.ThresholdMinPixel = 0;
                        singleZone.ThresholdMaxPixel = 0;
                        return singleZone;
                        }

                    imageOfSingleZone = (Image)imageOfSingleZone.CopyRect(singleZoneRect);
                    imageOfSingleZone_Binarized = imageOfSingleZone.CreateSharedImageBin();
                    }
                else if (singleZone.BoundingBoxBehaviour != SingleZone.BoxBehaviour.OriginalSize)
                    {
                    // Any behaviour other than FitToBlackPixel and OriginalSize is rejected with
                    // an exception. This keeps the area calculation below tied to a known box.
                    throw new UnknownTypeException(singleZone.BoundingBoxBehaviour.ToString(), "IRIS.ALRITO.Design2.OMR.SingleZone.BoxBehaviour");
                    }

                // The count comes from the binarized form of whichever crop is current: the
                // original box or the shrunk one.
                nBlackPixels = imageOfSingleZone_Binarized.BlackPixelCount;
                // nBlackMax is the number of non-black pixels in the box, meaning area minus
                // black. Example: a 20x20 box with 40 black pixels gives 360.
                nBlackMax = (singleZoneRect.Width * singleZoneRect.Height) - nBlackPixels;

                // Calculation approach
                // minPixel: black pixels plus 25% of the remaining pixels, at most black pixels plus 100
                // maxPixel: black pixels plus 75% of the remaining pixels

                thresholdMinPixel = Math.Min((int)Math.Round(25 * nBlackMax / 100) + nBlackPixels, nBlackPixels + 100);
                // For the 20x20 example, min = Math.Min(round(90)+40, 140) = 130 and max =
                // round(270)+40 = 310. For a 100x100 box with 500 black pixels, min =
                // Math.Min(2375+500, 600) = 600, because the +100 cap applies, and max = 7125+500
                // = 7625.
                thresholdMaxPixel = (int)Math.Round(75 * nBlackMax / 100) + nBlackPixels;

                // The thresholds are written straight into the caller's zone; no copy is made.
                singleZone.ThresholdMinPixel = thresholdMinPixel;
                singleZone.ThresholdMaxPixel = thresholdMaxPixel;
                }
            catch (Exception e)
                {
                safeTraceStatic("CreateSingleZoneDefaultThresholdValues(SingleZone, Image)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            finally
                {
                // This runs on every exit, including the early returns for empty rectangles and
                // any exception path.
                if (imageOfSingleZone != null)
                    {
                    imageOfSingleZone.Dispose();
                    imageOfSingleZone = null;
                    }
                if (imageOfSingleZone_Binarized != null)
                    {
                    imageOfSingleZone_Binarized.Dispose();
                    imageOfSingleZone_Binarized = null;
                    }
                }
            // Returns the same instance it received, so a caller may ignore the return value and
            // keep using its own reference.
            return singleZone;
            }
        /// <summary>
        /// Gives every single zone in the group an in-memory reference image cut from
        /// imageComplete. Each zone's own noise-removal and FitToBlackPixel settings are applied,
        /// and the pixels are stored as an 8-bit buffer with size and resolution. The zones are
        /// changed in place and nothing is returned.
        /// </summary>
        public static void CreateSingleZoneReferenceImages(GroupZone groupZone, Image imageComplete)
            {
            bool performNoiseRemoval;
            bool fitToBlackPixel;
            Image imageOfSingleZone = null;

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                if (imageComplete == null) { throw new ImageIsNullException(); }
                #endregion

                SingleZoneList singleZoneList = groupZone.SingleZoneList;
                var digit = groupZone.ImageIndex;

                SingleZoneReferenceImage singleZoneReferenceImage;

                // Zones are handled in list order, and each one overwrites imageOfSingleZone with
                // its own crop.
                for (int i = 0; i < singleZoneList.Count; i++)
                    {
                    var singleZone = singleZoneList[i];
                    performNoiseRemoval = singleZone.PerformNoiseRemoval;
                    fitToBlackPixel = singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel;

                    // GetImageRect uses the same noise and shrink options as the evaluation paths,
                    // so the stored reference matches what evaluation later cuts from a page.
                    imageOfSingleZone = GetImageRect(singleZone.BoundingBox, imageComplete, performNoiseRemoval, fitToBlackPixel);

                    singleZoneReferenceImage = new SingleZoneReferenceImage();

                    singleZoneReferenceImage.Height = imageOfSingleZone.Height;
                    // The 8-bit buffer format matches what GetImageAfterLayering and the
                    // ProcessSingleZone methods pass to SetPixelArray when they rebuild the image.
                    singleZoneReferenceImage.ImageBuffer = imageOfSingleZone.GetPixelArray(PixelArrayFormat.e_8bitBuffer);
                    singleZoneReferenceImage.Width = imageOfSingleZone.Width;
                    // The resolutions are stored with the buffer because the evaluation paths
                    // divide them by the page resolution to get the DPI factors.
                    singleZoneReferenceImage.XResolution = imageOfSingleZone.XResolution;
                    singleZoneReferenceImage.YResolution = imageOfSingleZone.YResolution;

                    // Emptying the path makes File.Exists false in ProcessSingleZone and
                    // ProcessSingleZone_IPS. The zone then takes the buffer branch instead of a
                    // file branch unless a reference image is passed in.
                    singleZone.ReferenceImagePath = string.Empty;
                    singleZone.ReferenceImage = singleZoneReferenceImage;
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("CreateSingleZoneReferenceImages(GroupZone, Image)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            finally
                {
                if (imageOfSingleZone != null)
                    {
                    imageOfSingleZone.Dispose();
                    imageOfSingleZone = null;
                    }
                }
            }
        /// <summary>
        /// Builds a display image of one zone with its reference image resized and layered over the
        /// zone's crop from the page. A buffer reference is used if it is non-empty; otherwise an
        /// existing file path is used. Null comes back if any processing step returns null. The
        /// caller owns and must dispose the returned image.
        /// </summary>
        public static Image GetImageAfterLayering(SingleZone singleZone, Image imageComplete,
                                                  double scaleFactorX, double scaleFactorY)
            {
            bool performNoiseRemoval;
            bool fitToBlackPixel;
            double dpiFactor_x;
            double dpiFactor_y;

            // outputImage starts as a new empty Image, and that empty image is what the caller
            // gets when the zone has neither a buffer nor an existing reference file.
            Image outputImage = new Image();
            Image imageOfSingleZone_referenceImageSize = new Image();
            Image imageOfSingleZone_originalImageSize = new Image();

            try
                {
                #region Check in- and outputs
                if (singleZone == null) { throw new SingleZoneIsNullException(); }
                if (imageComplete == null) { throw new ImageIsNullException(); }
                // Zero or negative scale factors are rejected here, before they could reach
                // ResizeReferenceImage.
                if (scaleFactorX <= 0) { throw new NumberValueIsZeroOrNegativeException("Scalefactor X"); }
                if (scaleFactorY <= 0) { throw new NumberValueIsZeroOrNegativeException("Scalefactor Y"); }
                #endregion

                // singleZone.ReferenceImage could be a Reference to a Delphi Buffer (from SingleZone.SetReferenceImage.. Methode) or
                // calculated during Method CreateSingleZoneReferenceImages(GroupZone, Image)
                if (singleZone.ReferenceImage.ImageBuffer.Length != 0)
                    {
                    // The buffer branch is checked first, so a zone that has both a buffer and a
                    // valid file path is drawn from the buffer.
                    SingleZoneReferenceImage refImage = singleZone.ReferenceImage;

                    // This rebuilds an Image from the stored 8-bit buffer, with the width, height
                    // and resolutions saved by CreateSingleZoneReferenceImages or set by other
                    // means.
                    imageOfSingleZone_referenceImageSize.SetPixelArray(PixelArrayFormat.e_8bitBuffer, refImage.ImageBuffer,
                                                                       refImage.Width, refImage.Height,
                                                                       refImage.XResolution, refImage.YResolution);

                    performNoiseRemoval = singleZone.PerformNoiseRemoval;
                    fitToBlackPixel = singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel;

                    // The crop uses the zone's own noise and fit settings, the same as the
                    // evaluation in ProcessSingleZone_UseReferenceImage.
                    imageOfSingleZone_originalImageSize = GetImageRect(singleZone.BoundingBox, imageComplete, performNoiseRemoval, fitToBlackPixel);
                    // Returning here still runs the finally block, which disposes the reference
                    // image already built.
                    if (imageOfSingleZone_originalImageSize == null) { return null; }

                    // This is the reference resolution divided by the page resolution. It is used
                    // to bring the reference image to the page's size before layering.
                    dpiFactor_x = imageOfSingleZone_referenceImageSize.XResolution / imageComplete.XResolution;
                    // Example: a 300 dpi reference on a 200 dpi page gives a factor of 1.5 on each
                    // axis.
                    dpiFactor_y = imageOfSingleZone_referenceImageSize.YResolution / imageComplete.YResolution;

                    // The resized image replaces the variable's earlier value, and the finally
                    // block disposes the image held at that point.
                    imageOfSingleZone_referenceImageSize = ImageProcessing.ResizeReferenceImage(imageOfSingleZone_referenceImageSize,
                                                                                                 dpiFactor_x, dpiFactor_y,
                                                                                                 scaleFactorX, scaleFactorY);
                    if (imageOfSingleZone_referenceImageSize == null) { return null; }

                    // The layered result is the only image not disposed in finally. The caller
                    // takes ownership of it.
                    outputImage = ImageProcessing.LayerImagesMain(imageOfSingleZone_referenceImageSize, imageOfSingleZone_originalImageSize);
                    if(outputImage == null) { return null; }
                    }
                else if (!string.IsNullOrEmpty(singleZone.ReferenceImagePath) && File.Exists(singleZone.ReferenceImagePath))
                    {
                    // The file branch follows the same steps as the buffer branch, but the
                    // reference pixels and resolutions come from the file.
                    imageOfSingleZone_referenceImageSize.ReadFromFile(singleZone.ReferenceImagePath);

                    performNoiseRemoval = singleZone.PerformNoiseRemoval;
                    fitToBlackPixel = singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel;

                    imageOfSingleZone_originalImageSize = GetImageRect(singleZone.BoundingBox, imageComplete, performNoiseRemoval, fitToBlackPixel);
                    if (imageOfSingleZone_originalImageSize == null) { return null; }

                    // The resolutions now come from the file just read, so the factor is again
                    // reference dpi over page dpi.
                    dpiFactor_x = imageOfSingleZone_referenceImageSize.XResolution / imageComplete.XResolution;
                    dpiFactor_y = imageOfSingleZone_referenceImageSize.YResolution / imageComplete.YResolution;

                    imageOfSingleZone_referenceImageSize = ImageProcessing.ResizeReferenceImage(imageOfSingleZone_referenceImageSize,
                                                                                                 dpiFactor_x, dpiFactor_y,
                                                                                                 scaleFactorX, scaleFactorY);
                    if (imageOfSingleZone_referenceImageSize == null) { return null; }

                    outputImage = ImageProcessing.LayerImagesMain(imageOfSingleZone_referenceImageSize, imageOfSingleZone_originalImageSize);
                    if (outputImage == null) { return null; }
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("GetImageAfterLayering(SingleZone, Image, double, double)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            finally
                {
                // Only the two intermediate images are disposed here. outputImage is returned to
                // the caller.
                if (imageOfSingleZone_referenceImageSize != null)
                    {
                    imageOfSingleZone_referenceImageSize.Dispose();
                    imageOfSingleZone_referenceImageSize = null;
                    }
                if (imageOfSingleZone_originalImageSize != null)
                    {
                    imageOfSingleZone_originalImageSize.Dispose();
                    imageOfSingleZone_originalImageSize = null;
                    }
                }

            return outputImage;
            }
        /// <summary>
        /// Cuts rect out of imageComplete, then optionally removes noise and optionally shrinks the
        /// crop to its black-pixel bounds. If either processing step returns null, the method
        /// returns null. The caller owns and must dispose the returned image.
        /// </summary>
        public static Image GetImageRect(Int32Rect rect, Image imageComplete,
                                         bool performNoiseRemoval, bool shrinkToBlackPixelBounds)
            {
            Image imageOfGroupZone = null;

            try
                {
                #region Check in- and outputs
                // An empty rectangle throws here, while CreateSingleZoneDefaultThresholdValues
                // treats the same case as a zero threshold band.
                if (rect == Int32Rect.Empty) { throw new RectIsEmptyException("rect"); }
                if (imageComplete == null) { throw new ImageIsNullException(); }
                #endregion

                imageOfGroupZone = (Image)imageComplete.CopyRect(rect);

                if (performNoiseRemoval)
                    {
                    // Noise removal receives the full page as well as the crop, and its result
                    // replaces the crop.
                    imageOfGroupZone = ImageProcessing.ImageNoiseRemoval(imageOfGroupZone, imageComplete);
                    if(imageOfGroupZone == null) { return null; }
                    }
                // Shrinking runs after noise removal, so it works on the cleaned crop rather than
                // the raw one.
                if (shrinkToBlackPixelBounds)
                    {
                    imageOfGroupZone = ImageProcessing.ImageShrinkToBlackPixelBoundary(imageOfGroupZone);
                    if (imageOfGroupZone == null) { return null; }
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("GetImageRect(Int32Rect, Image, bool, bool)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return imageOfGroupZone;
            }
        /// <summary>
        /// Convenience overload that passes a null reference image, so each zone uses its own
        /// buffer or file, if any.
        /// </summary>
        public static GroupZone OMR_GroupZone_Evaluation_IPS(GroupZone groupZone, Image imageComplete)
            {
            GroupZone outputGroupZone;

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                Image referenceImage = null;

                outputGroupZone = OMR_GroupZone_Evaluation_IPS(groupZone, imageComplete, referenceImage);
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_Evaluation_IPS(GroupZone, Image)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return outputGroupZone;
            }
        /// <summary>
        /// Evaluates every single zone of a copy of the group through ProcessSingleZone_IPS, counts
        /// the Checked ones and applies the group rule. The copy is what gets returned.
        /// </summary>
        public static GroupZone OMR_GroupZone_Evaluation_IPS(GroupZone groupZone, Image imageComplete, Image referenceImage)
            {
            GroupZone outputGroupZone;

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                // All per-zone results and rule outcomes are written to this copy, and it is what
                // the method hands back.
                outputGroupZone = groupZone.Copy();

                var checkBoxesMarkedCounter = 0;

                // Every zone is processed, even after the count already breaks the rule. The rule
                // is applied only once, after the loop.
                for (int i = 0; i < outputGroupZone.SingleZoneList.Count; i++)
                    {
                    var singleZone = outputGroupZone.SingleZoneList[i];

                    singleZone = ProcessSingleZone_IPS(singleZone, imageComplete, referenceImage);
                    // A null from any zone aborts the whole group with null, and validation is
                    // skipped.
                    if (singleZone == null) { return null; }

                    if (singleZone.IsChecked == SingleZone.EvaluationState.Checked)
                        {
                        checkBoxesMarkedCounter++;
                        }
                    }

                // ValidateGroupZone sets CheckRuleResult. When the rule fails, it also turns every
                // Checked zone of the copy into Denied.
                ValidateGroupZone(ref outputGroupZone, checkBoxesMarkedCounter);
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_Evaluation_IPS(GroupZone, Image, Image)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return outputGroupZone;
            }
        /// <summary>
        /// Convenience overload that passes a null reference image; the scale factors are passed on
        /// unchanged.
        /// </summary>
        public static GroupZone OMR_GroupZone_Evaluation(GroupZone groupZone, Image imageComplete,
                                                         double scaleFactorX, double scaleFactorY)
            {
            GroupZone outputGroupZone;

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                Image referenceImage = null;

                outputGroupZone = OMR_GroupZone_Evaluation(groupZone, imageComplete, referenceImage, scaleFactorX, scaleFactorY);
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_Evaluation(GroupZone, Image, double, double)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return outputGroupZone;
            }
        /// <summary>
        /// Same flow as the IPS version, but each zone goes through ProcessSingleZone. That method
        /// derives DPI factors from the reference and page resolutions and applies the caller's
        /// scale factors.
        /// </summary>
        public static GroupZone OMR_GroupZone_Evaluation(GroupZone groupZone, Image imageComplete, Image referenceImage,
                                                         double scaleFactorX, double scaleFactorY)
            {
            GroupZone outputGroupZone;

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                outputGroupZone = groupZone.Copy();
                var checkBoxesMarkedCounter = 0;

                for (int i = 0; i < outputGroupZone.SingleZoneList.Count; i++)
                    {
                    var singleZone = outputGroupZone.SingleZoneList[i];

                    singleZone = ProcessSingleZone(singleZone, imageComplete, referenceImage, scaleFactorX, scaleFactorY);
                    // As in the IPS version, one failed zone makes the whole result null.
                    if (singleZone == null) { return null; }

                    if (singleZone.IsChecked == SingleZone.EvaluationState.Checked)
                        {
                        checkBoxesMarkedCounter++;
                        }
                    }

                ValidateGroupZone(ref outputGroupZone, checkBoxesMarkedCounter);
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_Evaluation(GroupZone, Image, Image, double, double)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return outputGroupZone;
            }

        /// <summary>
        /// First half of a split evaluation: every zone of a copy is evaluated, but no count or
        /// rule is applied. The copy keeps CheckRuleResult as it was copied. A null zone result
        /// throws instead of returning null, so the caller always gets either a group or an
        /// exception.
        /// </summary>
        public static GroupZone OMR_GroupZone_Evaluation_Phase1_OnlySingleZonesRules(GroupZone groupZone, Image imageComplete, double scaleFactorX, double scaleFactorY)
            {
            GroupZone outputGroupZone;

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                outputGroupZone = groupZone.Copy();

                Image referenceImage = null;

                for (int i = 0; i < outputGroupZone.SingleZoneList.Count; i++)
                    {
                    var singleZone = outputGroupZone.SingleZoneList[i];

                    // No reference image is passed, so each zone falls back to its own file path,
                    // its buffer, or its stored thresholds.
                    singleZone = ProcessSingleZone(singleZone, imageComplete, referenceImage, scaleFactorX, scaleFactorY);
                    if (singleZone == null) { throw new SingleZoneIsNullException(); }
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_Evaluation_Phase1_OnlySingleZonesRules(GroupZone, Image, double, double)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            return outputGroupZone;
            }
        /// <summary>
        /// Second half of the split evaluation: counts the Checked zones of a copy and sets
        /// CheckRuleResult. Unlike ValidateGroupZone, it does not change Checked zones to Denied
        /// when the rule fails.
        /// </summary>
        public static GroupZone OMR_GroupZone_Evaluation_Phase2_OnlyGroupZoneRules(GroupZone groupZone)
            {
            bool resultIsCorrect;
            GroupZone outputGroupZone;

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                outputGroupZone = groupZone.Copy();

                int checkBoxesMarkedCounter = 0;
                // The IsChecked states must already be set, for example by the Phase1 method;
                // nothing is evaluated here.
                for (int i = 0; i < outputGroupZone.SingleZoneList.Count; i++)
                    {
                    if (outputGroupZone.SingleZoneList[i].IsChecked == SingleZone.EvaluationState.Checked)
                        {
                        checkBoxesMarkedCounter++;
                        }
                    }

                // The result starts as true, so a rule value outside the three cases leaves the
                // group Correct.
                resultIsCorrect = true;
                switch (outputGroupZone.CheckRule)
                    {
                    case GroupZone.CheckRules.Exact:
                        // Exact example: NumberOfChecks 1 with two zones marked gives False; with
                        // one marked it gives Correct.
                        if (checkBoxesMarkedCounter != outputGroupZone.NumberOfChecks) { resultIsCorrect = false; }
                        break;
                    case GroupZone.CheckRules.UpTo:
                        // UpTo accepts 0 through NumberOfChecks marks, and AtLeast accepts
                        // NumberOfChecks or more. With NumberOfChecks 2, three marks fail UpTo and
                        // pass AtLeast.
                        if (checkBoxesMarkedCounter > outputGroupZone.NumberOfChecks) { resultIsCorrect = false; }
                        break;
                    case GroupZone.CheckRules.AtLeast:
                        if (checkBoxesMarkedCounter < outputGroupZone.NumberOfChecks) { resultIsCorrect = false; }
                        break;
                    }

                if (resultIsCorrect) { outputGroupZone.CheckRuleResult = GroupZone.CheckRuleResults.Correct; }
                else { outputGroupZone.CheckRuleResult = GroupZone.CheckRuleResults.False; }
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_Evaluation(GroupZone)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            return outputGroupZone;
            }
        /// <summary>
        /// Returns the group's result text. It is empty when the rule check fails or the output
        /// format is neither of the two handled ones. ConcatenateValues joins the CheckBoxValue of
        /// each Checked zone with semicolons, and SumUpValues adds those values as integers.
        /// </summary>
        public static string OMR_GroupZone_GetResultValue(GroupZone groupZone)
            {
            var valueSum = 0;

            SingleZone singleZone;

            string outputString = "";

            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                // The check recounts the Checked zones through the group itself, so it reflects
                // the current IsChecked states, not a stored CheckRuleResult.
                if (OMR_GroupZone_Validation(groupZone))
                    {
                    if (groupZone.ResultOutputFormat == GroupZone.ResultOutputFormats.ConcatenateValues)
                        {
                        for (int i = 0; i < groupZone.SingleZoneList.Count; i++)
                            {
                            singleZone = groupZone.SingleZoneList[i];
                            if (singleZone.IsChecked == SingleZone.EvaluationState.Checked)
                                {
                                // Example: checked values "A" and "C" build "A;C;", and the
                                // trailing separator is cut below to give "A;C".
                                outputString = outputString + singleZone.CheckBoxValue + ";";
                                }
                            }
                        // With no checked zone the string stays empty, and the Remove call is
                        // skipped, since it would fail on index -1.
                        if (outputString.Length > 0)
                            {
                            outputString = outputString.Remove(outputString.Length - 1);
                            }
                        }
                    else if (groupZone.ResultOutputFormat == GroupZone.ResultOutputFormats.SumUpValues)
                        {
                        try
                            {
                            for (int i = 0; i < groupZone.SingleZoneList.Count; i++)
                                {
                                singleZone = groupZone.SingleZoneList[i];
                                if (singleZone.IsChecked == SingleZone.EvaluationState.Checked)
                                    {
                                    // Example: checked values "2" and "5" give "7". A value that
                                    // Convert.ToInt32 cannot turn into an int throws and ends the
                                    // whole sum.
                                    valueSum = valueSum + Convert.ToInt32(singleZone.CheckBoxValue);
                                    }
                                }
                            outputString = valueSum.ToString();
                            }
                        catch (Exception)
                            {
                            // The conversion error is replaced by this fixed text and is neither
                            // traced nor rethrown. The caller receives it as if it were a result.
                            outputString = "Error when summing up the result values";
                            }
                        }
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_GetResultValue(GroupZone)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return outputString;
            }
        /// <summary>
        /// Read-only rule check that returns true when the number of Checked zones fits the group's
        /// rule. Like the other rule checks, a rule value outside the three cases counts as valid.
        /// </summary>
        public static bool OMR_GroupZone_Validation(GroupZone groupZone)
            {
            bool result;
            try
                {
                #region Check in- and outputs
                if (groupZone == null) { throw new GroupZoneIsNullException(); }
                #endregion

                // The count comes from the group's own method, not from a loop over the list as in
                // the other rule checks.
                int numberOfSingleZonesChecked = groupZone.CountSingleZonesWithEvaluationType_Checked();

                result = true;
                switch (groupZone.CheckRule)
                    {
                    case GroupZone.CheckRules.Exact:
                        if (numberOfSingleZonesChecked != groupZone.NumberOfChecks) { result = false; }
                        break;
                    case GroupZone.CheckRules.UpTo:
                        if (numberOfSingleZonesChecked > groupZone.NumberOfChecks) { result = false; }
                        break;
                    case GroupZone.CheckRules.AtLeast:
                        if (numberOfSingleZonesChecked < groupZone.NumberOfChecks) { result = false; }
                        break;
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("OMR_GroupZone_Validation(GroupZone)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            return result;
            }

        /// <summary>
        /// Appends newDigitValue to the base name and left-pads it with zeros up to the length of
        /// the old digit text. Only the length of the old digits matters, not their value. Example:
        /// "Box", "007", 8 gives a difference of 2 and "Box008".
        /// </summary>
        public static string CreateNewName(string oldNameWithoutEndingDigits, string oldDigitValueAsString, int newDigitValue)
            {
            int differenceInNumberOfDigits;
            int numberOfDigits;

            string newDigitValueAsString;
            string newName;

            try
                {
                #region Check in- and outputs
                if (string.IsNullOrEmpty(oldNameWithoutEndingDigits)) { throw new StringIsNullOrEmptyException("OldNameWithoutEndingDigits"); }
                if (string.IsNullOrEmpty(oldDigitValueAsString)) { throw new StringIsNullOrEmptyException("OldDigitValueAsString"); }
                // Negative values are rejected, since their minus sign would add to the digit
                // length used for padding.
                if (newDigitValue < 0) { throw new NumberValueIsNegativeException("newDigitValue"); }
                #endregion

                newDigitValueAsString = newDigitValue.ToString();

                int numberOfDigits_old = oldDigitValueAsString.Length;
                numberOfDigits = newDigitValueAsString.Length;

                differenceInNumberOfDigits = numberOfDigits_old - numberOfDigits;

                newName = oldNameWithoutEndingDigits;
                // When the new number has as many digits or more, nothing is padded. Example:
                // "Box", "99", 100 gives "Box100".
                if (differenceInNumberOfDigits > 0)
                    {
                    for (int i = 0; i < differenceInNumberOfDigits; i++)
                        {
                        newName = newName + "0";
                        }
                    }
                newName = newName + newDigitValueAsString;
                }
            catch (Exception e)
                {
                safeTraceStatic("CreateNewName(string, string, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return newName;
            }
        /// <summary>
        /// Collects the run of digits at the end of name by walking backward until the first
        /// non-digit. Example: "Zone12" gives "12", "Zone" gives an empty string, and "123" gives
        /// "123". char.IsDigit also accepts non-ASCII decimal digits.
        /// </summary>
        public static string GetEndingDigitsAsString(string name)
            {
            string outputString = null;

            try
                {
                #region Check in- and outputs
                if (string.IsNullOrEmpty(name)) { throw new StringIsNullOrEmptyException("Name"); }
                #endregion

                // The result starts empty rather than null, so a name without trailing digits
                // returns an empty string.
                outputString = "";
                for (int i = name.Length - 1; i >= 0; i--)
                    {
                    if (!char.IsDigit(name[i])) { break; }
                    outputString = name[i] + outputString;
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("GetEndingDigitsAsString(string)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return outputString;
            }
        /// <summary>
        /// Returns name without its trailing digit run, the counterpart of GetEndingDigitsAsString.
        /// Example: "Zone12" gives "Zone", "Zone" stays "Zone", and "123" gives an empty string.
        /// </summary>
        public static string GetNameWithoutEndingDigits(string name)
            {
            int lastElementIndex;
            string outputString;

            try
                {
                #region Check in- and outputs
                if (string.IsNullOrEmpty(name)) { throw new StringIsNullOrEmptyException("Name"); }
                #endregion

                // The index starts at Length, so the copy loop keeps the whole name when the last
                // character is not a digit.
                lastElementIndex = name.Length;
                for (int i = name.Length - 1; i >= 0; i--)
                    {
                    if (!char.IsDigit(name[i])) { break; }
                    // After the loop, lastElementIndex is the position of the first trailing
                    // digit. For "Zone12" it is 4.
                    lastElementIndex = i;
                    }

                outputString = "";
                for (int i = 0; i < lastElementIndex; i++)
                    {
                    outputString = outputString + name[i];
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("GetNameWithoutEndingDigits(string)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return outputString;
            }
        /// <summary>
        /// True only when the last character is a digit. A null or empty name throws instead of
        /// returning false.
        /// </summary>
        public static bool NameEndsWithDigit(string name)
            {
            try
                {
                #region Check in- and outputs
                if (string.IsNullOrEmpty(name)) { throw new StringIsNullOrEmptyException("Name"); }
                #endregion

                if (Char.IsDigit(name[name.Length - 1]))
                    {
                    return true;
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("NameEndsWithDigit(string)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return false;
            }

        #endregion

        #region Private Functions [STATIC]

        /// <summary>
        /// Chooses how one zone is evaluated for the group IPS evaluation, always with DPI and
        /// scale factors of 1.0. A FitToBlackPixel zone with a passed image or an existing file is
        /// layered with that reference. A FitToBlackPixel zone with a usable buffer is layered with
        /// an image built from the buffer. Every other zone is evaluated at original size against
        /// its stored thresholds.
        /// </summary>
        private static SingleZone ProcessSingleZone_IPS(SingleZone singleZone, Image imageComplete, Image referenceImage)
            {
            bool useReferenceImageFromFile;
            bool useReferenceImageFromBuffer;

            double dpiFactorX;
            double dpiFactorY;
            double scaleFactorX;
            double scaleFactorY;

            try
                {
                // A passed reference image counts as the file case even though nothing is read.
                // File.Exists returns false for a null or empty path, so an empty
                // ReferenceImagePath never selects this branch by itself.
                useReferenceImageFromFile = (referenceImage != null) || (File.Exists(singleZone.ReferenceImagePath));
                // The buffer is only used when it has pixels and a positive size and resolution,
                // since SetPixelArray needs all of these.
                useReferenceImageFromBuffer = (singleZone.ReferenceImage.ImageBuffer.Length != 0) &&
                                              (singleZone.ReferenceImage.Height > 0) &&
                                              (singleZone.ReferenceImage.Width > 0) &&
                                              (singleZone.ReferenceImage.XResolution > 0) &&
                                              (singleZone.ReferenceImage.YResolution > 0);

                // The file case is tested before the buffer case, so a zone with both uses the
                // passed image or the file.
                if (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel && useReferenceImageFromFile)
                    {
                    // The file is read only when no image was passed in; a passed image is used as
                    // it is.
                    if (referenceImage == null)
                        {
                        referenceImage = new Image();
                        referenceImage.ReadFromFile(singleZone.ReferenceImagePath);
                        }

                    // The unit factors leave the stored thresholds unchanged and make
                    // ResizeReferenceImage scale by 1.0.
                    dpiFactorX = 1.0;
                    dpiFactorY = 1.0;
                    scaleFactorX = 1.0;
                    scaleFactorY = 1.0;

                    singleZone = ProcessSingleZone_UseReferenceImage(singleZone,
                        imageComplete, referenceImage, dpiFactorX, dpiFactorY, scaleFactorX, scaleFactorY);
                    }
                else if (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel && useReferenceImageFromBuffer)
                    {
                    // Same as the file branch, except the reference Image is built from the stored
                    // 8-bit buffer and its size and resolutions.
                    byte[] buffer;
                    int width;
                    int height;
                    double XResolution;
                    double YResolution;

                    PixelArrayFormat pixelArrForm = PixelArrayFormat.e_8bitBuffer;
                    buffer = singleZone.ReferenceImage.ImageBuffer;
                    width = singleZone.ReferenceImage.Width;
                    height = singleZone.ReferenceImage.Height;
                    XResolution = singleZone.ReferenceImage.XResolution;
                    YResolution = singleZone.ReferenceImage.YResolution;

                    referenceImage = new Image();
                    referenceImage.SetPixelArray(pixelArrForm,
                        buffer, width, height,
                        XResolution,
                        YResolution);

                    dpiFactorX = 1.0;
                    dpiFactorY = 1.0;
                    scaleFactorX = 1.0;
                    scaleFactorY = 1.0;

                    singleZone = ProcessSingleZone_UseReferenceImage(singleZone,
                        imageComplete, referenceImage, dpiFactorX,
                        dpiFactorY, scaleFactorX, scaleFactorY);
                    }
                else
                    {
                    // OriginalSize zones, and FitToBlackPixel zones with no usable reference, go
                    // here. Any reference image is ignored on this path.
                    singleZone = ProcessSingleZone_UseOriginalSize(singleZone, imageComplete);
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("ProcessSingleZone_IPS(SingleZone, Image, Image)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            return singleZone;
            }
        /// <summary>
        /// Chooses how one zone is evaluated, scaling by DPI and by the caller's scale factors.
        /// FitToBlackPixel zones are layered with a reference from a passed image, a file, or the
        /// buffer. OriginalSize zones with a reference use only its resolution to rescale the
        /// thresholds. Everything else is compared with the stored thresholds as they are.
        /// </summary>
        private static SingleZone ProcessSingleZone(SingleZone singleZone, Image imageComplete,
                                                    Image referenceImage, double scaleFactorX, double scaleFactorY)
            {
            bool useReferenceImageFromFile;
            bool useReferenceImageFromBuffer;

            double dpiFactorX;
            double dpiFactorY;

            try
                {
                useReferenceImageFromFile = (referenceImage != null) || (File.Exists(singleZone.ReferenceImagePath));
                // Unlike the IPS version, this also tests ReferenceImage for null before reading
                // its buffer.
                useReferenceImageFromBuffer = (singleZone.ReferenceImage != null) &&
                                              (singleZone.ReferenceImage.ImageBuffer.Length != 0) &&
                                              (singleZone.ReferenceImage.Height > 0) &&
                                              (singleZone.ReferenceImage.Width > 0) &&
                                              (singleZone.ReferenceImage.XResolution > 0) &&
                                              (singleZone.ReferenceImage.YResolution > 0);

                // The order of the branches matters: the file or passed image wins over the
                // buffer, within both FitToBlackPixel and OriginalSize.
                if (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel
                    && useReferenceImageFromFile)
                    {
                    if (referenceImage == null)
                        {
                        referenceImage = new Image();
                        referenceImage.ReadFromFile(singleZone.ReferenceImagePath);
                        }

                    // The DPI factor is reference resolution over page resolution. Example: a 300
                    // dpi reference on a 150 dpi page gives 2.0.
                    dpiFactorX = referenceImage.XResolution / imageComplete.XResolution;
                    dpiFactorY = referenceImage.YResolution / imageComplete.YResolution;

                    singleZone = ProcessSingleZone_UseReferenceImage(singleZone,
                        imageComplete, referenceImage, dpiFactorX, dpiFactorY, scaleFactorX, scaleFactorY);
                    // Referenzbild wird über Dateipfad geladen
                    // gleicher Aufruf wie bei UseReferenzImage
                    }
                else if (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel
                    && useReferenceImageFromBuffer)
                    {
                    // The buffer is turned into an Image so it can be resized and layered. The DPI
                    // factor uses the buffer's stored resolutions.
                    byte[] buffer;
                    int width;
                    int height;
                    double XResolution;
                    double YResolution;

                    PixelArrayFormat pixelArrForm = PixelArrayFormat.e_8bitBuffer;
                    buffer = singleZone.ReferenceImage.ImageBuffer;
                    width = singleZone.ReferenceImage.Width;
                    height = singleZone.ReferenceImage.Height;
                    XResolution = singleZone.ReferenceImage.XResolution;
                    YResolution = singleZone.ReferenceImage.YResolution;

                    referenceImage = new Image();
                    referenceImage.SetPixelArray(pixelArrForm,
                        buffer, width, height,
                        XResolution,
                        YResolution);

                    // Referenzbild wird aus einem ByteArray gelesen
                    dpiFactorX = singleZone.ReferenceImage.XResolution / imageComplete.XResolution;
                    // As in the file branch, the vertical factor uses only Y resolutions, so the
                    // two axes may differ.
                    dpiFactorY = singleZone.ReferenceImage.YResolution / imageComplete.YResolution;

                    singleZone = ProcessSingleZone_UseReferenceImage(singleZone,
                        imageComplete, referenceImage, dpiFactorX,
                        dpiFactorY, scaleFactorX, scaleFactorY);
                    // wie bei useReferenceImageFromFile, 
                    // gleicher Aufruf wie bei UseReferenzImage
                    }
                else if (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.OriginalSize &&
                    useReferenceImageFromFile)
                    {
                    // Referenzbild wird über Dateipfad geladen
                    // Referenzbildwirt nicht beachtet
                    if (referenceImage == null) { referenceImage = new Image(); referenceImage.ReadFromFile(singleZone.ReferenceImagePath); }

                    // Here the reference image only supplies its resolutions. Its pixels are not
                    // used, and the zone is counted on its plain page crop.
                    dpiFactorX = referenceImage.XResolution / imageComplete.XResolution;
                    dpiFactorY = referenceImage.YResolution / imageComplete.YResolution;

                    singleZone = ProcessSingleZone_UseOriginalSizeWithReferenceImage(singleZone, imageComplete,
                        dpiFactorX, dpiFactorY, scaleFactorX, scaleFactorY);
                    }
                else if (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.OriginalSize &&
                    useReferenceImageFromBuffer)
                    {
                    // Referenzbild wird aus einem ByteArray gelesen
                    // Referenzbildwirt nicht beachtet

                    // hier kein bild erstellen! nur resolution übergben

                    dpiFactorX = singleZone.ReferenceImage.XResolution / imageComplete.XResolution;
                    // Only the stored resolutions are read from the buffer; no Image is built on
                    // this path.
                    dpiFactorY = singleZone.ReferenceImage.YResolution / imageComplete.YResolution;

                    singleZone = ProcessSingleZone_UseOriginalSizeWithReferenceImage(singleZone, imageComplete,
                        dpiFactorX, dpiFactorY, scaleFactorX, scaleFactorY);
                    }
                else
                    {
                    // With no usable reference, the stored thresholds are compared unscaled, and
                    // the scale factors passed in have no effect.
                    singleZone = ProcessSingleZone_UseOriginalSize(singleZone, imageComplete);
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("ProcessSingleZone(SingleZone, Image, Image, double, double)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }

            return singleZone;
            }
        /// <summary>
        /// Evaluates a zone by layering a resized reference image over its page crop and counting
        /// the black pixels of the result. Before the comparison, the zone's stored thresholds are
        /// rescaled by the DPI and scale factors. IsChecked and BlackPixelCountDuringEvaluation are
        /// set on the zone in place.
        /// </summary>
        private static SingleZone ProcessSingleZone_UseReferenceImage(SingleZone singleZone, Image imageComplete,
                                        Image referenceImage, double dpiFactorX, double dpiFactorY,
                                        double scaleFactorX, double scaleFactorY)
            {
            int nBlackPixel;
            int thresholdMinPixel;
            int thresholdMaxPixel;
            int thresholdMinPixel_recalculated;
            int thresholdMaxPixel_recalculated;
            bool performNoiseRemoval;
            bool fitToBlackPixel;

            Image imageOfSingleZone = null;
            Image imageOfSingleZone_referenceImageSize = null;
            ImageBin imageOfSingleZone_referenceImageSize_binarized = null;

            try
                {
                thresholdMinPixel = singleZone.ThresholdMinPixel;
                thresholdMaxPixel = singleZone.ThresholdMaxPixel;
                // Threshold counts are areas, so the division by the DPI factor and the
                // multiplication by the scale factor happen once per axis. Example: min 200 with
                // both DPI factors 2 and both scale factors 1 gives 200/2/2 = 50. Min 201 gives
                // 50.25, which the cast truncates to 50.
                thresholdMinPixel_recalculated = (int)(thresholdMinPixel / dpiFactorX * scaleFactorX / dpiFactorY * scaleFactorY);
                thresholdMaxPixel_recalculated = (int)(thresholdMaxPixel / dpiFactorX * scaleFactorX / dpiFactorY * scaleFactorY);

                performNoiseRemoval = singleZone.PerformNoiseRemoval;
                fitToBlackPixel = singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel;

                // This is the zone's crop from the page, cut with the zone's own noise and fit
                // settings.
                imageOfSingleZone_referenceImageSize = GetImageRect(singleZone.BoundingBox, imageComplete, performNoiseRemoval, fitToBlackPixel);
                if(imageOfSingleZone_referenceImageSize == null) { return null; }

                // The resize uses the same factors as the thresholds, so the layered image and the
                // rescaled band are at the same scale.
                referenceImage = ImageProcessing.ResizeReferenceImage(referenceImage, dpiFactorX, dpiFactorY, scaleFactorX, scaleFactorY);
                if (referenceImage == null) { return null; }

                // nicht für jede SingleZone aufrufen
                imageOfSingleZone = ImageProcessing.LayerImagesMain(referenceImage, imageOfSingleZone_referenceImageSize);
                // The count below is taken from this layered image, not from the plain page crop.
                if (imageOfSingleZone == null) { return null; }

                imageOfSingleZone_referenceImageSize_binarized = imageOfSingleZone.CreateSharedImageBin();
                nBlackPixel = imageOfSingleZone_referenceImageSize_binarized.BlackPixelCount;

                // The band is inclusive at both ends. With min 50 and max 150, a count of 50 or
                // 150 is Checked, 49 is NotChecked and 151 is Canceled. The three branches cover
                // every count, even when min exceeds max.
                if ((thresholdMinPixel_recalculated <= nBlackPixel) &&
                    (nBlackPixel <= thresholdMaxPixel_recalculated))
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.Checked;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                else if (nBlackPixel < thresholdMinPixel_recalculated)
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.NotChecked;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                else if (thresholdMaxPixel_recalculated < nBlackPixel)
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.Canceled;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("ProcessSingleZone_UseReferenceImage(SingleZone, Image, Image, double, double, double, double)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            finally
                {
                // The crop, the layered image and its binarized view are disposed on every exit,
                // including early null returns.
                if (imageOfSingleZone != null)
                    {
                    imageOfSingleZone.Dispose();
                    imageOfSingleZone = null;
                    }
                if (imageOfSingleZone_referenceImageSize != null)
                    {
                    imageOfSingleZone_referenceImageSize.Dispose();
                    imageOfSingleZone_referenceImageSize = null;
                    }
                if (imageOfSingleZone_referenceImageSize_binarized != null)
                    {
                    imageOfSingleZone_referenceImageSize_binarized.Dispose();
                    imageOfSingleZone_referenceImageSize_binarized = null;
                    }
                }

            return singleZone;
            }
        /// <summary>
        /// Evaluates a zone on its plain page crop, never shrunk, and compares the black-pixel
        /// count with thresholds rescaled by the reference's DPI factors and the caller's scale
        /// factors. No reference pixels are involved.
        /// </summary>
        private static SingleZone ProcessSingleZone_UseOriginalSizeWithReferenceImage(SingleZone singleZone, Image imageComplete,
                                                                double dpiFactorX, double dpiFactorY,
                                                                double scaleFactorX, double scaleFactorY)
            {
            int nBlackPixel;
            int thresholdMinPixel;
            int thresholdMaxPixel;
            int thresholdMinPixel_recalculated;
            int thresholdMaxPixel_recalculated;
            bool performNoiseRemoval;
            bool fitToBlackPixel;

            Image imageOfSingleZone = null;
            ImageBin imageOfSingleZone_originalImageSize_binarized = null;

            try
                {
                thresholdMinPixel = singleZone.ThresholdMinPixel;
                thresholdMaxPixel = singleZone.ThresholdMaxPixel;
                // This uses the same rescaling as ProcessSingleZone_UseReferenceImage. Example:
                // max 400 with DPI factors of 0.5 and scale factors of 1 gives 400/0.5/0.5 = 1600.
                thresholdMinPixel_recalculated = (int)(thresholdMinPixel / dpiFactorX * scaleFactorX / dpiFactorY * scaleFactorY);
                thresholdMaxPixel_recalculated = (int)(thresholdMaxPixel / dpiFactorX * scaleFactorX / dpiFactorY * scaleFactorY);

                performNoiseRemoval = singleZone.PerformNoiseRemoval;
                // Shrinking is always off here, whatever BoundingBoxBehaviour says, so the full
                // bounding box is counted.
                fitToBlackPixel = false;

                imageOfSingleZone = GetImageRect(singleZone.BoundingBox, imageComplete, performNoiseRemoval, fitToBlackPixel);
                if(imageOfSingleZone == null) { return null; }

                imageOfSingleZone_originalImageSize_binarized = imageOfSingleZone.CreateSharedImageBin();

                nBlackPixel = imageOfSingleZone_originalImageSize_binarized.BlackPixelCount;

                // This is the same inclusive band as in the layered path, applied to the plain
                // crop.
                if ((thresholdMinPixel_recalculated <= nBlackPixel) &&
                    (nBlackPixel <= thresholdMaxPixel_recalculated))
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.Checked;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                else if (nBlackPixel < thresholdMinPixel_recalculated)
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.NotChecked;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                else if (thresholdMaxPixel_recalculated < nBlackPixel)
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.Canceled;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("ProcessSingleZone_UseOriginalSize(SingleZone, Image, double, double, double, double)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            finally
                {
                if (imageOfSingleZone != null)
                    {
                    imageOfSingleZone.Dispose();
                    imageOfSingleZone = null;
                    }
                if (imageOfSingleZone_originalImageSize_binarized != null)
                    {
                    imageOfSingleZone_originalImageSize_binarized.Dispose();
                    imageOfSingleZone_originalImageSize_binarized = null;
                    }
                }
            return singleZone;
            }
        /// <summary>
        /// Evaluates a zone on its plain page crop, never shrunk, against its stored thresholds
        /// without any scaling. Example: the 0/0 band set for an empty box makes only a count of
        /// exactly 0 Checked.
        /// </summary>
        private static SingleZone ProcessSingleZone_UseOriginalSize(SingleZone singleZone, Image imageComplete)
            {
            int nBlackPixel;
            int thresholdMinPixel;
            int thresholdMaxPixel;

            bool performNoiseRemoval;
            bool fitToBlackPixel;

            Image imageOfSingleZone = null;
            ImageBin imageOfSingleZone_originalImageSize_binarized = null;

            try
                {
                thresholdMinPixel = singleZone.ThresholdMinPixel;
                thresholdMaxPixel = singleZone.ThresholdMaxPixel;

                performNoiseRemoval = singleZone.PerformNoiseRemoval;
                // Shrinking is forced off, as in the rescaled original-size path.
                fitToBlackPixel = false;

                imageOfSingleZone = GetImageRect(singleZone.BoundingBox, imageComplete, performNoiseRemoval, fitToBlackPixel);
                if (imageOfSingleZone == null) { return null; }

                imageOfSingleZone_originalImageSize_binarized = imageOfSingleZone.CreateSharedImageBin();
                nBlackPixel = imageOfSingleZone_originalImageSize_binarized.BlackPixelCount;

                // Example with min 130 and max 310: 130 is Checked, 129 is NotChecked and 311 is
                // Canceled.
                if ((thresholdMinPixel <= nBlackPixel) &&
                    (nBlackPixel <= thresholdMaxPixel))
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.Checked;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                else if (nBlackPixel < thresholdMinPixel)
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.NotChecked;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                else if (thresholdMaxPixel < nBlackPixel)
                    {
                    singleZone.IsChecked = SingleZone.EvaluationState.Canceled;
                    singleZone.BlackPixelCountDuringEvaluation = nBlackPixel;
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("ProcessSingleZone_UseOriginalSize(SingleZone, Image)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            finally
                {
                if (imageOfSingleZone != null)
                    {
                    imageOfSingleZone.Dispose();
                    imageOfSingleZone = null;
                    }
                if (imageOfSingleZone_originalImageSize_binarized != null)
                    {
                    imageOfSingleZone_originalImageSize_binarized.Dispose();
                    imageOfSingleZone_originalImageSize_binarized = null;
                    }
                }

            return singleZone;
            }
        /// <summary>
        /// Writes the zone's crop, cut with its noise and fit settings, to a TIFF file and returns
        /// the file's path. The folders are built from the project root, "Images",
        /// "ReferenceImages", the page name, "ImageIndex_" plus the index, and the group zone name.
        /// The file is named after the zone with a .tif extension.
        /// </summary>
        private static string SafeImageRect(SingleZone singleZone, Image imageComplete,
                                            string projectRootFolder, string pageName, int imageIndex)
            {
            bool fitToBlackPixel;

            bool performNoiseRemoval;
            Image imageOfSingleZone = null;
            string outputFilePath = null;

            try
                {
                performNoiseRemoval = singleZone.PerformNoiseRemoval;
                fitToBlackPixel = (singleZone.BoundingBoxBehaviour == SingleZone.BoxBehaviour.FitToBlackPixel);

                imageOfSingleZone = GetImageRect(singleZone.BoundingBox, imageComplete, performNoiseRemoval, fitToBlackPixel);

                outputFilePath = FilePathHelper.CombinePaths(projectRootFolder, "Images", @"ReferenceImages", pageName, "ImageIndex_" + imageIndex.ToString(), singleZone.GroupZoneName, singleZone.Name + ".tif");
                // The target directory is created when it is missing, so writing the TIFF does not
                // fail on a new page, index or group folder.
                if (!Directory.Exists(Path.GetDirectoryName(outputFilePath))) { Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath)); }
                imageOfSingleZone.WriteToTiffFile(outputFilePath, new TiffParams());
                }
            catch (Exception e)
                {
                safeTraceStatic("SafeImageRect(SingleZone, Image, string, string, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            finally
                {
                if (imageOfSingleZone != null)
                    {
                    imageOfSingleZone.Dispose();
                    imageOfSingleZone = null;
                    }
                }

            return outputFilePath;
            }
        /// <summary>
        /// Applies the group's check rule to the given count of marked zones and sets
        /// CheckRuleResult. When the rule fails, it also changes every Checked zone to Denied, so
        /// that no marks of a failed group stay counted as Checked.
        /// </summary>
        private static void ValidateGroupZone(ref GroupZone groupZone, int nSingleZonesMarked)
            {
            bool correct;
            SingleZone singleZone = new SingleZone();

            try
                {
                // As in the other rule checks, a rule value outside the three cases leaves the
                // group Correct.
                correct = true;
                switch (groupZone.CheckRule)
                    {
                    case GroupZone.CheckRules.Exact:
                        if (nSingleZonesMarked != groupZone.NumberOfChecks) { correct = false; }
                        break;
                    case GroupZone.CheckRules.UpTo:
                        if (nSingleZonesMarked > groupZone.NumberOfChecks) { correct = false; }
                        break;
                    case GroupZone.CheckRules.AtLeast:
                        if (nSingleZonesMarked < groupZone.NumberOfChecks) { correct = false; }
                        break;
                    }
                if (correct)
                    {
                    groupZone.CheckRuleResult = GroupZone.CheckRuleResults.Correct;
                    }
                else
                    {
                    groupZone.CheckRuleResult = GroupZone.CheckRuleResults.False;
                    // Example: UpTo with NumberOfChecks 1 and two Checked zones gives False, and
                    // both zones become Denied. NotChecked and Canceled zones are left as they
                    // were.
                    for (int i = 0; i < groupZone.SingleZoneList.Count; i++)
                        {
                        singleZone = groupZone.SingleZoneList[i];
                        if (singleZone.IsChecked == SingleZone.EvaluationState.Checked)
                            {
                            singleZone.IsChecked = SingleZone.EvaluationState.Denied;
                            }
                        }
                    }
                }
            catch (Exception e)
                {
                safeTraceStatic("ValidateGroupZone(ref GroupZone, int)", "exception occurs" + Environment.NewLine + e.ToString());
                throw;
                }
            }
        #endregion
        }
    }
