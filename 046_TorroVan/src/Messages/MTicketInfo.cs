/*
 * Adds a string Code to the ticket create data; a default instance gets OneTime true from the base
 * constructor and leaves Code null.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MTicketInfo : MTicketCreateData
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "code")]
	public string Code;

	public MTicketInfo()
	{
		InitializeSpecificFields();
	}

	public MTicketInfo(MTicketInfo toCopy) : base (toCopy)
	{
		Code = toCopy.Code;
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
