using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Deletion Logging Message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptDeleteLogInfo : IMessage
	{

		/// <summary>
		/// Code
		/// Code du Concept
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public string Code;

		/// <summary>
		/// Labels
		/// Labels du Concept
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptDeleteLogInfo()
		{
			// Code starts as null and Labels starts empty.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptDeleteLogInfo(MThesaurusConceptDeleteLogInfo toCopy)
		{
			// Code is a plain string here, unlike the MCode used in MThesaurusConcept.
			Code = toCopy.Code;
			// A new list holding the same label instances.
			Labels = new List<MLocalizedDescription>(toCopy.Labels);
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
		/// Initialize the specific fields of message MThesaurusConceptDeleteLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
