/*
 * Adds a state object to the thumbnail settings create data; a default instance gets Mode set to
 * first page by the base constructor and leaves State null.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThumbnailSettingsInfo : MThumbnailSettingsCreateData
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "state")]
	public MState State;

	public MThumbnailSettingsInfo()
	{
		InitializeSpecificFields();
	}

	public MThumbnailSettingsInfo(MThumbnailSettingsInfo toCopy) : base (toCopy)
	{
		State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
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
