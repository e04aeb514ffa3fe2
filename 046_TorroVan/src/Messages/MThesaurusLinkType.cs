/*
 * Defines a thesaurus link type as a JSON-mapped message with a code, a one-letter state and kind,
 * and localized labels and descriptions. The labels and descriptions come in normal and inverse
 * pairs, each pair stored under separate JSON names. The static constants give the state and kind
 * letters, and the ALL_ arrays list each set.
 */
using TorroVan.LowLevel;
using System;
using System.Collections;
using System.Collections.Generic;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusLinkType : IMessage
{

	/// <summary>
	/// Static readonly fields initialize in textual order, so each ALL_ array must stay below the
	/// constants it lists; if moved above them, the array would hold nulls.
	/// </summary>
	public readonly static string STATE_ACTIVE = "A";
	public readonly static string STATE_INACTIVE = "I";
	public readonly static string[] ALL_STATE = new string[] {STATE_ACTIVE, STATE_INACTIVE};
	public readonly static string KIND_HIERARCHICAL = "H";
	public readonly static string KIND_SEE_ALSO = "S";
	public readonly static string[] ALL_KIND = new string[] {KIND_HIERARCHICAL, KIND_SEE_ALSO};

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "code")]
	public MCode Code;
	/// <summary>
	/// State and Kind are plain strings that this class never checks against ALL_STATE or ALL_KIND,
	/// and a new instance leaves both null.
	/// </summary>
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "state")]
	public string State;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "kind")]
	public string Kind;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "labels")]
	public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "inverseLabels")]
	public IList<MLocalizedLabel> InverseLabels = new List<MLocalizedLabel>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "descriptions")]
	public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "inverseDescriptions")]
	public IList<MLocalizedDescription> InverseDescriptions = new List<MLocalizedDescription>();

	public MThesaurusLinkType()
	{
		InitializeSpecificFields();
	}

	public MThesaurusLinkType(MThesaurusLinkType toCopy)
	{
		Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
		State = toCopy.State;
		Kind = toCopy.Kind;
		// The four localized lists are each re-created, so changes to list membership stay
		// separate, while the entries are carried over unchanged.
		Labels = new List<MLocalizedLabel>(toCopy.Labels);
		InverseLabels = new List<MLocalizedLabel>(toCopy.InverseLabels);
		Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
		InverseDescriptions = new List<MLocalizedDescription>(toCopy.InverseDescriptions);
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
