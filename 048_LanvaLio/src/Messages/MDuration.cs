using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Duration
/// </summary>
[Serializable]
public partial class MDuration : IMessage
{
	/// <summary>
	/// Years to add
	/// </summary>
	[JsonProperty(PropertyName = "years")]
	public Int32 Years { get; set; }
	/// <summary>
	/// Months to add
	/// </summary>
	[JsonProperty(PropertyName = "months")]
	public Int32 Months { get; set; }
	/// <summary>
	/// Days to add
	/// </summary>
	[JsonProperty(PropertyName = "days")]
	public Int32 Days { get; set; }
	/// <summary>
	/// Hours to add
	/// </summary>
	[JsonProperty(PropertyName = "hours")]
	public Int32 Hours { get; set; }
	/// <summary>
	/// Minutes to add
	/// </summary>
	[JsonProperty(PropertyName = "minutes")]
	public Int32 Minutes { get; set; }
	/// <summary>
	/// Seconds to add
	/// </summary>
	[JsonProperty(PropertyName = "seconds")]
	public Int32 Seconds { get; set; }
	/// <summary>
	/// Milliseconds to add
	/// </summary>
	[JsonProperty(PropertyName = "milliseconds")]
	public Int32 Milliseconds { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDuration()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDuration(MDuration toCopy)
	{
		// All seven parts are plain Int32 values, so assignment copies them fully.
		Years = toCopy.Years;
		Months = toCopy.Months;
		Days = toCopy.Days;
		Hours = toCopy.Hours;
		Minutes = toCopy.Minutes;
		Seconds = toCopy.Seconds;
		Milliseconds = toCopy.Milliseconds;
	}
	
	/// <inheritdoc cref="LanvaLio.Messages.IMessage.Initialize()"/>
	public virtual void Initialize()
	{
		InitializeSpecificFields();
	}
	private void InitializeSpecificFields()
	{
		// Initialize resets every part to zero, so an initialized duration adds nothing.
		Years = 0;
		Months = 0;
		Days = 0;
		Hours = 0;
		Minutes = 0;
		Seconds = 0;
		Milliseconds = 0;
	}
}
}
