namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Settings for the Oracle Text engine. The remote variant derives from it and inherits these
	/// defaults.
	/// </summary>
	[Serializable]
	public class MFullTextOracleTextConfiguration : MFullTextConfiguration
	{
		[JsonProperty(PropertyName = "useSimplifiedSyntax")]
		public bool UseSimplifiedSyntax;
		[JsonProperty(PropertyName = "useKnowledgeBase")]
		public bool UseKnowledgeBase;
		[JsonProperty(PropertyName = "tableTableSpace")]
		public string TableTableSpace;
		[JsonProperty(PropertyName = "indexTableSpace")]
		public string IndexTableSpace;
		[JsonProperty(PropertyName = "synchronizeMemory")]
		public string SynchronizeMemory;

		public MFullTextOracleTextConfiguration()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The copy takes every field from the source, including the flags and the memory size
		/// string.
		/// </summary>
		public MFullTextOracleTextConfiguration(MFullTextOracleTextConfiguration toCopy) : base(toCopy)
		{
			UseSimplifiedSyntax = toCopy.UseSimplifiedSyntax;
			UseKnowledgeBase = toCopy.UseKnowledgeBase;
			TableTableSpace = toCopy.TableTableSpace;
			IndexTableSpace = toCopy.IndexTableSpace;
			SynchronizeMemory = toCopy.SynchronizeMemory;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// SynchronizeMemory is a size string, not a number, and defaults to "2M". Both flags
		/// default to off.
		/// </summary>
		private void InitializeSpecificFields()
		{
			UseSimplifiedSyntax = false;
			UseKnowledgeBase = false;
			SynchronizeMemory = "2M";
		}
	}
}
