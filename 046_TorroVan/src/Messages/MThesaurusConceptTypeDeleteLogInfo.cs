using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Type Deletion Logging Message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptTypeDeleteLogInfo : IMessage
	{

		/// <summary>
		/// Code
		/// Code du concept type
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public string Code;

		/// <summary>
		/// Labels
		/// Labels du concept type
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptTypeDeleteLogInfo()
		{
			// Code starts as null and Labels starts empty.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptTypeDeleteLogInfo(MThesaurusConceptTypeDeleteLogInfo toCopy)
		{
			Code = toCopy.Code;
			// A new list holding the same label instances.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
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
		/// Initialize the specific fields of message MThesaurusConceptTypeDeleteLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
