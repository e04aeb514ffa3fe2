/*
 * Holds one page's anchor points together with the page's resolution per axis and image size,
 * using -1 in every numeric field to mean not set. The constructor and ReadValues both apply that
 * -1 default. Copy copies the numbers and duplicates the list through AnchorPointList.Copy.
 * WriteValues and ReadValues store the list as the subnode "AnchorPointList" together with four
 * named values.
 */
using System;
using BRAROZO.ALRITO.LineDetection;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public class PageAnchorPoints : ISerialisable
    {

        #region attributes

        LineDetection.AnchorPointList _AnchorPointList;
        /// <summary>
        /// -1 marks a value that was never set or was missing when read.
        /// </summary>
        double _XResolution;
        double _YResolution;
        int _ImageHeight;
        int _ImageWidth;

        #endregion

        #region constructors

        public PageAnchorPoints()
        {
            // The list must exist before ReadValues, which reads into it rather than replacing it.
            AnchorPointList = new LineDetection.AnchorPointList();
            XResolution = -1;
            YResolution = -1;
            ImageHeight = -1;
            ImageWidth = -1;
        }

        #endregion

        #region properties

        public LineDetection.AnchorPointList AnchorPointList
        {
            get { return _AnchorPointList; }
            set { _AnchorPointList = value; }
        }

        public double XResolution
        {
            get { return _XResolution; }
            set { _XResolution = value; }
        }

        public double YResolution
        {
            get { return _YResolution; }
            set { _YResolution = value; }
        }

        public int ImageHeight
        {
            get { return _ImageHeight; }
            set { _ImageHeight = value; }
        }

        public int ImageWidth
        {
            get { return _ImageWidth; }
            set { _ImageWidth = value; }
        }

        #endregion

        #region debug

        private static void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.Design2.Utilities::PageAnchorPoints: " + source + ": " + message + Environment.NewLine);
        }


        #endregion

        #region copy
        public PageAnchorPoints Copy()
        {
            try
            {
                // A new page is created, and its list is then replaced by the original list's Copy
                // rather than the same reference; the four numbers are plain values.
                PageAnchorPoints temp = new PageAnchorPoints();

                // copy list
                temp._AnchorPointList = _AnchorPointList.Copy();


                temp._XResolution = _XResolution;
                temp._YResolution = _YResolution;

                temp._ImageHeight = this._ImageHeight;
                temp._ImageWidth = this._ImageWidth;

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

        public void ReadValues(Node node)
        {
            try
            {
                Node subNode;
                // Reads into the existing list object, so the AnchorPointList property must not
                // have been set to null.
                node.TryGetSubnode("AnchorPointList", out subNode);
                _AnchorPointList.ReadValues(subNode);

                // TryGetValue fills the field through out, and a missing key resets the property
                // to -1. A node holding only XResolution therefore leaves YResolution, ImageHeight
                // and ImageWidth at -1.
                if (!node.TryGetValue("XResolution", out _XResolution))
                {
                    XResolution = -1;
                }
                if (!node.TryGetValue("YResolution", out _YResolution))
                {
                    YResolution = -1;
                }

                if (!node.TryGetValue("ImageHeight", out _ImageHeight))
                {
                    ImageHeight = -1;
                }

                if (!node.TryGetValue("ImageWidth", out _ImageWidth))
                {
                    ImageWidth = -1;
                }
            }
            catch (Exception e)
            {
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        public void WriteValues(Node node)
        {
            try
            {
                // Names written here are the ones ReadValues looks up; -1 values are written as
                // they are, so an unset field is still -1 after a round trip.
                Node subNode = node.AddSubnode("AnchorPointList");
                _AnchorPointList.WriteValues(subNode);

                node.AddValue("XResolution", _XResolution);
                node.AddValue("YResolution", _YResolution);
                node.AddValue("ImageHeight", _ImageHeight);
                node.AddValue("ImageWidth", _ImageWidth);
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
