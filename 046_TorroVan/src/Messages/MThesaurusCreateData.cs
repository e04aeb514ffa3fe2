/*
 * Adds a Code, mapped to JSON "code", on top of every field of MThesaurusData.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusCreateData : MThesaurusData
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "code")]
	public MCode Code;

	public MThesaurusCreateData()
	{
		InitializeSpecificFields();
	}

	public MThesaurusCreateData(MThesaurusCreateData toCopy) : base (toCopy)
	{
		Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
	}

	/// <summary>
	/// Calls the base first so that AutoId is reset to false before this class's own, empty,
	/// defaults run.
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
