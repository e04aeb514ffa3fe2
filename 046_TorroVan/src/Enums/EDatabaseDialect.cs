using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Database dialect.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDatabaseDialect
	{
	
		/// <summary>
		/// SQL Server.
		/// </summary>
		[EnumMember(Value = "mssql")]
		Mssql,
	
		/// <summary>
		/// SQL Server (full Unicode).
		/// </summary>
		[EnumMember(Value = "mssqlvchar")]
		MssqlVchar,

		/// <summary>
		/// IBM DB2.
		/// </summary>
		[EnumMember(Value = "db2")]
		Db2,
	
		/// <summary>
		/// PostgreSQL.
		/// </summary>
		[EnumMember(Value = "postgresql")]
		Postgresql,

		/// <summary>
		/// Oracle.
		/// </summary>
		[EnumMember(Value = "oracle")]
		Oracle,
	
		/// <summary>
		/// Oracle (full Unicode).
		/// </summary>
		[EnumMember(Value = "oraclevchar")]
		OracleVchar

	}
}
