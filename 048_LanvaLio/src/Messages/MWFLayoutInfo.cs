/*
 * Holds a node's layout position as whole-number X and Y values, serialized as positionX and
 * positionY; new instances and Initialize both place it at 50, 50.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFLayoutInfo : IMessage
    {
        public MWFLayoutInfo() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Both coordinates come from the source, so the 50, 50 default is not applied to a copy.
        /// </summary>
        public MWFLayoutInfo(MWFLayoutInfo toCopy) : base()
        {
            PositionX = toCopy.PositionX;
            PositionY = toCopy.PositionY;
        }

        [JsonProperty(PropertyName = "positionX")]
        public int PositionX { get; set; }
        [JsonProperty(PropertyName = "positionY")]
        public int PositionY { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            PositionX = 50;
            PositionY = 50;
        }
    }
}
