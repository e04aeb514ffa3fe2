/*
 * Holds the settings for a line detection step: whether horizontal and vertical lines are
 * searched, several pixel thresholds, and a reference resolution in dots/inch for each direction.
 * An instance starts from the constructor defaults and can be duplicated with Copy. It is saved to
 * and loaded from a Node through WriteValues and ReadValues, which use the same nine key strings
 * and must stay in step. Copy, ReadValues and WriteValues each log any exception through safeTrace
 * and then rethrow it, so callers still see the failure.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.LineDetection
{
    /// <summary>
    /// Describe a Line Dtection settings.
    /// </summary>
    public class LineDetectionParameters: ISerialisable
    {
        /// <summary>
        /// Backing fields for the properties below. ReadValues fills them directly through out
        /// arguments, so any check added to a setter would not run when values are loaded from a
        /// Node.
        /// </summary>
        private bool _SearchHorizontalLines;
        private bool _SearchVerticalLines;
        private int _AnchorLineLength;
        private int _LineOffset;    // in pixel
        private int _MaxLineThickness;    // in pixel
        private int _MinAnchorDistanceToImageBoundary; // in pixel
        private int _MinLineLength;  //  in pixel
        private int _RefHorizontalResolution; // in dots/inch
        private int _RefVerticalResolution; // in dots/inch
        
        /// <summary>
        /// Defaults: both orientations are searched, the anchor and minimum line lengths are 25
        /// pixels, the offset is 5, the maximum thickness is 20, the boundary distance is 15, and
        /// both reference resolutions are 300 dots/inch.
        /// </summary>
        public LineDetectionParameters()
        {
            SearchHorizontalLines = true;
            SearchVerticalLines = true;
            AnchorLineLength = 25;
            LineOffset = 5;
            MaxLineThickness = 20;
            MinAnchorDistanceToImageBoundary = 15;
            MinLineLength = 25;
            RefHorizontalResolution = 300;
            RefVerticalResolution = 300;
        }


        public bool SearchHorizontalLines
        {
            set { _SearchHorizontalLines = value; }
            get { return _SearchHorizontalLines; }
        }   // SearchHorizontalLines

        public bool SearchVerticalLines
        {
            set { _SearchVerticalLines = value; }
            get { return _SearchVerticalLines; }
        }   // SearchVerticalLines

        /// <summary>
        /// Stored in a Node under the key "FinalLineLength", not under this property's own name.
        /// </summary>
        public int AnchorLineLength
        {
            set { _AnchorLineLength = value; }
            get { return _AnchorLineLength; }
        }   // Anchor Line Length

        public int LineOffset
        {
            set { _LineOffset = value; }
            get { return _LineOffset; }
        }   // LineOffset

        public int MaxLineThickness
        {
            set { _MaxLineThickness = value; }
            get { return _MaxLineThickness; }
        }   // MaxLineThickness

        public int MinAnchorDistanceToImageBoundary
        {
            set { _MinAnchorDistanceToImageBoundary = value; }
            get { return _MinAnchorDistanceToImageBoundary; }
        }   // MinAnchorDistanceToImageBoundary

        public int MinLineLength
        {
            set { _MinLineLength = value; }
            get { return _MinLineLength; }
        }   // MinLineLength

        public int RefHorizontalResolution
        {
            set { _RefHorizontalResolution = value; }
            get { return _RefHorizontalResolution; }
        }   // RefHorizontalResolution

        public int RefVerticalResolution
        {
            set { _RefVerticalResolution = value; }
            get { return _RefVerticalResolution; }
        }

        /// <summary>
        /// Writes one entry to System.Diagnostics.Trace, so it appears only where trace listeners
        /// are attached. The entry is prefixed with the class name and the calling method, and an
        /// extra newline follows the message.
        /// </summary>
        private void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.LineDetection::LineDetectionParameters: "
                                                + source + ": "
                                                + message + Environment.NewLine);
        }//safeTrace

        /// <summary>
        /// Builds a new instance from the constructor defaults, then overwrites all nine values.
        /// Every value is a bool or an int, so the copy shares no state with this object, and later
        /// changes to either one leave the other unchanged.
        /// </summary>
        public LineDetectionParameters Copy()
        {
            LineDetectionParameters copy = new LineDetectionParameters();
            try
            {
                if (this == null)
                    return null;

                copy.SearchHorizontalLines = this.SearchHorizontalLines;
                copy.SearchVerticalLines = this.SearchVerticalLines;
                copy.AnchorLineLength = this.AnchorLineLength;
                copy.LineOffset = this.LineOffset;
                copy.MaxLineThickness = this.MaxLineThickness;
                copy.MinAnchorDistanceToImageBoundary = this.MinAnchorDistanceToImageBoundary;
                copy.MinLineLength = this.MinLineLength;
                copy.RefHorizontalResolution = this.RefHorizontalResolution;
                copy.RefVerticalResolution = this.RefVerticalResolution;
            }
            catch (Exception ex)
            {
                // Logs the exception, then rethrows it with a bare throw, which keeps the original
                // stack trace for the caller.
                safeTrace("Copy()", "exception occurs\r\n" + ex.ToString());
                throw;
            }

            return copy;
        }// Copy

        /// <summary>
        /// Read the values of each property form the Node object.
        /// </summary>
        /// <param name="node">data will be read from.</param>
        public void ReadValues(Node node)
        {
            // A missing key resets the field to false or 0, not to the constructor default, so a
            // node without these keys turns both searches off and every threshold to zero. The
            // reference resolutions fall back to 300 dots/inch, as the rescaling divides by them.
            try
            {
                // Each key is read on its own, so their order does not matter. If node is null,
                // this first call throws a NullReferenceException, which is traced and rethrown.
                // If a later lookup throws, the fields already read keep their new values, and the
                // object is left partly loaded.
                if (!node.TryGetValue("SearchHorizontalLines", out _SearchHorizontalLines))
                    _SearchHorizontalLines = false;

                if (!node.TryGetValue("SearchVerticalLines", out _SearchVerticalLines))
                    _SearchVerticalLines = false;

                // The key "FinalLineLength" fills AnchorLineLength and must match the key that
                // WriteValues uses. Renaming it on only one side would make a saved value read
                // back as 0.
                if (!node.TryGetValue("FinalLineLength", out _AnchorLineLength))
                    _AnchorLineLength = 0;

                if (!node.TryGetValue("LineOffset", out _LineOffset))
                    _LineOffset = 0;

                if (!node.TryGetValue("MaxLineThickness", out _MaxLineThickness))
                    _MaxLineThickness = 0;

                if (!node.TryGetValue("MinAnchorDistanceToImageBoundary", out _MinAnchorDistanceToImageBoundary))
                    _MinAnchorDistanceToImageBoundary = 0;

                if (!node.TryGetValue("MinLineLength", out _MinLineLength))
                    _MinLineLength = 0;

                if (!node.TryGetValue("RefHorizontalResolution", out _RefHorizontalResolution))
                    _RefHorizontalResolution = 300;

                if (!node.TryGetValue("RefVerticalResolution", out _RefVerticalResolution))
                    _RefVerticalResolution = 300;
            }
            catch (Exception ex)
            {
                // The same trace-and-rethrow handling as in Copy, tagged with this method's name.
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }//ReadValues

        /// <summary>
        /// Write the value of each property to the Node object.
        /// </summary>
        /// <param name="node">data will be written to.</param>
        public void WriteValues(Node node)
        {
            try
            {
                // Writes every field under the key string that ReadValues looks up. A new field
                // needs a matching entry in both methods, and in Copy as well.
                node.AddValue("SearchHorizontalLines", _SearchHorizontalLines);
                node.AddValue("SearchVerticalLines", _SearchVerticalLines);
                node.AddValue("FinalLineLength", _AnchorLineLength);
                node.AddValue("LineOffset", _LineOffset);
                node.AddValue("MaxLineThickness", _MaxLineThickness);
                node.AddValue("MinAnchorDistanceToImageBoundary", _MinAnchorDistanceToImageBoundary);
                node.AddValue("MinLineLength", _MinLineLength);
                node.AddValue("RefHorizontalResolution", _RefHorizontalResolution);
                node.AddValue("RefVerticalResolution", _RefVerticalResolution);
            }
            catch (Exception ex)
            {
                // If a write throws partway, the values added before it stay in the node. The
                // exception is traced and then passed on to the caller.
                safeTrace("WriteValues(Node)", "exception occurs\r\n" + ex.ToString());
                throw;
            }
        }

    }// LineDetectionParameters
}
