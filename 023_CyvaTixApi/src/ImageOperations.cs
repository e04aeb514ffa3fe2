/*
 * Holds a set of image clean-up requests, such as rotation, deskew, line removal and date or time
 * stamping, and converts them to and from the attributes of one XML element. Write emits an
 * ImageOperations element whose attributes Read parses back. Booleans go out as True or False,
 * rotation as Auto, 90, 180 or 270, and line removal by name, with the None value of either enum
 * omitted. Read resets each property from the reader's current element, so a missing or
 * unrecognised attribute falls back to false or None instead of keeping an earlier value. It then
 * advances the reader by one node.
 */
using System;
using System.Xml;

using IPSxCore;

namespace CyvaTixApi
{
    /// <summary>
    /// Provides ability to request image operations like auto-rotation, despeckle, etc.
    /// </summary>
    public class ImageOperations
    {
        #region Constructors

        /// <summary>
        /// These defaults match what Read produces for an element with no attributes, except
        /// StampPosition, which Read sets to null when that attribute is absent.
        /// </summary>
        public ImageOperations()
        {
            this.Rotation = RotationEnum.None;
            this.Deskew = false;
            this.Negative = false;
            this.Binarize = false;
            this.LineRemoval = LineRemovalEnum.None;
            this.Despeckle = false;
            this.RemoveBlackBorder = false;
            this.RemovePunchHoles = false;
            this.RemoveDither = false;
            this.StampDate = false;
            this.StampTime = false;
            this.StampPosition = string.Empty;
        }

        #endregion

        #region Properties

        public RotationEnum Rotation { get; set; }
        public bool Deskew { get; set; }
        public bool Negative { get; set; }
        public bool Binarize { get; set; }
        public LineRemovalEnum LineRemoval { get; set; }
        public bool Despeckle { get; set; }
        public bool RemoveBlackBorder { get; set; }
        public bool RemovePunchHoles { get; set; }
        public bool RemoveDither { get; set; }
        public bool StampDate { get; set; }
        public bool StampTime { get; set; }
        public string StampPosition { get; set; }

        /// <summary>
        /// Specifies the requested image rotation.
        /// 
        /// Auto specifies that the auto rotation processing determines the image's best orientation.
        /// </summary>
        public enum RotationEnum
        {
            None,
            Rotate90,
            Rotate180,
            Rotate270,
            Auto,
            /// <summary>
            /// The Degree aliases share the values 1 to 3 with the Rotate members, so Degree180 and
            /// Rotate180 are the same value and both are written as 180.
            /// </summary>
            Degree90 = Rotate90,
            Degree180 = Rotate180,
            Degree270 = Rotate270,
        }

        /// <summary>
        /// Indicates whether the application can request line removal and if so what lines are to be removed.
        /// </summary>
        public enum LineRemovalEnum
        {
            None,
            Vertical,
            Horizontal,
            Both
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true only when the attribute is present and bool.TryParse accepts it, for
        /// example "true" or "TRUE". A missing attribute, "1" or "yes" all give false.
        /// </summary>
        private bool GetValue(XmlReader xml, string name)
        {
            bool value;
            string attribute = xml.GetAttribute(name);

            if (string.IsNullOrEmpty(attribute) || !bool.TryParse(attribute, out value))
            {
                return false;
            }

            return value;
        }

