/*
 * Combines, compares and places anchor points, each made of a horizontal and a vertical line
 * rectangle plus a type. Candidate quadruples enter a combination list through AddToResultList,
 * which drops ones that cannot be connected, duplicates and ones that are too short, and keeps the
 * list in descending order of connection distance; CreateFinalAnchorPointList then flattens the
 * combinations into distinct points. Every membership test rests on IsEqual, which compares both
 * line rectangles, their directions and the type. CheckCoordinates hands a pair of points to a
 * test chosen by the reference point's type, and ChangeAnchorPointLength resizes a line rectangle
 * while keeping its anchor end or its centre in place. Each method logs exceptions through
 * safeTrace and rethrows them.
 */
using BRAROZO.ALRITO.LineDetection;
using System;
using System.Windows;


namespace BRAROZO.ALRITO.Design2.Utilities
{
	public partial class AnchorPoints
	{
		#region public methods
		/// <summary>
		/// Create final anchor point list based on anchor point list combination list
		/// </summary>
		public static AnchorPointList CreateFinalAnchorPointList(AnchorPointCombinationList anchorPointCombinations)
		{
			// Points are appended in the order they are first met, combination by combination, so
			// the result keeps that order. An empty combination list yields an empty list.
			AnchorPointList retList = new AnchorPointList();

			try
			{
				// A null argument becomes the custom exception, which the catch below logs and
				// rethrows like any other failure.
				if (anchorPointCombinations == null)
					throw new CustomExceptions.AnchorPointCombinationListIsNullException();

				for (int i = 0; i < anchorPointCombinations.Count; i++)
				{
					for (int j = 0; j <anchorPointCombinations[i].Count; j++)
					{
						// Placeholder points of type None are dropped, and a point already taken
						// from an earlier combination is skipped, so shared corners appear once.
						// Equality is IsEqual's, so two points that differ only in ReferencePoint
						// count as one.
						if (anchorPointCombinations[i][j].AnchorPointType != AnchorPointDetection.AnchorPointType.None && IsAnchorPointPartOfList(anchorPointCombinations[i][j], retList) == false)
							retList.Add(anchorPointCombinations[i][j]);
					}
				}
			}
			catch (Exception ex)
			{
				// The trace text carries the method signature and the full exception, and the bare
				// throw keeps the original stack trace for the caller.
				safeTrace("CreateFinalAnchorPointList(AnchorPointCombinationList)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			return retList;

		}

		/// <summary>
		/// Get intersection point coordinates of lines of anchor point
		/// </summary>
		public static void GetAnchorPointLineIntersectionCoordinates(AnchorPoint ap, ref double ap_x, ref double ap_y)
		{
			try
			{
				// On null the ref outputs keep whatever the caller passed, because the -1 reset
				// only happens after this check.
				if (ap == null)
					throw new CustomExceptions.AnchorPointIsNullException();

				AnchorPointDetection.AnchorPointType type = ap.AnchorPointType;
				// -1 marks a missing coordinate. It survives for type None and for any type the
				// switch does not list.
				ap_x = -1;
				ap_y = -1;
				// Corner coordinates come from the horizontal line rectangle, and bottom and right
				// use its last pixel row or column, hence the -1. Example: X=10, Y=20, Width=50,
				// Height=3 gives bottom-right (59, 22).
				switch (type)
				{
					case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
						ap_x = ap.HorizontalLine.X;
						ap_y = ap.HorizontalLine.Y + ap.HorizontalLine.Height - 1;
						break;
					case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
						ap_x = ap.HorizontalLine.X + ap.HorizontalLine.Width - 1;
						ap_y = ap.HorizontalLine.Y + ap.HorizontalLine.Height - 1;
						break;
					case AnchorPointDetection.AnchorPointType.Corner_top_left:
						ap_x = ap.HorizontalLine.X;
						ap_y = ap.HorizontalLine.Y;
						break;
					case AnchorPointDetection.AnchorPointType.Corner_top_right:
						ap_x = ap.HorizontalLine.X + ap.HorizontalLine.Width - 1;
						ap_y = ap.HorizontalLine.Y;
						break;
					// A cross takes both coordinates from ReferencePoint. The edge cases below
					// take the coordinate along the edge from ReferencePoint and the other one
					// from the matching border of the horizontal line.
					case AnchorPointDetection.AnchorPointType.Cross:
						ap_x = ap.ReferencePoint.X;
						ap_y = ap.ReferencePoint.Y;
						break;
					case AnchorPointDetection.AnchorPointType.Edge_bottom:
						ap_x = ap.ReferencePoint.X;
						ap_y = ap.HorizontalLine.Y + ap.HorizontalLine.Height - 1;
						break;
					case AnchorPointDetection.AnchorPointType.Edge_left:
						ap_x = ap.HorizontalLine.X;
						ap_y = ap.ReferencePoint.Y;
						break;
					case AnchorPointDetection.AnchorPointType.Edge_right:
						ap_x = ap.HorizontalLine.X + ap.HorizontalLine.Width - 1;
						ap_y = ap.ReferencePoint.Y;
						break;
					case AnchorPointDetection.AnchorPointType.Edge_top:
						ap_x = ap.ReferencePoint.X;
						ap_y = ap.HorizontalLine.Y;
						break;
				}
			}
			catch (Exception ex)
			{
				safeTrace("GetAnchorPointLineIntersectionCoordinates(AnchorPoint, ref double, ref double)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
		}

		/// <summary>
		/// Check if a anchor point list is already part of combination list (used internally)
		/// </summary>
		public static bool IsAnchorPointListPartOfCombination(AnchorPointList anchorpointList, AnchorPointCombinationList resultlist)
		{
			try
			{
				if (anchorpointList == null)
					throw new CustomExceptions.AnchorPointListIsNullException();
				if (resultlist == null)
					throw new CustomExceptions.AnchorPointCombinationListIsNullException();

				// Returns true when every point of the given list equals some point of one single
				// combination. Order is ignored, the combination may hold more points than the
				// list, and an empty list never matches.
				for (int i = 0; i < resultlist.Count; i++)
				{
					// The counter restarts for each combination. It counts the points of the
					// given list that match some entry of that combination.
					int equalAnchorPoints = 0;
					for (int j = 0; j < anchorpointList.Count; j++)
					{
						for (int k = 0; k < resultlist[i].Count; k++)
						{
							if (IsEqual(resultlist[i][k], anchorpointList[j]))
							{
								equalAnchorPoints++;
								// The break stops after the first hit, so each given point adds at
								// most one per combination. Two equal points in the given list
								// both count against the same entry.
								break;
							}
						}
						// The counter can only reach the list size at the last j, so in effect
						// this test decides once per combination. The Count > 0 guard keeps an
						// empty list from matching.
						if (anchorpointList.Count > 0 && anchorpointList.Count == equalAnchorPoints)
							return true;
					}
				}
			}
			catch (Exception ex)
			{
				safeTrace("IsAnchorPointListPartOfCombination(AnchorPointList, AnchorPointCombinationList)", "exception occurs\r\n" + ex.ToString());
				throw;
			}

			return false;
		}

		/// <summary>
		/// Check if a anchor point list is already part of combination list (as alternative to NONE operator) (used internally)
		/// </summary>
		public static bool IsAnchorPointListPartOfCombination2(AnchorPointList anchorpointList, AnchorPointCombinationList resultlist)
		{
			try
			{
				if (anchorpointList == null)
					throw new CustomExceptions.AnchorPointListIsNullException();
				if (resultlist == null)
					throw new CustomExceptions.AnchorPointCombinationListIsNullException();

				// Unlike the version above, points are compared slot by slot, so the same four
				// points in another order do not match.
				for (int i = 0; i < resultlist.Count; i++)
				{
					AnchorPointList l = resultlist[i];
					int equalAnchorPoints = 0;
					// Both lists must hold exactly four entries. The first combination of another
					// size ends the whole search with false, so the combinations after it are not
					// examined. An empty result list also gives false.
					if (l.Count != 4 || anchorpointList.Count != 4)
						return false;

					for (int j = 0; j < l.Count; j++)
					{
						AnchorPoint ap1 = l[j];
						AnchorPoint ap2 = anchorpointList[j];

						if (IsEqual(ap1, ap2))
							equalAnchorPoints++;
					}
					if (equalAnchorPoints == anchorpointList.Count)
						return true;
				}
			}
			catch (Exception ex)
			{
				safeTrace("IsAnchorPointListPartOfCombination2(AnchorPointList, AnchorPointCombinationList)", "exception occurs\r\n" + ex.ToString());
				throw;
			}

			return false;
		}

		/// <summary>
		/// Check if a anchor point is already part of combination list (used internally)
		/// </summary>
		public static bool IsAnchorPointPartOfList(AnchorPoint anchorpoint, AnchorPointCombinationList list)
		{
			try
			{
				if (anchorpoint == null)
					throw new CustomExceptions.AnchorPointIsNullException();
				if (list == null)
					throw new CustomExceptions.AnchorPointCombinationListIsNullException();

				// Searches every slot of every combination and stops at the first equal point. An
				// empty list gives false.
				for (int i = 0; i < list.Count; i++)
				{
					for (int j = 0; j < list[i].Count; j++)
					{
						if (IsEqual(list[i][j], anchorpoint))
							return true;
					}
				}
			}
			catch (Exception ex)
			{
				safeTrace("IsAnchorPointPartOfList(AnchorPoint, AnchorPointCombinationList)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			return false;
		}

		/// <summary>
		/// Check if an anchor point is already part of list (used internally)
		/// </summary>
		public static bool IsAnchorPointPartOfList(AnchorPoint anchorpoint, AnchorPointList list)
		{
			try
			{
				if (anchorpoint == null)
					throw new CustomExceptions.AnchorPointIsNullException();
				if (list == null)
					throw new CustomExceptions.AnchorPointListIsNullException();

				// Linear scan with IsEqual that stops at the first match, so
				// CreateFinalAnchorPointList does one such scan for each point it looks at.
				for (int i = 0; i < list.Count; i++)
				{
					if (IsEqual(list[i], anchorpoint))
						return true;
				}
			}
			catch (Exception ex)
			{
				safeTrace("IsAnchorPointPartOfList(AnchorPoint, AnchorPointList)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			return false;
		}

		/// <summary>
		/// Check if anchor points are equal
		/// </summary>
		public static bool IsEqual(AnchorPoint anchorPoint1, AnchorPoint anchorPoint2)
		{
			try
			{
				if (anchorPoint1 == null)
					throw new CustomExceptions.AnchorPointIsNullException();
				if (anchorPoint2 == null)
					throw new CustomExceptions.AnchorPointIsNullException();

				// Equality is exact: both lines' direction, position and size and the type must
				// all match. ReferencePoint is not compared, so two Cross or edge points with
				// identical lines but different reference points are equal here, although
				// GetAnchorPointLineIntersectionCoordinates places them differently.
				if (anchorPoint1.HorizontalLine.Direction == anchorPoint2.HorizontalLine.Direction &&
					anchorPoint1.HorizontalLine.Height == anchorPoint2.HorizontalLine.Height &&
					anchorPoint1.HorizontalLine.Width == anchorPoint2.HorizontalLine.Width &&
					anchorPoint1.HorizontalLine.X == anchorPoint2.HorizontalLine.X &&
					anchorPoint1.HorizontalLine.Y == anchorPoint2.HorizontalLine.Y &&
					anchorPoint1.VerticalLine.Direction == anchorPoint2.VerticalLine.Direction &&
					anchorPoint1.VerticalLine.Height == anchorPoint2.VerticalLine.Height &&
					anchorPoint1.VerticalLine.Width == anchorPoint2.VerticalLine.Width &&
					anchorPoint1.VerticalLine.X == anchorPoint2.VerticalLine.X &&
					anchorPoint1.VerticalLine.Y == anchorPoint2.VerticalLine.Y &&
					anchorPoint1.AnchorPointType == anchorPoint2.AnchorPointType)
					return true;
			}
			catch (Exception ex)
			{
				safeTrace("IsEqual(AnchorPoint, AnchorPoint)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			return false;
		}

		#endregion public methods

		#region private methods
		/// <summary>
		/// Add possible combination to result (used internally)
		/// </summary>
		private static void AddToResultList(ref AnchorPointCombinationList resultlist, AnchorPoint top_left, AnchorPoint top_right, AnchorPoint bottom_left, AnchorPoint bottom_right, double minDistCombination)
		{
			// The list fills four slots in a fixed order: top left, top right, bottom left, bottom
			// right. Any positional comparison such as IsAnchorPointListPartOfCombination2 depends
			// on this order.
			AnchorPointList correctAnchorPointList = new AnchorPointList();

			try
			{
				// A distance of -1 means the four points cannot be connected, and such a candidate
				// is dropped without any error.
				double distance = GeometryAndMath.GetDistanceConnectedAnchorPoints(top_left, top_right, bottom_left, bottom_right);
				if (distance == -1)
					return;

				// Only a positive distance leads to an entry, so zero and other negative values
				// also add nothing.
				if (distance > 0)
				{
					correctAnchorPointList = new AnchorPointList();
					// Each slot whose point has type None gets this placeholder instead, and one
					// instance fills every such slot of this candidate.
					AnchorPoint empty = new AnchorPoint() { AnchorPointType = AnchorPointDetection.AnchorPointType.None };
					if (top_left.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
					{
						correctAnchorPointList.Add(top_left);
					}
					else
					{
						correctAnchorPointList.Add(empty);
					}

					if (top_right.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
					{
						correctAnchorPointList.Add(top_right);
					}
					else
					{
						correctAnchorPointList.Add(empty);
					}

					if (bottom_left.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
					{
						correctAnchorPointList.Add(bottom_left);
					}
					else
					{
						correctAnchorPointList.Add(empty);
					}

					if (bottom_right.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
					{
						correctAnchorPointList.Add(bottom_right);
					}
					else
					{
						correctAnchorPointList.Add(empty);
					}

					// The candidate is skipped when all four of its slots already occur in one
					// stored combination, in any order.
					if (IsAnchorPointListPartOfCombination(correctAnchorPointList, resultlist))
						return;

					distance = Utilities.GeometryAndMath.GetDistanceConnectedAnchorPoints(top_left, top_right, bottom_left, bottom_right);
					if (distance == -1)
						return;

					// Candidates shorter than minDistCombination are dropped, and a distance equal
					// to it is kept.
					if (distance < minDistCombination)
						return;

					// This keeps resultlist in descending order of distance. The candidate goes
					// before the first stored combination with a smaller distance, so ties keep
					// the order they arrived in. Example: stored distances 30 and 20 with a new 25
					// give an insert at index 1, making 30, 25, 20.
					bool finished = false;
					for (int i = 0; i < resultlist.Count; i++)
					{
						double distBefore = GeometryAndMath.GetDistanceConnectedAnchorPoints(resultlist[i]);
						// A stored combination whose distance comes back -1 aborts the whole
						// insert, and the candidate is not added.
						if (distBefore == -1)
							return;

						if (distance > distBefore)
						{
							resultlist.Insert(i, correctAnchorPointList);
							finished = true;
							break;
						}
					}
					// No stored combination is shorter, which includes the empty list, so the
					// candidate goes last.
					if (!finished)
					{
						resultlist.Add(correctAnchorPointList);
					}
				}
			}
			catch (Exception ex)
			{
				safeTrace("AddToResultList(ref AnchorPointCombinationList, AnchorPoint, AnchorPoint, AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
		}



		/// <summary>
		/// Resize anchor point lines by defining line length (used internally)
		/// </summary>
		private static Int32Rect ChangeAnchorPointLength(Int32Rect rect_old, AnchorPointDetection.AnchorPointType type, AnchorPointDetection.LineDirections direction, int displayLineLength)
		{
			int diff;
			Int32Rect rect_new = new Int32Rect();

			try
			{
				// Works on a copy: the caller's rectangle is unchanged and only the returned one
				// has the new length.
				rect_new = new Int32Rect(rect_old.X, rect_old.Y, rect_old.Width, rect_old.Height);
				// Horizontal lines: left-anchored types keep X, right-anchored types shift X by
				// the removed length so the right end stays put, and Cross and top or bottom edges
				// stay centred. Example: X=100, Width=40, length 10 gives X=130 for a right
				// corner, and pixel 139 is still the right end.
				if (direction == AnchorPointDetection.LineDirections.horizontal)
				{
					switch (type)
					{
						case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
							rect_new.Width = displayLineLength;
							break;
						case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
							// A length above the current width makes diff negative, so the line
							// grows away from its fixed end instead of shrinking.
							diff = rect_new.Width - displayLineLength;
							rect_new.Width = displayLineLength;
							rect_new.X = rect_new.X + diff;
							break;
						case AnchorPointDetection.AnchorPointType.Corner_top_left:
							rect_new.Width = displayLineLength;
							break;
						case AnchorPointDetection.AnchorPointType.Corner_top_right:
							diff = rect_new.Width - displayLineLength;
							rect_new.Width = displayLineLength;
							rect_new.X = rect_new.X + diff;
							break;
						case AnchorPointDetection.AnchorPointType.Cross:
							diff = rect_new.Width - displayLineLength;
							rect_new.Width = displayLineLength;
							// Centring uses integer division, so an odd difference leaves the
							// extra pixel on the right. Example: Width 41 cut to 10 moves X by 15,
							// leaving margins of 15 and 16.
							rect_new.X = rect_new.X + (diff / 2);
							break;
						case AnchorPointDetection.AnchorPointType.Edge_bottom:
							diff = rect_new.Width - displayLineLength;
							rect_new.Width = displayLineLength;
							rect_new.X = rect_new.X + (diff / 2);
							break;
						case AnchorPointDetection.AnchorPointType.Edge_left:
							rect_new.Width = displayLineLength;
							break;
						case AnchorPointDetection.AnchorPointType.Edge_right:
							diff = rect_new.Width - displayLineLength;
							rect_new.Width = displayLineLength;
							rect_new.X = rect_new.X + diff;
							break;
						case AnchorPointDetection.AnchorPointType.Edge_top:
							diff = rect_new.Width - displayLineLength;
							rect_new.Width = displayLineLength;
							rect_new.X = rect_new.X + (diff / 2);
							break;
					}
				}
				else if (direction == AnchorPointDetection.LineDirections.vertical)
				{
					// Vertical lines mirror this: bottom types keep their lower end by moving Y,
					// top types keep Y, and Cross and the left and right edges stay centred.
					switch (type)
					{
						case AnchorPointDetection.AnchorPointType.Corner_bottom_left:
							diff = rect_new.Height - displayLineLength;
							rect_new.Height = displayLineLength;
							rect_new.Y = rect_new.Y + diff;
							break;
						case AnchorPointDetection.AnchorPointType.Corner_bottom_right:
							diff = rect_new.Height - displayLineLength;
							rect_new.Height = displayLineLength;
							rect_new.Y = rect_new.Y + diff;
							break;
						case AnchorPointDetection.AnchorPointType.Corner_top_left:
							rect_new.Height = displayLineLength;
							break;
						case AnchorPointDetection.AnchorPointType.Corner_top_right:
							rect_new.Height = displayLineLength;
							break;
						case AnchorPointDetection.AnchorPointType.Cross:
							diff = rect_new.Height - displayLineLength;
							rect_new.Height = displayLineLength;
							rect_new.Y = rect_new.Y + (diff / 2);
							break;
						case AnchorPointDetection.AnchorPointType.Edge_bottom:
							diff = rect_new.Height - displayLineLength;
							rect_new.Height = displayLineLength;
							rect_new.Y = rect_new.Y + diff;
							break;
						case AnchorPointDetection.AnchorPointType.Edge_left:
							diff = rect_new.Height - displayLineLength;
							rect_new.Height = displayLineLength;
							rect_new.Y = rect_new.Y + (diff / 2);
							break;
						case AnchorPointDetection.AnchorPointType.Edge_right:
							diff = rect_new.Height - displayLineLength;
							rect_new.Height = displayLineLength;
							rect_new.Y = rect_new.Y + (diff / 2);
							break;
						case AnchorPointDetection.AnchorPointType.Edge_top:
							rect_new.Height = displayLineLength;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				safeTrace("ChangeAnchorPointLength(Int32Rect, AnchorPointDetection.AnchorPointType, AnchorPointDetection.LineDirections, int)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			// For type None, or for a direction other than horizontal or vertical, this is the
			// unchanged copy.
			return rect_new;
		}

		/// <summary>
		/// Check coordinates of two anchor points (used internally)
		/// </summary>
		private static bool CheckCoordinates(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, NextPartnerType partnerType, double thresholdOffset)
		{
			bool retVal = true;

			try
			{
				// The reference point's type picks the test, and only the cross test also receives
				// partnerType. A reference of type None or any other unlisted type makes the pair
				// incompatible.
				if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
				{
					retVal = CheckCoordinates_reference_top_left(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
				{
					retVal = CheckCoordinates_reference_top_right(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
				{
					retVal = CheckCoordinates_reference_bottom_left(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
				{
					retVal = CheckCoordinates_reference_bottom_right(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
				{
					retVal = CheckCoordinates_reference_cross(reference_anchorpoint, anchorpoint, partnerType, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
				{
					retVal = CheckCoordinates_reference_edge_top(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
				{
					retVal = CheckCoordinates_reference_edge_left(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
				{
					retVal = CheckCoordinates_reference_edge_right(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else if (reference_anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
				{
					retVal = CheckCoordinates_reference_edge_bottom(reference_anchorpoint, anchorpoint, thresholdOffset);
				}
				else
				{
					retVal = false;
				}
			}
			catch (Exception ex)
			{
				safeTrace("CheckCoordinates(AnchorPoint, AnchorPoint, NextPartnerType, double)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			return retVal;
		}

		/// <summary>
		/// Check coordinates of two anchor points (used internally)
		/// </summary>
		private static bool CheckCoordinates_reference_bottom_left(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			// Starts true and is cleared by any failed condition, so every check of the matching
			// group must pass. A candidate outside the three groups fails, including another
			// bottom-left corner and None.
			bool retVal = true;

			try
			{
				// Larger Y is lower here, as the bottom cases of
				// GetAnchorPointLineIntersectionCoordinates use Y + Height - 1. Points on the left
				// side must share the reference's vertical line X within thresholdOffset and lie
				// no lower than it. Example: reference X=100 and threshold 5 let a candidate at
				// X=103 pass, while one at 106 fails.
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
				{
					if (Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
					{
						retVal = false;
					}

					if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
					{
						retVal = false;
					}
				}
				else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
				{
					// Points towards the upper right may sit anywhere that is not left of and not
					// below the reference, and no tolerance applies.
					if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
					{
						retVal = false;
					}

					if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
					{
						retVal = false;
					}
				}
				else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
				{
					// Points on the bottom side must not be left of the reference and must share
					// its horizontal line Y within thresholdOffset.
					if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
					{
						retVal = false;
					}

					if (Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
					{
						retVal = false;
					}
				}
				else
				{
					retVal = false;
				}
			}
			catch (Exception ex)
			{
				safeTrace("CheckCoordinates_reference_bottom_left(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			return retVal;
		}

		/// <summary>
		/// Check coordinates of two anchor points (used internally)
		/// </summary>
		private static bool CheckCoordinates_reference_bottom_right(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			bool retVal = true;

			try
			{
				// This mirrors the bottom-left test. Points towards the upper left must lie
				// neither right of nor below the reference, with no tolerance.
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
				{
					if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
					{
						retVal = false;
					}

					if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
					{
						retVal = false;
					}
				}
				else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
				{
					// Points on the right side must share the vertical line X within
					// thresholdOffset and lie no lower than the reference.
					if (Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
					{
						retVal = false;
					}

					if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
					{
						retVal = false;
					}
				}
				else if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left || anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
				{
					// Points on the bottom side must not be right of the reference and must share
					// its horizontal line Y within thresholdOffset.
					if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
					{
						retVal = false;
					}

					if (Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
					{
						retVal = false;
					}
				}
				else
				{
					// Another bottom-right corner, None or any other type fails.
					retVal = false;
				}
			}
			catch (Exception ex)
			{
				safeTrace("CheckCoordinates_reference_bottom_right(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw;
			}
			return retVal;
		}
		#endregion private methods
	}
}
