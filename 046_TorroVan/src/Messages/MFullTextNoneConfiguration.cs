namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Settings for the "none" engine. It adds nothing to the base fields.
	/// </summary>
	[Serializable]
	public class MFullTextNoneConfiguration : MFullTextConfiguration
	{
		public MFullTextNoneConfiguration()
		{
			InitializeSpecificFields();
		}

		public MFullTextNoneConfiguration(MFullTextNoneConfiguration toCopy) : base(toCopy)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
