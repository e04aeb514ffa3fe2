namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Abstract base for engine settings. JSON carries an "sdstype" discriminator that JsonSubtypes
	/// uses to pick the concrete subclass when reading.
	/// </summary>
	[Serializable]
	[JsonConverter(typeof(JsonSubtypes), "sdstype")]
	public abstract class MFullTextConfiguration : IMessage
	{
		[JsonProperty(PropertyName = "engine")]
		public string Engine;
		[JsonProperty(PropertyName = "displayFields")]
		public IList<MCode> DisplayFields = new List<MCode>();

		public MFullTextConfiguration()
		{
			InitializeSpecificFields();
		}

		public MFullTextConfiguration(MFullTextConfiguration toCopy)
		{
			Engine = toCopy.Engine;
			// A new list, so adding or removing codes on the copy leaves the source's list
			// unchanged.
			DisplayFields = new List<MCode>(toCopy.DisplayFields);
		}

		/// <summary>
		/// The value is the runtime class name, so renaming a subclass changes the JSON it writes
		/// and reads.
		/// </summary>
		[JsonProperty(PropertyName = "sdstype")]
		public string SdsType
		{
			get { return GetType().Name; }
		}

		/// <summary>
		/// Resets this level's defaults. Subclasses override it, call the base first, then reset
		/// their own fields.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		public static readonly string ENGINE_ENGINE_NONE = "none";
		public static readonly string ENGINE_ENGINE_DB2 = "db2";
		public static readonly string ENGINE_ENGINE_LUCENE = "lucene";
		public static readonly string ENGINE_ENGINE_SOLR = "solr";
		public static readonly string ENGINE_ENGINE_MSINDEX = "msindex";
		public static readonly string ENGINE_ENGINE_ORACLETEXT = "oracletext";
		public static readonly string ENGINE_ENGINE_ORACLETEXTALT = "oracletextalt";
		public static readonly string ENGINE_ENGINE_POSTGRES = "postgres";
		/// <summary>
		/// Known engine names, in declaration order.
		/// </summary>
		public static readonly string[] ALL_ENGINE = {ENGINE_ENGINE_NONE,ENGINE_ENGINE_DB2,ENGINE_ENGINE_LUCENE,ENGINE_ENGINE_SOLR,ENGINE_ENGINE_MSINDEX,ENGINE_ENGINE_ORACLETEXT,ENGINE_ENGINE_ORACLETEXTALT,ENGINE_ENGINE_POSTGRES};
	}
}
