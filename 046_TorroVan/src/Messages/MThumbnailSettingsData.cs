/*
 * Describes thumbnail settings, namely an optional width and height, localized labels and
 * descriptions, and a mode code. The mode defaults to MODE_FIRST_PAGE in the default constructor
 * and in Initialize.
 */
using TorroVan.LowLevel;
using System;
using System.Collections;
using System.Collections.Generic;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThumbnailSettingsData : IMessage
{

	/// <summary>
	/// The two mode codes are gathered in ALL_MODE, which must stay below them so it is built from
	/// initialized values.
	/// </summary>
	public readonly static string MODE_FIRST_PAGE = "FP";
	public readonly static string MODE_ALL_PAGES = "AP";
	public readonly static string[] ALL_MODE = new string[] {MODE_FIRST_PAGE, MODE_ALL_PAGES};

	/// <summary>
	/// Nullable, so a size that has not been given is null rather than zero.
	/// </summary>
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "width")]
	public int? Width;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "height")]
	public int? Height;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "labels")]
	public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "descriptions")]
	public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "mode")]
	public string Mode;

	public MThumbnailSettingsData()
	{
		InitializeSpecificFields();
	}

	public MThumbnailSettingsData(MThumbnailSettingsData toCopy)
	{
		Labels = new List<MLocalizedLabel>(toCopy.Labels);
		Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
		Width = toCopy.Width;
		Height = toCopy.Height;
		Mode = toCopy.Mode;
	}

	public virtual void Initialize()
	{
		InitializeSpecificFields();
	}

	/// <summary>
	/// Setting Mode here covers the default constructor and Initialize, and Initialize overwrites
	/// any mode set earlier; the copy constructor skips this and takes Mode from the source, even a
	/// null one.
	/// </summary>
	void InitializeSpecificFields()
	{
		Mode = MODE_FIRST_PAGE;
	}
}
}
