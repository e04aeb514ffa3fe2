/*
 * Describes a workflow arc as a JSON message: an optional numeric id, a code, localized labels and
 * descriptions, the codes of its graph and of its start and end nodes, and a list of actions. The
 * copy constructor copies the id by value, rebuilds each MCode through its runtime type's
 * constructor, and makes new lists holding the source's items. Initialize sets nothing, so it
 * leaves every field as it was.
 */
namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    [Serializable]
    public class MWFArc : IMessage
    {
        public MWFArc()
        {
            InitializeSpecificFields();
        }

        public MWFArc(MWFArc toCopy)
        {
            Id = toCopy.Id;
            Code = toCopy.Code != null ? (Messages.MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Labels = new List<Messages.MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<Messages.MLocalizedDescription>(toCopy.Descriptions);
            Graph = toCopy.Graph != null ? (Messages.MCode)Activator.CreateInstance(toCopy.Graph.GetType(), toCopy.Graph) : null;
            // StartNode and EndNode are rebuilt separately, so an arc whose two ends share one
            // MCode object gets two distinct MCode objects in the copy.
            StartNode = toCopy.StartNode != null ? (Messages.MCode)Activator.CreateInstance(toCopy.StartNode.GetType(), toCopy.StartNode) : null;
            EndNode = toCopy.EndNode != null ? (Messages.MCode)Activator.CreateInstance(toCopy.EndNode.GetType(), toCopy.EndNode) : null;
            // A null Labels, Descriptions or Actions on the source throws ArgumentNullException at
            // its line.
            Actions = new List<Messages.MAction>(toCopy.Actions);
        }

        [JsonProperty(PropertyName = "id")]
        public Nullable<long> Id { get; set; }

        [JsonProperty(PropertyName = "code")]
        public Messages.MCode Code { get; set; }

        [JsonProperty(PropertyName = "labels")]
        public IList<Messages.MLocalizedLabel> Labels { get; set; } = new List<Messages.MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public IList<Messages.MLocalizedDescription> Descriptions { get; set; } = new List<Messages.MLocalizedDescription>();

        [JsonProperty(PropertyName = "graph")]
        public Messages.MCode Graph { get; set; }

        [JsonProperty(PropertyName = "startNode")]
        public Messages.MCode StartNode { get; set; }

        [JsonProperty(PropertyName = "endNode")]
        public Messages.MCode EndNode { get; set; }

        [JsonProperty(PropertyName = "actions")]
        public IList<Messages.MAction> Actions { get; set; } = new List<Messages.MAction>();

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
