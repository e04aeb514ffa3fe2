/*
 * Holds an integer position and size for drawing one state, copied field by field by the copy
 * constructor.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSMStateLayoutInfo : IMessage
    {
        public MFSMStateLayoutInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMStateLayoutInfo(MFSMStateLayoutInfo toCopy)
        {
            PositionX = toCopy.PositionX;
            PositionY = toCopy.PositionY;
            Width = toCopy.Width;
            Height = toCopy.Height;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "positionX")]
        public int PositionX { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "positionY")]
        public int PositionY { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "width")]
        public int Width { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "height")]
        public int Height { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // A new or reset object gets position (50, 50), width 120 and height 50; the copy
            // constructor bypasses this and keeps the source's numbers.
            PositionX = 50;
            PositionY = 50;
            Width = 120;
            Height = 50;
        }
    }
}
