/*
 * Static helpers that prepare and align scanned page images. They build an image from a raw
 * buffer, despeckle a cropped zone with a speck size scaled from 300 dpi, whiten OCR text boxes on
 * a page copy, trim a zone to its black pixels, rescale a reference image and find a reference
 * image inside a zone. LayerImagesMain pads a zone that is smaller than the reference and hands it
 * to LayerImages. LayerImages slides a reference-sized window over the zone, scores each offset by
 * counting bits set in both images' pixel bytes through GetPixelArray and ComparePixelArrays, and
 * crops the best window. The class keeps no fields, and every catch traces the exception through
 * safeTrace with its method signature and rethrows it. The only outside tuning value comes from
 * Parameters, whose MAX_NUMBER_PIXEL_NOISE_REMOVAL sets the despeckle size.
 */
using BRAROZO.ALRITO.DEnhancement.Interop;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public class ImageProcessing
    {
        /// <summary>
        /// Method for tracing.
        /// </summary>
        private static void safeTrace(String source, String message)
        {
            // WriteLine already ends the entry with a line terminator, so the extra
            // Environment.NewLine leaves an empty line after each entry, which keeps multi-line
            // exception dumps visually separated.
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2.Utilities::ImageProcessing: " + source + ": " + message + Environment.NewLine);
        }

        /// <summary>
        /// This method creates an instance of an image.
        /// </summary>
        public static Image CreateImage(PixelArrayFormat format, byte[] buffer, int width, int height, float resolutionX, float resolutionY)
        {
            // The Image is constructed before any check runs, so when a check throws, this
            // instance is never handed back to the caller.
            Image img = new Image();
            try
            {
                // A null buffer and a zero-length buffer are rejected with the same exception,
                // before any dimension is looked at.
                if (buffer == null || buffer.Length == 0)
                    throw new CustomExceptions.ImageBufferIsNullException();

                // Width, height and both resolutions must be strictly positive; zero is rejected
                // just like a negative value, and each exception names the argument that failed.
                if (width <= 0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image width");

                if (height <= 0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image height");

                if (resolutionX <= 0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution X");

                if (resolutionY <= 0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Image resolution Y");

                // The buffer reaches SetPixelArray only after all five checks pass; whether its
                // length agrees with width, height and format is left to SetPixelArray.
                img.SetPixelArray(format, buffer, width, height, resolutionX, resolutionY);
            }
            catch (Exception ex)
            {
                safeTrace("CreateImage(PixelArrayFormat, byte[], int, int, float, float)", "exception occurs\r\n" + ex.ToString());
                // A bare throw rethrows the original exception with its stack trace intact, so
                // tracing here only adds a log entry and does not change what callers catch.
                throw;
            }
            return img;
        }

        #region Image noise removal methods

        /// <summary>
        /// This method reduces the image noise taking as reference a bigger image where the found image was.
        /// </summary>
        public static Image ImageNoiseRemoval(Image imageRect, Image imageComplete)
        {
            byte[] pixelArray, newPixelArray;
            // The despeckle pixel limit is expressed relative to 300 dpi in both axes; these are
            // the divisors that scale it to the complete page's resolution.
            Int32 refDPIx = 300, refDPIy = 300;

            try
            {
                if (imageRect == null)
                    throw new CustomExceptions.ImageIsNullException();

                if (imageComplete == null)
                    throw new CustomExceptions.ImageIsNullException();

                // Resolutions are truncated to whole numbers before the ratio is taken, so 299.7
                // dpi counts as 299.
                int imageCompleteResolutionX = (int)imageComplete.XResolution;
                int imageCompleteResolutionY = (int)imageComplete.YResolution;

                double scaleDpiX = imageCompleteResolutionX / (double)refDPIx;
                double scaleDpiY = imageCompleteResolutionY / (double)refDPIy;

                // Area grows with both axes, so the limit is multiplied by both ratios and
                // rounded: with the current value 25, 600 x 600 dpi gives 25 x 2 x 2 = 100 pixels,
                // and 200 x 200 dpi gives 25 x 0.667 x 0.667 = 11.1, rounded to 11.
                int wordArea = (int)Math.Round(Parameters.MAX_NUMBER_PIXEL_NOISE_REMOVAL * scaleDpiX * scaleDpiY);

                // Height and width limits run from zero to the whole page's size, so only the
                // pixel-count bound, wordArea, is narrower than the full range.
                DespecklePar par = new DespeckleParClass();
                par.ObjectHeightMax = imageComplete.Height;
                par.ObjectHeightMin = 0;
                par.ObjectWidthMax = imageComplete.Width;
                par.ObjectWidthMin = 0;
                par.ObjectPixelCountMax = wordArea;
                par.ObjectPixelCountMin = 0;
                // The reference resolution is taken from imageRect, while wordArea was scaled from
                // imageComplete's resolution rather than imageRect's.
                par.ReferenceResolutionX = (int)imageRect.XResolution;
                par.ReferenceResolutionY = (int)imageRect.YResolution;

                // The zone is exported as 24-bit gray, and the despeckled result is imported back
                // in the same format below.
                pixelArray = imageRect.GetPixelArray(PixelArrayFormat.Bits24_Gray);

                EnhancementClass enhancement = new EnhancementClass();
                enhancement.SetPixelArray(ref pixelArray,
                    imageRect.Width,
                    imageRect.Height,
                    (float)imageRect.XResolution,
                    (float)imageRect.YResolution);

                enhancement.Despeckle(par);

                int rows, columns;
                float xResolution, yResolution;

                // The despeckled pixels, dimensions and resolutions are read back from the
                // enhancement object and written into imageRect itself, so the caller's image is
                // changed in place and the returned reference is the same object that was passed
                // in.
                enhancement.GetPixelArray(out newPixelArray, out rows, out columns, out xResolution, out yResolution);
                imageRect.SetPixelArray(
                    format: PixelArrayFormat.Bits24_Gray,
                    pixelArray: newPixelArray,
                    width: rows,
                    height: columns,
                    xResolution: (double)xResolution,
                    yResolution: (double)yResolution);
            }
            catch (Exception ex)
            {
                safeTrace("ImageNoiseRemoval(Image, Image)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return imageRect;
        }

        #endregion

        /// <summary>
        /// This method reduces the background noise of the image before cross-correlation.
        /// </summary>
        public static Image ImagePreProcessing(Image imageComplete, CAT.FreeText.Page freetextPage)
        {
            Int32Rect r;
            Image pp_imageComplete;

            try
            {
                if (imageComplete == null)
                    throw new CustomExceptions.ImageIsNullException();

                if (freetextPage == null)
                    throw new CustomExceptions.FreetextIsNullException();

                //// The criteria of this method is the following: any segment of the freetext is going to affect the overlay 
                //// save as:
                //// - All segments which do not contain  characters '-' / '|' / '1' / '(' / ')' / 't' are painted
                //// - Segments which contain OCR errors in: 
                ////   - '-'
                ////   - '_'
                ////   - '|'
                ////   - '1'
                ////   - 'i'
                ////   - 'I'
                ////   - 'l'
                ////   - 'L'
                ////   - '/'
                ////   - '\'
                ////   - '!'
                ////   - '('
                ////   - ')'
                ////   - 't'
                //// are not painted

                pp_imageComplete = (Image)(imageComplete.Copy());
                // A one-character segment is left unpainted when its reading is one of these
                // fourteen strings; List.Contains compares whole strings exactly and
                // case-sensitively, so "i" and "I" each need their own entry.
                List<String> listForbiddenCharacters = new List<string>();

                listForbiddenCharacters.Add("-");
                listForbiddenCharacters.Add("_");
                listForbiddenCharacters.Add("|");
                listForbiddenCharacters.Add("1");
                listForbiddenCharacters.Add("i");
                listForbiddenCharacters.Add("I");
                listForbiddenCharacters.Add("l");
                listForbiddenCharacters.Add("L");
                listForbiddenCharacters.Add("/");
                listForbiddenCharacters.Add("\\");
                listForbiddenCharacters.Add("!");
                listForbiddenCharacters.Add("(");
                listForbiddenCharacters.Add(")");
                listForbiddenCharacters.Add("t");

                Boolean canBePainted;
                foreach (CAT.FreeText.Segment segment in freetextPage.Segments)
                {
                    // Only segments holding exactly one fuzzy character can escape painting;
                    // segments with zero or several characters skip this test and are always
                    // whitened, even when they contain a listed character, so a segment reading
                    // "l" stays while "ll" is painted.
                    if (segment.FuzzyChars.Count == 1)
                    {
                        canBePainted = true;
                        // The loop sees the single character; a match with any listed value marks
                        // the segment as not paintable and stops the loop.
                        foreach (var fuzzyChar in segment.FuzzyChars)
                        {
                            String fuzzyCharValue = fuzzyChar.Value;
                            if (listForbiddenCharacters.Contains(fuzzyCharValue))
                            {
                                canBePainted = false;
                                break;
                            }
                        }
                        if (canBePainted == false) continue;
                    }
                    // Casting the bounding box to Int32 truncates toward zero, so a box at X =
                    // 10.8 with width 4.6 becomes X = 10, width 4, which can leave a sliver of the
                    // original text at the right edge.
                    r = new Int32Rect((Int32)segment.BoundingBox.X, (Int32)segment.BoundingBox.Y, (Int32)segment.BoundingBox.Width, (Int32)segment.BoundingBox.Height);
                    // Painting goes onto pp_imageComplete, the object returned by Copy(), and that
                    // object is what the method returns.
                    pp_imageComplete.FillRectWhite(r);
                }
            }
            catch (Exception ex)
            {
                safeTrace("ImagePreProcessing(Image, Page)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return pp_imageComplete;
        }

        /// <summary>
        /// This method cuts a given image into the smallest predefined rectangle in which the image fits.
        /// </summary>
        public static Image ImageShrinkToBlackPixelBoundary(Image imageRect)
        {
            ImageBin imageBinRect = null;
            Int32Rect rectBlackPixelBoundary = new Int32Rect();

            try
            {
                if (imageRect == null)
                    throw new CustomExceptions.ImageIsNullException();

                // Black pixel bounds are measured on a separate binary image built from imageRect;
                // it is used only for this measurement and is disposed in finally whether or not
                // the crop succeeds.
                imageBinRect = imageRect.CreateImageBinCopy();

                rectBlackPixelBoundary = imageBinRect.GetBlackPixelBoundary();
                // A non-empty boundary crops imageRect to it; an empty boundary yields a 1 x 1
                // crop of the top-left corner instead, so the caller still receives an Image
                // rather than null.
                if (rectBlackPixelBoundary.IsEmpty == false)
                {
                    imageRect = (Image)imageRect.CopyRect(rectBlackPixelBoundary);
                }
                else
                    if (rectBlackPixelBoundary.IsEmpty)
                    {
                        imageRect = (Image)imageRect.CopyRect(new Int32Rect(0, 0, 1, 1));
                    }
            }
            catch (Exception ex)
            {
                safeTrace("ImageShrinkToBlackPixelBoundary(Image)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            finally
            {
                if (imageBinRect != null) { imageBinRect.Dispose(); imageBinRect = null; }
            }
            return imageRect;
        }

        /// <summary>
        /// This method performs the cross-correlation between the ideal and the found image and returns the zone where the found image is located in the ideal.
        /// </summary>
        public static Image LayerImagesMain(Image referenceImage, Image singleZoneImage)
        {
            // Starts as an empty Image, but every branch below overwrites it with the result of
            // LayerImages.
            Image singleImageCopied = new Image();
            Image imageCopy = null;
            Int32Rect rect, rectCopy = new Int32Rect();

            try
            {
                if (referenceImage == null)
                    throw new CustomExceptions.ImageIsNullException();

                if (singleZoneImage == null)
                    throw new CustomExceptions.ImageIsNullException();

                // LayerImages needs the searched image to be at least as large as the reference in
                // both directions; where the zone falls short, the branches below cut a window
                // spanning the reference size plus 5 pixels in that direction, starting 3 pixels
                // before the zone's origin, which gives exactly 6 candidate offsets there.
                if (singleZoneImage.Width >= referenceImage.Width && singleZoneImage.Height >= referenceImage.Height)
                {
                    singleImageCopied = LayerImages(referenceImage: referenceImage, singleZoneImage: singleZoneImage);
                    // A null from LayerImages means a pixel comparison failed; it is passed on to
                    // the caller as null rather than thrown.
                    if (singleImageCopied == null) { return null; }
                }
                else if (singleZoneImage.Width < referenceImage.Width && singleZoneImage.Height >= referenceImage.Height)
                {
                    // Example: with a reference 100 pixels wide and a zone 90 wide, the window
                    // spans x = -3 to 101 (105 pixels) at the zone's full height, reaching past
                    // both side edges of the zone, and LayerImages tries 105 - 100 + 1 = 6 column
                    // offsets.
                    rectCopy = new Int32Rect(x: -3, y: 0, width: referenceImage.Width + 5, height: singleZoneImage.Height);
                    imageCopy = (Image)singleZoneImage.CopyRect(rectCopy);
                    singleImageCopied = LayerImages(referenceImage: referenceImage, singleZoneImage: imageCopy);
                    if (singleImageCopied == null) { return null; }
                }
                else if (singleZoneImage.Width >= referenceImage.Width && singleZoneImage.Height < referenceImage.Height)
                {
                    // Here the width is cut to exactly the reference width, so only one column
                    // offset is tried and any zone columns beyond it are dropped; vertically the
                    // window runs from y = -3 over the reference height plus 5, giving 6 row
                    // offsets.
                    rectCopy = new Int32Rect(0, -3, referenceImage.Width, referenceImage.Height + 5);
                    imageCopy = (Image)singleZoneImage.CopyRect(rectCopy);
                    singleImageCopied = LayerImages(referenceImage: referenceImage, singleZoneImage: imageCopy);
                    if (singleImageCopied == null) { return null; }
                }
                else
                {
                    // In this branch the height comes from the reference height plus 5, like the
                    // width.
                    rectCopy = new Int32Rect(x: -3, y: -3, width: referenceImage.Width + 5, height: referenceImage.Height + 5);
                    // Both directions are padded, giving 6 x 6 = 36 offsets, well under the 500
                    // that would switch LayerImages to sampled search.
                    imageCopy = (Image)singleZoneImage.CopyRect(rectCopy);
                    singleImageCopied = LayerImages(referenceImage: referenceImage, singleZoneImage: imageCopy);
                    if (singleImageCopied == null) { return null; }
                }
            }
            catch (Exception ex)
            {
                safeTrace("LayerImagesMain(Image, Image)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            finally
            {
                // Only the padded window made here is disposed; the two input images are left
                // alone, and the returned image is built separately inside LayerImages.
                if (imageCopy != null) { imageCopy.Dispose(); imageCopy = null; }
            }
            return singleImageCopied;
        }

        /// <summary>
        /// This method scales the reference image by the inverse resolution factors and then by the given scale factors.
        /// </summary>
        public static Image ResizeReferenceImage(Image referenceImage, double dpiFactorX, double dpiFactorY, double scaleFactorX, double scaleFactorY)
        {
            try
            {
                if (referenceImage == null)
                    throw new CustomExceptions.ImageIsNullException();

                // Zero factors must be stopped here, because 1.0 / 0.0 below would otherwise
                // produce an infinite scale factor.
                if (dpiFactorX <= 0.0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Resolution factor X");

                if (dpiFactorY <= 0.0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Resolution factor Y");

                if (scaleFactorX <= 0.0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Scale factor X");

                if (scaleFactorY <= 0.0)
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Scale factor Y");

                // The two passes multiply: with dpiFactorX = 2 and scaleFactorX = 1.5, the width
                // is scaled first by 0.5 and then by 1.5, a net factor of 0.75, with interpolation
                // applied in each pass.
                referenceImage = (Image)referenceImage.GetScaledImage(xScaleFactor: (1.0 / dpiFactorX), yScaleFactor: (1.0 / dpiFactorY), scaleType: ScaleType.INTERPOLATION); // scale to 300 dpi

                referenceImage = (Image)referenceImage.GetScaledImage(xScaleFactor: scaleFactorX, yScaleFactor: scaleFactorY, scaleType: ScaleType.INTERPOLATION); // scale image (from 300 to refference image dpi)
            }
            catch (Exception ex)
            {
                safeTrace("ResizeReferenceImage(Image, double, double, double, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            // Reassigning the parameter is local, so the caller's variable still refers to the
            // image passed in; only the returned object carries the scaling.
            return referenceImage;
        }

        /// <summary>
        /// Counts the positions where both arrays hold 1, so bits that are 0 in both add nothing:
        /// the bit arrays of 255 and 15 share four ones and score 4. Arrays of different lengths
        /// return -1, which LayerImages treats as a failure.
        /// </summary>
        private static int ComparePixelArrays(int[] array1, int[] array2)
        {
            int totalSameBits = -1;

            try
            {
                if (array1.Length == array2.Length)
                {
                    totalSameBits = 0;
                    for (int i = 0; i < array1.Length; i++)
                    {
                        if (array1[i] == 1 && array2[i] == 1)
                        {
                            totalSameBits++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("ComparePixelArrays(int[], int[])", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return totalSameBits;
        }

        /// <summary>
        /// Splits a byte into its eight bits with index i holding the bit of weight 2^i, so index 0
        /// is the lowest bit and the array reads in reverse of the usual written order: 5 gives
        /// [1,0,1,0,0,0,0,0].
        /// </summary>
        private static int[] GetPixelArray(byte byteValue)
        {
            int[] pixelArray = new int[8];

            try
            {
                if (byteValue < 0 || byteValue > 255)
                    return null;

                //// This method convert an int value between [0,255] into a pixel array of values [0,1].
                //// The idea is to obtain a pixel array that represent the pixel phisically.
                //// it makes easy the calculation of the similarity between 2 pixels using the bit to bit comparison.
                //// For example : pixel 92 --> 0 1 0 1 1 1 0 0.
                ////               pixel 138 --> 1 0 0 0 1 0 1 0.
                //// Total similar bits = 01

                for (int i = 7; i >= 0; i--)
                {
                    // The loop walks from the highest weight down, and each branch fires only for
                    // its own index and subtracts that weight once set, so every step is a plain
                    // test of one bit of what remains.
                    if (i == 7 && byteValue >= 128)
                    {
                        pixelArray[i] = 1;
                        byteValue = (byte)(byteValue - 128);
                    }
                    else
                        if (i == 6 && byteValue >= 64)
                        {
                            pixelArray[i] = 1;
                            byteValue = (byte)(byteValue - 64);
                        }
                        else
                            if (i == 5 && byteValue >= 32)
                            {
                                pixelArray[i] = 1;
                                byteValue = (byte)(byteValue - 32);
                            }
                            else
                                if (i == 4 && byteValue >= 16)
                                {
                                    pixelArray[i] = 1;
                                    byteValue = (byte)(byteValue - 16);
                                }
                                else
                                    if (i == 3 && byteValue >= 8)
                                    {
                                        pixelArray[i] = 1;
                                        byteValue = (byte)(byteValue - 8);
                                    }
                                    else
                                        if (i == 2 && byteValue >= 4)
                                        {
                                            pixelArray[i] = 1;
                                            byteValue = (byte)(byteValue - 4);
                                        }
                                        else
                                            if (i == 1 && byteValue >= 2)
                                            {
                                                pixelArray[i] = 1;
                                                byteValue = (byte)(byteValue - 2);
                                            }
                                            else
                                                if (i == 0 && byteValue >= 1)
                                                {
                                                    pixelArray[i] = 1;
                                                    byteValue--;
                                                }
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetPixelArray(byte)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return pixelArray;
        }

        /// <summary>
        /// Slides a window the size of referenceImage over singleZoneImage and returns the
        /// best-scoring window as a new Image. A window's score sums, over every pixel byte, the
        /// number of bits set in both the reference byte and the window byte, the same as counting
        /// ones in their AND. The searched image must be at least as large as the reference in both
        /// directions, which the branches of LayerImagesMain arrange.
        /// </summary>
        private static Image LayerImages(Image referenceImage, Image singleZoneImage)
        {
            byte[] refPixels, searchPixels;
            int[] refPixelArray, searchPixelArray;

            int totalSameBits;
            int totalSameBitsInt;

            bool highComplexity = false;

            byte bitRef; 
            byte bitSearch; 

            Image singleImageCopied = new Image();
            ImageBin singleResultZoneBin = null;
            ImageBin auxSearchImageBin = null;
            ImageBin auxRefImageBin = null;
            ImageBin searchImageBin = null;

            int rowsSearchImage;
            int colsSearchImage;

            System.Windows.Int32Rect ZonesBoundaysRect, auxRect;

            try
            {
                searchImageBin = singleZoneImage.CreateSharedImageBin();
                rowsSearchImage = searchImageBin.Height;
                colsSearchImage = searchImageBin.Width;

                int maxTotalSameBits = 0;
                int maxRow = 0;
                int maxCol = 0;

                // A zone with no black pixels skips the search entirely, and the result falls back
                // to the window at (0, 0).
                if (searchImageBin.BlackPixelCount > 0)
                {
                    // The number of candidate offsets decides the mode: a zone 120 high and 110
                    // wide against a 100 x 100 reference gives 21 x 11 = 231 offsets and is
                    // searched exhaustively, while 130 x 120 gives 31 x 21 = 651 and switches to
                    // sampling.
                    highComplexity = ((rowsSearchImage - referenceImage.Height + 1) * (colsSearchImage - referenceImage.Width + 1)) > 500;

                    auxRefImageBin = referenceImage.CreateSharedImageBin();
                    // The reference bytes are read once and reused for every window, in the same
                    // format as each window's bytes, so the two arrays line up byte for byte.
                    refPixels = auxRefImageBin.GetPixelArray(PixelArrayFormat.Bits8_Gray_Or_FourBitsPerPixelIndexed);
                    if (highComplexity == false)
                    {
                        for (int row = 0; row < ((rowsSearchImage - referenceImage.Height) + 1); row++)
                        {
                            for (int col = 0; col < ((colsSearchImage - referenceImage.Width) + 1); col++)
                            {
                                auxRect = new Int32Rect(x: col, y: row, width: referenceImage.Width, height: referenceImage.Height);
                                // The previous window is disposed before the next CopyRect
                                // replaces it, so only one window is held at a time; the last one
                                // is released in finally.
                                if (auxSearchImageBin != null) { auxSearchImageBin.Dispose(); }
                                auxSearchImageBin = (ImageBin)searchImageBin.CopyRect(auxRect);

                                searchPixels = auxSearchImageBin.GetPixelArray(PixelArrayFormat.Bits8_Gray_Or_FourBitsPerPixelIndexed);

                                totalSameBits = 0;
                                // The loop length comes from refPixels and is used to index
                                // searchPixels, relying on a reference-sized window producing an
                                // array of the same length; each byte allocates two new
                                // eight-element arrays, so the work grows with offsets times pixel
                                // bytes.
                                for (int i = 0; i < refPixels.Length; i++)
                                {
                                    bitRef = (byte)refPixels.GetValue(i);
                                    bitSearch = (byte)searchPixels.GetValue(i);

                                    refPixelArray = GetPixelArray(bitRef);
                                    if (refPixelArray == null) { return null; }

                                    searchPixelArray = GetPixelArray(bitSearch);
                                    if (searchPixelArray == null) { return null; }

                                    totalSameBitsInt = ComparePixelArrays(refPixelArray, searchPixelArray);
                                    if (totalSameBitsInt == -1) { return null; }

                                    totalSameBits = totalSameBits + totalSameBitsInt;
                                }
                                // The strict comparison keeps the first best offset in row-major
                                // order when scores tie, and a window scoring 0 never replaces the
                                // (0, 0) default.
                                if (totalSameBits > maxTotalSameBits)
                                {
                                    maxTotalSameBits = totalSameBits;

                                    maxRow = row;
                                    maxCol = col;
                                }
                            }
                        }                            
                    }
                    else if(highComplexity == true)
                    {
                        // In sampled mode the two flags alternate, so only even rows are scored
                        // and, within them, every other column; with 31 row offsets, rows 0, 2,
                        // ..., 30 are scored, 16 in all.
                        bool breakR = false;
                        bool breakC = false;
                        for (int row = 0; row < ((rowsSearchImage - referenceImage.Height) + 1); row++)
                        {
                            if (breakR == false)
                            {
                                for (int col = 0; col < ((colsSearchImage - referenceImage.Width) + 1); col++)
                                {
                                    if (breakC == false)
                                    {
                                        auxRect = new Int32Rect(x: col, y: row, width: referenceImage.Width, height: referenceImage.Height);
                                        if (auxSearchImageBin != null) { auxSearchImageBin.Dispose(); }
                                        auxSearchImageBin = (ImageBin)searchImageBin.CopyRect(auxRect);

                                        searchPixels = auxSearchImageBin.GetPixelArray(PixelArrayFormat.Bits8_Gray_Or_FourBitsPerPixelIndexed);

                                        totalSameBits = 0;
                                        for (int i = 0; i < refPixels.Length; i++)
                                        {
                                            bitRef = (byte)refPixels.GetValue(i);
                                            bitSearch = (byte)searchPixels.GetValue(i);

                                            refPixelArray = GetPixelArray(bitRef);
                                            if (refPixelArray == null) { return null; }

                                            searchPixelArray = GetPixelArray(bitSearch);
                                            if (searchPixelArray == null) { return null; }

                                            totalSameBitsInt = ComparePixelArrays(refPixelArray, searchPixelArray);
                                            if (totalSameBitsInt == -1) { return null; }

                                            totalSameBits = totalSameBits + totalSameBitsInt;
                                        }
                                        if (totalSameBits > maxTotalSameBits)
                                        {
                                            maxTotalSameBits = totalSameBits;
                                            maxRow = row;
                                            maxCol = col;
                                        }
                                        // breakC is not reset when a new row starts, so after a
                                        // row with an odd number of candidate columns, the next
                                        // scored row begins at column 1 instead of column 0.
                                        breakC = true;
                                    }
                                    else if (breakC == true)
                                    {
                                        breakC = false;
                                    }
                                }
                                breakR = true;
                            }
                            else if (breakR == true)
                            {
                                breakR = false;
                            }
                        }
                    }
                }

                // The result always has the reference's width and height and is cut from the full
                // search image at the winning offset.
                ZonesBoundaysRect = new Int32Rect(x: maxCol, y: maxRow, width: referenceImage.Width, height: referenceImage.Height);
                singleResultZoneBin = (ImageBin)searchImageBin.CopyRect(ZonesBoundaysRect);
                singleImageCopied = new Image(singleResultZoneBin);               
            }
            catch (Exception ex)
            {
                safeTrace("LayerImages(Image, Image)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            finally
            {
                // All four binary images are released on the normal path, the exception path and
                // the early null returns inside the loops, including singleResultZoneBin once the
                // result Image has been built from it.
                if (auxSearchImageBin != null) { auxSearchImageBin.Dispose(); auxSearchImageBin = null; }
                if (singleResultZoneBin != null) { singleResultZoneBin.Dispose(); singleResultZoneBin = null; }
                if (auxRefImageBin != null) { auxRefImageBin.Dispose(); auxRefImageBin = null; }
                if (searchImageBin != null) { searchImageBin.Dispose(); searchImageBin = null; }
            }
            return singleImageCopied;
        }
    }
}
