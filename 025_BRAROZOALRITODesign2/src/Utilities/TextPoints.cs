/*
 * Matches recognized text between two page images to estimate the scale and offset that map one
 * onto the other. CreateTextPointList turns a recognition result into a list of text points, and
 * FindRelevantTextPoints prunes texts that are short, mostly numeric, mostly rejected or
 * overlapping. DetermineParametersTextpoints drives the search: CreateCombinationsTextPoints sorts
 * each list four ways, FilterList trims the sorted lists to a window and to texts found on both
 * sides, and CreateCombinations builds four-point candidates ordered from widest to narrowest. The
 * first candidate pair whose bounding boxes and texts agree gives two rectangles, and their size
 * ratio and position difference become the scaling and offset. All methods are static and share
 * only the parameter values held in static fields; most of them trace any exception and rethrow
 * it.
 */
namespace BRAROZO.ALRITO.Design2.Utilities
{
    using BRAROZO.ALRITO.CAT.FreeTextBuilder;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    using BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;

    /// <summary>
    /// Stateless helper: every member is static, and the only class-level data are the four
    /// parameter values copied from Parameters when the type is initialized.
    /// </summary>
    public class TextPoints
    {
        #region private methods

        /// <summary>
        /// Writes one diagnostic line naming the failing method. Each catch block below calls it
        /// and then uses a bare throw, which keeps the original stack trace, so callers still see
        /// the exception.
        /// </summary>
        private static void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- IRIS.ALRITO.Design2.Utilities::TextPoints: " + source + ": " + message + Environment.NewLine);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Builds the text point list from the recognition result at index [0][0] of the free text,
        /// converting each element with TransformFuzzyString and adding it in recognition order. A
        /// null free text raises FreetextIsNullException, which the catch block traces and
        /// rethrows.
        /// </summary>
        public static TextPointList CreateTextPointList(AbstractFreeText abstractFreetext)
        {
            TextPointList textPointList = new TextPointList();
            try
            {
                if (abstractFreetext == null)
                {
                    throw new FreetextIsNullException();
                }
                RecoResult recoResult = abstractFreetext[0][0];
                for (int n = 0; n < recoResult.Count; n++)
                {
                    xFuzzyString tp = new xFuzzyString();
                    // The fresh instance only serves to call TransformFuzzyString; the list
                    // receives the object that call returns.
                    tp = tp.TransformFuzzyString(recoResult[n]);
                    textPointList.Add(tp);
                }
            }
            catch (Exception ex)
            {
                safeTrace("CreateTextPointList(AbstractFreeText)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return textPointList;
        }

        /// <summary>
        /// Estimates how to map compare-side coordinates onto the reference side. After validating
        /// the inputs it asks CreateCombinationsTextPoints for matched candidate sets, picks the
        /// first matching pair with FindBiggestMatchingTriangleOrBox, and derives dpi ratios,
        /// scaling and offset from the bounding rectangles of those two sets. It returns null when
        /// a candidate rectangle or the match result is missing, and otherwise returns an object
        /// that carries at least the dpi ratios.
        /// </summary>
        public static ScalingOffsetParameters DetermineParametersTextpoints(TextPointList textPointList_reference, TextPointList textPointList_compare, int dpiX_reference, int dpiY_reference, int dpiX_compare, int dpiY_compare)
        {
            double dpi_factor_x = 0, dpi_factor_y = 0, scaling_x = 0, scaling_y = 0;
            int index_reference = 0, index_compare = 0, offset_x = 0, offset_y = 0;
            int[] res;
            Int32Rect rect_reference, rect_compare;
            TextPointCombinationList list_reference = new TextPointCombinationList();
            TextPointCombinationList list_compare = new TextPointCombinationList();
            List<TextPointCombinationList> comb_list = new List<TextPointCombinationList>();
            ScalingOffsetParameters scalingOffsetParameters = new ScalingOffsetParameters();

            try
            {
                if (textPointList_reference == null)
                {
                    throw new Exception("Reference textpointlist is null");
                }
                if (textPointList_compare == null)
                {
                    throw new Exception("Compare textpointlist is null");
                }
                // All four resolutions must be positive. The compare values are divisors in the
                // dpi ratios and the reference values are numerators, so a zero would give an
                // infinite or zero ratio.
                if (dpiX_reference <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Reference resolution X");
                }
                if (dpiY_reference <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Reference resolution Y");
                }
                if (dpiX_compare <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Comparision resolution X");
                }
                if (dpiY_compare <= 0)
                {
                    throw new NumberValueIsZeroOrNegativeException("Comparision resolution Y");
                }
                // Each pass starts the candidate window at iter. CreateCombinationsTextPoints
                // itself retries upward from that start until it finds a match, so the list it
                // returns either holds the two matched candidate lists or is empty.
                for (int iter = 0; iter < _MAX_ITERATION_RETRY; iter++)
                {
                    comb_list = CreateCombinationsTextPoints(textPointList_reference, textPointList_compare, iter);
                    if (comb_list == null)
                    {
                        return null;
                    }
                    else
                    {
                        // Fewer than two lists means no matching pair was found for any window, so
                        // the loop stops and the IsSet check below decides the result.
                        if (comb_list.Count < 2)
                        {
                            break;
                        }

                        list_reference = comb_list[0];
                        list_compare = comb_list[1];
                        if (list_reference.Count == 0 || list_compare.Count == 0)
                        {
                            break;
                        }
                        else
                        {
                            // Searches the two candidate lists again for the first pair whose
                            // boxes and texts agree. An index of -1 in either slot means no pair
                            // matched; the parameters stay unset and the loop moves on to the next
                            // start index.
                            res = FindBiggestMatchingTriangleOrBox(list_reference, list_compare);
                            if (res == null)
                            {
                                return null;
                            }
                            else
                            {
                                index_reference = res[0];
                                index_compare = res[1];

                                if (index_reference != -1 && index_compare != -1)
                                {
                                    // Ratio of reference to compare resolution, for example 300 /
                                    // 200 = 1.5. It expresses compare pixels in reference
                                    // resolution before scaling is applied.
                                    dpi_factor_x = dpiX_reference / (double)dpiX_compare;
                                    dpi_factor_y = dpiY_reference / (double)dpiY_compare;

                                    // Rectangle enclosing the text points of the matched reference
                                    // candidate. CreateRect yields all zeros for an empty list;
                                    // that value equals Int32Rect.Empty and makes the method
                                    // return null.
                                    rect_reference = CreateRect(list_reference[index_reference]);
                                    if (rect_reference == Int32Rect.Empty)
                                    {
                                        return null;
                                    }

                                    rect_compare = CreateRect(list_compare[index_compare]);
                                    if (rect_compare == Int32Rect.Empty)
                                    {
                                        return null;
                                    }

                                    // Scaling is the part of the size change left after the dpi
                                    // ratio: with a dpi factor of 1.5, a reference width of 600
                                    // and a compare width of 200 give 600 / (200 * 1.5) = 2.
                                    scaling_x = rect_reference.Width / (rect_compare.Width * dpi_factor_x);
                                    scaling_y = rect_reference.Height / (rect_compare.Height * dpi_factor_y);

                                    // The offset is the scaled compare origin minus the reference
                                    // origin, rounded to whole pixels. A compare X of 100 with
                                    // factor 1.5 and scaling 2 gives 300, and a reference X of 250
                                    // leaves an offset of 50.
                                    offset_x = (int)Math.Round((rect_compare.X * dpi_factor_x * scaling_x) - rect_reference.X);
                                    offset_y = (int)Math.Round((rect_compare.Y * dpi_factor_y * scaling_y) - rect_reference.Y);

                                    scalingOffsetParameters = new ScalingOffsetParameters(dpi_factor_x, dpi_factor_y, scaling_x, scaling_y, offset_x, offset_y);
                                    // The first usable match ends the search, so later start
                                    // indices are not tried.
                                    break;
                                }
                            }
                        }
                    }
                }
                // When no match produced a full parameter set, a new object carries just the two
                // dpi ratios, and scaling and offset stay at whatever the default constructor
                // sets.
                if (!scalingOffsetParameters.IsSet)
                {
                    scalingOffsetParameters = new ScalingOffsetParameters();
                    scalingOffsetParameters.DpiFactor_x = dpiX_reference / (double)dpiX_compare;
                    scalingOffsetParameters.DpiFactor_y = dpiY_reference / (double)dpiY_compare;
                }
            }
            catch (Exception ex)
            {
                safeTrace("DetermineParametersTextpoints(TextPointList, TextPointList, int, int, int, int)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return scalingOffsetParameters;
        }

        /// <summary>
        /// Returns a filtered copy of the list in three stages. It drops texts shorter than
        /// _MIN_TEXT_LENGTH, then texts that are at least half reject symbols or at least half
        /// digits and the listed separators, then boxes that overlap a later box. It returns null
        /// as soon as a remaining text point yields an empty rectangle.
        /// </summary>
        public static TextPointList FindRelevantTextPoints(TextPointList textPointList)
        {
            TextPointList list = new TextPointList();
            try
            {
                if (textPointList == null)
                {
                    throw new Exception("Textpointlist is null");
                }

                list = textPointList.Copy(); // copy array to prevent changing the original textpointlist

                // After a removal at i, stepping i back by one keeps the scan on the element that
                // slid into position i.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Text.Length < _MIN_TEXT_LENGTH)
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        int num_reject = 0, num_numbers = 0;
                        // Each character is tested, as a one-character string, against this set of
                        // digits and separators.
                        string[] numbers = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", ",", ".", "/", "#", "|", "_", "-", "+" };
                        for (int n = 0; n < list[i].Text.Length; n++)
                        {
                            if (list[i].Text[n] == xFuzzyString.RejectSymbol) { num_reject++; }
                            if (numbers.Contains(list[i].Text[n].ToString())) { num_numbers++; }
                        }
                        // Both ratios divide by the full text length, and the threshold is
                        // inclusive. For example, 12-34ab has five such characters out of seven,
                        // and 5/7 is at least 0.5, so it is dropped. A two-character text with one
                        // digit sits exactly at 0.5 and is dropped too.
                        if ((double)(num_reject) / (list[i].Text.Length) >= 0.5 ||
                            (double)(num_numbers) / (list[i].Text.Length) >= 0.5)
                        {
                            list.RemoveAt(i);
                            i--;
                        }
                    }
                }

                // One flag per remaining text point; a 1 marks the point for removal because its
                // box overlaps another one.
                int[] list_selected = Enumerable.Repeat<int>(0, list.Count).ToArray();

                for (int i = 0; i < list.Count; i++)
                {
                    // A single point whose rectangle comes back empty aborts the whole filter with
                    // null; the point is not simply skipped.
                    Int32Rect rect_i = GeometryAndMath.GetRect(list[i]);
                    if (rect_i == Int32Rect.Empty) 
                    {
                        return null;
                    }

                    // Only later points are scanned, and the loop stops at the first overlap. So
                    // each i marks itself and only its first overlapping later partner. A box
                    // whose overlaps are all with earlier boxes survives unless it was one of
                    // those first partners.
                    for (int j = i + 1; j < list.Count; j++)
                    {
                        Int32Rect rect_j = GeometryAndMath.GetRect(list[j]);
                        if (rect_j == Int32Rect.Empty)
                        {
                            return null;
                        }

                        if (GeometryAndMath.IntersectsWith(rect_i, rect_j))
                        {
                            list_selected[i] = 1;
                            list_selected[j] = 1;
                            break;
                        }
                    }
                }

                // Removal waits until all pairs are checked, so marked boxes still take part in
                // the overlap test for the others.
                for (int i = list.Count - 1; i >= 0; i--) // Iterate reverse to prevent messing up the indices,
                {
                    if (list_selected[i] == 1)
                    {
                        list.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("FindRelevantTextPoints(TextPointList)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return list;
        }

        /// <summary>
        /// Two candidate sets match when GeometryAndMath.CompareBoundingBoxes accepts their
        /// enclosing rectangles and every text at the same index passes CompareText. The point
        /// order within each set (top, left, right, bottom from CreateCombinations) therefore
        /// matters. If either rectangle is empty the result is false instead of an exception.
        /// </summary>
        public static bool CompareTextpointCombination(TextPointList combination_reference, TextPointList combination_compare)
        {
            int num_compared = 0;
            string text_reference;
            string text_compare;

            try
            {
                if (combination_reference == null)
                {
                    throw new Exception("Reference textpointlist is null");
                }
                if (combination_compare == null)
                {
                    throw new Exception("Current textpointlist is null");
                }

                Int32Rect currentrect = GeometryAndMath.GetRect(combination_reference);
                if (currentrect == Int32Rect.Empty)
                {
                    return false;
                }
                
                Int32Rect testrect = GeometryAndMath.GetRect(combination_compare);
                if (testrect == Int32Rect.Empty)
                {
                    return false;
                }

                if (GeometryAndMath.CompareBoundingBoxes(currentrect, testrect))
                {
                    // Texts are compared pairwise by position, and the loop stops at the first
                    // miss. Each comparison is scored against the reference text length, so
                    // swapping the two lists can change the answer.
                    for (int i = 0; i < combination_reference.Count; i++)
                    {
                        text_reference = combination_reference[i].Text;
                        text_compare = combination_compare[i].Text;
                        if (CompareText(text_reference, text_compare, _THRESHOLD_TEXT_COMPARISON))
                        {
                            num_compared++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // True only if no pair failed, that is, every reference position found a
                    // similar text.
                    if (num_compared == combination_reference.Count)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("CompareTextpointCombination(TextPointList, TextPointList)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return false;
        }

        /// <summary>
        /// Builds sorted views of both lists, trims them with FilterList, creates candidate sets
        /// for each side and checks that at least one pair matches. On a match it returns a
        /// two-item list, design candidates first and page candidates second. Otherwise it raises
        /// the window start by one and rebuilds. The search stops when retryCount reaches
        /// Parameters.MAX_ITERATION_RETRY or when either side has no candidates, and the method
        /// then returns an empty list. The _current lists hold design points and the _ref lists
        /// hold page points.
        /// </summary>
        public static List<TextPointCombinationList> CreateCombinationsTextPoints(TextPointList textPointListFinal_design, TextPointList textPointListFinal_page, int retryCount)
        {
            List<double> combination_list_distance = new List<double>();
            bool bAdd;
            int indexCompare;
            int indexComb;
            List<TextPointCombinationList> combination_list = new List<TextPointCombinationList>();
            TextPointCombinationList combinationList_design = new TextPointCombinationList();
            TextPointCombinationList combinationList_page = new TextPointCombinationList();

            // sorted for left, right, bottom and top: 
            TextPointList sortedList_top_current = new TextPointList();
            TextPointList sortedList_left_current = new TextPointList();
            TextPointList sortedList_right_current = new TextPointList();
            TextPointList sortedList_bottom_current = new TextPointList();
            TextPointList sortedList_top_ref = new TextPointList();
            TextPointList sortedList_left_ref = new TextPointList();
            TextPointList sortedList_right_ref = new TextPointList();
            TextPointList sortedList_bottom_ref = new TextPointList();

            try
            {
                if (textPointListFinal_design == null)
                {
                    throw new Exception("Design textpointlist is null");
                }
                if (textPointListFinal_page == null)
                {
                    throw new Exception("Current textpointlist is null");
                }

                while (retryCount < Parameters.MAX_ITERATION_RETRY)
                {
                    // The sorted views are cleared and rebuilt on every pass because FilterList
                    // removed entries from them in the previous pass. Only these views are
                    // changed; the two input lists are only read.
                    sortedList_top_current.Clear();
                    sortedList_left_current.Clear();
                    sortedList_right_current.Clear();
                    sortedList_bottom_current.Clear();
                    sortedList_top_ref.Clear();
                    sortedList_left_ref.Clear();
                    sortedList_right_ref.Clear();
                    sortedList_bottom_ref.Clear();

                    // Insertion sort of the design points. The top and left lists are sorted
                    // ascending by Y and X, and the right and bottom lists descending by right and
                    // bottom edge. The strict comparison places a new point after existing points
                    // with an equal edge: Y values 40, 10, 40 give the top order 10, 40, 40, with
                    // the first 40 still ahead.
                    for (int index = 0; index < textPointListFinal_design.Count; index++)
                    {
                        bAdd = false;
                        // sort on top value
                        for (int n = 0; n < sortedList_top_current.Count; n++)
                        {
                            if (textPointListFinal_design[index].BoundingBox.Y < sortedList_top_current[n].BoundingBox.Y)
                            {
                                sortedList_top_current.Insert(n, textPointListFinal_design[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_top_current.Add(textPointListFinal_design[index]);
                        }
                        // sort on left value 
                        bAdd = false;
                        for (int n = 0; n < sortedList_left_current.Count; n++)
                        {
                            if (textPointListFinal_design[index].BoundingBox.X < sortedList_left_current[n].BoundingBox.X)
                            {
                                sortedList_left_current.Insert(n, textPointListFinal_design[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_left_current.Add(textPointListFinal_design[index]);
                        }
                        // sort on right value 
                        bAdd = false;
                        for (int n = 0; n < sortedList_right_current.Count; n++)
                        {
                            if ((textPointListFinal_design[index].BoundingBox.X + textPointListFinal_design[index].BoundingBox.Width) > (sortedList_right_current[n].BoundingBox.X + sortedList_right_current[n].BoundingBox.Width))
                            {
                                sortedList_right_current.Insert(n, textPointListFinal_design[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_right_current.Add(textPointListFinal_design[index]);
                        }
                        // sort on bottom value 
                        bAdd = false;
                        for (int n = 0; n < sortedList_bottom_current.Count; n++)
                        {
                            if ((textPointListFinal_design[index].BoundingBox.Y + textPointListFinal_design[index].BoundingBox.Height) > (sortedList_bottom_current[n].BoundingBox.Y + sortedList_bottom_current[n].BoundingBox.Height))
                            {
                                sortedList_bottom_current.Insert(n, textPointListFinal_design[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_bottom_current.Add(textPointListFinal_design[index]);
                        }
                    }
                    // The same four insertion sorts, applied to the page points for the _ref
                    // lists.
                    for (int index = 0; index < textPointListFinal_page.Count; index++)
                    {
                        bAdd = false;
                        // sort on top value
                        for (int n = 0; n < sortedList_top_ref.Count; n++)
                        {
                            if (textPointListFinal_page[index].BoundingBox.Y < sortedList_top_ref[n].BoundingBox.Y)
                            {
                                sortedList_top_ref.Insert(n, textPointListFinal_page[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_top_ref.Add(textPointListFinal_page[index]);
                        }
                        // sort on left value 
                        bAdd = false;
                        for (int n = 0; n < sortedList_left_ref.Count; n++)
                        {
                            if (textPointListFinal_page[index].BoundingBox.X < sortedList_left_ref[n].BoundingBox.X)
                            {
                                sortedList_left_ref.Insert(n, textPointListFinal_page[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_left_ref.Add(textPointListFinal_page[index]);
                        }
                        // sort on right value 
                        bAdd = false;
                        for (int n = 0; n < sortedList_right_ref.Count; n++)
                        {
                            if ((textPointListFinal_page[index].BoundingBox.X + textPointListFinal_page[index].BoundingBox.Width) > (sortedList_right_ref[n].BoundingBox.X + sortedList_right_ref[n].BoundingBox.Width))
                            {
                                sortedList_right_ref.Insert(n, textPointListFinal_page[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_right_ref.Add(textPointListFinal_page[index]);
                        }
                        // sort on bottom value 
                        bAdd = false;
                        for (int n = 0; n < sortedList_bottom_ref.Count; n++)
                        {
                            if ((textPointListFinal_page[index].BoundingBox.Y + textPointListFinal_page[index].BoundingBox.Height) > (sortedList_bottom_ref[n].BoundingBox.Y + sortedList_bottom_ref[n].BoundingBox.Height))
                            {
                                sortedList_bottom_ref.Insert(n, textPointListFinal_page[index]);
                                bAdd = true;
                                break;
                            }
                        }
                        if (bAdd == false)
                        {
                            sortedList_bottom_ref.Add(textPointListFinal_page[index]);
                        }
                    }

                    // The page lists fill the first slot of each pair and the design lists the
                    // second. FilterList trims both sides in place to the window from retryCount
                    // to retryCount + Parameters.MAX_ITERATIONS, and it keeps only texts that have
                    // a similar partner on the other side.
                    FilterList(sortedList_top_ref, sortedList_top_current, sortedList_left_ref, sortedList_left_current, sortedList_right_ref,
                        sortedList_right_current, sortedList_bottom_ref, sortedList_bottom_current, retryCount, retryCount + Parameters.MAX_ITERATIONS);
                    combinationList_design = CreateCombinations(sortedList_top_current, sortedList_left_current,
                        sortedList_right_current, sortedList_bottom_current, retryCount, retryCount + Parameters.MAX_ITERATIONS);
                    combinationList_page = CreateCombinations(sortedList_top_ref, sortedList_left_ref,
                        sortedList_right_ref, sortedList_bottom_ref, retryCount, retryCount + Parameters.MAX_ITERATIONS);

                    // An empty candidate list on either side ends the search at once; the next
                    // window is not tried.
                    if (combinationList_design.Count > 0 && combinationList_page.Count > 0)
                    {
                        // These indices only feed the -1 check; DetermineParametersTextpoints
                        // searches the returned lists again to obtain them.
                        int[] res = FindBiggestMatchingTriangleOrBox(combinationList_design, combinationList_page);
                        indexCompare = res[0];
                        indexComb = res[1];

                        if (indexCompare != -1 && indexComb != -1)
                        {
                            // The order matters: callers read index 0 as the design candidates and
                            // index 1 as the page candidates.
                            combination_list.Add(combinationList_design);
                            combination_list.Add(combinationList_page);
                            break;
                        }
                        else
                        {
                            retryCount += 1;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("CreateCombinationsTextPoints(TextPointList, TextPointList, int)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return combination_list;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Similarity is (reference length - edit distance) / reference length, compared
        /// inclusively with the threshold. INVOICE against INV0ICE has distance 1 and scores 6/7,
        /// about 0.86. The score depends on which text is the reference: ABCD against ABCDEFGH
        /// scores 0, while the reverse scores 4/8 = 0.5. An empty reference divides by zero in
        /// floating point and gives negative infinity or NaN, so it never matches.
        /// </summary>
        private static bool CompareText(string text_reference, string text_compare, double threshold)
        {
            try
            {
                int levenshtein;
                levenshtein = GetLevenshteinDistance(text_reference, text_compare);
                if (levenshtein == -1)
                {
                    return false;
                }
                else
                {
                    if ((double)(text_reference.Length - levenshtein) / (text_reference.Length) >= threshold)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("CompareText(string, string, double)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Builds every four-point candidate (top, left, right, bottom) from a window of each
        /// sorted list. It keeps only candidates whose vertical span is at most half the window
        /// rectangle's height and whose horizontal span is at most half its width. With stopIndex
        /// equal to startIndex plus _MAX_ITERATIONS, as CreateCombinationsTextPoints passes, each
        /// window holds at most _MAX_ITERATIONS entries, so up to that number to the fourth power
        /// of candidates are tried. Candidates are kept ordered by descending distance, and the
        /// result is empty if any sorted list is empty.
        /// </summary>
        private static TextPointCombinationList CreateCombinations(TextPointList sortedList_top, TextPointList sortedList_left,
                    TextPointList sortedList_right, TextPointList sortedList_bottom, int startIndex, int stopIndex)
        {
            bool bAdd;
            double textpointlist_distance, height, width;
            int iMinTopIndex, iMinBottomIndex, iMinLeftIndex, iMinRightIndex;
            int iMaxTopIndex, iMaxBottomIndex, iMaxLeftIndex, iMaxRightIndex;
            List<double> combination_list_distance = new List<double>();
            Rectangle currentRect = new Rectangle();
            TextPointList textpointlist_tmp = new TextPointList();
            TextPointCombinationList combination_list = new TextPointCombinationList();

            try
            {
                if (sortedList_top.Count > 0 && sortedList_left.Count > 0 && sortedList_right.Count > 0 && sortedList_bottom.Count > 0)
                {
                    // The window start is clamped to the list length and slid back when fewer than
                    // _MAX_ITERATIONS entries remain. With 12 entries, _MAX_ITERATIONS of 5 and a
                    // window from 9 to 14, the end clamps to 12 and only 3 entries remain, so the
                    // start moves to 7 and indices 7 to 11 are used. A list shorter than
                    // _MAX_ITERATIONS always starts at 0.
                    iMinTopIndex = Math.Min(startIndex, sortedList_top.Count);
                    iMaxTopIndex = Math.Min(stopIndex, sortedList_top.Count);
                    if (iMaxTopIndex - startIndex < _MAX_ITERATIONS)
                    {
                        iMinTopIndex = Math.Max(0, sortedList_top.Count - _MAX_ITERATIONS);
                    }

                    iMinBottomIndex = Math.Min(startIndex, sortedList_bottom.Count);
                    iMaxBottomIndex = Math.Min(stopIndex, sortedList_bottom.Count);
                    if (iMaxBottomIndex - iMinBottomIndex < _MAX_ITERATIONS)
                    {
                        iMinBottomIndex = Math.Max(0, sortedList_bottom.Count - _MAX_ITERATIONS);
                    }

                    iMinLeftIndex = Math.Min(startIndex, sortedList_left.Count);
                    iMaxLeftIndex = Math.Min(stopIndex, sortedList_left.Count);
                    if (iMaxLeftIndex - iMinLeftIndex < _MAX_ITERATIONS)
                    {
                        iMinLeftIndex = Math.Max(0, sortedList_left.Count - _MAX_ITERATIONS);
                    }

                    iMinRightIndex = Math.Min(startIndex, sortedList_right.Count);
                    iMaxRightIndex = Math.Min(stopIndex, sortedList_right.Count);
                    if (iMaxRightIndex - iMinRightIndex < _MAX_ITERATIONS)
                    {
                        iMinRightIndex = Math.Max(0, sortedList_right.Count - _MAX_ITERATIONS);
                    }

                    // The rectangle for the span limits uses the first windowed entry of each
                    // sorted list. That entry is the outermost edge within the window: the
                    // leftmost left, highest top, rightmost right and lowest bottom.
                    currentRect = new Rectangle(sortedList_left[iMinLeftIndex].BoundingBox.Left, sortedList_top[iMinTopIndex].BoundingBox.Top, sortedList_right[iMinRightIndex].BoundingBox.Right - sortedList_left[iMinLeftIndex].BoundingBox.Left,
                        sortedList_bottom[iMinBottomIndex].BoundingBox.Bottom - sortedList_top[iMinTopIndex].BoundingBox.Top);
                    // Half the rectangle sizes are the span limits: a rectangle 800 wide and 400
                    // high allows candidates at most 200 high and 400 wide.
                    height = currentRect.Height * 0.5;
                    width = currentRect.Width * 0.5;
                    for (int iTopIndex = iMinTopIndex; iTopIndex < iMaxTopIndex; iTopIndex++)
                    {
                        xFuzzyString top_tp = sortedList_top[iTopIndex];
                        for (int iBottomIndex = iMinBottomIndex; iBottomIndex < iMaxBottomIndex; iBottomIndex++)
                        {
                            xFuzzyString bottom_tp = sortedList_bottom[iBottomIndex];
                            // Checking the vertical span here skips the inner left and right loops
                            // for top and bottom pairs that are already too tall.
                            if ((bottom_tp.BoundingBox.Bottom - top_tp.BoundingBox.Top) <= height)
                            {
                                for (int iLeftIndex = iMinLeftIndex; iLeftIndex < iMaxLeftIndex; iLeftIndex++)
                                {
                                    xFuzzyString left_tp = sortedList_left[iLeftIndex];
                                    for (int iRightIndex = iMinRightIndex; iRightIndex < iMaxRightIndex; iRightIndex++)
                                    {
                                        xFuzzyString right_tp = sortedList_right[iRightIndex];
                                        if ((right_tp.BoundingBox.Right - left_tp.BoundingBox.Left) <= width)
                                        {
                                            // A fresh list is built per candidate, in the fixed
                                            // order top, left, right, bottom that
                                            // GetDistanceConnectedTextPoints and
                                            // CompareTextpointCombination index into. The same
                                            // text point may fill several roles.
                                            textpointlist_tmp = new TextPointList();
                                            textpointlist_tmp.Add(top_tp);
                                            textpointlist_tmp.Add(left_tp);
                                            textpointlist_tmp.Add(right_tp);
                                            textpointlist_tmp.Add(bottom_tp);
                                            textpointlist_distance = GetDistanceConnectedTextPoints(textpointlist_tmp);

                                            if (textpointlist_distance != -1)
                                            {
                                                bAdd = false;
                                                // keep the distances ordered by the sum of the distances between the "connected" text points
                                                for (int n = 0; n < combination_list_distance.Count; n++)
                                                {
                                                    // Inserting before the first smaller distance keeps
                                                    // the list descending, and equal distances go after
                                                    // existing ones. Both lists are inserted at the same
                                                    // index, so distance n always belongs to candidate
                                                    // n.
                                                    if (textpointlist_distance > combination_list_distance[n])
                                                    {
                                                        combination_list_distance.Insert(n, textpointlist_distance);
                                                        combination_list.Insert(n, textpointlist_tmp);
                                                        bAdd = true;
                                                        break;
                                                    }
                                                }
                                                if (bAdd == false)
                                                {
                                                    combination_list_distance.Add(textpointlist_distance);
                                                    combination_list.Add(textpointlist_tmp);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("CreateCombinations(TextPointList, TextPointList, TextPointList, TextPointList, int, int)",
                    "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return combination_list;
        }

        /// <summary>
        /// Encloses all text points, using the smallest X and Y and the largest X + Width and Y +
        /// Height. Boxes at (10, 20) sized 30 by 5 and at (50, 8) sized 10 by 40 give left 10, top
        /// 8, right 60 and bottom 48, which is a rectangle at (10, 8) sized 50 by 40.
        /// </summary>
        private static Int32Rect CreateRect(TextPointList textpointcombinationlist)
        {
            // int max values to detect arguments not set
            int iBottom = int.MinValue; 
            int iLeft = int.MaxValue;
            int iRight = int.MinValue;
            int iTop = int.MaxValue;
            Int32Rect rect = new Int32Rect();

            try
            {
                for (int n = 0; n < textpointcombinationlist.Count; n++)
                {
                    if (textpointcombinationlist[n].BoundingBox.X < iLeft)
                    {
                        iLeft = textpointcombinationlist[n].BoundingBox.X;
                    }
                    if (textpointcombinationlist[n].BoundingBox.Y < iTop)
                    {
                        iTop = textpointcombinationlist[n].BoundingBox.Y;
                    }
                    if ((textpointcombinationlist[n].BoundingBox.X + textpointcombinationlist[n].BoundingBox.Width) > iRight)
                    {
                        iRight = textpointcombinationlist[n].BoundingBox.X + textpointcombinationlist[n].BoundingBox.Width;
                    }
                    if ((textpointcombinationlist[n].BoundingBox.Y + textpointcombinationlist[n].BoundingBox.Height) > iBottom)
                    {
                        iBottom = textpointcombinationlist[n].BoundingBox.Y + textpointcombinationlist[n].BoundingBox.Height;
                    }
                }
                // The sentinels survive only when the list is empty. That case returns all zeros,
                // which compares equal to Int32Rect.Empty, and DetermineParametersTextpoints
                // treats it as a failure.
                if (iBottom != int.MinValue && iLeft != int.MaxValue && iRight != int.MinValue && iTop != int.MaxValue)
                {
                    rect = new Int32Rect(iLeft, iTop, iRight - iLeft, iBottom - iTop);
                }
                else
                {
                    rect = new Int32Rect(0, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                safeTrace("CreateRect(TextPointList)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return rect;
        }

        /// <summary>
        /// Mutates all eight lists. Each list of a pair is read at window indices taken from its
        /// own count.
        /// </summary>
        private static void FilterList(TextPointList sortedList_top, TextPointList sortedList_top_ref, TextPointList sortedList_left, TextPointList sortedList_left_ref,
                        TextPointList sortedList_right, TextPointList sortedList_right_ref, TextPointList sortedList_bottom, TextPointList sortedList_bottom_ref,
                        int startIndex, int stopIndex)
        {
            try
            {
                // Only the first list of each pair is checked for entries here; an empty second
                // list is handled when its rectangle is built below.
                if (sortedList_top.Count > 0 && sortedList_left.Count > 0 && sortedList_right.Count > 0 && sortedList_bottom.Count > 0)
                {
                    int iMinTopIndex, iMinBottomIndex, iMinLeftIndex, iMinRightIndex, iMaxTopIndex, iMaxBottomIndex, iMaxLeftIndex, iMaxRightIndex;
                    double height, width, height_2, width_2, height_3, width_3, height_4, width_4;
                    Rectangle currentRect, refRect;

                    // The windows and spanning rectangle follow the same rule as in
                    // CreateCombinations, applied to the first list of each pair.
                    iMinTopIndex = Math.Min(startIndex, sortedList_top.Count);
                    iMaxTopIndex = Math.Min(stopIndex, sortedList_top.Count);
                    if (iMaxTopIndex - startIndex < _MAX_ITERATIONS)
                    {
                        iMinTopIndex = Math.Max(0, sortedList_top.Count - _MAX_ITERATIONS);
                    }

                    iMinBottomIndex = Math.Min(startIndex, sortedList_bottom.Count);
                    iMaxBottomIndex = Math.Min(stopIndex, sortedList_bottom.Count);
                    if (iMaxBottomIndex - iMinBottomIndex < _MAX_ITERATIONS)
                    {
                        iMinBottomIndex = Math.Max(0, sortedList_bottom.Count - _MAX_ITERATIONS);
                    }

                    iMinLeftIndex = Math.Min(startIndex, sortedList_left.Count);
                    iMaxLeftIndex = Math.Min(stopIndex, sortedList_left.Count);
                    if (iMaxLeftIndex - iMinLeftIndex < _MAX_ITERATIONS)
                    {
                        iMinLeftIndex = Math.Max(0, sortedList_left.Count - _MAX_ITERATIONS);
                    }

                    iMinRightIndex = Math.Min(startIndex, sortedList_right.Count);
                    iMaxRightIndex = Math.Min(stopIndex, sortedList_right.Count);
                    if (iMaxRightIndex - iMinRightIndex < _MAX_ITERATIONS)
                    {
                        iMinRightIndex = Math.Max(0, sortedList_right.Count - _MAX_ITERATIONS);
                    }

                    currentRect = new Rectangle(sortedList_left[iMinLeftIndex].BoundingBox.Left, sortedList_top[iMinTopIndex].BoundingBox.Top,
                            sortedList_right[iMinRightIndex].BoundingBox.Right - sortedList_left[iMinLeftIndex].BoundingBox.Left, sortedList_bottom[iMinBottomIndex].BoundingBox.Bottom - sortedList_top[iMinTopIndex].BoundingBox.Top);
                    // Half of the rectangle's height and width set how far from its leading edge
                    // an entry may lie. The locals height and width are reassigned further down
                    // for the second lists.
                    height = currentRect.Height;
                    width = currentRect.Width;
                    height_2 = currentRect.Height * 0.5;
                    height_3 = currentRect.Height * 0.5;
                    width_2 = currentRect.Width * 0.5;
                    width_3 = currentRect.Width * 0.5;

                    // remove values preceeding and following the filtered region
                    for (int i = 0; i < sortedList_top.Count; i++)
                    {
                        // Sorted ascending, the top list loses entries whose top edge lies more
                        // than half the rectangle height below the rectangle top. With a top of
                        // 100 and a height of 400, every entry with a top beyond 300 goes. The
                        // left list works the same way horizontally. The right and bottom lists,
                        // sorted descending, lose entries that end more than half the size short
                        // of the far edge.
                        if (sortedList_top[i].BoundingBox.Top > currentRect.Top + height_2)
                        {
                            sortedList_top.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < sortedList_left.Count; i++)
                    {
                        if (sortedList_left[i].BoundingBox.Left > currentRect.Left + width_2)
                        {
                            sortedList_left.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < sortedList_right.Count; i++)
                    {
                        if (sortedList_right[i].BoundingBox.Right < currentRect.Right - width_3)
                        {
                            sortedList_right.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < sortedList_bottom.Count; i++)
                    {
                        if (sortedList_bottom[i].BoundingBox.Bottom < currentRect.Bottom - height_3)
                        {
                            sortedList_bottom.RemoveAt(i);
                            i--;
                        }
                    }

                    // Each second list gets its own window start from its own count, by the same
                    // clamping rule as the first lists.
                    int iRefTop = GetWindowStart(sortedList_top_ref, startIndex, stopIndex), iRefLeft = GetWindowStart(sortedList_left_ref, startIndex, stopIndex);
                    int iRefRight = GetWindowStart(sortedList_right_ref, startIndex, stopIndex), iRefBottom = GetWindowStart(sortedList_bottom_ref, startIndex, stopIndex);
                    // If any second list is empty, the rectangle is Rectangle.Empty, whose
                    // position and size are all zero, so every threshold below becomes 0. Top and
                    // left entries then go if they start beyond 0, and right and bottom entries go
                    // if they end before 0.
                    refRect = (sortedList_top_ref.Count == 0 || sortedList_left_ref.Count == 0 || sortedList_right_ref.Count == 0 || sortedList_bottom_ref.Count == 0) ? Rectangle.Empty :
                        new Rectangle(sortedList_left_ref[iRefLeft].BoundingBox.Left, sortedList_top_ref[iRefTop].BoundingBox.Top, 
                        sortedList_right_ref[iRefRight].BoundingBox.Right - sortedList_left_ref[iRefLeft].BoundingBox.Left, 
                        sortedList_bottom_ref[iRefBottom].BoundingBox.Bottom - sortedList_top_ref[iRefTop].BoundingBox.Top);
                    height_4 = refRect.Height * 0.5;
                    height = refRect.Height * 0.5;
                    width_4 = refRect.Width * 0.5;
                    width = refRect.Width * 0.5;

                    // remove values preceeding and following the filtered region
                    for (int i = 0; i < sortedList_top_ref.Count; i++)
                    {
                        if (sortedList_top_ref[i].BoundingBox.Top > refRect.Top + height_4)
                        {
                            sortedList_top_ref.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < sortedList_left_ref.Count; i++)
                    {
                        if (sortedList_left_ref[i].BoundingBox.Left > refRect.Left + width_4)
                        {
                            sortedList_left_ref.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < sortedList_right_ref.Count; i++)
                    {
                        if (sortedList_right_ref[i].BoundingBox.Right < refRect.Right - width)
                        {
                            sortedList_right_ref.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < sortedList_bottom_ref.Count; i++)
                    {
                        if (sortedList_bottom_ref[i].BoundingBox.Bottom < refRect.Bottom - height)
                        {
                            sortedList_bottom_ref.RemoveAt(i);
                            i--;
                        }
                    }

                    // remove unmatched values between the scaled lists
                    FilterListWithList(sortedList_top, sortedList_top_ref);
                    // Each pair is filtered in both directions, and the second call sees the
                    // already trimmed first list. A text in the second list therefore survives
                    // only if something kept in the first list resembles it.
                    FilterListWithList(sortedList_top_ref, sortedList_top);
                    FilterListWithList(sortedList_left, sortedList_left_ref);
                    FilterListWithList(sortedList_left_ref, sortedList_left);
                    FilterListWithList(sortedList_right, sortedList_right_ref);
                    FilterListWithList(sortedList_right_ref, sortedList_right);
                    FilterListWithList(sortedList_bottom, sortedList_bottom_ref);
                    FilterListWithList(sortedList_bottom_ref, sortedList_bottom);
                }
            }
            catch (Exception ex)
            {
                safeTrace("FilterList(TextPointList, TextPointList, TextPointList, TextPointList, TextPointList, TextPointList, TextPointList, TextPointList, int, int)",
                    "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Start of the sorted window for one list, clamped to its own count in the same way as
        /// the window of the first list of each pair.
        /// </summary>
        private static int GetWindowStart(TextPointList list, int startIndex, int stopIndex)
        {
            int iMin = Math.Min(startIndex, list.Count);
            // With 3 entries and _MAX_ITERATIONS of 5, at most 3 entries remain, so the start
            // becomes 0. With 20 entries and a window from 4 to 9, five entries fit and the start
            // stays 4.
            if (Math.Min(stopIndex, list.Count) - iMin < _MAX_ITERATIONS)
            {
                iMin = Math.Max(0, list.Count - _MAX_ITERATIONS);
            }
            return iMin;
        }

        /// <summary>
        /// Removes in place every entry of listToBeFiltered whose text has no similar text in
        /// list_compare, scoring each comparison with the list_compare text as reference. An empty
        /// list_compare removes every entry, and list_compare itself is not changed.
        /// </summary>
        private static void FilterListWithList(TextPointList listToBeFiltered, TextPointList list_compare)
        {
            bool hasSimilarValue;
            try
            {
                for (int n = 0; n < listToBeFiltered.Count; n++)
                {
                    string currentText = listToBeFiltered[n].Text;
                    hasSimilarValue = false;
                    for (int x = 0; x < list_compare.Count; x++)
                    {
                        if (CompareText(list_compare[x].Text, currentText, _THRESHOLD_TEXT_COMPARISON))
                        {
                            hasSimilarValue = true;
                            break;
                        }
                    }
                    if (!hasSimilarValue)
                    {
                        listToBeFiltered.RemoveAt(n);
                        n--; // index hasn't increased
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("FilterListWithList(TextPointList, TextPointList)",
                    "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Returns the indices of the first candidate pair that matches. It scans reference
        /// candidates in order and, for each one, all comparing candidates in order; {-1, -1} means
        /// none matched. CreateCombinations orders candidates by descending distance, so the first
        /// hit pairs the widest reference candidate that has any match with its widest matching
        /// partner.
        /// </summary>
        private static int[] FindBiggestMatchingTriangleOrBox(TextPointCombinationList list_reference, TextPointCombinationList list_comparing)
        {
            int[] indices = new int[] { -1, -1};
            try
            {
                TextPointList tp_reference;
                TextPointList tp_compare;
                for (int r = 0; r < list_reference.Count; r++)
                {
                    tp_reference = list_reference[r];
                    for (int c = 0; c < list_comparing.Count; c++)
                    {
                        tp_compare = list_comparing[c];
                        if (CompareTextpointCombination(tp_reference, tp_compare))
                        {
                            indices = new int[] { r, c };
                            return indices;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                safeTrace("FindBiggestMatchingTriangleOrBox(TextPointCombinationList, TextPointCombinationList)",
                    "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return indices;
        }

        /// <summary>
        /// Returns half the sum of the vertical span (bottom of the fourth point minus top of the
        /// first) and the horizontal span (right of the third minus left of the second), or -1
        /// unless the list holds exactly four points. The halving is integer division, so spans of
        /// 101 and 50 give 75, not 75.5.
        /// </summary>
        private static double GetDistanceConnectedTextPoints(TextPointList textpointlist)
        {
            double total_distance = -1;

            try
            {
                if (textpointlist.Count == 4)
                {
                    //grab the positions of the outer textpoints in the crosspattern
                    int yPositionTop_i = textpointlist[0].BoundingBox.Top; // yPosition of the most top textpoint
                    int xPositionLeft_j = textpointlist[1].BoundingBox.Left;
                    int xPositionRight_l = textpointlist[2].BoundingBox.Right;
                    total_distance = ((textpointlist[3].BoundingBox.Bottom - yPositionTop_i) + (xPositionRight_l - xPositionLeft_j)) / 2;
                }
            }
            catch (Exception ex)
            {
                safeTrace("GetDistanceConnectedTextPoints(TextPointList)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return total_distance;
        }

        /// <summary>
        /// Edit-distance table: v[i, j] holds the cost of turning the first i characters of s into
        /// the first j characters of t, counting each insertion, deletion or substitution as one;
        /// KITTEN to SITTING gives 3. An empty string returns the other string's length, and the (n
        /// + 1) by (m + 1) table is allocated before that check.
        /// </summary>
        private static int GetLevenshteinDistance(string s, string t)
        {
            int d, n, m;
            int[,] v;
            int value;
            try
            {
                n = s.Length;
                m = t.Length;
                v = new int[n + 1, m + 1];

                if (n == 0) { return m; }
                if (m == 0) { return n; }
                // Initialize the first row and column.
                for (int i = 0; i <= n; d = v[i, 0] = i++) ;
                for (int j = 0; j <= m; d = v[0, j] = j++) ;
                // Loop through the rows.
                for (int i = 1; i <= n; i++)
                {
                    // Loop through the columns.
                    for (int j = 1; j <= m; j++)
                    {
                        // Calculate the cost of substitution.
                        d = t[j - 1] == s[i - 1] ? 0 : 1;
                        // Each cell takes the cheapest of three moves from its neighbours: a
                        // deletion from above, an insertion from the left, or a substitution or
                        // match from the diagonal.
                        v[i, j] = Math.Min(Math.Min(v[i - 1, j] + 1, v[i, j - 1] + 1), v[i - 1, j - 1] + d);
                    }
                }
                // Return the calculated difference.
                value = v[n, m];
            }
            catch (Exception ex)
            {
                safeTrace("GetLevenshteinDistance(string, string)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
            return value;
        }

        #endregion private methods

        /// <summary>
        /// These four values are copied from Parameters when the type is initialized;
        /// CreateCombinationsTextPoints reads Parameters.MAX_ITERATION_RETRY and
        /// Parameters.MAX_ITERATIONS directly rather than these copies. This one is the inclusive
        /// minimum CompareText score for two texts to count as similar.
        /// </summary>
        private static double _THRESHOLD_TEXT_COMPARISON = Parameters.THRESHOLD_TEXT_COMPARISON;
        /// <summary>
        /// Bounds the outer start-index loop in DetermineParametersTextpoints.
        /// </summary>
        private static int _MAX_ITERATION_RETRY = Parameters.MAX_ITERATION_RETRY;
        /// <summary>
        /// Width of the sorted-list window used by CreateCombinations, FilterList and
        /// GetWindowStart.
        /// </summary>
        private static int _MAX_ITERATIONS = Parameters.MAX_ITERATIONS;
        /// <summary>
        /// Shortest text length that FindRelevantTextPoints keeps.
        /// </summary>
        private static int _MIN_TEXT_LENGTH = Parameters.MIN_TEXT_LENGTH;
    }
}
