/*
 * Holds ticket request data, namely a user code, an optional validity date and a one-time flag
 * that defaults to true.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MTicketCreateData : IMessage
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "user")]
	public MCode User;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "validityDate")]
	public DateTime? ValidityDate;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "oneTime")]
	public bool OneTime;

	public MTicketCreateData()
	{
		InitializeSpecificFields();
	}

	public MTicketCreateData(MTicketCreateData toCopy)
	{
		User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
		ValidityDate = toCopy.ValidityDate;
		OneTime = toCopy.OneTime;
	}

	public virtual void Initialize()
	{
		InitializeSpecificFields();
	}

	/// <summary>
	/// Sets OneTime to true from the default constructor and from Initialize, so Initialize
	/// overwrites a false; the copy constructor does not call this and keeps the source's value.
	/// </summary>
	void InitializeSpecificFields()
	{
		OneTime = true;
	}
}
}
