/*
 * Extends the thesaurus create data with a state object and creation and update timestamps.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusInfo : MThesaurusCreateData
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "state")]
	public MState State;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "creationDate")]
	public DateTime CreationDate;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "updateDate")]
	public DateTime UpdateDate;

	public MThesaurusInfo()
	{
		InitializeSpecificFields();
	}

	public MThesaurusInfo(MThesaurusInfo toCopy) : base (toCopy)
	{
		State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
		// DateTime is a value type, so the timestamps are copied outright; an unset one holds
		// default(DateTime), never null.
		CreationDate = toCopy.CreationDate;
		UpdateDate = toCopy.UpdateDate;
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