        public void Read(XmlReader xml)
        {
            // Rotation is reset first, so an absent attribute or a value such as "Rotate90" or
            // "45" leaves it at None. Matching ignores case, so "auto" selects Auto.
            this.Rotation = RotationEnum.None;
            string attribute = xml.GetAttribute(nameof(this.Rotation));

            if (!string.IsNullOrEmpty(attribute))
            {
                if (attribute.Equals("Auto", StringComparison.InvariantCultureIgnoreCase)) { this.Rotation = RotationEnum.Auto; }
                if (attribute.Equals("90", StringComparison.InvariantCultureIgnoreCase)) { this.Rotation = RotationEnum.Rotate90; }
                if (attribute.Equals("180", StringComparison.InvariantCultureIgnoreCase)) { this.Rotation = RotationEnum.Rotate180; }
                if (attribute.Equals("270", StringComparison.InvariantCultureIgnoreCase)) { this.Rotation = RotationEnum.Rotate270; }
            }

            this.Deskew = GetValue(xml, nameof(this.Deskew));
            this.Negative = GetValue(xml, nameof(this.Negative));
            this.Binarize = GetValue(xml, nameof(this.Binarize));
            this.Despeckle = GetValue(xml, nameof(this.Despeckle));

            // As with rotation, only Both, Vertical or Horizontal, in any letter case, change the
            // default None.
            this.LineRemoval = LineRemovalEnum.None;
            attribute = xml.GetAttribute(nameof(this.LineRemoval));
            if (!string.IsNullOrEmpty(attribute))
            {
                if (attribute.Equals("Both", StringComparison.InvariantCultureIgnoreCase)) { this.LineRemoval = LineRemovalEnum.Both; }
                if (attribute.Equals("Vertical", StringComparison.InvariantCultureIgnoreCase)) { this.LineRemoval = LineRemovalEnum.Vertical; }
                if (attribute.Equals("Horizontal", StringComparison.InvariantCultureIgnoreCase)) { this.LineRemoval = LineRemovalEnum.Horizontal; }
            }

            this.RemoveBlackBorder = GetValue(xml, nameof(this.RemoveBlackBorder));
            this.RemovePunchHoles = GetValue(xml, nameof(this.RemovePunchHoles));
            this.RemoveDither = GetValue(xml, nameof(this.RemoveDither));
            this.StampDate = GetValue(xml, nameof(this.StampDate));
            this.StampTime = GetValue(xml, nameof(this.StampTime));
            // This value is taken as written, unlike the other properties. An absent attribute
            // gives null, not the empty string the constructor sets.
            this.StampPosition = xml.GetAttribute(nameof(this.StampPosition));

            // Moves the reader off the element just parsed, so the caller continues from the
            // following node. The attributes must be read before this call because they belong to
            // the current node.
            xml.Read();
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement("ImageOperations");

            // None has no case, so no Rotation attribute is written and Read maps the missing
            // attribute back to None.
            switch(this.Rotation)
            {
                case ImageOperations.RotationEnum.Auto:     xml.WriteAttributeString(nameof(this.Rotation), "Auto"); break;
                case ImageOperations.RotationEnum.Rotate90: xml.WriteAttributeString(nameof(this.Rotation), "90"); break;
                case ImageOperations.RotationEnum.Rotate180: xml.WriteAttributeString(nameof(this.Rotation), "180"); break;
                case ImageOperations.RotationEnum.Rotate270: xml.WriteAttributeString(nameof(this.Rotation), "270"); break;
            }
            
            // bool.ToString writes True or False, which bool.TryParse in GetValue reads back, so
            // the boolean settings survive a Write followed by a Read.
            xml.WriteAttributeString(nameof(this.Deskew), this.Deskew.ToString());
            xml.WriteAttributeString(nameof(this.Negative), this.Negative.ToString());
            xml.WriteAttributeString(nameof(this.Binarize), this.Binarize.ToString());            
            xml.WriteAttributeString(nameof(this.Despeckle), this.Despeckle.ToString());

            // LineRemoval None is likewise left out, and Read restores it from the missing
            // attribute.
            switch(this.LineRemoval)
            {
                case ImageOperations.LineRemovalEnum.Both: xml.WriteAttributeString(nameof(this.LineRemoval), "Both"); break;
                case ImageOperations.LineRemovalEnum.Vertical: xml.WriteAttributeString(nameof(this.LineRemoval), "Vertical"); break;
                case ImageOperations.LineRemovalEnum.Horizontal: xml.WriteAttributeString(nameof(this.LineRemoval), "Horizontal"); break;
            }

            xml.WriteAttributeString(nameof(this.RemoveBlackBorder), this.RemoveBlackBorder.ToString());
            xml.WriteAttributeString(nameof(this.RemovePunchHoles), this.RemovePunchHoles.ToString());
            xml.WriteAttributeString(nameof(this.RemoveDither), this.RemoveDither.ToString());
            xml.WriteAttributeString(nameof(this.StampDate), this.StampDate.ToString());
            xml.WriteAttributeString(nameof(this.StampTime), this.StampTime.ToString());
            xml.WriteAttributeString(nameof(this.StampPosition), this.StampPosition);

            // The element carries attributes only, so it closes with no child content.
            xml.WriteEndElement();
        }

        #endregion

    }
}
