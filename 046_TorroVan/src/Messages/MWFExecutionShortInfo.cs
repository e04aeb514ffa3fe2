/*
 * Carries a summary of one workflow execution: its identifiers, state, dates, starting user, the
 * object it runs on and its attributes, as a JSON message. Nothing is set up beyond the empty
 * attribute list, and the copy constructor duplicates each code and state object while sharing the
 * attribute elements.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFExecutionShortInfo : IMessage
    {
        [JsonProperty(PropertyName = "id")]
        public MCode Id;

        [JsonProperty(PropertyName = "graph")]
        public MCode Graph;

        [JsonProperty(PropertyName = "parentToken")]
        public MCode ParentToken;

        [JsonProperty(PropertyName = "state")]
        public MState State;

        /// <summary>
        /// Not nullable, unlike StartDate and EndDate, so an unset value reads as DateTime's
        /// default rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate;

        [JsonProperty(PropertyName = "startDate")]
        public DateTime? StartDate;

        [JsonProperty(PropertyName = "endDate")]
        public DateTime? EndDate;

        [JsonProperty(PropertyName = "startUser")]
        public MCode StartUser;

        [JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId;

        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType;

        [JsonProperty(PropertyName = "attributes")]
        public IList<MWFAttribute> Attributes = new List<MWFAttribute>();

		public MWFExecutionShortInfo() : base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// There is no base copy to chain to, since IMessage is an interface. Codes and the state
		/// are recreated through their runtime type's copy constructor; Attributes becomes a new
		/// list of the same MWFAttribute objects, so changing an attribute through one copy shows
		/// in the other.
		/// </summary>
		public MWFExecutionShortInfo(MWFExecutionShortInfo toCopy) 
		{
			Id = toCopy.Id != null ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
			Graph = toCopy.Graph != null ? (MCode)Activator.CreateInstance(toCopy.Graph.GetType(), toCopy.Graph) : null;
			ParentToken = toCopy.ParentToken != null ? (MCode)Activator.CreateInstance(toCopy.ParentToken.GetType(), toCopy.ParentToken) : null;
			State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			CreationDate = toCopy.CreationDate;
			StartDate = toCopy.StartDate;
			EndDate = toCopy.EndDate;
			StartUser = toCopy.StartUser != null ? (MCode)Activator.CreateInstance(toCopy.StartUser.GetType(), toCopy.StartUser) : null;
			ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null;
			ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
			Attributes = new List<MWFAttribute>(toCopy.Attributes);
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
