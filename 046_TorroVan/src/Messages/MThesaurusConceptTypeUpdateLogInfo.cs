using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Type Update Logging Message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptTypeUpdateLogInfo : IMessage
	{

		/// <summary>
		/// Code
		/// Code du concept type
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// State
		/// État du concept type
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public MValueChangeInfo State;

		/// <summary>
		/// Labels
		/// Labels du concept type
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedValueChangeInfo> Labels = new List<MLocalizedValueChangeInfo>();

		/// <summary>
		/// Descriptions
		/// Descriptions du concept type
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedValueChangeInfo> Descriptions = new List<MLocalizedValueChangeInfo>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptTypeUpdateLogInfo()
		{
			// Code and State start as null, and the change lists start empty.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptTypeUpdateLogInfo(MThesaurusConceptTypeUpdateLogInfo toCopy)
		{
			// Code and State are rebuilt through the copy constructor of their runtime types. The
			// two lists are new containers that share their change elements with the source.
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);
			Descriptions = new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
			State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public virtual void Initialize()
		{
			// Nothing is reset here.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MThesaurusConceptTypeUpdateLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
