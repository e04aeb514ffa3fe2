/*
 * Names a thesaurus in short form; every field comes from MInstanceShortInfo, and the copy
 * constructor only forwards to the base one.
 */
using TorroVan.LowLevel;
using System;

// THIS IS GENERATED CODE

namespace TorroVan.Messages
{
[System.Serializable]
public class MThesaurusShortInfo : MInstanceShortInfo
{

	public MThesaurusShortInfo()
	{
		InitializeSpecificFields();
	}

	public MThesaurusShortInfo(MThesaurusShortInfo toCopy) : base (toCopy)
	{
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
