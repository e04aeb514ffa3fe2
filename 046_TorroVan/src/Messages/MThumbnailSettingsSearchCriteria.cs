/*
 * Adds thumbnail-settings filters to the shared search criteria. These are substrings for code,
 * label and description and an optional width and height, all null until set. Three sort-column
 * codes are also defined.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThumbnailSettingsSearchCriteria : MSearchCriteria
{

	/// <summary>
	/// All three codes are listed in ALL_SORTING_SORTCOLUMN, which must stay below them because
	/// static readonly fields initialize in textual order.
	/// </summary>
	public readonly static string SORTING_SORTCOLUMN_CODE = "CODE";
	public readonly static string SORTING_SORTCOLUMN_LABEL = "LABEL";
	public readonly static string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
	public readonly static string[] ALL_SORTING_SORTCOLUMN = new string[] {SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION};

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "codeContaining")]
	public string CodeContaining;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "labelContaining")]
	public string LabelContaining;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "descriptionContaining")]
	public string DescriptionContaining;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "width")]
	public int? Width;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "height")]
	public int? Height;

	public MThumbnailSettingsSearchCriteria()
	{
		InitializeSpecificFields();
	}

	/// <summary>
	/// Strings are immutable and nullable ints are values, so this copy shares nothing mutable from
	/// these fields with the source.
	/// </summary>
	public MThumbnailSettingsSearchCriteria(MThumbnailSettingsSearchCriteria toCopy) : base (toCopy)
	{
		CodeContaining = toCopy.CodeContaining;
		LabelContaining = toCopy.LabelContaining;
		DescriptionContaining = toCopy.DescriptionContaining;
		Width = toCopy.Width;
		Height = toCopy.Height;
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
