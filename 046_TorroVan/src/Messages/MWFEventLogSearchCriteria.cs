/*
 * Extends MSearchCriteria with event-log filters: MCode graph, node, execution, object and
 * operator references, a pair of nullable dates, and an event type string, all under the JSON
 * names in their attributes.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogSearchCriteria : MSearchCriteria
	{

		[JsonProperty(PropertyName = "graphId")]
        public MCode GraphId;

		[JsonProperty(PropertyName = "nodeId")]
        public MCode NodeId;

		[JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId;

		[JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId;

		/// <summary>
		/// MinDate and MaxDate are nullable, so either one can be left null on its own.
		/// </summary>
		[JsonProperty(PropertyName = "minDate")]
        public DateTime? MinDate;

		[JsonProperty(PropertyName = "maxDate")]
        public DateTime? MaxDate;

		[JsonProperty(PropertyName = "operator")]
        public MCode Operator;

		[JsonProperty(PropertyName = "eventType")]
        public String EventType;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogSearchCriteria() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogSearchCriteria
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogSearchCriteria(MWFEventLogSearchCriteria toCopy) : base(toCopy)
        {
            // base(toCopy) has already run by this point, so only the fields added here are copied
            // below; each MCode is rebuilt through its runtime type's constructor taking that
            // value, and null stays null.
            GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) :  null;
            NodeId = toCopy.NodeId != null ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) :  null;
            ExecutionId = toCopy.ExecutionId != null ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) :  null;
            ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) :  null;
			MinDate = toCopy.MinDate;
			MaxDate = toCopy.MaxDate;
            Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) :  null;
			EventType = toCopy.EventType;
        }

        /// <summary>
        /// base.Initialize first, then this class's defaults, which are empty.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
