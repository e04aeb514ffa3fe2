/*
 * Holds the full content of a thesaurus as a JSON-mapped message. It carries localized labels and
 * descriptions, concept types, link types, microthesauri, concepts and links, plus an AutoId flag.
 * After the default constructor every list is empty rather than null, and AutoId is false.
 */
using TorroVan.LowLevel;
using System;
using System.Collections;
using System.Collections.Generic;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusData : IMessage
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "labels")]
	public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "autoId")]
	public bool AutoId;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "descriptions")]
	public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "conceptTypes")]
	public IList<MThesaurusConceptType> ConceptTypes = new List<MThesaurusConceptType>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "linkTypes")]
	public IList<MThesaurusLinkType> LinkTypes = new List<MThesaurusLinkType>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "microThesauri")]
	public IList<MMicroThesaurus> MicroThesauri = new List<MMicroThesaurus>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "concepts")]
	public IList<MThesaurusConcept> Concepts = new List<MThesaurusConcept>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "links")]
	public IList<MThesaurusLink> Links = new List<MThesaurusLink>();

	public MThesaurusData()
	{
		InitializeSpecificFields();
	}

	public MThesaurusData(MThesaurusData toCopy)
	{
		// The copy gets its own list instances, so adding or removing entries in one does not
		// affect the other; the entries are not cloned, and a null list in toCopy throws.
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
	/// Sets AutoId to false and runs from both the default constructor and Initialize. The copy
	/// constructor does not run it and takes AutoId from the source instead.
	/// </summary>
	void InitializeSpecificFields()
	{
		AutoId = false;
	}
}
}
