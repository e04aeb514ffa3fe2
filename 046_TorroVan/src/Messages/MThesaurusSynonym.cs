/*
 * Adds a list of synonym strings to a localized item, mapped to JSON "synonyms".
 */
using TorroVan.LowLevel;
using System;
using System.Collections;
using System.Collections.Generic;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusSynonym : MLocalizedItem
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "synonyms")]
	public IList<string> Synonyms = new List<string>();

	public MThesaurusSynonym()
	{
		InitializeSpecificFields();
	}

	public MThesaurusSynonym(MThesaurusSynonym toCopy) : base (toCopy)
	{
		// A new list of immutable strings, so after copying the two instances are fully
		// independent in this field.
		Synonyms = new List<string>(toCopy.Synonyms);
	}

	public override void Initialize()
	{
		base.Initialize();
		InitializeSpecificFields();
	}

	void InitializeSpecificFields()
	{
	}
}
}
