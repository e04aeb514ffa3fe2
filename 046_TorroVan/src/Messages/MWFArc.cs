/*
 * Holds one arc as a message: a nullable Int64 id, an MCode code, localized labels and
 * descriptions, MCode references to a graph and to start and end nodes, and a list of MAction
 * entries, each under the JSON name in its attribute.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFArc : IMessage
	{

		[JsonProperty(PropertyName = "id")]
        public Int64? Id;

		[JsonProperty(PropertyName = "code")]
        public MCode Code;

		/// <summary>
		/// List fields start empty rather than null, so a default-built arc can be enumerated
		/// without checks, while Id and every MCode field start null.
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

		[JsonProperty(PropertyName = "graph")]
        public MCode Graph;

		[JsonProperty(PropertyName = "startNode")]
        public MCode StartNode;

		[JsonProperty(PropertyName = "endNode")]
        public MCode EndNode;

		[JsonProperty(PropertyName = "actions")]
        public IList<MAction> Actions = new List<MAction>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFArc() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFArc
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFArc(MWFArc toCopy) : base()
        {
			Id = toCopy.Id;
            // Activator builds a new object of the value's runtime type by calling its constructor
            // that takes that value, so a subclass of MCode stays that subclass; null stays null,
            // and a type without such a constructor makes the call throw.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) :  null;
			// Labels, Descriptions and Actions get new lists with the same entries, so adds or
			// removes on either side are not shared.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			Graph = toCopy.Graph != null ? (MCode)Activator.CreateInstance(toCopy.Graph.GetType(), toCopy.Graph) :  null;
			StartNode = toCopy.StartNode != null ? (MCode)Activator.CreateInstance(toCopy.StartNode.GetType(), toCopy.StartNode) :  null;
			EndNode = toCopy.EndNode != null ? (MCode)Activator.CreateInstance(toCopy.EndNode.GetType(), toCopy.EndNode) :  null;
			Actions = new List<MAction>(toCopy.Actions);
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
