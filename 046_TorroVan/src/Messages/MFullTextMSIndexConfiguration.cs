namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Settings for the "msindex" engine. The table space names have no default.
	/// </summary>
	[Serializable]
	public class MFullTextMSIndexConfiguration : MFullTextConfiguration
	{
		[JsonProperty(PropertyName = "tableTableSpace")]
		public string TableTableSpace;
		[JsonProperty(PropertyName = "indexTableSpace")]
		public string IndexTableSpace;

		public MFullTextMSIndexConfiguration()
		{
			InitializeSpecificFields();
		}

		public MFullTextMSIndexConfiguration(MFullTextMSIndexConfiguration toCopy) : base(toCopy)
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
