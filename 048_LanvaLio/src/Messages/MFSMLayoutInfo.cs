/*
 * Stores four integer coordinates for laying out a state machine, copied value by value in the
 * copy constructor.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSMLayoutInfo : IMessage
    {
        public MFSMLayoutInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMLayoutInfo(MFSMLayoutInfo toCopy)
        {
            StartX = toCopy.StartX;
            StartY = toCopy.StartY;
            EndX = toCopy.EndX;
            EndY = toCopy.EndY;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "startX")]
        public int StartX { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "startY")]
        public int StartY { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "endX")]
        public int EndX { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "endY")]
        public int EndY { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Both the default constructor and Initialize land here, so a new or reset object
            // starts at (10, 10) and ends at (10, 600); the copy constructor skips this and takes
            // the source's values.
            StartX = 10;
            StartY = 10;
            EndX = 10;
            EndY = 600;
        }
    }
}
