/*
 * Gathers, as a logging detail, the changes made to one thesaurus. It holds a value change for its
 * state and localized changes for labels and descriptions. It also keeps separate created, updated
 * and deleted lists for concepts, microthesauri and concept types. Every list starts empty after
 * the default constructor. The copy constructor copies the inherited logging fields through the
 * base, rebuilds State through Activator and puts each list's entries into a new list.
 */
using TorroVan.LowLevel;
using System;
using System.Collections;
using System.Collections.Generic;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusUpdateLogInfo : MLoggingDetail
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "state")]
	public MValueChangeInfo State;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "labels")]
	public IList<MLocalizedValueChangeInfo> Labels = new List<MLocalizedValueChangeInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "descriptions")]
	public IList<MLocalizedValueChangeInfo> Descriptions = new List<MLocalizedValueChangeInfo>();
	/// <summary>
	/// Each kind of change on concepts has its own entry type; the microthesaurus and concept type
	/// lists below follow the same created, updated and deleted split.
	/// </summary>
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "createdConcepts")]
	public IList<MThesaurusConceptCreateLogInfo> CreatedConcepts = new List<MThesaurusConceptCreateLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "updatedConcepts")]
	public IList<MThesaurusConceptUpdateLogInfo> UpdatedConcepts = new List<MThesaurusConceptUpdateLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "deletedConcepts")]
	public IList<MThesaurusConceptDeleteLogInfo> DeletedConcepts = new List<MThesaurusConceptDeleteLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "createdMicroThesaurus")]
	public IList<MMicroThesaurusCreateLogInfo> CreatedMicroThesaurus = new List<MMicroThesaurusCreateLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "updatedMicroThesaurus")]
	public IList<MMicroThesaurusUpdateLogInfo> UpdatedMicroThesaurus = new List<MMicroThesaurusUpdateLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "deletedMicroThesaurus")]
	public IList<MMicroThesaurusDeleteLogInfo> DeletedMicroThesaurus = new List<MMicroThesaurusDeleteLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "createdConceptTypes")]
	public IList<MThesaurusConceptTypeCreateLogInfo> CreatedConceptTypes = new List<MThesaurusConceptTypeCreateLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "updatedConceptTypes")]
	public IList<MThesaurusConceptTypeUpdateLogInfo> UpdatedConceptTypes = new List<MThesaurusConceptTypeUpdateLogInfo>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "deletedConceptTypes")]
	public IList<MThesaurusConceptTypeDeleteLogInfo> DeletedConceptTypes = new List<MThesaurusConceptTypeDeleteLogInfo>();

	public MThesaurusUpdateLogInfo()
	{
		InitializeSpecificFields();
	}

	public MThesaurusUpdateLogInfo(MThesaurusUpdateLogInfo toCopy) : base (toCopy)
	{
		Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);
		Descriptions = new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
		State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
		CreatedConcepts = new List<MThesaurusConceptCreateLogInfo>(toCopy.CreatedConcepts);
		// MThesaurusConceptUpdateLogInfo is a class, so the copied list points at the same entry
		// objects: changing a field of an entry through the copy also shows in the source, and
		// only adding or removing entries is independent.
		UpdatedConcepts = new List<MThesaurusConceptUpdateLogInfo>(toCopy.UpdatedConcepts);
		DeletedConcepts = new List<MThesaurusConceptDeleteLogInfo>(toCopy.DeletedConcepts);
		CreatedMicroThesaurus = new List<MMicroThesaurusCreateLogInfo>(toCopy.CreatedMicroThesaurus);
		UpdatedMicroThesaurus = new List<MMicroThesaurusUpdateLogInfo>(toCopy.UpdatedMicroThesaurus);
		DeletedMicroThesaurus = new List<MMicroThesaurusDeleteLogInfo>(toCopy.DeletedMicroThesaurus);
		CreatedConceptTypes = new List<MThesaurusConceptTypeCreateLogInfo>(toCopy.CreatedConceptTypes);
		UpdatedConceptTypes = new List<MThesaurusConceptTypeUpdateLogInfo>(toCopy.UpdatedConceptTypes);
		DeletedConceptTypes = new List<MThesaurusConceptTypeDeleteLogInfo>(toCopy.DeletedConceptTypes);
	}

	/// <summary>
	/// base.Initialize runs first so inherited defaults are in place before this class's own, which
	/// are none.
	/// </summary>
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
