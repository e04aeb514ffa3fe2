/*
 * Carries an e-mail template's type and its localized labels, descriptions, titles, text bodies
 * and HTML bodies for JSON exchange. Every list starts empty, and the copy constructor gives the
 * copy its own lists.
 */
using System;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using LanvaLio.Enums;

namespace LanvaLio.Messages
{
/// <summary>
/// Information for e-mail template creation or modification
/// </summary>
[Serializable]
public partial class MEmailTemplateData : IMessage
{
	/// <summary>
	/// Type
	/// </summary>
	[JsonProperty(PropertyName = "type")]
	public EEmailTemplateType Type { get; set; }
	/// <summary>
	/// Labels
	/// </summary>
	[JsonProperty(PropertyName = "labels")]
	public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
	/// <summary>
	/// Descriptions
	/// </summary>
	[JsonProperty(PropertyName = "descriptions")]
	public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();
	/// <summary>
	/// Title text
	/// </summary>
	[JsonProperty(PropertyName = "titleTexts")]
	public IList<MLocalizedString> TitleTexts { get; set; } = new List<MLocalizedString>();
	/// <summary>
	/// Body(Text)
	/// </summary>
	[JsonProperty(PropertyName = "bodyTexts")]
	public IList<MLocalizedString> BodyTexts { get; set; } = new List<MLocalizedString>();
	/// <summary>
	/// Body(HTML)
	/// </summary>
	[JsonProperty(PropertyName = "bodyHTMLs")]
	public IList<MLocalizedString> BodyHTMLs { get; set; } = new List<MLocalizedString>();
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateData()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateData(MEmailTemplateData toCopy)
	{
		Type = toCopy.Type;
		// Each list is new, so adding or removing items on the copy leaves the original alone, but
		// the items themselves are shared by reference; a null list in toCopy makes the List
		// constructor throw ArgumentNullException.
		Labels = new List<MLocalizedLabel>(toCopy.Labels);
		Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
		TitleTexts = new List<MLocalizedString>(toCopy.TitleTexts);
		BodyTexts = new List<MLocalizedString>(toCopy.BodyTexts);
		BodyHTMLs = new List<MLocalizedString>(toCopy.BodyHTMLs);
	}
	
	/// <inheritdoc cref="LanvaLio.Messages.IMessage.Initialize()"/>
	public virtual void Initialize()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Sets nothing, so the lists keep their initializers: empty after construction, while
	/// Initialize on a reused instance leaves existing items in place.
	/// </summary>
	private void InitializeSpecificFields()
	{
	}
}
}
