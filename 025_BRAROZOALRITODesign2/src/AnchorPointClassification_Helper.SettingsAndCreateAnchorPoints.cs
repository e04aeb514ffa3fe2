using System;
using System.Diagnostics;

using BRAROZO.ALRITO.Design2.Utilities;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.CAT.FreeText;
using CustomExceptions = BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;

namespace BRAROZO.ALRITO.Design2
{
    public partial class AnchorPointClassification_Helper
    {
        #region Constants

        public readonly double _Pi = Math.PI;
        /// <summary>
        /// Added to a horizontal difference so that atan2 never sees an exact zero.
        /// </summary>
        public readonly double _Eps = 1e-10;

        #endregion Constants

        #region Compare anchors settings

        /// <summary>
        /// Deviation in pixels (at the design resolution) up to which two anchor positions count as equal.
        /// </summary>
        public int _CompareAnchors_PixelOffset = 10;
        public int _CompareAnchors_MinNumberAnchorsPerLine = 3;
        public double _CompareAnchors_MaxRotationAngleInDeg = 5.0;
        public double _CompareAnchors_AllowedAngleVariation = 1.0;
        public int _CompareAnchors_MinNumberEqualLines = 3;
        public int _CompareAnchors_SearchAreaSize = 50;
        /// <summary>
        /// Time limit of the matching in milliseconds; zero or less means no limit.
        /// </summary>
        public int _CompareAnchors_MaxTimeDurationInMS = 10000;
        /// <summary>
        /// Largest deviation in pixels of a reference point of two matching anchors.
        /// </summary>
        public int _OffsetReferencePoint = 20;

        #endregion Compare anchors settings

        #region Results

        private int _Document_Result_AnchorPointCount1 = -1;
        private int _Document_Result_AnchorPointCount2 = -1;
        private int _Document_Result_NumberOfAllAnchorPoints = -1;
        private int _Document_Result_NumberOfMatches = -1;
        private bool _Document_Result_RotationAngleExists = false;
        private double _Document_Result_RotationAngle = 0;

        private int _Page_Result_AnchorPointCount1 = -1;
        private int _Page_Result_AnchorPointCount2 = -1;
        private int _Page_Result_NumberOfAllAnchorPoints = -1;
        private int _Page_Result_NumberOfMatches = -1;
        private bool _Page_Result_RotationAngleExists = false;
        private double _Page_Result_RotationAngle = 0;

        #endregion Results

        private void safeTrace(string source, string message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2::AnchorPointClassification_Helper: " + source + ": " + message + Environment.NewLine);
        }

        /// <summary>
        /// Detects the anchor points of a page image. With a free text the recognised words of the
        /// page are blanked first, so that letters are not taken for lines. With findRelevantAnchorPoints
        /// doubled, overlapping and partnerless anchors are removed. Every anchor gets a unique ID
        /// (its position in the list) and is active.
        /// </summary>
        public AnchorPointList CreateAnchorPoints(Image image, bool findRelevantAnchorPoints, double resolutionX, double resolutionY, FreeText freetext, int pageIndex)
        {
            AnchorPointList anchorPointList;
            Image imagePreprocessed = null;
            try
            {
                if (image == null)
                {
                    throw new CustomExceptions.ImageIsNullException();
                }

                imagePreprocessed = image;
                if (freetext != null && pageIndex >= 0 && pageIndex < freetext.Pages.Count)
                {
                    imagePreprocessed = ImageProcessing.ImagePreProcessing(image, freetext.Pages[pageIndex]);
                }

                AnchorPointDetectionParameters anchorPointDetectionParameters = new AnchorPointDetectionParameters();
                anchorPointList = AnchorPoints.CreateAnchorPoints(imagePreprocessed, anchorPointDetectionParameters);
                if (findRelevantAnchorPoints)
                {
                    anchorPointList = AnchorPoints.FindRelevantAnchorPoints(anchorPointList, resolutionX, resolutionY, anchorPointDetectionParameters);
                }

                for (int i = 0; i < anchorPointList.Count; i++)
                {
                    anchorPointList[i].ID = i;
                    anchorPointList[i].IsActive = true;
                }
            }
            catch (Exception e)
            {
                safeTrace("CreateAnchorPoints(Image, bool, double, double, FreeText, int)", "exception occurs\r\n" + e.ToString());
                throw;
            }
            finally
            {
                if (imagePreprocessed != null && imagePreprocessed != image)
                {
                    imagePreprocessed.Dispose();
                }
            }
            return anchorPointList;
        }
    }
}
