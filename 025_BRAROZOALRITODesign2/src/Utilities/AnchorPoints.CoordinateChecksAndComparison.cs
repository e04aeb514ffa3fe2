/*
 * Decides whether detected anchor points fit together geometrically. Each
 * CheckCoordinates_reference_* method tests one candidate point against one reference point. The
 * candidate's AnchorPointType picks the rule, and every rule compares only the candidate's
 * VerticalLine.X and HorizontalLine.Y with the reference's, either by side (≤ or ≥) or by
 * closeness within thresholdOffset. None of these methods reads the reference's own type, so
 * choosing the method for a reference is left to the caller. CompareAnchorPointTypes and
 * CompareAnchorPointPositions judge whether two four-slot AnchorPointList combinations agree slot
 * by slot, in type and in relative placement. All methods are static, share no state, and hand any
 * exception to safeTrace before rethrowing it.
 */
using System;


using System.Windows;



using BRAROZO.ALRITO.CAT;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Design2;

namespace BRAROZO.ALRITO.Design2.Utilities
{
	public partial class AnchorPoints
	{      
		/// <summary>
		/// Tests a candidate against a Cross reference. Result starts true, and any failed test
		/// sets it false; the second test of each pair runs only when the first passed. Side tests
		/// are inclusive, so an equal X or Y passes. Closeness tests pass when the absolute
		/// difference is at most thresholdOffset. partnerType matters only when the candidate is
		/// itself a Cross.
		/// </summary>
		private static bool CheckCoordinates_reference_cross(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, AnchorPoints.NextPartnerType partnerType, double thresholdOffset)
		{
			bool result = true;
			try
			{
				// Corner candidates must lie on their named side in both axes. Top-left needs X ≤
				// reference X and Y ≤ reference Y; top-right flips the X test, and the bottom
				// corners flip the Y test. Example with reference X 200 and Y 300: a top-left at X
				// 200, Y 250 passes, but at X 201, Y 250 it fails.
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
				{
					if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
					{
						result = false;
					}
					else
					{
						if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
						{
							result = false;
						}
					}
				}
				else
				{
					if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
					{
						if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
						{
							result = false;
						}
						else
						{
							if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
							{
								result = false;
							}
						}
					}
					else
					{
						if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
						{
							if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
							{
								result = false;
							}
							else
							{
								if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
								{
									result = false;
								}
							}
						}
						else
						{
							if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
							{
								if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
								{
									result = false;
								}
								else
								{
									if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
									{
										result = false;
									}
								}
							}
							else
							{
								// Edge candidates must line up with the reference on one axis and
								// lie on their side on the other. For Edge_top with
								// thresholdOffset 5 and reference X 100, a candidate X of 104
								// gives a difference of 4 and goes on to the Y test, while 106
								// gives 6 and fails at once.
								if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
								{
									if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
									{
										result = false;
									}
									else
									{
										if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
										{
											result = false;
										}
									}
								}
								else
								{
									// Edge_left and Edge_right instead fix the side by X and
									// require the horizontal lines to agree within
									// thresholdOffset.
									if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
									{
										if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
										{
											result = false;
										}
										else
										{
											if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
											{
												result = false;
											}
										}
									}
									else
									{
										if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
										{
											if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
											{
												result = false;
											}
											else
											{
												if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
												{
													result = false;
												}
											}
										}
										else
										{
											// Edge_bottom mirrors Edge_top: X closeness first,
											// then Y ≥ reference Y.
											if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
											{
												if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
												{
													result = false;
												}
												else
												{
													if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
													{
														result = false;
													}
												}
											}
											else
											{
												// A Cross candidate has no side of its own, so
												// partnerType names the direction to look. Top,
												// Left, Right and Bottom apply the same pair of
												// tests as Edge_top, Edge_left, Edge_right and
												// Edge_bottom above.
												if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
												{
													if (partnerType == AnchorPoints.NextPartnerType.Top)
													{
														if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
														{
															result = false;
														}
														else
														{
															if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
															{
																result = false;
															}
														}
													}
													else
													{
														if (partnerType == AnchorPoints.NextPartnerType.Left)
														{
															if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
															{
																result = false;
															}
															else
															{
																if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
																{
																	result = false;
																}
															}
														}
														else
														{
															if (partnerType == AnchorPoints.NextPartnerType.Right)
															{
																if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
																{
																	result = false;
																}
																else
																{
																	if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
																	{
																		result = false;
																	}
																}
															}
															else
															{
																// A partnerType other than these four matches no
																// branch, so the Cross candidate keeps result true
																// without any position test.
																if (partnerType == AnchorPoints.NextPartnerType.Bottom)
																{
																	if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
																	{
																		result = false;
																	}
																	else
																	{
																		if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
																		{
																			result = false;
																		}
																	}
																}
															}
														}
													}
												}
												else
												{
													// Any other candidate type, None included, is
													// rejected; the reference point is not read on this
													// path.
													result = false;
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
				
                // The signature and exception text go to safeTrace, and the bare throw rethrows
                // the same exception with its original stack trace, so no bool is returned on
                // failure.
                safeTrace("CheckCoordinates_reference_cross(AnchorPoint, AnchorPoint, NextPartnerType, double)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}

		/// <summary>
		/// Tests a candidate against an Edge_bottom reference, with the same inclusive side tests
		/// and thresholdOffset closeness as the Cross check. Every accepted type except the bottom
		/// corners and Edge_bottom must have Y ≤ reference Y. Those three must instead share the
		/// reference's Y within thresholdOffset.
		/// </summary>
		private static bool CheckCoordinates_reference_edge_bottom(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			bool result = true;
			try
			{
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
				{
					if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
					{
						result = false;
					}
					else
					{
						if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
						{
							result = false;
						}
					}
				}
				else
				{
					// Edge_top, and Cross further down, must match the reference's X within
					// thresholdOffset as well as have Y ≤ reference Y.
					if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
					{
						if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
						{
							result = false;
						}
						else
						{
							if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
							{
								result = false;
							}
						}
					}
					else
					{
						if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
						{
							if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
							{
								result = false;
							}
							else
							{
								if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
								{
									result = false;
								}
							}
						}
						else
						{
							// Edge_right, and Edge_left below, are held here to their X side and
							// to Y ≤ reference Y, not to the Y closeness the Cross check asks of
							// them.
							if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
							{
								if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
								{
									result = false;
								}
								else
								{
									if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
									{
										result = false;
									}
								}
							}
							else
							{
								// The bottom corners keep their X side but must match the
								// reference's Y within thresholdOffset. With threshold 4 and
								// reference Y 500, a Corner_bottom_left at Y 497 passes and one at
								// Y 505 fails.
								if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
								{
									if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
									{
										result = false;
									}
									else
									{
										if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
										{
											result = false;
										}
									}
								}
								else
								{
									if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
									{
										if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
										{
											result = false;
										}
										else
										{
											if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
											{
												result = false;
											}
										}
									}
									else
									{
										if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
										{
											if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
											{
												result = false;
											}
											else
											{
												if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
												{
													result = false;
												}
											}
										}
										else
										{
											// An Edge_bottom candidate is tested in Y only. With
											// threshold 3 and reference Y 500, Y 502 passes
											// whatever its X is.
											if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
											{
												if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
												{
													result = false;
												}
											}
											else
											{
												if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
												{
													if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
													{
														result = false;
													}
													else
													{
														if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
														{
															result = false;
														}
													}
												}
												else
												{
													// Other types, None included, fail here.
													result = false;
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
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CheckCoordinates_reference_edge_bottom(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}

		/// <summary>
		/// Tests a candidate against an Edge_left reference. The left corners must share the
		/// reference's X within thresholdOffset and lie on their Y side. Edge_top, Edge_right,
		/// Cross, Corner_top_right, Corner_bottom_right and Edge_bottom all need X ≥ reference X,
		/// plus a Y side, or Y closeness for Edge_right and Cross. Edge_left itself gets only the X
		/// closeness test.
		/// </summary>
		private static bool CheckCoordinates_reference_edge_left(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			bool result = true;
			try
			{
				// Example with threshold 5, reference X 40 and Y 300: a Corner_top_left at X 43, Y
				// 120 passes both tests, while the same point at X 47 fails on X before Y is
				// looked at.
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
				{
					if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
					{
						result = false;
					}
					else
					{
						if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
						{
							result = false;
						}
					}
				}
				else
				{
					if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
					{
						if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
						{
							result = false;
						}
						else
						{
							if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
							{
								result = false;
							}
						}
					}
					else
					{
						if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
						{
							if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
							{
								result = false;
							}
							else
							{
								if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
								{
									result = false;
								}
							}
						}
						else
						{
							if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
							{
								if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
								{
									result = false;
								}
								else
								{
									if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
									{
										result = false;
									}
								}
							}
							else
							{
								if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
								{
									if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
									{
										result = false;
									}
									else
									{
										if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
										{
											result = false;
										}
									}
								}
								else
								{
									if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
									{
										if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
										{
											result = false;
										}
										else
										{
											if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
											{
												result = false;
											}
										}
									}
									else
									{
										if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
										{
											if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
											{
												result = false;
											}
											else
											{
												if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
												{
													result = false;
												}
											}
										}
										else
										{
											if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
											{
												if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
												{
													result = false;
												}
												else
												{
													if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
													{
														result = false;
													}
												}
											}
											else
											{
												// Edge_left has no Y test, so any vertical position
												// passes once the X values agree within
												// thresholdOffset.
												if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
												{
													if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
													{
														result = false;
													}
												}
												else
												{
													// Unlisted types, None included, fail.
													result = false;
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
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CheckCoordinates_reference_edge_left(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}

		/// <summary>
		/// Tests a candidate against an Edge_right reference, mirroring the Edge_left check. The
		/// right corners must share the reference's X within thresholdOffset. Edge_top, Edge_left,
		/// Cross, Corner_top_left, Corner_bottom_left and Edge_bottom need X ≤ reference X with a Y
		/// side, or Y closeness for Edge_left and Cross. Edge_right itself gets only the X
		/// closeness test.
		/// </summary>
		private static bool CheckCoordinates_reference_edge_right(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			bool result = true;
			try
			{
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
				{
					if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
					{
						result = false;
					}
					else
					{
						if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
						{
							result = false;
						}
					}
				}
				else
				{
					if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
					{
						if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
						{
							result = false;
						}
						else
						{
							if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
							{
								result = false;
							}
						}
					}
					else
					{
						if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
						{
							if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
							{
								result = false;
							}
							else
							{
								if (anchorpoint.HorizontalLine.Y > reference_anchorpoint.HorizontalLine.Y)
								{
									result = false;
								}
							}
						}
						else
						{
							if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
							{
								if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
								{
									result = false;
								}
								else
								{
									if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
									{
										result = false;
									}
								}
							}
							else
							{
								if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
								{
									if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
									{
										result = false;
									}
									else
									{
										if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
										{
											result = false;
										}
									}
								}
								else
								{
									if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
									{
										if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
										{
											result = false;
										}
										else
										{
											if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
											{
												result = false;
											}
										}
									}
									else
									{
										// Only X closeness is tested for Edge_right, so its Y is
										// free.
										if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
										{
											if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
											{
												result = false;
											}
										}
										else
										{
											if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
											{
												if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
												{
													result = false;
												}
												else
												{
													if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
													{
														result = false;
													}
												}
											}
											else
											{
												if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
												{
													if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
													{
														result = false;
													}
													else
													{
														if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
														{
															result = false;
														}
													}
												}
												else
												{
													// Unlisted types, None included, fail.
													result = false;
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
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CheckCoordinates_reference_edge_right(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}


		/// <summary>
		/// Tests a candidate against an Edge_top reference. The top corners must match the
		/// reference's Y within thresholdOffset and lie on their X side. The bottom corners,
		/// Edge_left and Edge_right need Y ≥ reference Y plus an X side. Cross and Edge_bottom need
		/// X closeness and Y ≥ reference Y. Edge_top itself gets only the Y closeness test.
		/// </summary>
		private static bool CheckCoordinates_reference_edge_top(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			bool result = true;
			try
			{
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
				{
					if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
					{
						result = false;
					}
					else
					{
						if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
						{
							result = false;
						}
					}
				}
				else
				{
					if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
					{
						if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
						{
							result = false;
						}
						else
						{
							if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
							{
								result = false;
							}
						}
					}
					else
					{
						if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
						{
							if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
							{
								result = false;
							}
							else
							{
								if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
								{
									result = false;
								}
							}
						}
						else
						{
							if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
							{
								if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
								{
									result = false;
								}
								else
								{
									if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
									{
										result = false;
									}
								}
							}
							else
							{
								if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
								{
									if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
									{
										result = false;
									}
									else
									{
										if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
										{
											result = false;
										}
									}
								}
								else
								{
									if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
									{
										if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
										{
											result = false;
										}
										else
										{
											if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
											{
												result = false;
											}
										}
									}
									else
									{
										// Example with threshold 2, reference X 150 and Y 80: a
										// Cross at X 151, Y 80 passes, because an equal Y meets
										// the inclusive test, while one at X 151, Y 79 fails.
										if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
										{
											if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
											{
												result = false;
											}
											else
											{
												if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
												{
													result = false;
												}
											}
										}
										else
										{
											if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
											{
												if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
												{
													result = false;
												}
												else
												{
													if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
													{
														result = false;
													}
												}
											}
											else
											{
												// Edge_top is checked in Y only; X is not compared.
												if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
												{
													if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
													{
														result = false;
													}
												}
												else
												{
													// Any other type fails.
													result = false;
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
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CheckCoordinates_reference_edge_top(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}


		/// <summary>
		/// Tests a candidate against a Corner_top_left reference. Every accepted type needs X ≥
		/// reference X or X closeness, and Y ≥ reference Y or Y closeness. Corner_top_right and
		/// Edge_top must match in Y within thresholdOffset, Corner_bottom_left and Edge_left must
		/// match in X, and the rest need both sides.
		/// </summary>
		private static bool CheckCoordinates_reference_top_left(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			bool result = true;
			try
			{
				// Example with threshold 5, reference X 10 and Y 20: a Corner_top_right at X 300,
				// Y 23 passes, while at X 300, Y 26 it fails because the Y difference is 6.
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_right)
				{
					if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
					{
						result = false;
					}
					else
					{
						if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
						{
							result = false;
						}
					}
				}
				else
				{
					if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
					{
						if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
						{
							result = false;
						}
						else
						{
							if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
							{
								result = false;
							}
						}
					}
					else
					{
						if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
						{
							if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
							{
								result = false;
							}
							else
							{
								if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
								{
									result = false;
								}
							}
						}
						else
						{
							if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
							{
								if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
								{
									result = false;
								}
								else
								{
									if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
									{
										result = false;
									}
								}
							}
							else
							{
								if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
								{
									if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
									{
										result = false;
									}
									else
									{
										if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
										{
											result = false;
										}
									}
								}
								else
								{
									if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
									{
										if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
										{
											result = false;
										}
										else
										{
											if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
											{
												result = false;
											}
										}
									}
									else
									{
										if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
										{
											if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
											{
												result = false;
											}
											else
											{
												if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
												{
													result = false;
												}
											}
										}
										else
										{
											if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
											{
												if (anchorpoint.VerticalLine.X < reference_anchorpoint.VerticalLine.X)
												{
													result = false;
												}
												else
												{
													if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
													{
														result = false;
													}
												}
											}
											else
											{
												// Corner_top_left, None and any other unlisted type
												// end here as false.
												result = false;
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
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CheckCoordinates_reference_top_left(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}


		/// <summary>
		/// Tests a candidate against a Corner_top_right reference, the mirror of the
		/// Corner_top_left check. Accepted types need X ≤ reference X or X closeness, and Y ≥
		/// reference Y or Y closeness. Corner_top_left and Edge_top must match in Y, and
		/// Corner_bottom_right and Edge_right must match in X.
		/// </summary>
		private static bool CheckCoordinates_reference_top_right(AnchorPoint reference_anchorpoint, AnchorPoint anchorpoint, double thresholdOffset)
		{
			bool result = true;
			try
			{
				if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_top_left)
				{
					if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
					{
						result = false;
					}
					else
					{
						if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
						{
							result = false;
						}
					}
				}
				else
				{
					if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_top)
					{
						if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
						{
							result = false;
						}
						else
						{
							if (System.Math.Abs(anchorpoint.HorizontalLine.Y - reference_anchorpoint.HorizontalLine.Y) > thresholdOffset)
							{
								result = false;
							}
						}
					}
					else
					{
						if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_left)
						{
							if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
							{
								result = false;
							}
							else
							{
								if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
								{
									result = false;
								}
							}
						}
						else
						{
							if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_left)
							{
								if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
								{
									result = false;
								}
								else
								{
									if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
									{
										result = false;
									}
								}
							}
							else
							{
								if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Corner_bottom_right)
								{
									if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
									{
										result = false;
									}
									else
									{
										if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
										{
											result = false;
										}
									}
								}
								else
								{
									if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_right)
									{
										if (System.Math.Abs(anchorpoint.VerticalLine.X - reference_anchorpoint.VerticalLine.X) > thresholdOffset)
										{
											result = false;
										}
										else
										{
											if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
											{
												result = false;
											}
										}
									}
									else
									{
										if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Edge_bottom)
										{
											if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
											{
												result = false;
											}
											else
											{
												if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
												{
													result = false;
												}
											}
										}
										else
										{
											if (anchorpoint.AnchorPointType == AnchorPointDetection.AnchorPointType.Cross)
											{
												if (anchorpoint.VerticalLine.X > reference_anchorpoint.VerticalLine.X)
												{
													result = false;
												}
												else
												{
													if (anchorpoint.HorizontalLine.Y < reference_anchorpoint.HorizontalLine.Y)
													{
														result = false;
													}
												}
											}
											else
											{
												// Corner_top_right itself and any unlisted type fall
												// through to false.
												result = false;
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
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CheckCoordinates_reference_top_right(AnchorPoint, AnchorPoint, double)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}

		/// <summary>
		/// Reports whether two combinations agree in type, slot by slot. A null list, or one whose
		/// Count is not exactly 4, gives false. A None slot in either list matches anything, so
		/// only slots typed in both must be equal. Two lists with no index typed in both therefore
		/// count as matching.
		/// </summary>
		private static bool CompareAnchorPointTypes(AnchorPointList combination1, AnchorPointList combination2)
		{
			bool result;
			try
			{
				if (combination1 == null || combination2 == null)
				{
					result = false;
				}
				else
				{
					if (combination1.Count != 4 || combination2.Count != 4)
					{
						result = false;
					}
					else
					{
						result = true;
						// Example: [Corner_top_left, None, Corner_bottom_left,
						// Corner_bottom_right] and [Corner_top_left, Corner_top_right, None,
						// Corner_bottom_right] agree, because indexes 1 and 2 are skipped and
						// indexes 0 and 3 are equal. The loop stops at the first mismatch.
						for (int i = 0; i < combination1.Count; i++)
						{
							AnchorPointDetection.AnchorPointType type1 = combination1[i].AnchorPointType;
							if (type1 != AnchorPointDetection.AnchorPointType.None)
							{
								// The second list's entry is read only when the first list's slot
								// is typed.
								AnchorPointDetection.AnchorPointType type2 = combination2[i].AnchorPointType;
								if (type2 != AnchorPointDetection.AnchorPointType.None)
								{
									if (type1 != type2)
									{
										result = false;
										break;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CompareAnchorPointTypes(AnchorPointList, AnchorPointList)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
            return result;
		}

		/// <summary>
		/// Reports whether two four-slot combinations place their anchor points alike relative to
		/// their own bounding rectangles, so combinations of different size or position can still
		/// match. Each slot's SurroundingBBox offset from its list's rectangle becomes a percentage
		/// of that rectangle's width or height. The two lists' percentages for the same slot may
		/// differ by at most 5 points.
		/// </summary>
		private static bool CompareAnchorPointPositions(AnchorPointList combination1, AnchorPointList combination2)
		{
		
			try
			{
				// A null list, a Count other than 4, or fewer than two typed slots in either list
				// gives false before any geometry is computed.
				if (combination1 == null || combination2 == null)
				{
					return false;
				}
				else
				{
					if (combination1.Count != 4 || combination2.Count != 4)
					{
						return false;
					}
				}
				int typedCount1 = 0;
				for (int i = 0; i < combination1.Count; i++)
				{
					if (combination1[i].AnchorPointType != AnchorPointDetection.AnchorPointType.None)
					{
						typedCount1++;
					}
				}
				if (typedCount1 < 2)
				{
					return false;
				}
				int typedCount2 = 0;
				for (int j = 0; j < combination2.Count; j++)
				{
					if (combination2[j].AnchorPointType != AnchorPointDetection.AnchorPointType.None)
					{
						typedCount2++;
					}
				}
				if (typedCount2 < 2)
				{
					return false;
				}
				// The tolerance is in percentage points of the rectangle's width or height, not in
				// pixels.
				double tolerancePercent = 5.0;
				AnchorPoint combination1Slot0 = combination1[0];
				AnchorPoint combination1Slot1 = combination1[1];
				AnchorPoint combination1Slot2 = combination1[2];
				AnchorPoint combination1Slot3 = combination1[3];
				// rect1 and rect2 come from GeometryAndMath.GetRect over the whole list. Every
				// offset below is measured from their X and Y and scaled by their Width and
				// Height.
				Int32Rect rect1 = GeometryAndMath.GetRect(combination1);
				int x1 = rect1.X;
				int y1 = rect1.Y;
				int width1 = rect1.Width;
				int height1 = rect1.Height;
				AnchorPoint combination2Slot0 = combination2[0];
				AnchorPoint combination2Slot1 = combination2[1];
				AnchorPoint combination2Slot2 = combination2[2];
				AnchorPoint combination2Slot3 = combination2[3];
				Int32Rect rect2 = GeometryAndMath.GetRect(combination2);
				int x2 = rect2.X;
				int y2 = rect2.Y;
				int width2 = rect2.Width;
				int height2 = rect2.Height;
				// A slot is compared only when it is typed in both lists. Example: rect1 X 100,
				// Width 200 and a slot-0 box X of 150 give 25%. rect2 X 40, Width 400 and a box X
				// of 150 give 27.5%, a gap of 2.5 that passes; a box X of 170 gives 32.5%, a gap
				// of 7.5 that fails.
				if (combination1Slot0.AnchorPointType != AnchorPointDetection.AnchorPointType.None && combination2Slot0.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
				{
					// Math.Abs makes the offset unsigned, so equal distances before and after the
					// rectangle's X score the same. The cast to double keeps the division
					// fractional. A zero Width yields infinity or NaN instead of throwing, and a
					// NaN gap makes the > test false, so that slot is not rejected.
					double slot0OffsetXPercent = System.Math.Abs(combination1Slot0.SurroundingBBox.X - x1) / (double)width1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot0.SurroundingBBox.X - x2) / (double)width2 * 100.0 - slot0OffsetXPercent) > tolerancePercent)
					{
						return false;
					}
					// The Y offset is scaled by Height in the same way and checked against the
					// same tolerance.
					double slot0OffsetYPercent = System.Math.Abs(combination1Slot0.SurroundingBBox.Y - y1) / (double)height1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot0.SurroundingBBox.Y - y2) / (double)height2 * 100.0 - slot0OffsetYPercent) > tolerancePercent)
					{
						return false;
					}
				}
				// Slots 1, 2 and 3 repeat the slot-0 tests, and the first slot outside the
				// tolerance returns false.
				if (combination1Slot1.AnchorPointType != AnchorPointDetection.AnchorPointType.None && combination2Slot1.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
				{
					double slot1OffsetXPercent = System.Math.Abs(combination1Slot1.SurroundingBBox.X - x1) / (double)width1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot1.SurroundingBBox.X - x2) / (double)width2 * 100.0 - slot1OffsetXPercent) > tolerancePercent)
					{
						return false;
					}
					double slot1OffsetYPercent = System.Math.Abs(combination1Slot1.SurroundingBBox.Y - y1) / (double)height1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot1.SurroundingBBox.Y - y2) / (double)height2 * 100.0 - slot1OffsetYPercent) > tolerancePercent)
					{
						return false;
					}
				}
				if (combination1Slot2.AnchorPointType != AnchorPointDetection.AnchorPointType.None && combination2Slot2.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
				{
					double slot2OffsetXPercent = System.Math.Abs(combination1Slot2.SurroundingBBox.X - x1) / (double)width1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot2.SurroundingBBox.X - x2) / (double)width2 * 100.0 - slot2OffsetXPercent) > tolerancePercent)
					{
						return false;
					}
					double slot2OffsetYPercent = System.Math.Abs(combination1Slot2.SurroundingBBox.Y - y1) / (double)height1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot2.SurroundingBBox.Y - y2) / (double)height2 * 100.0 - slot2OffsetYPercent) > tolerancePercent)
					{
						return false;
					}
				}
				if (combination1Slot3.AnchorPointType != AnchorPointDetection.AnchorPointType.None && combination2Slot3.AnchorPointType != AnchorPointDetection.AnchorPointType.None)
				{
					double slot3OffsetXPercent = System.Math.Abs(combination1Slot3.SurroundingBBox.X - x1) / (double)width1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot3.SurroundingBBox.X - x2) / (double)width2 * 100.0 - slot3OffsetXPercent) > tolerancePercent)
					{
						return false;
					}
					double slot3OffsetYPercent = System.Math.Abs(combination1Slot3.SurroundingBBox.Y - y1) / (double)height1 * 100.0;
					if (System.Math.Abs(System.Math.Abs(combination2Slot3.SurroundingBBox.Y - y2) / (double)height2 * 100.0 - slot3OffsetYPercent) > tolerancePercent)
					{
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				
                // Logged and rethrown unchanged, as in the Cross check.
                safeTrace("CompareAnchorPointPositions(AnchorPointList, AnchorPointList)", "exception occurs\r\n" + ex.ToString());
				throw ;
			}
			// Reached only when every slot typed in both lists is within tolerance, which includes
			// the case where no index is typed in both.
			return true;
		}
	}
}
