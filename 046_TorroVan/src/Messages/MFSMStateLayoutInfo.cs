using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSMStateLayoutInfo : IMessage

    /// <summary>
    /// Message representing layout information of a fsm state (used by the fsm designer)
    /// </summary>
    [Serializable]
    public class MFSMStateLayoutInfo : IMessage
    {

        #region fields

        /// <summary>
        /// X coordinate of the state's upper left corner
        /// </summary>
        [JsonProperty(PropertyName = "positionX")]
        public int PositionX;

        /// <summary>
        /// Y coordinate of the state's upper left corner
        /// </summary>
        [JsonProperty(PropertyName = "positionY")]
        public int PositionY;

        /// <summary>
        /// Width of the state
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int Width;

        /// <summary>
        /// Height of the state
        /// </summary>
        [JsonProperty(PropertyName = "height")]
        public int Height;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSMStateLayoutInfo()
        {
            // A new state box is placed at (50,50) and measures 120 wide by 50 high, so it covers
            // x 50..170 and y 50..100.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMStateLayoutInfo(MFSMStateLayoutInfo toCopy)
        {
            // All values are ints, so the copy is complete and independent of the source.
            this.PositionX = toCopy.PositionX;
            this.PositionY = toCopy.PositionY;
            this.Width = toCopy.Width;
            this.Height = toCopy.Height;

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // Restores the default position and size, discarding any designer edits to this box.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {

            this.PositionX = 50;
            this.PositionY = 50;
            this.Width = 120;
            this.Height = 50;

        }
        #endregion
    }
    #endregion
}
