/*
 * Describes one event-log entry: an MCode id, the acting user, an on-behalf-of string, the date,
 * MCode references to graph, node, execution and object, an event type string, and a polymorphic
 * MWFEventLogDetail. The copy constructor rebuilds each MCode and the detail through their runtime
 * types, so a copied entry owns its own references and keeps the detail's concrete subclass.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogInfo : IMessage
	{

		[JsonProperty(PropertyName = "id")]
        public MCode Id;

		[JsonProperty(PropertyName = "user")]
        public MCode User;

		[JsonProperty(PropertyName = "onBehalfOf")]
        public String OnBehalfOf;

		[JsonProperty(PropertyName = "date")]
        public DateTime Date;

		[JsonProperty(PropertyName = "graphId")]
        public MCode GraphId;

		[JsonProperty(PropertyName = "nodeId")]
        public MCode NodeId;

		[JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId;

		[JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId;

		[JsonProperty(PropertyName = "eventType")]
        public String EventType;

		/// <summary>
		/// Declared as the abstract MWFEventLogDetail, so the instance is always one of its
		/// subclasses, and the base class writes that subclass's name as sdstype alongside its
		/// fields.
		/// </summary>
		[JsonProperty(PropertyName = "eventDetails")]
        public MWFEventLogDetail EventDetails;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogInfo() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogInfo
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogInfo(MWFEventLogInfo toCopy) : base()
        {
            Id = toCopy.Id != null ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) :  null;
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) :  null;
			OnBehalfOf = toCopy.OnBehalfOf;
			Date = toCopy.Date;
            GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) :  null;
            NodeId = toCopy.NodeId != null ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) :  null;
            ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) :  null;
            ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) :  null;
			EventType = toCopy.EventType;
            // Example: if EventDetails is an MWFEventLogDetailVote, GetType() yields that type and
            // Activator calls MWFEventLogDetailVote(MWFEventLogDetailVote), so the copy is again a
            // vote with Answer and Isanonymous copied; the cast back to the abstract type only
            // changes the static type.
            EventDetails = toCopy.EventDetails != null ? (MWFEventLogDetail)Activator.CreateInstance(toCopy.EventDetails.GetType(), toCopy.EventDetails) :  null;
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
