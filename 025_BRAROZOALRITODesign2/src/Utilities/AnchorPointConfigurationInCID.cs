/*
 * Bundles the anchor-point detection settings and an anchor-point list into one ISerialisable
 * unit, and maps each to a named subnode of a serializer Node. The constructor creates both
 * members. ReadValues and WriteValues then call into them directly, so both properties must stay
 * non-null. WriteValues always emits both subnodes, while ReadValues only updates the members
 * whose subnode exists.
 */
using System;
using BRAROZO.ALRITO.Serializer;


namespace BRAROZO.ALRITO.Design2.Utilities
{
    public class AnchorPointConfigurationInCID : ISerialisable
    {
        #region attributes

        private AnchorPointDetectionParameters _AnchorPointDetectionParameters;

        private LineDetection.AnchorPointList _AnchorPointList;

        #endregion

        #region constructors

        /// <summary>
        /// Creating both members here is what lets ReadValues and WriteValues call them without
        /// null checks.
        /// </summary>
        public AnchorPointConfigurationInCID()
        {
            AnchorPointDetectionParameters = new AnchorPointDetectionParameters();
            AnchorPointList = new LineDetection.AnchorPointList();
        }

        #endregion

        #region properties

        public AnchorPointDetectionParameters AnchorPointDetectionParameters
        {
            get { return _AnchorPointDetectionParameters; }
            set { _AnchorPointDetectionParameters = value; }
        }

        public LineDetection.AnchorPointList AnchorPointList
        {
            get { return _AnchorPointList; }
            set { _AnchorPointList = value; }
        }

        #endregion

        #region debug

        /// <summary>
        /// Prefixes every trace line with the class path and the calling method name, so messages
        /// from the serializer hooks below can be told apart in the trace output.
        /// </summary>
        private static void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.Design2.Utilities::AnchorPointConfigurationInCID: " + source + ": " + message + Environment.NewLine);
        }

        #endregion

        #region ISerializable-Members

        public void ReadValues(BRAROZO.ALRITO.Serializer.Node node)
        {
            try
            {
                Node subNode = null;
                // ReadValues is called only when TryGetSubnode finds the subnode; a missing
                // subnode keeps the current values. The fields must be non-null, which the constructor ensures
                // unless a property was set to null.
                if (node.TryGetSubnode("AnchorPointDetectionParameters", out subNode))
                    _AnchorPointDetectionParameters.ReadValues(subNode);
                if (node.TryGetSubnode("AnchorPointList", out subNode))
                    _AnchorPointList.ReadValues(subNode);

            }
            catch (Exception e)
            {
                // The failure is only logged; the bare throw rethrows the same exception with its
                // original stack trace, so callers still see the read fail.
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        public void WriteValues(BRAROZO.ALRITO.Serializer.Node node)
        {
            try
            {
                // Subnode names here must match the names ReadValues looks up, or the saved data
                // is skipped on load and the current values are kept.
                Node subNode = node.AddSubnode("AnchorPointDetectionParameters");
                _AnchorPointDetectionParameters.WriteValues(subNode);

                subNode = node.AddSubnode("AnchorPointList");
                _AnchorPointList.WriteValues(subNode);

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
