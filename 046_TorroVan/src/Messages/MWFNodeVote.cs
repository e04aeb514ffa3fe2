/*
 * Extends the user node with a percent, a question given as localized strings and an anonymity
 * flag. After the MWFNodeUI defaults these are set to 100 and true. The copy puts the question in
 * a new list, but that list holds the same MLocalizedString objects as the source.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

/// node user Vote
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNodeVote : MWFNodeUI
    {
        [JsonProperty(PropertyName = "percent")]
        public int Percent;

        [JsonProperty(PropertyName = "question")]
        public IList<MLocalizedString> Question = new List<MLocalizedString>();

        [JsonProperty(PropertyName = "isanonymous")]
        public bool Isanonymous;

        public MWFNodeVote()
        {
            InitializeSpecificFields();
        }

        public MWFNodeVote(MWFNodeVote toCopy) : base(toCopy)
        {
            Percent = toCopy.Percent;
            Question = new List<MLocalizedString>(toCopy.Question);
            Isanonymous = toCopy.Isanonymous;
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
    }
}
