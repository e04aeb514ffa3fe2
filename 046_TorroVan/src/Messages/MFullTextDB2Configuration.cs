namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Settings for the "db2" engine. The two table space names are copied as given and have no
	/// default.
	/// </summary>
	[Serializable]
	public class MFullTextDB2Configuration : MFullTextConfiguration
	{
		[JsonProperty(PropertyName = "tableTableSpace")]
		public string TableTableSpace;
		[JsonProperty(PropertyName = "indexTableSpace")]
		public string IndexTableSpace;

		public MFullTextDB2Configuration()
		{
			InitializeSpecificFields();
		}

		public MFullTextDB2Configuration(MFullTextDB2Configuration toCopy) : base(toCopy)
		{
			TableTableSpace = toCopy.TableTableSpace;
			IndexTableSpace = toCopy.IndexTableSpace;
		}

		/// <summary>
		/// The base reset runs first, then this class's own, which currently sets nothing.
		/// </summary>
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
