/*
 * Carries a thesaurus bulk-update payload as seven JSON-mapped lists plus an AutoId flag. Every
 * list starts empty through its property initializer. Both the default constructor and Initialize
 * set AutoId to false through the shared private helper. The copy constructor gives the new object
 * its own lists, but the elements inside them are the same objects as in the source, so a change
 * to one element shows through both objects.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Thesaurus data for bulk update
	/// </summary>
	[Serializable]
	public class MThesaurusData : IMessage
	{
		/// <summary>
		/// Labels
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

		/// <summary>
		/// Auto-Id
		/// </summary>
		[JsonProperty(PropertyName = "autoId")]
		public bool AutoId { get; set; }

		/// <summary>
		/// Descriptions
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		/// <summary>
		/// Concept types
		/// </summary>
		[JsonProperty(PropertyName = "conceptTypes")]
		public IList<MThesaurusConceptType> ConceptTypes { get; set; } = new List<MThesaurusConceptType>();

		/// <summary>
		/// Link types
		/// </summary>
		[JsonProperty(PropertyName = "linkTypes")]
		public IList<MThesaurusLinkType> LinkTypes { get; set; } = new List<MThesaurusLinkType>();

		/// <summary>
		/// MicroThesauri
		/// </summary>
		[JsonProperty(PropertyName = "microThesauri")]
		public IList<MMicroThesaurus> MicroThesauri { get; set; } = new List<MMicroThesaurus>();

		/// <summary>
		/// Concepts
		/// </summary>
		[JsonProperty(PropertyName = "concepts")]
		public IList<MThesaurusConcept> Concepts { get; set; } = new List<MThesaurusConcept>();

		/// <summary>
		/// Links
		/// </summary>
		[JsonProperty(PropertyName = "links")]
		public IList<MThesaurusLink> Links { get; set; } = new List<MThesaurusLink>();

		public MThesaurusData()
		{
			InitializeSpecificFields();
		}

		public MThesaurusData(MThesaurusData toCopy)
		{
			// Each new List<T>(...) throws ArgumentNullException if the matching source list was
			// set to null, and a null toCopy fails at its first read. The empty lists from the
			// property initializers are replaced here.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			AutoId = toCopy.AutoId;
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			ConceptTypes = new List<MThesaurusConceptType>(toCopy.ConceptTypes);
			LinkTypes = new List<MThesaurusLinkType>(toCopy.LinkTypes);
			MicroThesauri = new List<MMicroThesaurus>(toCopy.MicroThesauri);
			Concepts = new List<MThesaurusConcept>(toCopy.Concepts);
			Links = new List<MThesaurusLink>(toCopy.Links);
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Only AutoId is reset, so calling Initialize on a filled object keeps the content of
		/// every list.
		/// </summary>
		private void InitializeSpecificFields()
		{
			AutoId = false;
		}
	}
}
