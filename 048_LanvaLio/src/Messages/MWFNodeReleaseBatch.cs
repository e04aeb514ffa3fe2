/*
 * Describes a release-batch workflow node as eight JSON-mapped action lists on top of what MWFNode
 * holds: one at the start and one at the end of each of the batch, unit, document and page levels.
 * Every list starts empty, so a node made by the parameterless constructor, which Newtonsoft.Json
 * also uses, has no null list unless one is assigned. The copy constructor lets MWFNode copy its
 * part first, then gives each list a fresh container.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeReleaseBatch : MWFNode
    {
        [JsonProperty("startBatchActions")]
        public IList<MAction> StartBatchActions { get; set; } = new List<MAction>();

        [JsonProperty("startUnitActions")]
        public IList<MAction> StartUnitActions { get; set; } = new List<MAction>();

        [JsonProperty("startDocumentActions")]
        public IList<MAction> StartDocumentActions { get; set; } = new List<MAction>();

        [JsonProperty("startPageActions")]
        public IList<MAction> StartPageActions { get; set; } = new List<MAction>();

        [JsonProperty("endPageActions")]
        public IList<MAction> EndPageActions { get; set; } = new List<MAction>();

        [JsonProperty("endDocumentActions")]
        public IList<MAction> EndDocumentActions { get; set; } = new List<MAction>();

        [JsonProperty("endUnitActions")]
        public IList<MAction> EndUnitActions { get; set; } = new List<MAction>();

        [JsonProperty("endBatchActions")]
        public IList<MAction> EndBatchActions { get; set; } = new List<MAction>();

        public MWFNodeReleaseBatch() {
            InitializeSpecificFields();
        }


        /// <summary>
        /// Each new List copies the references of the source entries, so adding or removing actions
        /// on one side leaves the other alone, but each MAction object is shared. A null source
        /// list makes the List constructor throw ArgumentNullException.
        /// </summary>
        public MWFNodeReleaseBatch(MWFNodeReleaseBatch toCopy)
            : base(toCopy)
        {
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
        /// base.Initialize runs before this class's own step, so any default set here would
        /// override one from MWFNode; the own step currently sets nothing.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFNodeReleaseBatch	
}
