/*
 * Adds thesaurus filters to the shared search criteria, namely substrings for label and
 * description, together with five sort-column codes.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusSearchCriteria : MSearchCriteria
{

	/// <summary>
	/// All five codes are gathered in ALL_SORTING_SORTCOLUMN; a new code has to be added to that
	/// array too, declared above it, because static fields initialize in textual order.
	/// </summary>
	public readonly static string SORTING_SORTCOLUMN_CODE = "CODE";
	public readonly static string SORTING_SORTCOLUMN_LABEL = "LABEL";
	public readonly static string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
	public readonly static string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
	public readonly static string SORTING_SORTCOLUMN_UPDATE_DATE = "UPDATE";
	public readonly static string[] ALL_SORTING_SORTCOLUMN = new string[] {SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION, SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_UPDATE_DATE};

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "labelContaining")]
	public string LabelContaining;
	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "descriptionContaining")]
	public string DescriptionContaining;

	public MThesaurusSearchCriteria()
	{
		InitializeSpecificFields();
	}

	/// <summary>
	/// The base copy runs first, and then the two filter strings are shared with the source, which
	/// is harmless since strings are immutable.
	/// </summary>
	public MThesaurusSearchCriteria(MThesaurusSearchCriteria toCopy) : base (toCopy)
	{
		LabelContaining = toCopy.LabelContaining;
		DescriptionContaining = toCopy.DescriptionContaining;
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
