using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorroVan.JsonAttributes;

namespace TorroVan.Messages
{
	/// <summary>
	/// Base class for MWFEventLog details.
	/// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MWFEventLogDetail : IMessage
	{
        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetail() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetail
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetail(MWFEventLogDetail toCopy) : base()
        {
        }

		
		/// <summary>
		/// Read-only and derived from the runtime class name, for example "MWFEventLogDetailVote";
		/// it cannot be set.
		/// </summary>
		[JsonProperty(PropertyName = "sdstype")]
		public string SdsType => GetType().Name;

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
