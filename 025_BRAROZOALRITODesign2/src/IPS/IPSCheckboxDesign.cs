/*
 * Does checkbox work on a scanned page: it builds the page image from a raw I8 pixel buffer, cuts
 * out and saves a reference image, and evaluates whether the box is marked. Each buffer-based
 * overload validates its numbers, builds Image objects through CreateImageFromBuffer, passes them
 * to the matching Image-based overload, and disposes them in a finally block. The Image-based
 * overloads call OMR_Helper with the checkbox's group zone and copy the outcome back into that
 * zone. That copy is how IPSCheckBox.EvaluationState and ReferenceImagePath come to reflect the
 * work. No public method lets an exception escape: failures are traced and reported as null or
 * EvaluationStates.None.
 */
using System;


using BRAROZO.ALRITO.Imaging;

using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.IPS
{
    /// <summary>
    /// Holds no fields, so a single instance can serve any number of checkboxes.
    /// </summary>
    public class IPSCheckBoxDesign {
        public IPSCheckBoxDesign() {

        }

        /// <summary>
        /// A meaningful trace message instead of the exception is given instead.
        /// </summary>
        private void safeTrace(string source, string message) {
            // Writes a line prefixed with this class name and the calling method to the Trace
            // listeners, in place of rethrowing the exception.
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2.IPS::IPSCheckBoxDesign: " + source + ": " + message + System.Environment.NewLine);
        }

        /// <summary>
        /// If a checkbox needs a reference image, it will be created and its path 
        /// will be assigned to the checkbox.
        /// </summary>
        public byte[] CreateReferenceImage(IPSCheckBox checkBox, string referenceImagePath, byte[] imageBuffer, int width, int height, int horizontalResolution, int verticalResolution) {
            // Owns the page image it builds and disposes it in finally, including after a failure.
            Image completeImage = null;

            byte[] reference = null;

            try {
                // Each check throws into the catch below, so any bad argument ends as a trace line
                // and a null result.
                if (checkBox == null) {
                    throw new Exception("CheckBox is null");
                }
                if (String.IsNullOrEmpty(referenceImagePath) == true) {
                    throw new Exception("ReferenceImagePath is null or empty");
                }
                if (imageBuffer == null) {
                    throw new Exception("ImageBuffer is null");
                }
                if (width <= 0) {
                    throw new Exception("Width is <= 0");
                }
                if (height <= 0) {
                    throw new Exception("Height is <= 0");
                }
                if (horizontalResolution <= 0) {
                    throw new Exception("HorizontalResolution is <= 0");
                }
                if (verticalResolution <= 0) {
                    throw new Exception("VerticalResolution is <= 0");
                }

                // CreateImageFromBuffer repeats these checks, so here it returns null only if
                // building the pixel array fails. The Image overload then rejects that null and
                // also returns null.
                completeImage = CreateImageFromBuffer(imageBuffer, width, height, horizontalResolution, verticalResolution);
                reference = CreateReferenceImage(checkBox, referenceImagePath, completeImage);
            } catch (Exception ex) {
                safeTrace("CreateReferenceImage(IPSCheckBox, string, byte[], int, int, int, int)", "exception occurs\r\n" + ex);
                return null;
            } finally {
                if(completeImage != null) {
                    completeImage.Dispose();
                    completeImage = null;
                }
            }
            return reference;
        }

        /// <summary>
        /// If a checkbox needs a reference image, it will be created and its path 
        /// will be assigned to the checkbox.
        /// </summary>
        public byte[] CreateReferenceImage(IPSCheckBox checkBox, string referenceImagePath, Image completeImage) {
            // A null result means either that the box needs no reference image or that something
            // failed; only the trace output tells which.
            Image refImage = null;
            byte[] buffer;
            bool needsReferenceImage,
                 performNoiseRemoval;


            try
            {
                if (checkBox == null)
                {
                    throw new Exception("CheckBox is null");
                }
                if(string.IsNullOrEmpty(referenceImagePath)) {
                    throw new Exception("ReferenceImagePath is null or empty");
                }
                if(completeImage == null) {
                    throw new Exception("CompleteImage is null");
                }

                // Reads the first single zone of the group zone, where IPSCheckBox keeps its
                // settings.
                BRAROZO.ALRITO.Design2.OMR.SingleZone sz  = checkBox.GetGroupZone().SingleZoneList[0];
                
                performNoiseRemoval = sz.PerformNoiseRemoval;
                // Only FitToBlackPixel boxes get a reference image. With OriginalSize, the
                // rectangle below is still cut out and is then disposed in finally without being
                // saved.
                needsReferenceImage = sz.BoundingBoxBehaviour == BRAROZO.ALRITO.Design2.OMR.SingleZone.BoxBehaviour.FitToBlackPixel;
                
                // Cuts the box's rectangle out of the page image, passing the noise flag and the
                // reference flag derived above.
                refImage = BRAROZO.ALRITO.Design2.OMR.OMR_Helper.GetImageRect(sz.BoundingBox, completeImage, performNoiseRemoval, needsReferenceImage);
                
                if(needsReferenceImage == false) {
                    Trace.WriteLine("CheckBox '" + checkBox.Name + "' doesn't need a reference image because the bounding box behaviour is set to " + sz.BoundingBoxBehaviour.ToString() + ". No image has been created.");
                    return null;
                }
                // The TIFF is written before the path is stored, so if writing throws, the zone
                // keeps its previous path.
                refImage.WriteToTiffFile(referenceImagePath, new TiffParams());
                
                sz.ReferenceImagePath = referenceImagePath;
                // The returned pixels use the same I8 format that the buffer overloads accept.
                buffer = refImage.GetPixelArray(PixelArrayFormat.I8);
            } catch (Exception ex) {
                safeTrace("CreateReferenceImage(IPSCheckBox, string, Image)", "exception occurs\r\n" + ex);
                return null;
            } finally {
                if(refImage != null) {
                    refImage.Dispose();
                    refImage = null;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Same validation and disposal pattern as the buffer-based CreateReferenceImage.
        /// EvaluationStates.None is returned both on failure and for a box the evaluation left
        /// unset.
        /// </summary>
        public IPSCheckBox.EvaluationStates EvaluateCheckbox(IPSCheckBox checkBox, byte[] imageBuffer, int width, int height, int horizontalResolution, int verticalResolution) {
            Image completeImage = null;
            IPSCheckBox.EvaluationStates checkState = IPSCheckBox.EvaluationStates.None;

            try {
                if (checkBox == null) {
                    throw new Exception("CheckBox is null");
                }
                if (imageBuffer == null) {
                    throw new Exception("ImageBuffer is null");
                }
                if (width <= 0) {
                    throw new Exception("Width is <= 0");
                }
                if (height <= 0) {
                    throw new Exception("Height is <= 0");
                }
                if (horizontalResolution <= 0) {
                    throw new Exception("HorizontalResolution is <= 0");
                }
                if (verticalResolution <= 0) {
                    throw new Exception("VerticalResolution is <= 0");
                }
                
                completeImage = CreateImageFromBuffer(imageBuffer, width, height, horizontalResolution, verticalResolution);

                checkState = EvaluateCheckbox(checkBox, completeImage);
            } catch (Exception ex) {
                safeTrace("EvaluateCheckbox(IPSCheckBox, byte[], int, int, int, int)", "exception occurs\r\n" + ex); 
                return IPSCheckBox.EvaluationStates.None;
            } finally {
                if(completeImage != null) {
                    completeImage.Dispose();
                    completeImage = null;
                }
            }
            return checkState;
        }

        public IPSCheckBox.EvaluationStates EvaluateCheckbox(IPSCheckBox checkBox, Image completeImage) {
            BRAROZO.ALRITO.Design2.OMR.GroupZone groupZoneResult;
            IPSCheckBox.EvaluationStates checkState = IPSCheckBox.EvaluationStates.None;

            try {
                if (checkBox == null) {
                    throw new Exception("CheckBox is null");
                }
                if (completeImage == null) {
                    throw new Exception("CompleteImage is null");
                }

                // The helper returns a separate result group zone. Its rule result and its first
                // zone's IsChecked are copied into the checkbox's own group zone, so later reads
                // of IPSCheckBox.EvaluationState report this evaluation.
                groupZoneResult = BRAROZO.ALRITO.Design2.OMR.OMR_Helper.OMR_GroupZone_Evaluation_IPS(checkBox.GetGroupZone(), completeImage);
                
                BRAROZO.ALRITO.Design2.OMR.SingleZone sz = groupZoneResult.SingleZoneList[0];

                BRAROZO.ALRITO.Design2.OMR.GroupZone gz = checkBox.GetGroupZone();
                gz.CheckRuleResult = groupZoneResult.CheckRuleResult;
                gz.SingleZoneList[0].IsChecked = sz.IsChecked;

                // Zone states map to checkbox states by name; a state outside the five listed
                // leaves the result at None.
                if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.Canceled) {
                    checkState = IPSCheckBox.EvaluationStates.Canceled;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.Checked) {
                    checkState = IPSCheckBox.EvaluationStates.Checked;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.Denied) {
                    checkState = IPSCheckBox.EvaluationStates.Denied;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.None) {
                    checkState = IPSCheckBox.EvaluationStates.None;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.NotChecked) {
                    checkState = IPSCheckBox.EvaluationStates.NotChecked;
                }
            } catch (Exception ex) {
                safeTrace("EvaluateCheckbox(IPSCheckBox, Image)", "exception occurs\r\n" + ex);
                return IPSCheckBox.EvaluationStates.None;
            }
            return checkState;
        }

        /// <summary>
        /// Only the page parameters are validated here. The reference parameters go straight to
        /// CreateImageFromBuffer, which returns null for a null buffer or a non-positive size or
        /// resolution, and that null is then passed on as the reference image.
        /// </summary>
        public IPSCheckBox.EvaluationStates EvaluateCheckbox(IPSCheckBox checkBox, byte[] imageBuffer, int width, int height, int horizontalResolution, int verticalResolution, byte[] refImageBuffer, int refWidth, int refHeight, int refHorizontalResolution, int refVerticalResolution) {
            Image completeImage = null;
            Image referenceImage = null;
            IPSCheckBox.EvaluationStates checkState = IPSCheckBox.EvaluationStates.None;

            try {
                if (checkBox == null) {
                    throw new Exception("CheckBox is null");
                }
                if(imageBuffer == null) {
                    throw new Exception("ImageBuffer is null");
                }
                if(width <= 0) {
                    throw new Exception("Width is <= 0");
                }
                if(height <= 0) {
                    throw new Exception("Height is <= 0");
                }
                if(horizontalResolution <= 0) {
                    throw new Exception("HorizontalResolution is <= 0");
                }
                if(verticalResolution <= 0) {
                    throw new Exception("VerticalResolution is <= 0");
                }

                completeImage = CreateImageFromBuffer(imageBuffer, width, height, horizontalResolution, verticalResolution);
                referenceImage = CreateImageFromBuffer(refImageBuffer, refWidth, refHeight, refHorizontalResolution, refVerticalResolution);

                checkState = EvaluateCheckbox(checkBox, completeImage, referenceImage);
            } catch (Exception ex) {
                safeTrace("EvaluateCheckbox(IPSCheckBox, byte[], int, int, int, int, byte[], int, int, int, int)", "exception occurs\r\n" + ex); 
                return IPSCheckBox.EvaluationStates.None;
            } finally {
                // Both images are disposed here whatever the outcome, because the Image overload
                // only borrows them.
                if(completeImage != null) {
                    completeImage.Dispose();
                    completeImage = null;
                }
                if(referenceImage != null) {
                    referenceImage.Dispose();
                    referenceImage = null;
                }
            }
            return checkState;
        }

        /// <summary>
        /// Differs from the two-argument overload only in passing referenceImage to the helper;
        /// referenceImage itself is not checked for null here.
        /// </summary>
        public IPSCheckBox.EvaluationStates EvaluateCheckbox(IPSCheckBox checkBox, Image completeImage, Image referenceImage) {
            BRAROZO.ALRITO.Design2.OMR.GroupZone groupZoneResult;
            IPSCheckBox.EvaluationStates checkState = IPSCheckBox.EvaluationStates.None;

            try {
                if (checkBox == null) {
                    throw new Exception("CheckBox is null");
                }
                if (completeImage == null) {
                    throw new Exception("CompleteImage is null");
                }

                groupZoneResult = BRAROZO.ALRITO.Design2.OMR.OMR_Helper.OMR_GroupZone_Evaluation_IPS(checkBox.GetGroupZone(), completeImage, referenceImage);

                
                BRAROZO.ALRITO.Design2.OMR.SingleZone sz = groupZoneResult.SingleZoneList[0];
                BRAROZO.ALRITO.Design2.OMR.GroupZone gz = checkBox.GetGroupZone();
                gz.CheckRuleResult = groupZoneResult.CheckRuleResult;
                gz.SingleZoneList[0].IsChecked = sz.IsChecked;

                if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.Canceled) {
                    checkState = IPSCheckBox.EvaluationStates.Canceled;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.Checked) {
                    checkState = IPSCheckBox.EvaluationStates.Checked;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.Denied) {
                    checkState = IPSCheckBox.EvaluationStates.Denied;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.None) {
                    checkState = IPSCheckBox.EvaluationStates.None;
                } else if (sz.IsChecked == BRAROZO.ALRITO.Design2.OMR.SingleZone.EvaluationState.NotChecked) {
                    checkState = IPSCheckBox.EvaluationStates.NotChecked;
                }
            } catch (Exception ex) {
                safeTrace("EvaluateCheckbox(IPSCheckBox, Image, Image)", "exception occurs\r\n" + ex);
                return IPSCheckBox.EvaluationStates.None;
            }
            return checkState;
        }

        /// <summary>
        /// Unlike the public methods, bad input does not throw here; the reason is traced and null
        /// is returned, leaving the caller to deal with the missing image.
        /// </summary>
        private Image CreateImageFromBuffer(byte[] imageBuffer, int width, int height, int horizontalResolution, int verticalResolution) {
            Image completeImage;

            try {
                if (imageBuffer == null) {
                    safeTrace("CreateImageFromBuffer(byte[], int, int, int, int)", "exception occurs\r\n" + "imageBuffer is null");
                    return null;
                }
                if (width <= 0) {
                    safeTrace("CreateImageFromBuffer(byte[], int, int, int, int)", "exception occurs\r\n" + "width is <= 0");
                    return null;
                }
                if (height <= 0) {
                    safeTrace("CreateImageFromBuffer(byte[], int, int, int, int)", "exception occurs\r\n" + "height is <= 0");
                    return null;
                }
                if (horizontalResolution <= 0) {
                    safeTrace("CreateImageFromBuffer(byte[], int, int, int, int)", "exception occurs\r\n" + "horizontalResolution is <= 0");
                    return null;
                }
                if (verticalResolution <= 0) {
                    safeTrace("CreateImageFromBuffer(byte[], int, int, int, int)", "exception occurs\r\n" + "verticalResolution is <= 0");
                    return null;
                }


                completeImage = new Image();
                // Reads the buffer as I8 pixels with the given size and resolutions; the caller
                // owns the returned Image and disposes it, as every caller here does in finally.
                completeImage.SetPixelArray(PixelArrayFormat.I8, imageBuffer, width, height, horizontalResolution, verticalResolution);
            } catch (Exception ex) {
                safeTrace("CreateImageFromBuffer(byte[], int, int, int, int)", "exception occurs\r\n" + ex);
                return null;
            }
            return completeImage;
        }
    }
}
