/*
 * Describes one thesaurus link as three codes: the link type, the source concept and the
 * destination concept, each mapped to its own JSON name.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusLink : IMessage
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "type")]
	public MCode Type;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "sourceConcept")]
	public MCode SourceConcept;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "destinationConcept")]
	public MCode DestinationConcept;

	public MThesaurusLink()
	{
		InitializeSpecificFields();
	}

	public MThesaurusLink(MThesaurusLink toCopy)
	{
		// Each code is rebuilt through Activator as its own runtime type, so the copy does not
		// share the MCode objects themselves with the source; a null code stays null.
		Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
		SourceConcept = toCopy.SourceConcept != null ? (MCode)Activator.CreateInstance(toCopy.SourceConcept.GetType(), toCopy.SourceConcept) : null;
		DestinationConcept = toCopy.DestinationConcept != null ? (MCode)Activator.CreateInstance(toCopy.DestinationConcept.GetType(), toCopy.DestinationConcept) : null;
	}

	public virtual void Initialize()
	{
		InitializeSpecificFields();
	}

	void InitializeSpecificFields()
	{
	}
}
}
