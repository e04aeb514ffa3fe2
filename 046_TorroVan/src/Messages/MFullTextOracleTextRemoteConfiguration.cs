namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Oracle Text settings with a file URL added. A default construction runs the base defaults
	/// first, so SynchronizeMemory starts at "2M".
	/// </summary>
	[Serializable]
	public class MFullTextOracleTextRemoteConfiguration : MFullTextOracleTextConfiguration
	{
		[JsonProperty(PropertyName = "fileURL")]
		public string FileURL;

		public MFullTextOracleTextRemoteConfiguration()
		{
			InitializeSpecificFields();
		}

		public MFullTextOracleTextRemoteConfiguration(MFullTextOracleTextRemoteConfiguration toCopy) : base(toCopy)
		{
			FileURL = toCopy.FileURL;
		}

		/// <summary>
		/// The Oracle Text defaults are restored by the base call before this class's own step.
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
