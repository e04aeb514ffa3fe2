using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SQLStatement message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSQLStatement: IMessage
	{
		// Microsoft SQL database
		public static readonly string DIALECT_MSSQL = "mssql";
		// Microsoft SQL database with varchar length translation
		public static readonly string DIALECT_MSSQL_VCHAR = "mssqlvchar";
		// DB2 database
		public static readonly string DIALECT_DB2 = "db2";
		// PostgreSQL database
		public static readonly string DIALECT_POSTGRESQL = "postgresql";
		// Oracle SQL database
		public static readonly string DIALECT_ORACLE = "oracle";
		// Oracle SQL database with varchar length translation
		public static readonly string DIALECT_ORACLE_VCHAR = "oraclevchar";
		/// <summary>
		/// All valid values for attribute Dialect
		/// </summary>
		public static readonly string[] ALL_DIALECT = { DIALECT_MSSQL,DIALECT_MSSQL_VCHAR,DIALECT_DB2,DIALECT_POSTGRESQL,DIALECT_ORACLE,DIALECT_ORACLE_VCHAR };

		/// <summary>
		/// Expected to be one of ALL_DIALECT. The "vchar" variants are separate codes for MSSQL and
		/// Oracle with varchar length translation.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "dialect")]
		public string Dialect;

		/// <summary>
		/// Raw SQL text, stored and copied as is; nothing here checks it against the dialect.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "command")]
		public string Command;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSQLStatement(MSQLStatement toCopy)
		{
			// Both fields are immutable strings, so the copy is independent.
			Dialect = toCopy.Dialect;
			Command = toCopy.Command;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSQLStatement()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// No default dialect is set, so it starts null.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
	}
}
