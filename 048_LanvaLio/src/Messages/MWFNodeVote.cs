/*
 * Extends the UI workflow node with voting settings: a percent, a localized question and an
 * anonymity flag. Construction and Initialize set Percent to 100 and Isanonymous to true after the
 * MWFNodeUI defaults.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeVote : MWFNodeUI
    {
        [JsonProperty("percent")]
        public int Percent { get; set; }

        [JsonProperty("question")]
        public IList<MLocalizedString> Question { get; set; } = new List<MLocalizedString>();

        /// <summary>
        /// The JSON key is all lowercase, isanonymous, unlike the isAnonymous key used by
        /// MWFNTVoteData.
        /// </summary>
        [JsonProperty("isanonymous")]
        public bool Isanonymous { get; set; }

        public MWFNodeVote() {
            InitializeSpecificFields();
        }


        public MWFNodeVote(MWFNodeVote toCopy)
            : base(toCopy)
        {
            this.Percent = toCopy.Percent;
            // The question list is new, but its MLocalizedString entries are shared with the
            // source.
            this.Question = new List<MLocalizedString>(toCopy.Question);
            this.Isanonymous = toCopy.Isanonymous;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            Percent = 100;
            Isanonymous = true;
        }

    }	// end of MWFNodeVote	
}
