using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSMLayoutInfo : IMessage

    /// <summary>
    /// Message representing layout information of a fsm (used by the fsm designer)
    /// </summary>
    [Serializable]
    public class MFSMLayoutInfo : IMessage
    {

        #region fields

        /// <summary>
        /// X coordinate of the abstract start
        /// </summary>
        [JsonProperty(PropertyName = "startX")]
        public int StartX;

        /// <summary>
        /// Y coordinate of the abstract start
        /// </summary>
        [JsonProperty(PropertyName = "startY")]
        public int StartY;

        /// <summary>
        /// X coordinate of the abstract end
        /// </summary>
        [JsonProperty(PropertyName = "endX")]
        public int EndX;

        /// <summary>
        /// Y coordinate of the abstract end
        /// </summary>
        [JsonProperty(PropertyName = "endY")]
        public int EndY;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSMLayoutInfo()
        {
            // Places the abstract start at (10,10) and the abstract end at (10,600), so a new
            // designer layout has them in one column, 590 units apart.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMLayoutInfo(MFSMLayoutInfo toCopy)
        {
            // All four coordinates are ints, so this is a full value copy.
            this.StartX = toCopy.StartX;
            this.StartY = toCopy.StartY;
            this.EndX = toCopy.EndX;
            this.EndY = toCopy.EndY;

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // Puts the start and end markers back at their default positions, discarding any
            // layout changes made in the designer.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {

            this.StartX = 10;
            this.StartY = 10;
            this.EndX = 10;
            // The end marker shares the start's X of 10 and sits 590 below it (600 - 10).
            this.EndY = 600;

        }
        #endregion
    }
    #endregion
}
