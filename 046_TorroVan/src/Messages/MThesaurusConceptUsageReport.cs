/*
 * Extends the base statistics report with the code of a thesaurus, which is mapped to JSON as
 * "thesaurus".
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusConceptUsageReport : MStatReport
{

	[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "thesaurus")]
	public MCode Thesaurus;

	public MThesaurusConceptUsageReport()
	{
		InitializeSpecificFields();
	}

	/// <summary>
	/// The base copy constructor runs first; Thesaurus is then rebuilt as its own runtime type
	/// through Activator, and stays null if the source's is null.
	/// </summary>
	public MThesaurusConceptUsageReport(MThesaurusConceptUsageReport toCopy) : base (toCopy)
	{
		Thesaurus = toCopy.Thesaurus != null ? (MCode)Activator.CreateInstance(toCopy.Thesaurus.GetType(), toCopy.Thesaurus) : null;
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
