using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using BRAROZO.ALRITO.LineDetection;


namespace BRAROZO.ALRITO.Design2
{
    /// <summary>
    /// A detected table frame made of horizontal and vertical anchor lines. An anchor point may
    /// appear in lines of both sets.
    /// </summary>
    public class AnchorPointTable
    {
        #region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="AnchorPointTable"/> class.
        /// </summary>
        public AnchorPointTable()
        {
            HorizontalLineSet = new List<AnchorPointLine>();
            VerticalLineSet = new List<AnchorPointLine>();
            // -1 coordinates mark the area and the corners as "not found yet", and a zero-size
            // area marks the area the same way.
            TableArea = new Int32Rect(-1, -1, 0, 0);
            Point_BottomLeft = new Point(-1, -1);
            Point_BottomRight = new Point(-1, -1);
            Point_TopLeft = new Point(-1, -1);
            Point_TopRight = new Point(-1, -1);
        }


        #endregion Constructor





        #region Properties


        /// <summary>
        /// Gets a value indicating the fix position inside the document/page - relatively to the image coordinate system.
        /// </summary>
        /// <value>
        /// The table area.
        /// </value>
        public Int32Rect TableArea { get; set; }

        /// <summary>
        /// Gets all anchor point lines of the horizontal line set.
        /// </summary>
        /// <value>
        /// The horizontal line set.
        /// </value>
        public List<AnchorPointLine> HorizontalLineSet { get; set; }

        /// <summary>
        /// Gets all anchor point lines of the vertical line set.
        /// </summary>
        /// <value>
        /// The vertical line set.
        /// </value>
        public List<AnchorPointLine> VerticalLineSet { get; set; }

        /// <summary>
        /// Gets the fix position at the bottom left - relatively to the table coordinate system.
        /// </summary>
        /// <value>
        /// The point_ bottom left.
        /// </value>
        public Point Point_BottomLeft { get; set; }

        /// <summary>
        /// Gets the fix position at the bottom right - relatively to the table coordinate system.
        /// </summary>
        /// <value>
        /// The point_ bottom right.
        /// </value>
        public Point Point_BottomRight { get; set; }

        /// <summary>
        /// Gets the fix position at the top left - relatively to the table coordinate system.
        /// </summary>
        /// <value>
        /// The point_ top left.
        /// </value>
        public Point Point_TopLeft { get; set; }

        /// <summary>
        /// Gets the fix position at the top right - relatively to the table coordinate system.
        /// </summary>
        /// <value>
        /// The point_ top right.
        /// </value>
        public Point Point_TopRight { get; set; }


        #endregion Properties





        #region safeTrace(string, string)


        /// <summary>
        /// Safes the trace.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="message">The message.</param>
        private void safeTrace(string source, string message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2::AnchorPointTable: " + source + ": " + message + Environment.NewLine);
        }


        #endregion safeTrace(string, string)





        #region Methods


        #region GetAnchorPointIDs


        /// <summary>
        /// Gets anchor point ids.
        /// </summary>
        /// <returns></returns>
        public List<int> GetAnchorPointIDs()
        {
            // Returns each ID once, horizontal lines first, in order of first appearance. A table
            // without lines gives an empty list.
            List<int> ids;
            AnchorPointLine lineH;
            AnchorPointLine lineV;
            int id;


            try
            {
                ids = new List<int>();


                // HorizontalLineSet
                for (int i = 0; i < HorizontalLineSet.Count; i++)
                {
                    lineH = HorizontalLineSet[i];


                    for (int d = 0; d < lineH.AnchorPointList.Count; d++)
                    {
                        id = lineH.AnchorPointList[d].ID;
                        // A point at a crossing appears in both a horizontal and a vertical line.
                        // The duplicate check keeps its ID from being listed twice.
                        if (!ids.Contains(id))
                            ids.Add(id);
                    }
                }


                // VerticalLineSet
                for (int i = 0; i < VerticalLineSet.Count; i++)
                {
                    lineV = VerticalLineSet[i];


                    for (int d = 0; d < lineV.AnchorPointList.Count; d++)
                    {
                        id = lineV.AnchorPointList[d].ID;
                        if (!ids.Contains(id))
                            ids.Add(id);
                    }
                }


                return ids;
            }
            catch (Exception e)
            {
                safeTrace("GetAnchorPointIDs()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion GetAnchorPointIDs


        #endregion Methods
    }
}
