/*
 * A release-batch workflow node that adds eight action lists to the settings inherited from
 * MWFNode, one for the start and one for the end of each of the batch, unit, document and page
 * levels. Each list starts empty. The copy constructor lets MWFNode copy the shared fields first,
 * then gives each list a new list holding the same MAction objects. Initialize resets only what
 * MWFNode.Initialize resets.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    public class MWFNodeReleaseBatch : MWFNode {

        [JsonProperty(PropertyName = "startBatchActions")]
        public IList<MAction> StartBatchActions = new List<MAction>();

        [JsonProperty(PropertyName = "startUnitActions")]
        public IList<MAction> StartUnitActions = new List<MAction>();

        [JsonProperty(PropertyName = "startDocumentActions")]
        public IList<MAction> StartDocumentActions = new List<MAction>();

        [JsonProperty(PropertyName = "startPageActions")]
        public IList<MAction> StartPageActions = new List<MAction>();

        [JsonProperty(PropertyName = "endPageActions")]
        public IList<MAction> EndPageActions = new List<MAction>();

        [JsonProperty(PropertyName = "endDocumentActions")]
        public IList<MAction> EndDocumentActions = new List<MAction>();

        [JsonProperty(PropertyName = "endUnitActions")]
        public IList<MAction> EndUnitActions = new List<MAction>();

        [JsonProperty(PropertyName = "endBatchActions")]
        public IList<MAction> EndBatchActions = new List<MAction>();



        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeReleaseBatch'.</para>
        /// </summary>
        public MWFNodeReleaseBatch() {
            // MWFNode's constructor has already run and set TimeoutType to NONE; this class's
            // helper adds no defaults.
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeReleaseBatch', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        /// </summary>
        public MWFNodeReleaseBatch(MWFNodeReleaseBatch toCopy) : base(toCopy) {
            // Copying from a null source list throws ArgumentNullException, and entries added to
            // one instance's list do not appear in the other's.
            this.StartBatchActions = new List<MAction>(toCopy.StartBatchActions);
            this.StartUnitActions = new List<MAction>(toCopy.StartUnitActions);
            this.StartDocumentActions = new List<MAction>(toCopy.StartDocumentActions);
            this.StartPageActions = new List<MAction>(toCopy.StartPageActions);
            this.EndPageActions = new List<MAction>(toCopy.EndPageActions);
            this.EndDocumentActions = new List<MAction>(toCopy.EndDocumentActions);
            this.EndUnitActions = new List<MAction>(toCopy.EndUnitActions);
            this.EndBatchActions = new List<MAction>(toCopy.EndBatchActions);
        }

            
        /// <summary>
        /// The action lists are not cleared here, so they keep their entries across Initialize.
        /// </summary>
        public override void Initialize() {
            // Initialize parent's fields
            base.Initialize();

            // Initialize this instance's fields
            InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }

    }
}
