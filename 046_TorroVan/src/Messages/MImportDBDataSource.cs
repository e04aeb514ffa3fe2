using System;
using System.Linq;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains extended definition of database import data source
	/// </summary>
	[Serializable]
	public class MImportDBDataSource : MImportDataSource
	{

		/// <summary>
		/// DB dialect/subtype
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="dialect")]
		public string	/* string can be used for enum also */ Dialect;

		/// <summary>
		/// java database driver class
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="driver")]
		public string	Driver;

		/// <summary>
		/// database connection url
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="url")]
		public string	Url;

		/// <summary>
		/// database user
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="user")]
		public string	User;

		/// <summary>
		/// database password
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="password")]
		public string	Password;

		/// <summary>
		/// query to read from database
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="readQuery")]
		public string	ReadQuery;

		/// <summary>
		/// query to update database in case of documents import ok
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="updateOKQuery")]
		public string	UpdateOKQuery;

		/// <summary>
		/// query to update database in case of import document Error
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="updateKOQuery")]
		public string	UpdateKOQuery;
		public static readonly string DIALECT_MSSQL = "mssql";

		public static readonly string DIALECT_MSSQL_VCHAR = "mssqlvchar";

		public static readonly string DIALECT_DB2 = "db2";

		public static readonly string DIALECT_POSTGRESQL = "postgresql";

		public static readonly string DIALECT_ORACLE = "oracle";

		public static readonly string DIALECT_ORACLE_VCHAR = "oraclevchar";

		/// <summary>
		/// Lists every accepted dialect value; a new DIALECT_ constant must be added here too or
		/// code checking against this array will not see it.
		/// </summary>
		public static readonly string[] ALL_DIALECT = {DIALECT_MSSQL, DIALECT_MSSQL_VCHAR, DIALECT_DB2, DIALECT_POSTGRESQL, DIALECT_ORACLE, DIALECT_ORACLE_VCHAR};

		/// <summary>
		/// batch size used for storing a batch
		/// 	
		/// 
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="batchSize")]
		public int? BatchSize;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportDBDataSource() :
				base()
		{
			// The base constructor runs first, so this default of 20 for BatchSize is applied
			// after any base defaults.
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportDBDataSource Copy Constructor, make a copy of another MImportDBDataSource object
		/// </summary>
		public MImportDBDataSource(MImportDBDataSource toCopy ):
				base(toCopy)
		{
			Dialect = toCopy.Dialect;
			Driver = toCopy.Driver;
			Url = toCopy.Url;
			User = toCopy.User;
			Password = toCopy.Password;
			ReadQuery = toCopy.ReadQuery;
			UpdateOKQuery = toCopy.UpdateOKQuery;
			UpdateKOQuery = toCopy.UpdateKOQuery;
			BatchSize = toCopy.BatchSize;
		}

		/// <summary>
		/// Resets inherited fields first, then puts BatchSize back to 20; the connection and query
		/// fields keep their current values.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			BatchSize = 20;
			return;
		}

	}
}
