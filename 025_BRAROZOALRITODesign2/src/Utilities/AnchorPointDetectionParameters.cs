/*
 * Holds the settings for anchor-point detection: two filter switches, a reference resolution per
 * axis and a nested LineDetectionParameters object. The constructor sets working defaults, and
 * Copy duplicates the switches and resolutions. ReadValues and WriteValues move every field
 * through a serializer Node under keys that must match between the two methods. ReadValues falls
 * back to its own defaults for any missing key, and for the resolutions these differ from the
 * constructor's.
 */
using System;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public class AnchorPointDetectionParameters : ISerialisable
    {
        #region attributes
        bool _FilterMissingPartnerAnchorPoints;
        bool _FilterOverlappingAnchorPoints;
        /// <summary>
        /// Reference resolution per axis; the constructor starts both at 300, while ReadValues
        /// falls back to 0 when a key is absent.
        /// </summary>
        double _RefResolutionX;
        double _RefResolutionY;

        LineDetection.LineDetectionParameters _LineDetectionParameters;
        #endregion

        #region constructors
        /// <summary>
        /// Defaults: both filters on, 300 on each axis, and a fresh line-detection object set to
        /// search both horizontal and vertical lines.
        /// </summary>
        public AnchorPointDetectionParameters()
        {
            FilterMissingPartnerAnchorPoints = true;
            FilterOverlappingAnchorPoints = true;
            RefResolutionX = 300;
            RefResolutionY = 300;

            LineDetectionParameters = new LineDetection.LineDetectionParameters();
            LineDetectionParameters.SearchHorizontalLines = true;
            LineDetectionParameters.SearchVerticalLines = true;
        }
        #endregion

        #region properties

        public bool FilterMissingPartnerAnchorPoints
        {
            get { return _FilterMissingPartnerAnchorPoints; }
            set { _FilterMissingPartnerAnchorPoints = value; }
        }

        public bool FilterOverlappingAnchorPoints
        {
            get { return _FilterOverlappingAnchorPoints; }
            set { _FilterOverlappingAnchorPoints = value; }
        }

        public double RefResolutionX
        {
            get { return _RefResolutionX; }
            set { _RefResolutionX = value; }
        }

        public double RefResolutionY
        {
            get { return _RefResolutionY; }
            set { _RefResolutionY = value; }
        }

        public LineDetection.LineDetectionParameters LineDetectionParameters
        {
            get { return _LineDetectionParameters; }
            set { _LineDetectionParameters = value; }
        }

        #endregion

        #region debug

        private void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.LineDetection::AnchorPointDetectionParameters: " + source + ": " + message + Environment.NewLine);
        }

        #endregion

        #region copy
        /// <summary>
        /// Scalar fields are copied by value, but the LineDetectionParameters reference is
        /// assigned, not duplicated. The copy and the original therefore share one line-detection
        /// object, and a change made through either is seen by both.
        /// </summary>
        public AnchorPointDetectionParameters Copy()
        {
            try
            {
                if (this == null)
                    return null;

                // The constructor builds its own LineDetectionParameters here, which the
                // assignment further down then replaces.
                AnchorPointDetectionParameters temp = new AnchorPointDetectionParameters();
                temp._FilterMissingPartnerAnchorPoints = this._FilterMissingPartnerAnchorPoints;
                temp._FilterOverlappingAnchorPoints = this._FilterOverlappingAnchorPoints;
                temp._RefResolutionX = this._RefResolutionX;
                temp._RefResolutionY = this._RefResolutionY;

                temp._LineDetectionParameters = this._LineDetectionParameters;

                return temp;
            }
            catch (Exception e)
            {
                safeTrace("Copy()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }
        #endregion

        #region ISerializable-Members

        public void ReadValues(BRAROZO.ALRITO.Serializer.Node node)
        {
            try
            {
                // TryGetValue writes straight into the field through out; the block restores a
                // value only when the key is missing, so an absent
                // FilterMissingPartnerAnchorPoints leaves the flag true.
                if (!node.TryGetValue("FilterMissingPartnerAnchorPoints", out _FilterMissingPartnerAnchorPoints))
                {
                    _FilterMissingPartnerAnchorPoints = true;
                }

                if (!node.TryGetValue("FilterOverlappingAnchorPoints", out _FilterOverlappingAnchorPoints))
                {
                    _FilterOverlappingAnchorPoints = true;
                }

                // A missing resolution becomes 0, not the constructor's 300, so an instance read
                // from a node without these keys ends up with 0 on both axes.
                if (!node.TryGetValue("RefResolutionX", out _RefResolutionX))
                {
                    _RefResolutionX = 0;
                }

                if (!node.TryGetValue("RefResolutionY", out _RefResolutionY))
                {
                    _RefResolutionY = 0;
                }

                Node subNode = null;
                node.TryGetSubnode("LineDetectionParameters", out subNode);
                _LineDetectionParameters.ReadValues(subNode);

            }
            catch (Exception e)
            {
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        public void WriteValues(BRAROZO.ALRITO.Serializer.Node node)
        {
            try
            {
                // Each key written here is looked up under the same name in ReadValues, and the
                // line-detection settings go into their own subnode; renaming one side without the
                // other loses the value on load.
                node.AddValue("FilterMissingPartnerAnchorPoints", _FilterMissingPartnerAnchorPoints);
                node.AddValue("FilterOverlappingAnchorPoints", _FilterOverlappingAnchorPoints);
                node.AddValue("RefResolutionX", _RefResolutionX);
                node.AddValue("RefResolutionY", _RefResolutionY);

                Node subNode = node.AddSubnode("LineDetectionParameters");
                _LineDetectionParameters.WriteValues(subNode);
            }
            catch (Exception e)
            {
                safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }

        }
        #endregion
    }
}
