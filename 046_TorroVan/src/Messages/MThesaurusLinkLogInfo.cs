/*
 * Records a thesaurus link for a change log using plain strings rather than MCode objects. It
 * stores the link type, the referenced code, the referenced localized labels and a From flag.
 */
using TorroVan.LowLevel;
using System;
using System.Collections;
using System.Collections.Generic;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusLinkLogInfo : IMessage
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "type")]
	public string Type;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "referencedCode")]
	public string ReferencedCode;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "referencedLabels")]
	public IList<MLocalizedDescription> ReferencedLabels = new List<MLocalizedDescription>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "from")]
	public bool From;

	public MThesaurusLinkLogInfo()
	{
		InitializeSpecificFields();
	}

	public MThesaurusLinkLogInfo(MThesaurusLinkLogInfo toCopy)
	{
		// Strings are immutable, so copying the references is enough; only ReferencedLabels gets a
		// new list, and its entries are carried over unchanged.
		Type = toCopy.Type;
		ReferencedCode = toCopy.ReferencedCode;
		ReferencedLabels = new List<MLocalizedDescription>(toCopy.ReferencedLabels);
		From = toCopy.From;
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
