using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Type Creation Logging Message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptTypeCreateLogInfo : IMessage
	{
		/// <summary>
		/// Actif
		/// </summary>
		public static readonly string STATE_ACTIVE = "A";

		/// <summary>
		/// Inactif
		/// </summary>
		public static readonly string STATE_INACTIVE = "I";

		/// <summary>
		/// Toutes les valeurs possibles
		/// </summary>
		public static readonly string[] ALL_STATE = { STATE_ACTIVE, STATE_INACTIVE };


		/// <summary>
		/// Code
		/// Code du concept type
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public string Code;

		/// <summary>
		/// State
		/// État du concept type
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public string State;

		/// <summary>
		/// Labels
		/// Labels du concept type
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		/// <summary>
		/// Descriptions
		/// Descriptions du concept type
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptTypeCreateLogInfo()
		{
			// Code and State start as null, and the lists start empty.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptTypeCreateLogInfo(MThesaurusConceptTypeCreateLogInfo toCopy)
		{
			// The fields are copied out of declaration order, which has no effect.
			Code = toCopy.Code;
			// The new lists share their label and description elements with the source.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			State = toCopy.State;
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
		/// Initialize the specific fields of message MThesaurusConceptTypeCreateLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
