/*
 * Adds a Code, mapped to JSON "code", to every field of the thumbnail settings data.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThumbnailSettingsCreateData : MThumbnailSettingsData
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "code")]
	public MCode Code;

	public MThumbnailSettingsCreateData()
	{
		InitializeSpecificFields();
	}

	/// <summary>
	/// Mode, sizes and lists come from the base copy constructor; only Code is rebuilt here through
	/// Activator, and it stays null if the source's is null.
	/// </summary>
	public MThumbnailSettingsCreateData(MThumbnailSettingsCreateData toCopy) : base (toCopy)
	{
		Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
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
