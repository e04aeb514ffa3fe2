/*
 * Gives a short description of an instance: its Code, its State, and lists of localized labels and
 * descriptions that start empty. The copy constructor rebuilds Code and State through Activator
 * and copies the two lists.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MInstanceShortInfo : IMessage
    {

        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        [JsonProperty(PropertyName = "state")]
        public MState State;

        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        public MInstanceShortInfo()
        {
            InitializeSpecificFields();
        }

        public MInstanceShortInfo(MInstanceShortInfo toCopy)
        {
            Code = (toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
            // The lists are new, but their MLocalizedLabel and MLocalizedDescription entries are
            // the same objects as in toCopy. A null list there makes the List constructor throw
            // ArgumentNullException.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // State is rebuilt the same way as Code. The order of these assignments does not
            // affect the result.
            State = (toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MInstanceShortInfo
} // namespace TorroVan.Messages
