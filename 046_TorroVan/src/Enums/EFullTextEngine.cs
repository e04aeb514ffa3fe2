using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Database full text engine.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EFullTextEngine
	{

		/// <summary>
		/// None.
		/// </summary>
		[EnumMember(Value = "none")]
		EngineNone,

		/// <summary>
		/// IBM DB2.
		/// </summary>
		[EnumMember(Value = "db2")]
		EngineDb2,

		/// <summary>
		/// Lucene.
		/// </summary>
		[EnumMember(Value = "lucene")]
		EngineLucene,

		/// <summary>
		/// Solr.
		/// </summary>
		[EnumMember(Value = "solr")]
		EngineSolr,

		/// <summary>
		/// Microsoft SQL Server.
		/// </summary>
		[EnumMember(Value = "msindex")]
		EngineMsindex,

		/// <summary>
		/// Oracle Text.
		/// </summary>
		[EnumMember(Value = "oracletext")]
		EngineOracletext,

		/// <summary>
		/// Oracle Text alternative.
		/// </summary>
		[EnumMember(Value = "oracletextalt")]
		EngineOracletextalt,

		/// <summary>
		/// PostgreSQL Full-Text-Support.
		/// </summary>
		[EnumMember(Value = "postgres")]
		EnginePostgres

	}
}
