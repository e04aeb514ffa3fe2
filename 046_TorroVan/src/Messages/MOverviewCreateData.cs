/*
 * Carries the inputs for creating an overview: a list of codes, flags, optional password options
 * and an optional page limit. Only SkipBlankValues gets a default, true, set by the constructor
 * and again by Initialize; the other flags start false, PageLimit and EncryptionOptions null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MOverviewCreateData : IMessage
	{
		public MOverviewCreateData()
		{
			InitializeSpecificFields();
		}
		public MOverviewCreateData(MOverviewCreateData toCopy)
		{
            // The copy gets a new list with the same entries, so adding or removing on either list
            // leaves the other alone; the entries are not cloned.
            Codes = new List<MCode>(toCopy.Codes);
            SkipBlankValues = toCopy.SkipBlankValues;
            GenerateOverview = toCopy.GenerateOverview;
            GenerateContent = toCopy.GenerateContent;
            GenerateChildren = toCopy.GenerateChildren;
            // Copies through the runtime type's constructor that takes the source object, so a
            // subclass of the options stays that subclass.
            EncryptionOptions = toCopy.EncryptionOptions != null ? (MPDFPasswordProtectionOptions)Activator.CreateInstance(toCopy.EncryptionOptions.GetType(), toCopy.EncryptionOptions) : null;
            PageLimit = toCopy.PageLimit;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
             SkipBlankValues = true;
		}

		[JsonProperty(PropertyName = "codes")]
		public IList<MCode> Codes = new List<MCode>();

		[JsonProperty(PropertyName = "skipBlankValues")]
		public bool SkipBlankValues;

		[JsonProperty(PropertyName = "generateOverview")]
		public bool GenerateOverview;

		[JsonProperty(PropertyName = "generateContent")]
		public bool GenerateContent;

		[JsonProperty(PropertyName = "generateChildren")]
		public bool GenerateChildren;

		[JsonProperty(PropertyName = "encryptionOptions")]
		public MPDFPasswordProtectionOptions EncryptionOptions;

		[JsonProperty(PropertyName = "pageLimit")]
		public int? PageLimit;
	}
}
