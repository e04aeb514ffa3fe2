using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using BRAROZO.ALRITO.Design2.Utilities;
using CustomExceptions = BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;

using BRAROZO.ALRITO.Serializer;
using BRAROZO.ALRITO.Imaging;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.CAT.FreeText;

namespace BRAROZO.ALRITO.Design2
{
    public partial class AnchorPointClassification_Helper
    {
        #region ThresholdMatchingAnchorsInPercent


        /// <summary>
        /// Percentage threshold for matching anchors. It is a public static field and not a
        /// constant, so any caller can change it at run time, and the change applies to every
        /// instance.
        /// </summary>
        public static double ThresholdMatchingAnchorsInPercent = 50;

        #endregion ThresholdMatchingAnchorsInPercent

        #region AllowedDirections


        /// <summary>
        /// The numeric values are fixed from 0 to 8. Keep them unchanged if they are stored or
        /// compared as integers.
        /// </summary>
        public enum AllowedDirections
        {
            /// <summary>
            /// All directions are allowed
            /// </summary>
            ALL = 0,
            /// <summary>
            /// The documents can only be rotated clockwisely in the upper left direction,
            /// e.g. the resulting angle will always be +2.5° (+1 ... +90)
            /// </summary>
            Q1 = 1,
            /// <summary>
            /// The documents can only be rotated counter-clockwisely in the upper right quadrant,
            /// e.g. the resulting angle will always be -2.5° (-1 ... -90)
            /// </summary>
            Q2 = 2,
            /// <summary>
            /// The documents can only be rotated clockwisely in the lower right quadrant,
            /// e.g. the resulting angle will always be +183.75° (+181 ... +270)
            /// </summary>
            Q3 = 3,
            /// <summary>
            /// The documents can only be rotated counter-clockwisely in the lower left quadrant,
            /// e.g. the resulting angle will always be -183.75° (-181 ... -270)
            /// </summary>
            Q4 = 4,
            /// <summary>
            /// The documents can only be rotated clockwisely in the upper left quadrant and counter-clockwisely in the upper right quadrant,
            /// e.g. the resulting angle will always be between [-90 ... 90]
            /// </summary>
            Q1Q2 = 5,
            /// <summary>
            /// The documents can only be rotated clockwisely in the upper left quadrant and counter-clockwisely in the lower left quadrant,
            /// e.g. the resulting angle will always be between [-90 ... 90], since the tables are not inverted
            /// </summary>
            Q1Q4 = 6,
            /// <summary>
            /// The documents can only be rotated counter-clockwisely in the upper right quadrant and clockwisely in the lower right quadrant,
            /// e.g. the resulting angle will always be between [-90 ... 90], since the tables are not inverted
            /// </summary>
            Q2Q3 = 7,
            /// <summary>
            /// The documents can only be rotated clockwisely in the lower left quadrant and counter-clockwisely in the lower right quadrant,
            /// e.g. the resulting angle will always be between [-90 ... 90]
            /// </summary>
            Q3Q4 = 8
        }


        #endregion AllowedDirections































































        #region Result_AnchorTables Document/Page - S1/S2





        #region Reset

