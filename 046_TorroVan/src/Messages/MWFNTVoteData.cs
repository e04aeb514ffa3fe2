/*
 * Holds a single yes/no answer under the JSON key "answer". The copy constructor copies that bool.
 * The parameterless constructor and Initialize run an empty InitializeSpecificFields, so Answer
 * starts false.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

/// node user Vote
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNTVoteData: IMessage
    {
        [JsonProperty(PropertyName = "answer")]
        public bool Answer;

        public MWFNTVoteData()
        {
            InitializeSpecificFields();
        }

        public MWFNTVoteData(MWFNTVoteData toCopy)
        {
            Answer = toCopy.Answer;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
