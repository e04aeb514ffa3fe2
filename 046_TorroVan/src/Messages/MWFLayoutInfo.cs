using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    /// <summary>
    ///   <para>WfLayoutInfo</para>
    /// </summary>
    [Serializable]
    public class MWFLayoutInfo : IMessage {
        /// <summary>
        /// Position of the node in the graph layout; both coordinates default to 50.
        /// </summary>
        [JsonProperty(PropertyName = "positionX")]
        public int PositionX;

        [JsonProperty(PropertyName = "positionY")]
        public int PositionY;


        /// <summary>
        ///   <para>Creates a new instance of type 'WFLayoutInfo'.</para>
        /// </summary>
        public MWFLayoutInfo() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFLayoutInfo', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///     <item><term>PositionX</term><description>50</description></item>
        ///     <item><term>PositionY</term><description>50</description></item>
        ///   </list>
        /// </summary>
        public MWFLayoutInfo(MWFLayoutInfo toCopy) {
            // Both coordinates are ints, so a plain assignment gives an independent copy.
            this.PositionX = toCopy.PositionX;
            this.PositionY = toCopy.PositionY;
        }

            
        public virtual void Initialize() {
            InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
            // The parameterless constructor and Initialize both put a new node at (50, 50).
            this.PositionX = 50;
            this.PositionY = 50;
        }

    }
}
