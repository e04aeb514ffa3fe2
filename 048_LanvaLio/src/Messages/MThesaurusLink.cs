/*
 * Describes one typed link between a source concept and a destination concept, each given as an
 * MCode. The default constructor leaves all three codes null.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Thesaurus link
	/// </summary>
	[Serializable]
	public class MThesaurusLink : IMessage
	{

		/// <summary>
		/// Link type
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public MCode Type { get; set; }

		/// <summary>
		/// Source concept
		/// </summary>
		[JsonProperty(PropertyName = "sourceConcept")]
		public MCode SourceConcept { get; set; }

		/// <summary>
		/// Destination concept
		/// </summary>
		[JsonProperty(PropertyName = "destinationConcept")]
		public MCode DestinationConcept { get; set; }

		public MThesaurusLink()
		{
			InitializeSpecificFields();
		}

		public MThesaurusLink(MThesaurusLink toCopy)
		{
			// Each code is rebuilt through Activator, using the code's own runtime type and
			// passing the original as the only constructor argument. The copy therefore keeps any
			// MCode subclass and holds new code objects, while null codes stay null.
			Type = toCopy.Type != null
				? (MCode) Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type)
				: null;

			SourceConcept = toCopy.SourceConcept != null
				? (MCode)Activator.CreateInstance(toCopy.SourceConcept.GetType(), toCopy.SourceConcept)
				: null;

			DestinationConcept = toCopy.DestinationConcept != null
				? (MCode)Activator.CreateInstance(toCopy.DestinationConcept.GetType(), toCopy.DestinationConcept)
				: null;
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
