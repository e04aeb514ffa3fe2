/*
 * Adds a code to the rendition settings data; default construction and Initialize run the base
 * defaulting of Mode first, and copying lets the base copy all its fields before cloning Code
 * through its runtime type.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MRenditionSettingsCreateData : MRenditionSettingsData
	{
		public MRenditionSettingsCreateData()
		{
			InitializeSpecificFields();
		}
		public MRenditionSettingsCreateData(MRenditionSettingsCreateData toCopy) : base(toCopy)
		{
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "code")]
		public MCode Code;
	}
}
