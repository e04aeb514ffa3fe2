/*
 * Carries the recorded changes to one thesaurus concept as a message that Newtonsoft.Json maps to
 * JSON. It holds the concept code, value changes for state, type and microthesaurus, localized
 * changes for labels, descriptions and synonyms, and nested link and notification change logs.
 * Each field is written under the camelCase name given in its attribute. The default constructor
 * leaves the lists empty and the objects null, and the copy constructor builds a separate
 * top-level copy of a given instance.
 */
using TorroVan.LowLevel;
using System;
using System.Collections;
using System.Collections.Generic;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusConceptUpdateLogInfo : IMessage
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "code")]
	public MCode Code;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "state")]
	public MValueChangeInfo State;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "type")]
	public MValueChangeInfo Type;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "labels")]
	public IList<MLocalizedValueChangeInfo> Labels = new List<MLocalizedValueChangeInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "descriptions")]
	public IList<MLocalizedValueChangeInfo> Descriptions = new List<MLocalizedValueChangeInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "synonyms")]
	public IList<MLocalizedValueChangeInfo> Synonyms = new List<MLocalizedValueChangeInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "microthesaurus")]
	public MValueChangeInfo Microthesaurus;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "links")]
	public MThesaurusConceptLinkChangeLogInfo Links;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "notifications")]
	public MThesaurusConceptNotificationChangeLogInfo Notifications;

	public MThesaurusConceptUpdateLogInfo()
	{
		InitializeSpecificFields();
	}

	public MThesaurusConceptUpdateLogInfo(MThesaurusConceptUpdateLogInfo toCopy)
	{
		// Each single-object field is copied by creating a new instance of the source value's
		// runtime type with Activator, passing the source value as the only constructor argument,
		// so a subclass stays a subclass; that type needs a public constructor accepting such an
		// argument, and a null value stays null.
		Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
		// Each list is re-created, so adding or removing entries in the copy leaves the source
		// alone, but the entries themselves are carried over unchanged; toCopy must not be null,
		// and a null list in it makes the List constructor throw.
		Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);
		Descriptions = new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
		Synonyms = new List<MLocalizedValueChangeInfo>(toCopy.Synonyms);
		State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
		Type = toCopy.Type != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
		Microthesaurus = toCopy.Microthesaurus != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Microthesaurus.GetType(), toCopy.Microthesaurus) : null;
		Links = toCopy.Links != null ? (MThesaurusConceptLinkChangeLogInfo)Activator.CreateInstance(toCopy.Links.GetType(), toCopy.Links) : null;
		Notifications = toCopy.Notifications != null ? (MThesaurusConceptNotificationChangeLogInfo)Activator.CreateInstance(toCopy.Notifications.GetType(), toCopy.Notifications) : null;
	}

	/// <summary>
	/// Resets only what InitializeSpecificFields sets, which here is nothing; lists and object
	/// fields keep their current values.
	/// </summary>
	public virtual void Initialize()
	{
		InitializeSpecificFields();
	}

	void InitializeSpecificFields()
	{
	}
}
}