        /// <summary>
        /// Resets the results of the document scan 1
        /// </summary>
        private void ResetDocumentResults1()
        {
            // In the result counters, -1 means "not computed yet", as distinct from a real count
            // of zero. The angle flag is cleared and the angle is set back to 0, so a stale angle
            // is never reported.
            try
            {
                _Document_Result_AnchorPointCount1 = -1;
                _Document_Result_NumberOfAllAnchorPoints = -1;
                _Document_Result_NumberOfMatches = -1;
                _Document_Result_RotationAngleExists = false;
                _Document_Result_RotationAngle = 0;
            }
            catch (Exception e)
            {
                safeTrace("ResetDocumentResults1()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Resets the results of the document scan 2
        /// </summary>
        private void ResetDocumentResults2()
        {
            try
            {
                // The AnchorPointCount field is separate for scan 1 and scan 2. The other fields
                // are shared, so resetting either scan also clears what the other scan computed
                // for these fields.
                _Document_Result_AnchorPointCount2 = -1;
                _Document_Result_NumberOfAllAnchorPoints = -1;
                _Document_Result_NumberOfMatches = -1;
                _Document_Result_RotationAngleExists = false;
                _Document_Result_RotationAngle = 0;
            }
            catch (Exception e)
            {
                safeTrace("ResetDocumentResults2()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Resets the results of the page scan 1
        /// </summary>
        private void ResetPageResults1()
        {
            try
            {
                // This has the same layout as the document resets, but applies to the page-level
                // result fields.
                _Page_Result_AnchorPointCount1 = -1;
                _Page_Result_NumberOfAllAnchorPoints = -1;
                _Page_Result_NumberOfMatches = -1;
                _Page_Result_RotationAngleExists = false;
                _Page_Result_RotationAngle = 0;
            }
            catch (Exception e)
            {
                safeTrace("ResetPageResults1()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Resets the results of the page scan 2
        /// </summary>
        private void ResetPageResults2()
        {
            try
            {
                _Page_Result_AnchorPointCount2 = -1;
                _Page_Result_NumberOfAllAnchorPoints = -1;
                _Page_Result_NumberOfMatches = -1;
                _Page_Result_RotationAngleExists = false;
                _Page_Result_RotationAngle = 0;
            }
            catch (Exception e)
            {
                safeTrace("ResetPageResults2()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        #endregion Reset

        #endregion Result_AnchorTables Document/Page - S1/S2





        #region Helper

        #region ReconstructAnchorPointList


        /// <summary>
        /// Rebuilds the document anchor points from a serialised binary buffer. A null buffer
        /// raises a dedicated exception instead of returning an empty object.
        /// </summary>
        private DocumentAnchorPoints ReconstructDocumentAnchorPoints(byte[] documentAnchorPointsBuffer)
        {
            DocumentAnchorPoints ret;

            try
            {
                if (documentAnchorPointsBuffer == null)
                {
                    throw new CustomExceptions.DocumentAnchorPointsBufferIsNullException();
                }


                ret = new DocumentAnchorPoints();

                // A fresh serializer is created for each call, so no reader state is shared
                // between buffers.
                BRAROZO.ALRITO.Serializer.Serializer serializer = new BRAROZO.ALRITO.Serializer.Serializer();
                serializer.ReadFromBinaryBuffer(ret, documentAnchorPointsBuffer);

                return ret;
            }
            catch (Exception e)
            {
                safeTrace("ReconstructDocumentAnchorPoints(byte[])", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// This is the page-level counterpart of ReconstructDocumentAnchorPoints, with the same
        /// null rule.
        /// </summary>
        private PageAnchorPoints ReconstructPageAnchorPoints(byte[] pageAnchorPointsBuffer)
        {
            PageAnchorPoints ret;

            try
            {
                if (pageAnchorPointsBuffer == null)
                {
                    throw new CustomExceptions.PageAnchorPointsBufferIsNullException();
                }


                ret = new PageAnchorPoints();

                BRAROZO.ALRITO.Serializer.Serializer serializer = new BRAROZO.ALRITO.Serializer.Serializer();
                serializer.ReadFromBinaryBuffer(ret, pageAnchorPointsBuffer);

                return ret;
            }
            catch (Exception e)
            {
                safeTrace("ReconstructPageAnchorPoints(byte[])", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion ReconstructAnchorPointList


        #region ReconstructImage


        /// <summary>
        /// Rebuilds a binary image from its raw pixel buffer. Every size and resolution must be
        /// strictly positive; a zero or negative value raises an exception naming the parameter.
        /// </summary>
        private Image ReconstructImage(byte[] imageBuffer, int width, int height, double horizontalResolution, double verticalResolution)
        {
            Image ret;

            try
            {
                if (imageBuffer == null)
                {
                    throw new CustomExceptions.ImageBufferIsNullException();
                }


                if (width <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Width");
                }

                if (height <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Height");
                }


                if (horizontalResolution <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Horizontal resolution");
                }

                if (verticalResolution <= 0)
                {
                    throw new CustomExceptions.NumberValueIsZeroOrNegativeException("Vertical resolution");
                }


                ret = new Image();
                // The buffer is read as a binary image array. Width and height must therefore
                // describe this buffer's layout, not the size of some other image.
                ret.SetPixelArray(PixelArrayFormat.BinaryImageArray,
                                  imageBuffer,
                                  width, height,
                                  horizontalResolution, verticalResolution);

                return ret;
            }
            catch (Exception e)
            {
                safeTrace("ReconstructImage(byte[], int, int, double, double)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion ReconstructImage


        #region ReconstructFreeText


        /// <summary>
        /// A missing free-text buffer is treated as "no text": the method returns null instead of
        /// throwing. Callers must handle a null result.
        /// </summary>
        private FreeText ReconstructFreetext(byte[] freetextBuffer)
        {
            FreeText ret;

            try
            {
                if (freetextBuffer == null)
                {
                    return null;
                }


                ret = new FreeText();
                ret.ReadFromBuffer(freetextBuffer);


                return ret;
            }
            catch (Exception e)
            {
                safeTrace("ReconstructAnchorPointList(byte[])", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion ReconstructFreeText








        /// <summary>
        /// Moves the table anchor points from the list of all anchor points into a new list.
        /// </summary>
        /// <param name="anchorPointTables">The list of anchor point tables.</param>
        /// <param name="anchorPointListAll">The list of anchor points which consists of all anchor points.</param>
        /// <param name="anchorPointListTables">The anchor point list containing all table anchor points.</param>
        private void MoveTableAnchorPointsIntoSeparateList(
            List<AnchorPointTable> anchorPointTables,
            ref AnchorPointList anchorPointListAll,
            ref AnchorPointList anchorPointListTables)
        {
            try
            {
                bool isTableAnchorID;
                int anchorPointID;
                List<int> anchorPointIDs;
                AnchorPointTable anchorPointTable;
                AnchorPoint anchorPoint;


                // An ID that belongs to several tables is moved only once. The first table removes
                // it from the "all" list, so later tables no longer see it.
                for (int i = 0; i < anchorPointTables.Count; i++)
                {
                    anchorPointTable = anchorPointTables[i];


                    #region Get copy of anchor point list

                    anchorPointIDs = anchorPointTable.GetAnchorPointIDs();


                    for (int ii = 0; ii < anchorPointListAll.Count; ii++)
                    {
                        anchorPoint = anchorPointListAll[ii];
                        anchorPointID = anchorPoint.ID;


                        isTableAnchorID = anchorPointIDs.Contains(anchorPointID);
                        if (isTableAnchorID)
                        {
                            // The point is copied before it is removed, so the table list does not
                            // share instances with the caller's "all" list.
                            anchorPointListTables.Add(anchorPoint.Copy());
                            anchorPointListAll.RemoveAt(ii);
                            // The index is stepped back because RemoveAt shifts the next element
                            // into slot ii. Without this step, the element after each removed one
                            // would be skipped.
                            ii--;
                        }
                    }


                    #endregion Get copy of anchor point list
                }
            }
            catch (Exception e)
            {
                safeTrace("MoveTableAnchorPointsIntoSeparateList(List<AnchorPointTable>, ref AnchorPointList, ref AnchorPointList)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Normalize point to dpi value.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list.</param>
        /// <returns></returns>
        private AnchorPointList NormAnchorPointsToDpiValue(AnchorPointList anchorPointList, double dpiX_factor, double dpiY_factor)
        {
            double x_new, y_new, height, width;
            double xx_new, yy_new, heightt, widthh;
            AnchorPoint o;
            Line horizontalLine, verticalLine;
            AnchorPointList list;


            try
            {
                list = new AnchorPointList();

                foreach (AnchorPoint anchorPoint in anchorPointList)
                {
                    horizontalLine = anchorPoint.HorizontalLine;
                    x_new = horizontalLine.X;
                    y_new = horizontalLine.Y;
                    width = horizontalLine.Width;
                    height = horizontalLine.Height;

                    // Only the position is scaled by the dpi factors. Width and height keep their
                    // values and are only truncated to int. Example: X = 101 with a factor of 1.5
                    // gives 151.5, which rounds to 152, while a width of 40 stays 40.
                    x_new *= dpiX_factor;
                    y_new *= dpiY_factor;





                    Line lineHorizontal;
                    lineHorizontal = new Line();
                    // Math.Round uses banker's rounding here, so 2.5 becomes 2 and 3.5 becomes 4.
                    lineHorizontal.X = (int)Math.Round(x_new);
                    lineHorizontal.Y = (int)Math.Round(y_new);
                    lineHorizontal.Width = (int)width;
                    lineHorizontal.Height = (int)height;





                    verticalLine = anchorPoint.VerticalLine;
                    xx_new = verticalLine.X;
                    yy_new = verticalLine.Y;
                    widthh = verticalLine.Width;
                    heightt = verticalLine.Height;

                    xx_new *= dpiX_factor;
                    yy_new *= dpiY_factor;





                    Line lineVertical;
                    lineVertical = new Line();
                    lineVertical.X = (int)Math.Round(xx_new);
                    lineVertical.Y = (int)Math.Round(yy_new);
                    lineVertical.Width = (int)widthh;
                    lineVertical.Height = (int)heightt;





                    // The copy keeps the point's other data, such as its ID and reference point.
                    // Only the two lines are replaced with their scaled versions.
                    o = anchorPoint.Copy();
                    o.HorizontalLine = lineHorizontal;
                    o.VerticalLine = lineVertical;
                    list.Add(o);
                }

                return list;
            }
            catch (Exception e)
            {
                safeTrace("NormAnchorPointsToDpiValue(AnchorPointList, double, double)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Searches the pattern of a document frame table in the anchor point list, taking the current document into account.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list. This list should only consist of the table anchor points!</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        /// <param name="minNumberAnchorsPerLine">The minimum number of anchor points per line.</param>
        /// <param name="maxRotationAngle">The maximum rotation angle.</param>
        /// <param name="allowedAngleVariation">The allowed angle variation.</param>
        /// <param name="minNumberEqualLines">The minimum number of equal lines.</param>
        /// <param name="imageWidth">Width of the image.</param>
        /// <param name="imageHeight">Height of the image.</param>
        /// <returns></returns>
        private List<AnchorPointTable> SearchTablePatternInAnchorPointListInCur(AnchorPointList anchorPointList,
                                                                                List<AnchorPointTable> anchorPointTablesRef,
                                                                                int pixelOffset,
                                                                                int minNumberAnchorsPerLine,
                                                                                double maxRotationAngle,
                                                                                double allowedAngleVariation,
                                                                                int minNumberEqualLines,
                                                                                int imageWidth,
                                                                                int imageHeight)
        {
            List<AnchorPointLine> horizontalLines, verticalLines;





            List<AnchorPointTable> anchorPointTables;


            try
            {
                horizontalLines = new List<AnchorPointLine>();
                verticalLines = new List<AnchorPointLine>();
                // The order of steps matters. Lines are built first, horizontal lines are then
                // grouped by equal spacing, and only those groups are checked against the vertical
                // lines. Each step consumes the previous step's output.
                CreateHorizontalAndVerticalAnchorPointLinesInCur(anchorPointList, pixelOffset, minNumberAnchorsPerLine, maxRotationAngle, allowedAngleVariation, imageWidth, imageHeight, ref horizontalLines, ref verticalLines);


                List<List<List<AnchorPointLine>>> listOfhorizontalLineLists;
                // Unlike the reference search, the grouping here is nested one level deeper and
                // also takes the allowed angle variation into account.
                listOfhorizontalLineLists = FindHorizontalLinesWithEqualDistancesInCur(horizontalLines, pixelOffset, minNumberEqualLines, allowedAngleVariation);


                // The reference tables are passed in, so tables found in the current document are
                // checked against those found in the reference document.
                anchorPointTables = CheckIfVerticalLinesAreIntersectingHorizontalLineSetInCur(listOfhorizontalLineLists, anchorPointTablesRef, verticalLines, pixelOffset, minNumberEqualLines,imageWidth, imageHeight, maxRotationAngle, allowedAngleVariation);


                return anchorPointTables;
            }
            catch (Exception e)
            {
                safeTrace("SearchTablePatternInAnchorPointListInCur(AnchorPointList, List<AnchorPointTable>, int, int, double, double, int, int, int)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Searches the pattern of a document frame table in the anchor point list, taking the reference document into account.
        /// </summary>
        /// <param name="anchorPointList">The anchor point list. This list should only consist of the table anchor points!</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        /// <param name="minNumberAnchorsPerLine">The minimum number of anchors per line.</param>
        /// <param name="minNumberEqualLines">The minimum number of equal lines.</param>
        /// <returns></returns>
        private List<AnchorPointTable> SearchTablePatternInAnchorPointListInRef(AnchorPointList anchorPointList,
                                                                                int pixelOffset,
                                                                                int minNumberAnchorsPerLine,
                                                                                int minNumberEqualLines,
                                                                                int imageWidth,
                                                                                int imageHeight)
        {
            List<AnchorPointLine> horizontalLines, verticalLines;




            List<AnchorPointTable> anchorPointTables;


            try
            {
                horizontalLines = new List<AnchorPointLine>();
                verticalLines = new List<AnchorPointLine>();

                // The reference search takes no rotation parameters. Lines are built without the
                // angle limits used by the current-document search.
                CreateHorizontalAndVerticalAnchorPointLinesInRef(anchorPointList, pixelOffset, minNumberAnchorsPerLine, ref horizontalLines, ref verticalLines);


                List<List<AnchorPointLine>> listOfhorizontalLineLists;
                listOfhorizontalLineLists = FindHorizontalLinesWithEqualDistancesInRef(horizontalLines, pixelOffset, minNumberEqualLines);


                anchorPointTables = CheckIfVerticalLinesAreIntersectingHorizontalLineSetInRef(listOfhorizontalLineLists, verticalLines, pixelOffset, minNumberEqualLines, imageWidth, imageHeight);



                return anchorPointTables;
            }
            catch (Exception e)
            {
                safeTrace("SearchTablePatternInAnchorPointListInRef(AnchorPointList, int, int, int, int, int)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        /// <summary>
        /// Sorts all AnchorPoint's by their distance to a point given.
        /// </summary>
        /// <param name="list">All AnchorPoint's to be sorted.</param>
        /// <param name="referencePoint">The reference point from where the distance is calculated.</param>
        /// <returns>New List of AnchorPoint's, sorted by their distance to a reference point.</returns>
        private AnchorPointList SortAnchorPointListByDistanceToPoint(AnchorPointList list, Point referencePoint)
        {
            // Insertion sort by Euclidean distance, with O(n²) cost. The strict "<" places equal
            // distances after the points already stored, so the input order is kept for ties.
            int y2;
            int x2;
            int xDiff;
            int yDiff;
            int x1;
            int y1;
            bool bPlaceDone;
            double distance, storedDistance;
            AnchorPointList resultList;
            AnchorPoint ap;
            List<Double> lDistanceList;


            try
            {
                resultList = new AnchorPointList();
                lDistanceList = new List<double>();

                // Both points are truncated to int before the distance is computed. Example:
                // points (0,0) and (3.9,4.9) become (3,4), giving a distance of 5.
                x1 = (Int32)referencePoint.X;
                y1 = (Int32)referencePoint.Y;

                // An empty input list gives an empty result. The returned list is new, but it
                // holds the same AnchorPoint instances as the input, not copies.
                for (int i = 0; i < list.Count; i++)
                {
                    ap = list[i];

                    x2 = (Int32)ap.ReferencePoint.X;
                    y2 = (Int32)ap.ReferencePoint.Y;

                    xDiff = Math.Abs(x1 - x2);
                    yDiff = Math.Abs(y1 - y2);
                    distance = Math.Sqrt(Math.Pow(xDiff, 2) + Math.Pow(yDiff, 2));

                    bPlaceDone = false;
                    for (int d = 0; d < resultList.Count; d++)
                    {
                        storedDistance = lDistanceList[d];

                        // Are distance values smaller -> insert and update list infos, then break out of loop
                        if (distance < storedDistance)
                        {
                            resultList.Insert(d, ap);
                            // lDistanceList must stay index-aligned with resultList, so both are
                            // inserted at the same position d.
                            lDistanceList.Insert(d, distance);
                            bPlaceDone = true;
                            break;
                        }
                    }


                    // No stored distance was larger, so the point goes at the end. This also
                    // covers the first point.
                    if (!bPlaceDone)
                    {
                        resultList.Add(ap);
                        lDistanceList.Add(distance);
                    }
                }


                return resultList;
            }
            catch (Exception e)
            {
                safeTrace("SortAnchorPointListByDistanceToPoint(AnchorPointList, Point)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion Helper
    }
}
