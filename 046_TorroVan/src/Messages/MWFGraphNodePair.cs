using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;

namespace TorroVan.Messages {

    /// <summary>
    ///   <para>A structure to contain a worflow graph's name and a node mame</para>
    /// </summary>
    [Serializable]
    public class MWFGraphNodePair : IMessage {

        /// <summary>
        ///   <para>Workflow graph name</para>
        /// </summary>
        [JsonProperty(PropertyName = "graphName")]
        public MCode GraphName;

        /// <summary>
        ///   <para>Workflow node name</para>
        /// </summary>
        [JsonProperty(PropertyName = "nodeName")]
        public MCode NodeName;


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphNodePair'.</para>
        /// </summary>
        public MWFGraphNodePair() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphNodePair', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'GraphName' must be initialized separately.</para>
        ///   <para>Field 'NodeName' must be initialized separately.</para>
        /// </summary>
        public MWFGraphNodePair(MWFGraphNodePair toCopy) {
            // Each code is rebuilt from its runtime type's copy constructor, so the copy never
            // shares an MCode with the source; null stays null.
            this.GraphName = toCopy.GraphName != null ? (MCode) Activator.CreateInstance(toCopy.GraphName.GetType(), new object[] { toCopy.GraphName }) : null;
            this.NodeName = toCopy.NodeName != null ? (MCode) Activator.CreateInstance(toCopy.NodeName.GetType(), new object[] { toCopy.NodeName }) : null;
        }

            
        /// <summary>
        /// Nothing is set here yet, so a fresh pair keeps both names null until assigned.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }

    }
}
