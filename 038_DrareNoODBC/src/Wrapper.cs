/*
 * Connects the base wrapper to ODBC data sources and writes incoming objects to folders, files or
 * database tables. Initialisation lists the system DSNs into _databases, and DoConnection opens
 * _cnn only for a DSN whose Id matches the selected database. Tables and columns become object
 * types and index fields, read through GetSchema, which can fall back to GetCatalog on a separate
 * native connection. AddObject passes each rule of a rule set to one handler, in order, and
 * ruleSet.Context.CurrentNode carries the current folder from one rule to the next. The Bob50
 * handlers run a fixed series of statements while a lock file exists, and they delete inserted
 * rows when a later step fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DrareNo.Base;

namespace DrareNo.ODBC
{
	using ODBC = System.Data.Odbc;

	/// <summary>
	/// Holds the connection settings, the DSN list and the open connection, which every handler in
	/// this class uses.
	/// </summary>
	class Wrapper : Base.Wrapper
	{
		/// <summary>
		/// Holds one mutable path string and has no logic of its own.
		/// </summary>
		public class Context
		{
			public string CurrentNode;
		}

		/// <summary>
		/// Native entry points of the ODBC driver manager. Every call returns a short ODBC return
		/// code. SetDatabases calls SQLAllocEnv and SQLDataSources directly, and GetCatalog uses
		/// the private functions.
		/// </summary>
		public static class OdbcWrapper
		{
			/// <summary>
			/// Direction selects the first entry or the next one. ServerName receives the data
			/// source name, and Driver receives its description.
			/// </summary>
			[DllImport("odbc32.dll")]
			public static extern short SQLDataSources(IntPtr EnvHandle, ushort Direction, StringBuilder ServerName, short ServerNameBufferLenIn, ref short ServerNameBufferLenOut, StringBuilder Driver, short DriverBufferLenIn, ref short DriverBufferLenOut);

			/// <summary>
			/// Allocates an environment handle in the ODBC 2 style and returns -1 on error.
			/// </summary>
			[DllImport("odbc32.dll")]
			public static extern short SQLAllocEnv(ref IntPtr EnvHandle);

			[DllImport("odbc32.dll")]
			static extern short SQLAllocHandle(short HandleType, IntPtr InputHandle, out IntPtr OutputHandle);

			[DllImport("odbc32.dll")]
			static extern short SQLSetEnvAttr(IntPtr EnvHandle, int Attribute, IntPtr Value, int StringLength);

			[DllImport("odbc32.dll")]
			static extern short SQLDriverConnect(IntPtr ConnectionHandle, IntPtr WindowHandle, string InConnectionString, short StringLength1, StringBuilder OutConnectionString, short BufferLength, out short StringLength2, ushort DriverCompletion);

			[DllImport("odbc32.dll")]
			static extern short SQLTables(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string TableType, short NameLength4);

			[DllImport("odbc32.dll")]
			static extern short SQLColumns(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string ColumnName, short NameLength4);

			[DllImport("odbc32.dll")]
			static extern short SQLNumResultCols(IntPtr StatementHandle, out short ColumnCount);

			[DllImport("odbc32.dll")]
			static extern short SQLDescribeCol(IntPtr StatementHandle, ushort ColumnNumber, StringBuilder ColumnName, short BufferLength, out short NameLength, out short DataType, out IntPtr ColumnSize, out short DecimalDigits, out short Nullable);

			[DllImport("odbc32.dll")]
			static extern short SQLFetch(IntPtr StatementHandle);

			[DllImport("odbc32.dll")]
			static extern short SQLGetData(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, StringBuilder TargetValue, IntPtr BufferLength, out IntPtr StrLen_or_Ind);

			[DllImport("odbc32.dll")]
			static extern short SQLDisconnect(IntPtr ConnectionHandle);

			[DllImport("odbc32.dll")]
			static extern short SQLFreeHandle(short HandleType, IntPtr Handle);

			/// <summary>
			/// The result of the catalog function SQLTables (tables only) or SQLColumns (the
			/// columns of one table) on a connection of its own, with the column names the driver
			/// gives, as OdbcConnection.GetSchema returns them.
			/// </summary>
			public static System.Data.DataTable GetCatalog(string connectionString, bool tables, string table)
			{
				// SQL_NTS tells the driver that a string is null-terminated, so it measures the
				// length itself. SQL_C_CHAR asks for each value as character data.
				const short SQL_HANDLE_ENV = 1, SQL_HANDLE_DBC = 2, SQL_HANDLE_STMT = 3, SQL_NTS = -3, SQL_C_CHAR = 1;
				// The ODBC version must be set on the environment before a connection handle is
				// allocated from it. The value 3 is passed below.
				const int SQL_ATTR_ODBC_VERSION = 200;
				// Each handle starts as zero, so the finally block frees only the handles that
				// were allocated.
				IntPtr env = IntPtr.Zero, dbc = IntPtr.Zero, stmt = IntPtr.Zero;
				// SQLDisconnect applies only to a handle that actually connected, so this flag
				// guards it in the finally block.
				var connected = false;
				// Accepts 0 (SQL_SUCCESS) and 1 (SQL_SUCCESS_WITH_INFO). Any other code, for
				// example -1 for SQL_ERROR, becomes an ICException that names the call and the
				// code.
				Action<short, string> check = (ret, call) =>
				{
					if (ret != 0 && ret != 1) throw new ICException(ErrorCode.OperationFail, "Catalog failed", call + " returned " + ret);
				};
				try
				{
					check(SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env), "SQLAllocHandle");
					check(SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, (IntPtr)3, 0), "SQLSetEnvAttr");
					check(SQLAllocHandle(SQL_HANDLE_DBC, env, out dbc), "SQLAllocHandle");
					// The null window handle and DriverCompletion 0 (SQL_DRIVER_NOPROMPT) mean the
					// driver cannot prompt. The connection string must therefore be complete.
					check(SQLDriverConnect(dbc, IntPtr.Zero, connectionString, SQL_NTS, null, 0, out _, 0), "SQLDriverConnect");
					connected = true;
					check(SQLAllocHandle(SQL_HANDLE_STMT, dbc, out stmt), "SQLAllocHandle");
					// Null catalog and schema names with length 0 place no restriction on them.
					// For tables, only the type "TABLE" is requested. For columns, only the table
					// name is given.
					check(tables
						? SQLTables(stmt, null, 0, null, 0, null, 0, "TABLE", SQL_NTS)
						: SQLColumns(stmt, null, 0, null, 0, table, SQL_NTS, null, 0), tables ? "SQLTables" : "SQLColumns");

					var result = new System.Data.DataTable();
					// One 1024-character buffer is reused for every column name and every value.
					// Longer text is truncated by the driver.
					var text = new StringBuilder(1024);
					check(SQLNumResultCols(stmt, out var count), "SQLNumResultCols");
					// ODBC numbers result columns from 1, because column 0 is reserved for
					// bookmarks.
					for (ushort i = 1; i <= count; i++)
					{
						check(SQLDescribeCol(stmt, i, text, (short)text.Capacity, out _, out _, out _, out _, out _), "SQLDescribeCol");
						// Columns.Add(string) creates string-typed columns, so every value in the
						// result is text or DBNull.
						result.Columns.Add(text.ToString());
					}
					// The loop ends at the first code other than 0, which includes 100
					// (SQL_NO_DATA) after the last row.
					while (SQLFetch(stmt) == 0)
					{
						var row = result.NewRow();
						for (ushort i = 1; i <= count; i++)
						{
							check(SQLGetData(stmt, i, SQL_C_CHAR, text, (IntPtr)text.Capacity, out var length), "SQLGetData");
							// A negative indicator, such as -1 (SQL_NULL_DATA), becomes DBNull.
							// DataRow indexes start at 0, hence i - 1.
							row[i - 1] = length.ToInt64() < 0 ? DBNull.Value : text.ToString();
						}
						result.Rows.Add(row);
					}
					return result;
				}
				finally
				{
					// Handles are released in reverse order of allocation: statement, disconnect,
					// connection, environment. Return codes are ignored here so that any exception
					// from the try block is the one that propagates.
					if (stmt != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_STMT, stmt);
					if (connected) SQLDisconnect(dbc);
					if (dbc != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_DBC, dbc);
					if (env != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_ENV, env);
				}
			}
		}

		/// <summary>
		/// Set through SetParameter. AddObject also uses this value as the starting folder of each
		/// object.
		/// </summary>
		private string _server;
		private string _username;
		private string _password;
		private string _database;

		/// <summary>
		/// Filled by SetDatabases. Each entry's Id, such as "Dsn=Accounts", is both the key that
		/// _database must match and the start of the connection string.
		/// </summary>
		private List<Database> _databases = new List<Database>();

		/// <summary>
		/// Opened in DoConnection and shared by every SQL handler below.
		/// </summary>
		private ODBC.OdbcConnection _cnn;
		/// <summary>
		/// Kept so that GetCatalog can open its own native connection with the same string.
		/// </summary>
		private string _cnStr;

		/// <summary>
		/// Default folder prefix for the .ADT table paths; a BOB50_PATH rule field overrides it. It
		/// is concatenated directly with the file name, so it must end with a separator.
		/// </summary>
		private string Bob50 = @"C:\b50adsdemo\data\IF\";
		/// <summary>
		/// The Bob50 handlers wait while this file exists, create it before their statements and
		/// delete it afterwards.
		/// </summary>
		private string _lockBob = @"c:\bob50.lck";

		#region Base.Wrapper

		public Wrapper(ConfigBase config)
			: base(config)
		{
		}

		/// <summary>
		/// Labels are matched without regard to case, and the base class gets the first chance to
		/// handle them. Changing the server, username or password logs out. Changing the database
		/// calls DoReset, which also empties the DSN list. The comparisons ignore case, so a change
		/// of case alone triggers neither, and a null value always does. Unknown labels return
		/// false.
		/// </summary>
		public override bool SetParameter(string label, string value)
		{
			Logger.TraceVerbose("ODBC.Wrapper.SetParameter:: \"" + label + "\"");

			if (base.SetParameter(label, value))
			{
				return true;
			}

			if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
			{
				if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase))
				{
					DoLogout();
				}

				_server = value;

				return true;
			}

			if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
			{
				if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase))
				{
					DoLogout();
				}

				_username = value;
				return true;
			}

			if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
			{
				if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase))
				{
					DoLogout();
				}

				_password = value;

				return true;
			}

			if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
			{
				if (value == null || !value.Equals(_database, StringComparison.InvariantCultureIgnoreCase))
				{
					DoReset();
				}

				_database = value;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Answers only labels of the form "overwrite.&lt;type&gt;". For example,
		/// "Overwrite.FS:File" is lowercased, Substring(10) strips "overwrite.", and the result
		/// "fs:file" returns "0;1;2;6". Any other label returns an empty string.
		/// </summary>
		public override string GetParameter(string label)
		{
			Logger.TraceVerbose("ODBC.Wrapper.GetParameter:: \"" + label + "\"");

			var result = "";

			if (string.IsNullOrEmpty(label))
			{
				return result;
			}

			label = label.ToLower();

			if (label.StartsWith("overwrite."))
			{
				var objectType = label.Substring(10);

				if (string.IsNullOrEmpty(objectType))
				{
					return result;
				}

				if (objectType.ToLower().Equals("fs:folder"))
				{
					return new StringBuilder()
						.Append("0").Append(";")
						.Append("1").Append(";")
						.Append("2")
						.ToString();
				}

				if (objectType.ToLower().Equals("fs:file"))
				{
					return new StringBuilder()
						.Append("0").Append(";")
						.Append("1").Append(";")
						.Append("2").Append(";")
						.Append("6")
						.ToString();
				}
			}

			return result;
		}

		protected sealed override bool DoInitialization()
		{
			// Initialisation consists only of listing the DSNs, so DoConnection can look up
			// _database afterwards.
			return SetDatabases();
		}

		/// <summary>
		/// Only system DSNs are listed: SQL_FETCH_FIRST_SYSTEM starts that enumeration and
		/// SQL_FETCH_NEXT continues it. The loop stops at the first nonzero code, including
		/// SQL_NO_DATA after the last DSN. Entries are appended to the current list.
		/// </summary>
		private bool SetDatabases()
		{
			IntPtr henv = IntPtr.Zero;

			const int bufSize = 1024;
			const ushort SQL_FETCH_NEXT = 1;
			const ushort SQL_FETCH_FIRST_SYSTEM = 32;

			// Only -1 (SQL_ERROR) counts as a failed allocation. Any other code goes on to the
			// enumeration.
			if (OdbcWrapper.SQLAllocEnv(ref henv) != -1)
			{
				StringBuilder dsn = new StringBuilder(bufSize);
				StringBuilder desc = new StringBuilder(bufSize);
				short dsnLength = 0;
				short descLength = 0;

				var ret = OdbcWrapper.SQLDataSources(henv, SQL_FETCH_FIRST_SYSTEM, dsn, (short)dsn.Capacity, ref dsnLength, desc, (short)desc.Capacity, ref descLength);
				while (ret == 0)
				{
					var db = new Database
					{
						Id = $"Dsn={dsn}",
						Name = dsn.ToString()
					};

					_databases.Add(db);

					ret = OdbcWrapper.SQLDataSources(henv, SQL_FETCH_NEXT, dsn, (short)dsn.Capacity, ref dsnLength, desc, (short)desc.Capacity, ref descLength);
				}

				return true;
			}
			
			throw new ICException(ErrorCode.InternalError, "Internal error", "SQLAllocEnv fail");
		}

		/// <summary>
		/// The selected database must equal a listed Id exactly, with case counted. For example,
		/// "Dsn=Accounts" with username "u" and password "p" gives "Dsn=Accounts;Uid=u;Pwd=p". An
		/// empty selection or an unknown one throws. Open throws on failure instead of returning
		/// false.
		/// </summary>
		protected sealed override bool DoConnection()
		{
			if (!string.IsNullOrEmpty(_database))
			{
				var database = _databases.Find(d => d.Id.Equals(_database));

				if (database == null)
				{
					throw new ICException(ErrorCode.OperationFail, "Invalid database", "Invalid database " + _database);
				}

				var cnStr = database.Id;

				if (!string.IsNullOrEmpty(_username))
				{
					cnStr += ";Uid=" + _username;
				}

				if (!string.IsNullOrEmpty(_password))
				{
					cnStr += ";Pwd=" + _password;
				}

				_cnn = new ODBC.OdbcConnection(cnStr);
				_cnStr = cnStr;

				Config.Debug("Opening connection to: " + database.Id);

				_cnn.Open();
				
				return true;
			}
			
			throw new ICException(ErrorCode.OperationFail, "Invalid database");
		}

		protected override void DoReset()
		{
			// A new list replaces the old one, so a list returned earlier by GetDatabases keeps
			// its old entries.
			_databases = new List<Database>();
			// The list is filled again by the next initialisation.
			DoLogout();

			base.DoReset();
		}

		protected override void DoCloseConnection()
		{
			if (_cnn != null)
			{
				// The connection object is kept after closing. The next DoConnection replaces it.
				_cnn.Close();
			}

			base.DoCloseConnection();
		}

		public override List<Database> GetDatabases()
		{
			Logger.TraceVerbose("ODBC.Wrapper.GetDatabases::");

			// Returns the live list rather than a copy once initialised.
			return IsInitialized() ? _databases : new List<Database>();
		}

		/// <summary>
		/// The id argument is not used. Two fixed file-system types come first, then one type per
		/// table, whose name serves as Id, Name and Model. If Connect fails, the list is empty and
		/// does not contain the fixed types either.
		/// </summary>
		public override List<ObjectType> GetObjectTypes(string id)
		{
			Logger.TraceVerbose("ODBC.Wrapper.GetObjectTypes::\"" + id + "\"");

			if (!Connect())
			{
				return new List<ObjectType>();
			}

			var types = new List<ObjectType>()
			{
				new ObjectType()
				{
					Id = "fs:folder",
					Name = "folder"
				},
				new ObjectType()
				{
					Id = "fs:file",
					Name = "file"
				}
			};

			// Get tables
			var schema = GetSchema(ODBC.OdbcMetaDataCollectionNames.Tables, null);
			foreach (System.Data.DataRow row in schema.Rows)
			{
				foreach (System.Data.DataColumn column in schema.Columns)
				{
					// The column is found by its exact name, so a driver that names it differently
					// adds no table types.
					if (column.ColumnName.Equals("TABLE_NAME"))
					{
						types.Add(new ObjectType
						{
							Id = row[column].ToString(),
							Name = row[column].ToString(),
							Model = row[column].ToString()
						});
					}
				}
			}

			return types;
		}

		/// <summary>
		/// id is the table name. Every schema row adds a field, even when it lacks a COLUMN_NAME
		/// value, in which case Id and Name stay null. Type holds the driver's type name for the
		/// column.
		/// </summary>
		public override List<IndexField> GetIndexFields(string id)
		{
			Logger.TraceVerbose("ODBC.Wrapper.GetIndexFields::\"" + id + "\"");

			var fields = new List<IndexField>();

			if (!Connect())
			{
				return fields;
			}

			// Get Columns
			var schema = GetSchema(ODBC.OdbcMetaDataCollectionNames.Columns, new string[] { null, null, id });

			foreach (System.Data.DataRow row in schema.Rows)
			{
				var field = new IndexField();

				foreach (System.Data.DataColumn column in schema.Columns)
				{
					if (column.ColumnName.Equals("COLUMN_NAME"))
					{
						field.Id = row[column].ToString();
						field.Name = row[column].ToString();
					}

					if (column.ColumnName.Equals("TYPE_NAME"))
					{
						field.Type = row[column].ToString();
					}
				}
				fields.Add(field);
			}
			
			return fields;
		}

		/// <summary>
		/// Rules run in order, and the first handler that fails throws. Changes made by earlier
		/// rules remain. Checks run in a fixed order: the two ObjectType values for file-system
		/// work, then the select and script classes, then Bob50, and anything else inserts a row.
		/// Since ObjectType cannot be both "bob50" and "bob50:update", UpdateBob50 is reached only
		/// through the ObjectClass test.
		/// </summary>
		public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
		{
			Logger.TraceVerbose("ODBC.Wrapper.AddObject::");

			// The files are materialised once, so each rule can enumerate them again without
			// re-running a lazy sequence.
			var parsedFiles = files as IList<string> ?? files.ToList();

			var ruleSet = ruleSetBase as Config.RuleSet;

			if (ruleSet == null)
			{
				throw new ICException(ErrorCode.InternalError, "Internal error", "Provided ruleset is incompatible");
			}

			// Initialize context node: each object starts from the connection's folder
			ruleSet.Context.CurrentNode = _server;

			foreach (var ruleBase in ruleSet.Rules)
			{
				// Throws InvalidCastException if a rule is not a Config.Rule.
				var rule = (Config.Rule)ruleBase;

				if (!string.IsNullOrEmpty(rule.Path))
				{
					// This stores the raw, unevaluated Path. CreateFolder and CreateObject
					// evaluate rule.Path themselves when it is set.
					ruleSet.Context.CurrentNode = rule.Path;
				}

				if (rule.ObjectType.Equals("fs:folder"))
				{
					if (!CreateFolder(ruleSet, rule, evaluator, fields))
					{
						throw new ICException(ErrorCode.InternalError, "Internal error", "Create folder failed");
					}

					continue;
				}

				if (rule.ObjectType.Equals("fs:file"))
				{
					if (!CreateObject(ruleSet, rule, evaluator, fields, parsedFiles))
					{
						throw new ICException(ErrorCode.InternalError, "Internal error", "Create file failed");
					}

					continue;
				}

				if (rule.ObjectClass.Equals("select") || rule.ObjectClass.Equals("odbc:select"))
				{
					if (!SelectRow(rule, evaluator, fields))
					{
						throw new ICException(ErrorCode.InternalError, "Internal error", "Select row failed");
					}

					continue;
				}

				if (rule.ObjectClass.Equals("script") || rule.ObjectClass.Equals("odbc:script"))
				{
					if (!UpdateRow(rule, evaluator, fields, parsedFiles))
					{
						throw new ICException(ErrorCode.InternalError, "Internal error", "Update row failed");
					}

					continue;
				}

				if (rule.ObjectType.Equals("bob50") || rule.ObjectClass.Equals("sage:bob50"))
				{
					if (rule.ObjectType.Equals("bob50:update"))
					{
						if (!UpdateBob50(rule, evaluator, fields))
						{
							throw new ICException(ErrorCode.InternalError, "Internal error", "Update bob50 failed");
						}

						continue;
					}

					if (!InsertBob50(rule, evaluator, fields))
					{
						throw new ICException(ErrorCode.InternalError, "Internal error", "Insert bob50 failed");
					}

					continue;
				}

				Config.Debug("AddObject::insert row");

				if (!CreateRow(rule, evaluator, fields, parsedFiles))
				{
					throw new ICException(ErrorCode.InternalError, "Internal error", "Insertr row failed");
				}
			}

			return true;
		}

		#endregion

		#region Internals

		/// <summary>
		/// A schema collection of the open connection. Mono's System.Data lacks the metadata
		/// resource GetSchema reads and throws ArgumentNullException; there the tables and columns
		/// come from the driver's catalog functions instead.
		/// </summary>
		private System.Data.DataTable GetSchema(string collection, string[] restrictions)
		{
			// Whether restrictions is null decides the fallback: null requests tables, and
			// otherwise the table name at index 2 requests its columns. The collection name is not
			// consulted in that case.
			try
			{
				return restrictions == null ? _cnn.GetSchema(collection) : _cnn.GetSchema(collection, restrictions);
			}
			catch (ArgumentNullException)
			{
				return OdbcWrapper.GetCatalog(_cnStr, restrictions == null, restrictions?[2]);
			}
		}

		private bool CreateFolder(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
		{
			// An empty Name falls back to the expression "name", which is then evaluated like any
			// other.
			var name = rule.Name.Length > 0 ? rule.Name : "name";

			name = evaluator.Evaluate(name, fields);

			// The base folder is the evaluated rule.Path if one is set, otherwise the folder left
			// by earlier rules. For example, base "out" and an evaluated name "A" give "out\A" on
			// Windows.
			var currentNode = ruleSet.Context.CurrentNode;

			if (!string.IsNullOrEmpty(rule.Path))
			{
				currentNode = evaluator.Evaluate(rule.Path, fields);
			}

			currentNode = Path.Combine(currentNode, name);

			if (!Directory.Exists(currentNode))
			{
				// CreateDirectory also creates any missing parent folders.
				Directory.CreateDirectory(currentNode);
			}

			// Later file rules in the same object copy into this new folder.
			ruleSet.Context.CurrentNode = currentNode;

			return true;
		}

		/// <summary>
		/// For each file, the evaluator variables are set before the name is evaluated, so the name
		/// expression can refer to filename, filepath and extension. The file is copied into the
		/// folder and replaces any existing file. CurrentNode is not changed. With no files,
		/// nothing happens and the method returns true.
		/// </summary>
		private bool CreateObject(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
		{
			foreach (var file in files)
			{
				var name = rule.Name.Length > 0 ? rule.Name : "name";

				evaluator.Variables["filename"] = Path.GetFileName(file);
				evaluator.Variables["filepath"] = Path.GetFullPath(file);
				evaluator.Variables["extension"] = GetFileExtension(file);

				name = evaluator.Evaluate(name, fields);

				var currentNode = ruleSet.Context.CurrentNode;

				if (!string.IsNullOrEmpty(rule.Path))
				{
					currentNode = evaluator.Evaluate(rule.Path, fields);
				}

				File.Copy(file, Path.Combine(currentNode, name), true);
			}

			return true;
		}

		/// <summary>
		/// A rule with a Command runs it as given, with one parameter per rule field. Without one,
		/// class "raw" inserts every field under its label, and any other class inserts only fields
		/// whose Label matches a column of table ObjectType, in column order. A field whose value
		/// is "file" takes the first file's content, or null when there are no files. For example,
		/// raw fields A="x" and B="file" for table T give "INSERT INTO T (A,B) VALUES (?,?)".
		/// </summary>
		private bool CreateRow(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
		{
			var labels = "";
			var values = "";
			var parsedFiles = files as string[] ?? files.ToArray();
			var parameters = new List<object>();
			var sql = rule.Command;
			if (string.IsNullOrEmpty(sql))
			{
				if (rule.ObjectClass.Equals("raw"))
				{
					foreach (var field in rule.Fields)
					{
						if (!string.IsNullOrEmpty(labels))
						{
							labels += ",";
						}

						labels += field.Label;

						object val = null;
						if (field.Value != "file")
						{
							val = evaluator.Evaluate(field.Value, fields);
						}
						else
						{
							foreach (var file in parsedFiles)
							{
								val = Tools.ReadContentFromFile(file);
								break;
							}
						}
						parameters.Add(val);

						if (!string.IsNullOrEmpty(values))
						{
							values += ",";
						}

						values += "?";
					}
				}
				else
				{
					// GetIndexFields connects if needed and reads the table's columns again on
					// each call.
					var indexFields = GetIndexFields(rule.ObjectType);
					foreach (var indexField in indexFields)
					{
						foreach (var field in rule.Fields)
						{
							if (field.Label.Equals(indexField.Id))
							{
								if (!string.IsNullOrEmpty(labels))
								{
									labels += ",";
								}
								// Labels that contain a space are wrapped in double quotes. Other
								// labels are used as they are.
								labels = field.Label.Contains(" ") ? $"{labels}\"{field.Label}\"" : $"{labels}{field.Label}";

								object val = null;
								if (field.Value != "file")
								{
									val = evaluator.Evaluate(field.Value, fields);
								}
								else
								{
									foreach (var file in parsedFiles)
									{
										using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
										{
											using (var reader = new BinaryReader(fs))
											{
												// Reads the first file's entire content as a byte
												// array. The break stops after that file.
												val = reader.ReadBytes((int)fs.Length);
												break;
											}
										}
									}
								}
								parameters.Add(val);

								if (!string.IsNullOrEmpty(values))
								{
									values += ",";
								}

								values += "?";
							}
						}
					}
				}

				// The table name and labels are concatenated into the statement as they are. Only
				// the values go through parameters.
				sql = "INSERT INTO " + rule.ObjectType + " (" + labels + ") VALUES (" + values + ")";

				Config.Debug("createRow:sql: " + sql);
			}
			else
			{
				foreach (var field in rule.Fields)
				{
					object val = null;
					if (field.Value != "file")
					{
						val = evaluator.Evaluate(field.Value, fields);
					}
					else
					{
						foreach (var file in parsedFiles)
						{
							val = Tools.ReadContentFromFile(file);
							break;
						}
					}
					parameters.Add(val);
				}
			}

			var odbcCommand = new ODBC.OdbcCommand(sql)
			{
				Connection = _cnn
			};

			// ODBC placeholders are positional, so parameters must be added in the same order as
			// the "?" marks. The name "?" plays no part in binding.
			foreach (var parameter in parameters)
			{
				Config.Debug($"createRow:parameter: {parameter}");
				odbcCommand.Parameters.AddWithValue("?", parameter);
			}

			odbcCommand.ExecuteNonQuery();

			return true;
		}

		/// <summary>
		/// Without a Command, class select builds "SELECT * FROM T WHERE A=? AND B=?" from every
		/// field in order. Other classes use only fields that match table columns. With a Command,
		/// each field supplies one parameter in order. The result only tells whether any row
		/// matched.
		/// </summary>
		private bool SelectRow(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
		{
			var labels = "";
			var conditions = "";
			var parameters = new List<string>();

			var sql = rule.Command;
			if (string.IsNullOrEmpty(sql))
			{
				if (rule.ObjectClass.Equals("select") || rule.ObjectClass.Equals("odbc:select"))
				{
					foreach (var field in rule.Fields)
					{
						if (!string.IsNullOrEmpty(labels))
						{
							labels += ",";
						}

						labels += field.Label;

						var val = evaluator.Evaluate(field.Value, fields);
						parameters.Add(val);

						if (!string.IsNullOrEmpty(conditions))
						{
							conditions += " AND ";
						}

						conditions += field.Label + "=?";
					}
				}
				else
				{
					var indexFields = GetIndexFields(rule.ObjectType);
					foreach (var indexField in indexFields)
					{
						foreach (var field in rule.Fields)
						{
							if (field.Label.Equals(indexField.Id))
							{
								if (!string.IsNullOrEmpty(labels))
								{
									labels += ",";
								}

								labels += field.Label;

								var val = evaluator.Evaluate(field.Value, fields);
								parameters.Add(val);
								// val is reused as the placeholder text, so the condition contains
								// "?" rather than the value itself.
								val = "?";

								if (!string.IsNullOrEmpty(conditions))
								{
									conditions += " AND ";
								}

								conditions += field.Label + "=" + val;
							}
						}
					}
				}

				sql = "SELECT * FROM " + rule.ObjectType + " WHERE " + conditions;
			}
			else
			{
				foreach (var field in rule.Fields)
				{
					var val = evaluator.Evaluate(field.Value, fields);
					parameters.Add(val);
				}
			}

			var odbcCommand = new ODBC.OdbcCommand(sql)
			{
				Connection = _cnn
			};

			foreach (var parameter in parameters)
			{
				odbcCommand.Parameters.AddWithValue("?", parameter);
			}

			var reader = odbcCommand.ExecuteReader();

			if (!string.IsNullOrEmpty(rule.Variable))
			{
				// These entries go into the same dictionary that later rules of this object
				// evaluate against, so their expressions can test whether a row was found.
				fields[rule.Variable] = reader.HasRows ? "true" : "false";
				fields[rule.Variable + ".HasRows"] = reader.HasRows ? "true" : "false";
			}

			return true;
		}

		/// <summary>
		/// Runs only an explicit Command. Without one it returns false, and AddObject then throws.
		/// The evaluator variables describe the first file only. With no files, they keep whatever
		/// values they held before.
		/// </summary>
		private bool UpdateRow(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
		{
			var parameters = new List<string>();

			var sql = rule.Command;
			if (string.IsNullOrEmpty(sql))
			{
				return false;
			}

			foreach (var file in files)
			{
				evaluator.Variables["filename"] = Path.GetFileName(file);
				evaluator.Variables["filepath"] = Path.GetFullPath(file);
				evaluator.Variables["extension"] = GetFileExtension(file);
				break;
			}

			foreach (var field in rule.Fields)
			{
				var val = evaluator.Evaluate(field.Value, fields);
				parameters.Add(val);
			}

			var odbcCommand = new ODBC.OdbcCommand(sql)
			{
				Connection = _cnn
			};

			foreach (var parameter in parameters)
			{
				odbcCommand.Parameters.AddWithValue("?", parameter);
			}

			odbcCommand.ExecuteNonQuery();

			return true;
		}
		#endregion

		#region Insert/Update

		/// <summary>
		/// One compensating statement with its positional parameters. InsertBob50 collects these to
		/// delete rows it has already inserted.
		/// </summary>
		protected class Bob50Sql
		{
			public string Sql;
			public List<string> Parameters;
			
			public Bob50Sql()
			{
				Parameters = new List<string>();
			}
		}
		
		/// <summary>
		/// Returns the first field whose Label equals key exactly, with case counted, or null if
		/// there is none.
		/// </summary>
		private Field GetBob50Field(string key, Config.Rule rule)
		{
			foreach (var field in rule.Fields)
			{
				if (field.Label.Equals(key))
				{
					return field;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Keeps labels, values and parameters in step, so the nth "?" binds the nth evaluated
		/// value. For example, labels "TDBK" and values "?" become "TDBK,TFYEAR" and "?,?" after
		/// column TFYEAR is added.
		/// </summary>
		private void AddBob50Field(string column, Field field, Evaluator evaluator, Dictionary<string, string> fields, ref string labels, ref string values, ref List<string> parameters)
		{
			if (!string.IsNullOrEmpty(labels))
			{
				labels += ",";
			}

			labels += column;

			if (!string.IsNullOrEmpty(values))
			{
				values += ",";
			}

			values += "?";

			parameters.Add(evaluator.Evaluate(field.Value, fields));
		}

		private void AddBob50Field(string column, Field field, Evaluator evaluator, Dictionary<string, string> fields, ref string labels, ref string values, ref List<string> parameters, string format)
		{
			if (!string.IsNullOrEmpty(labels))
			{
				labels += ",";
			}

			labels += column;

			if (!string.IsNullOrEmpty(values))
			{
				values += ",";
			}

			values += "?";

			// The evaluated text passes through string.Format. With "-{0}", the value "12.50" is
			// stored as "-12.50".
			parameters.Add(string.Format(format, evaluator.Evaluate(field.Value, fields)));
		}
		
		/// <summary>
		/// Runs the deletes in list order. The first failure throws an ICException naming that
		/// statement, and the remaining items do not run.
		/// </summary>
		private void CleanupBob50(List<Bob50Sql> list)
		{
			var sql = "";

			foreach (var item in list)
			{
				try
				{
					sql = string.IsNullOrEmpty(item.Sql) ? "" : item.Sql;
					var odbcCommand = new ODBC.OdbcCommand(item.Sql)
					{
						Connection = _cnn
					};

					foreach (var parameter in item.Parameters)
					{
						odbcCommand.Parameters.AddWithValue("?", parameter);
					}

					odbcCommand.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					throw new ICException(ErrorCode.InternalError, "Internal error", "Cleanup fail " + sql, e);
				}
			}
		}
		
		/// <summary>
		/// Waits up to 10 × 2000 ms for the shared lock file to disappear before taking it. After
		/// that it fails with a lock error and does not take the lock.
		/// </summary>
		private void LockBob50()
		{
			const int k_tries = 10;
			const int k_sleep = 2000;

			for (var i = 0; i < k_tries; ++i)
			{
				if (File.Exists(_lockBob))
				{
					Thread.Sleep(k_sleep);
				}
				else
				{
					// Writing one INI value creates the file. Callers test only whether it exists,
					// not its content.
					Ini.WriteValue(_lockBob, "DrareNo", "Lock", "1");
					return;
				}
			}

			try
			{
				// Throwing and catching here makes the TimeoutException the inner exception of the
				// ICException.
				throw new TimeoutException("Lock file still present: " + _lockBob);
			}
			catch (Exception e)
			{
				throw new ICException(ErrorCode.InternalError, "Internal error", "Lock failed", e);
			}

		}
		
		/// <summary>
		/// Deletes the lock file that _lockBob names.
		/// </summary>
		private void UnlockBob50()
		{
			try
			{
				// File.Delete does not throw when the file is absent, so calling this twice, as
				// several error paths do, is harmless.
				File.Delete(_lockBob);
			}
			catch (Exception e)
			{
				throw new ICException(ErrorCode.InternalError, "Internal error", "Unlock failed", e);
			}
		}
		
		/// <summary>
		/// While holding the lock, this reads the journal counters from AC_DBK and the period count
		/// from AC_DBKHIS. It then inserts into AC_KHA01 and AC_CHISTO and advances both counters.
		/// If a step after the first insert fails, the cleanup list deletes the rows already
		/// inserted. Every path that throws removes the lock. Errors raised inside a try block are
		/// caught by its own catch, which unlocks and wraps them again.
		/// </summary>
		private bool InsertBob50(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
		{
			var bob50Path = Bob50;
			
			var sql = "";
			var tableName = "";

			var labels = "";
			var values = "";

			var newDoc = "";
			string docNo;
			string newCount;
			string newNbDoc;
			var update = false;

			// From AC_DBK
			var dbk = "A01";
			var fyear = "";
			var year = "";
			var month = "";
			var DBType = "PUR";

			var namedoc = "";

			var cleanup = new List<Bob50Sql>();
			
			Bob50Sql item;
			var parameters = new List<string>();
			Field field;
			ODBC.OdbcCommand odbcCommand;

			// The lock is taken before the try blocks, so a failure here leaves nothing to unlock.
			LockBob50();

			try
			{
				if ((field = GetBob50Field("BOB50_PATH", rule)) != null)
				{
					bob50Path = evaluator.Evaluate(field.Value, fields);
				}
				
				// From AC_DBK
				if ((field = GetBob50Field("DBK", rule)) != null)
				{
					dbk = evaluator.Evaluate(field.Value, fields);
				}

				if ((field = GetBob50Field("FYEAR", rule)) != null)
				{
					fyear = evaluator.Evaluate(field.Value, fields);
				}
				
				if ((field = GetBob50Field("YEAR", rule)) != null)
				{
					year = evaluator.Evaluate(field.Value, fields);
				}

				if ((field = GetBob50Field("MONTH", rule)) != null)
				{
					month = evaluator.Evaluate(field.Value, fields);
				}

				if ((field = GetBob50Field("DBTYPE", rule)) != null)
				{
					DBType = evaluator.Evaluate(field.Value, fields);
				}
				
				if ((field = GetBob50Field("NAMEDOC", rule)) != null)
				{
					namedoc = evaluator.Evaluate(field.Value, fields);
				}
			}
			catch (Exception e)
			{
				UnlockBob50();
				throw new ICException(ErrorCode.InternalError, "Internal error", e);
			}

			// The defaults are non-null, so this rejects only values that the evaluator returned
			// as null.
			if (dbk == null || year == null || month == null)
			{
				UnlockBob50();
				throw new ICException(ErrorCode.InvalidParameter, "Invalid parameter", "Invalid parameters DBK, YEAR or MONTH");
			}
			
			// SELECT FROM AC_DBK
			try
			{
				// The path and file name are quoted together as one table identifier, for example
				// "\"D:\x\AC_DBK.ADT\"" for the prefix "D:\x\".
				tableName = "\"" + bob50Path + "AC_DBK.ADT\"";
				sql = "SELECT DBNODOCN_1, DBDOCCOUNT FROM " + tableName + " WHERE DBID = ?";
				
				odbcCommand = new ODBC.OdbcCommand(sql)
				{
					Connection = _cnn
				};

				odbcCommand.Parameters.AddWithValue("?", dbk);

				var reader = odbcCommand.ExecuteReader();
				
				// No AC_DBK row for dbk stops the insert. The throw is caught below, which unlocks
				// again.
				if (!reader.Read())
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "SELECT FROM AC_DBK.DAT fail");
				}

				const int DBNODOCN = 0;
				const int DBDOCOUNT = 1;
				
				int value;
				// A missing column, DBNull or null counts as 0. The unboxing cast requires an
				// Int32, and any other type throws InvalidCastException, which is caught below.
				// For example, 41 gives docNo "41" and newDoc "42".
				value = reader.FieldCount < (DBNODOCN + 1) || reader.GetValue(DBNODOCN) is DBNull || reader.GetValue(DBNODOCN) == null ? 0 : (int)reader.GetValue(DBNODOCN);
				newDoc = (value + 1).ToString();
				docNo = value.ToString();

				// A DBDOCCOUNT of 7 gives newCount "8". It is stored at the AC_DBK update.
				value = reader.FieldCount < (DBDOCOUNT + 1) || reader.GetValue(DBDOCOUNT) is DBNull || reader.GetValue(DBDOCOUNT) == null ? 0 : (int)reader.GetValue(DBDOCOUNT);
				newCount = (value + 1).ToString();
			}
			catch (Exception e)
			{
				UnlockBob50();
				throw new ICException(ErrorCode.InternalError, "Internal error", "AC_DBK: SELECT FAILED", e);
			}

			// SELECT FROM AC_DBKHIS
			try
			{
				tableName = "\"" + bob50Path + "AC_DBKHIS.ADT\"";
				sql = "SELECT DHNBRDOC FROM " + tableName + " WHERE (DHID = ?) AND (DHFYEAR = ?) AND (DHYEAR = ?) AND (DHMONTH = ?) AND (DHTYPE = ?)";
				
				odbcCommand = new ODBC.OdbcCommand(sql)
				{
					Connection = _cnn
				};

				odbcCommand.Parameters.AddWithValue("?", dbk);
				odbcCommand.Parameters.AddWithValue("?", fyear);
				odbcCommand.Parameters.AddWithValue("?", year);
				odbcCommand.Parameters.AddWithValue("?", month);
				odbcCommand.Parameters.AddWithValue("?", DBType);

				var reader = odbcCommand.ExecuteReader();
				
				const int DHNBRDOC = 0;

				int value = 0;
				
				// update records whether a history row exists for the key (dbk, fyear, year,
				// month, DBType). If none exists, value stays 0 and newNbDoc is "1".
				if (reader.Read())
				{
					update = true;
					value = reader.FieldCount < (DHNBRDOC + 1) || reader.GetValue(DHNBRDOC) is DBNull || reader.GetValue(DHNBRDOC) == null ? 0 : (int)reader.GetValue(DHNBRDOC);
				}

				newNbDoc = (value + 1).ToString();
			}
			catch (Exception e)
			{
				UnlockBob50();
				throw new ICException(ErrorCode.InternalError, "Internal error", "AC_DBKHIS: SELECT FAILED", e);
			}
			
			// INSERT INTO AC_KHA01
			try
			{
				// DBK, FYEAR, YEAR, MONTH and TYPE are required. The other fields are added only
				// when present, and the column order follows these checks.
				parameters = new List<string>();
				
				if ((field = GetBob50Field("DBK", rule)) == null)
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_KHA01: Missing parameter: DBK");
				}

				// The field expression is evaluated again here, so the value inserted is not the
				// dbk variable read earlier.
				AddBob50Field("TDBK", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("FYEAR", rule)) == null)
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_KHA01: Missing parameter: FYEAR");
				}

				AddBob50Field("TFYEAR", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("YEAR", rule)) == null)
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_KHA01: Missing parameter: YEAR");
				}

				AddBob50Field("TYEAR", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("MONTH", rule)) == null)
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_KHA01: Missing parameter: MONTH");
				}

				AddBob50Field("TMONTH", field, evaluator, fields, ref labels, ref values, ref parameters);

				if (!string.IsNullOrEmpty(labels))
				{
					labels += ",";
				}

				labels += "TDOCNO";

				if (!string.IsNullOrEmpty(values))
				{
					values += ",";
				}

				values += "?";

				// TDOCNO receives the counter as read, before the increment, not newDoc.
				parameters.Add(docNo);

				if ((field = GetBob50Field("DOCDATE", rule)) != null)
				{
					AddBob50Field("TDOCDATE", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("TYPE", rule)) == null)
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_KHA01: Missing parameter: TYPE");
				}

				AddBob50Field("TTYPCIE", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("COMPANY", rule)) != null)
				{
					AddBob50Field("TCOMPAN", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("AMOUNT", rule)) != null)
				{
					AddBob50Field("TAMOUNT", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("REMINT", rule)) != null)
				{
					AddBob50Field("TREMINT", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("REMEXT", rule)) != null)
				{
					AddBob50Field("TREMEXT", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("INTMODE", rule)) != null)
				{
					AddBob50Field("TINTMODE", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("ISBLOCKED", rule)) != null)
				{
					AddBob50Field("TISBLOCKED", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("NAMEDOC", rule)) != null)
				{
					AddBob50Field("TNAMEDOC", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				tableName = "\"" + bob50Path + "AC_KHA01.ADT\"";
				sql = "INSERT INTO " + tableName + " (" + labels + ") VALUES (" + values + ")";

				odbcCommand = new ODBC.OdbcCommand(sql)
				{
					Connection = _cnn
				};

				foreach (var parameter in parameters)
				{
					odbcCommand.Parameters.AddWithValue("?", parameter);
				}

				odbcCommand.ExecuteNonQuery();

				// This delete matches the row just inserted by dbk, docNo, year and month.
				item = new Bob50Sql
				{
					Sql = "DELETE FROM " + tableName + " WHERE TDBK=? AND TDOCNO=? AND TYEAR=? AND TMONTH=?"
				};

				item.Parameters.Add(dbk);
				item.Parameters.Add(docNo);
				item.Parameters.Add(year);
				item.Parameters.Add(month);
				
				cleanup.Add(item);
			}
			catch (Exception e)
			{
				UnlockBob50();
				throw new ICException(ErrorCode.InternalError, "Internal error", "AC_KHA01: INSERT FAILED", e);
			}

			// INSERT INTO AC_CHISTO
			try
			{
				parameters = new List<string>();
				// AC_CHISTO has its own column list, so all three builders start again.
				values = labels = "";
				
				if ((field = GetBob50Field("TYPE", rule)) == null)
				{
					// From this point on, a missing required field also deletes the AC_KHA01 row.
					// The enclosing catch then runs the cleanup and unlock again.
					CleanupBob50(cleanup);
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_CHISTO: Missing parameter: TYPE");
				}

				AddBob50Field("HTYPE", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("COMPANY", rule)) == null)
				{
					CleanupBob50(cleanup);
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_CHISTO: Missing parameter: COMPANY");
				}

				// COMPANY is required here, although it is optional for AC_KHA01. It fills HID.
				AddBob50Field("HID", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("FYEAR", rule)) == null)
				{
					CleanupBob50(cleanup);
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "Missing parameter: FYEAR");
				}

				AddBob50Field("HFYEAR", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("DBK", rule)) == null)
				{
					CleanupBob50(cleanup);
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_CHISTO: Missing parameter: DBK");
				}

				AddBob50Field("HDBK", field, evaluator, fields, ref labels, ref values, ref parameters);

				if (!string.IsNullOrEmpty(labels))
				{
					labels += ",";
				}

				labels += "HDOCNO";

				if (!string.IsNullOrEmpty(values))
				{
					values += ",";
				}

				values += "?";

				parameters.Add(docNo);
				
				if ((field = GetBob50Field("ORDERNO", rule)) != null)
				{
					AddBob50Field("HORDERNO", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("DBTYPE", rule)) == null)
				{
					CleanupBob50(cleanup);
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_CHISTO: Missing parameter: DBTYPE");
				}

				AddBob50Field("HDBTYPE", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("YEAR", rule)) == null)
				{
					CleanupBob50(cleanup);
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_CHISTO: Missing parameter: YEAR");
				}

				AddBob50Field("HYEAR", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("MONTH", rule)) == null)
				{
					CleanupBob50(cleanup);
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_CHISTO: Missing parameter: MONTH");
				}

				AddBob50Field("HMONTH", field, evaluator, fields, ref labels, ref values, ref parameters);

				if ((field = GetBob50Field("DOCDATE", rule)) != null)
				{
					AddBob50Field("HDOCDATE", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("DUEDATE", rule)) != null)
				{
					AddBob50Field("HDUEDATE", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("DISDATE", rule)) != null)
				{
					AddBob50Field("HDISDATE", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("DISRATE", rule)) != null)
				{
					AddBob50Field("HDISRATE", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("DISAMOUNT", rule)) != null)
				{
					AddBob50Field("HDISAMOUNT", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("REMINT", rule)) != null)
				{
					AddBob50Field("HREMINT", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("REMEXT", rule)) != null)
				{
					AddBob50Field("HREMEXT", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("AMOUNT", rule)) != null)
				{
					// The amount is negated by prefixing "-" to its text.
					AddBob50Field("HAMOUNT", field, evaluator, fields, ref labels, ref values, ref parameters, "-{0}");
				}

				if ((field = GetBob50Field("BASE", rule)) != null)
				{
					AddBob50Field("HBASE", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("TAX", rule)) != null)
				{
					AddBob50Field("HTAX", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				if ((field = GetBob50Field("CREATEDBY", rule)) != null)
				{
					AddBob50Field("CREATEDBY", field, evaluator, fields, ref labels, ref values, ref parameters);
				}

				tableName = "\"" + bob50Path + "AC_CHISTO.ADT\"";
				sql = "INSERT INTO " + tableName + " (" + labels + ") VALUES (" + values + ")";

				odbcCommand = new ODBC.OdbcCommand(sql)
				{
					Connection = _cnn
				};

				foreach (var parameter in parameters)
				{
					odbcCommand.Parameters.AddWithValue("?", parameter);
				}

				odbcCommand.ExecuteNonQuery();

				item = new Bob50Sql
				{
					Sql = "DELETE FROM " + tableName + " WHERE HDBK=? AND HDOCNO=? AND HYEAR=? AND HMONTH=?"
				};

				item.Parameters.Add(dbk);
				item.Parameters.Add(docNo);
				item.Parameters.Add(year);
				item.Parameters.Add(month);
				
				cleanup.Add(item);
			}
			catch (Exception e)
			{
				// The list holds only the AC_KHA01 delete here, because the AC_CHISTO item is
				// added after its insert succeeds.
				CleanupBob50(cleanup);
				UnlockBob50();
				throw new ICException(ErrorCode.InternalError, "Internal error", "AC_CHISTO: INSERT FAILED", e);
			}

			// UPDATE AC_DBK
			try
			{
				parameters = new List<string>();

				tableName = "\"" + bob50Path + "AC_DBK.ADT\"";
				// The counters advance only after both inserts succeed, so a failed insert leaves
				// them unchanged.
				sql = "UPDATE " + tableName + " SET DBNODOCN_1 = ?, DBDOCCOUNT = ? WHERE DBID = ?";

				parameters.Add(newDoc);
				parameters.Add(newCount);
				parameters.Add(dbk);

				odbcCommand = new ODBC.OdbcCommand(sql)
				{
					Connection = _cnn
				};

				foreach (var parameter in parameters)
				{
					odbcCommand.Parameters.AddWithValue("?", parameter);
				}

				odbcCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// Both deletes run, in the order of insertion: AC_KHA01 first, then AC_CHISTO.
				CleanupBob50(cleanup);
				UnlockBob50();
				throw new ICException(ErrorCode.InternalError, "Internal error", "AC_DBK: UPDATE FAILED", e);
			}

			parameters = new List<string>();

			// An existing period row gets the new count. Otherwise a row is inserted with that
			// count and DHISUNPOST set to the literal 0.
			if (update)
			{
				try
				{
					tableName = "\"" + bob50Path + "AC_DBKHIS.ADT\"";
					sql = "UPDATE " + tableName + " SET DHNBRDOC = ? WHERE (DHID = ?) AND (DHFYEAR = ?) AND (DHYEAR = ?) AND (DHMONTH = ?) AND (DHTYPE = ?)";

					parameters.Add(newNbDoc);
					parameters.Add(dbk);
					parameters.Add(fyear);
					parameters.Add(year);
					parameters.Add(month);
					parameters.Add(DBType);

					odbcCommand = new ODBC.OdbcCommand(sql)
					{
						Connection = _cnn
					};

					foreach (var parameter in parameters)
					{
						odbcCommand.Parameters.AddWithValue("?", parameter);
					}

					odbcCommand.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_DBKHIS: UPDATE FAILED", e);
				}
			}
			else
			{
				try
				{
					tableName = "\"" + bob50Path + "AC_DBKHIS.ADT\"";
					sql = "INSERT INTO " + tableName + " (DHID, DHFYEAR, DHYEAR, DHMONTH, DHTYPE, DHNBRDOC, DHISUNPOST) VALUES (?,?,?,?,?,?,0)";

					parameters.Add(dbk);
					parameters.Add(fyear);
					parameters.Add(year);
					parameters.Add(month);
					parameters.Add(DBType);
					parameters.Add(newNbDoc);

					odbcCommand = new ODBC.OdbcCommand(sql)
					{
						Connection = _cnn
					};

					foreach (var parameter in parameters)
					{
						odbcCommand.Parameters.AddWithValue("?", parameter);
					}

					odbcCommand.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					UnlockBob50();
					throw new ICException(ErrorCode.InternalError, "Internal error", "AC_DBKHIS: INSERT FAILED", e);
				}
			}

			UnlockBob50();
			return true;
		}

		
		/// <summary>
		/// Appends "COLUMN=?" and the evaluated value. For example, "TREMINT=?" becomes
		/// "TREMINT=?,TREMEXT=?" after TREMEXT is added.
		/// </summary>
		private void SetBob50Field(string column, Field field, Evaluator evaluator, Dictionary<string, string> fields, ref string setters, ref List<string> parameters)
		{
			if (!string.IsNullOrEmpty(setters))
			{
				setters += ",";
			}

			setters += column;

			setters += "=?";

			parameters.Add(evaluator.Evaluate(field.Value, fields));
		}
		
		/// <summary>
		/// While holding the lock, this updates the AC_KHA01 rows whose TNAMEDOC equals the
		/// evaluated NAMEDOC, or the empty string when that field is absent. REMINT, REMEXT,
		/// ISBLOCKED and NAMEDOC are optional, and each one present adds one column to the SET
		/// list. Any failure unlocks and throws.
		/// </summary>
		private bool UpdateBob50(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
		{
			var bob50Path = Bob50;

			var sql = "";
			var tableName = "";

			var setters = "";

			var dbk = "A01";
			var fyear = "";
			var year = "";
			var month = "";
			var dbType = "PUR";

			var namedoc = "";

			LockBob50();

			try
			{
				Field field;
				
				if ((field = GetBob50Field("BOB50_PATH", rule)) != null)
				{
					bob50Path = evaluator.Evaluate(field.Value, fields);
				}
				
				if ((field = GetBob50Field("DBK", rule)) != null)
				{
					dbk = evaluator.Evaluate(field.Value, fields);
				}

				if ((field = GetBob50Field("FYEAR", rule)) != null)
				{
					fyear = evaluator.Evaluate(field.Value, fields);
				}
				
				if ((field = GetBob50Field("YEAR", rule)) != null)
				{
					year = evaluator.Evaluate(field.Value, fields);
				}

				if ((field = GetBob50Field("MONTH", rule)) != null)
				{
					month = evaluator.Evaluate(field.Value, fields);
				}

				if ((field = GetBob50Field("DBTYPE", rule)) != null)
				{
					dbType = evaluator.Evaluate(field.Value, fields);
				}
				
				if ((field = GetBob50Field("NAMEDOC", rule)) != null)
				{
					namedoc = evaluator.Evaluate(field.Value, fields);
				}

				var parameters = new List<string>();
				
				if ((field = GetBob50Field("REMINT", rule)) != null)
				{
					SetBob50Field("TREMINT", field, evaluator, fields, ref setters, ref parameters);
				}

				if ((field = GetBob50Field("REMEXT", rule)) != null)
				{
					SetBob50Field("TREMEXT", field, evaluator, fields, ref setters, ref parameters);
				}
				
				if ((field = GetBob50Field("ISBLOCKED", rule)) != null)
				{
					SetBob50Field("TISBLOCKED", field, evaluator, fields, ref setters, ref parameters);
				}

				if ((field = GetBob50Field("NAMEDOC", rule)) != null)
				{
					// If NAMEDOC is present, its expression is evaluated again to set TNAMEDOC,
					// and the same field also selects the rows.
					SetBob50Field("TNAMEDOC", field, evaluator, fields, ref setters, ref parameters);
				}
				
				tableName = "\"" + bob50Path + "AC_KHA01.ADT\"";
				
				// The WHERE value goes last because it follows every "?" of the SET list.
				parameters.Add(namedoc);
				
				sql = "UPDATE " + tableName + " SET " + setters + " WHERE TNAMEDOC=?";

				var odbcCommand = new ODBC.OdbcCommand(sql)
				{
					Connection = _cnn
				};

				foreach (var parameter in parameters)
				{
					odbcCommand.Parameters.AddWithValue("?", parameter);
				}

				odbcCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				UnlockBob50();
				throw new ICException(ErrorCode.InternalError, "Internal error", "AC_KHA01: UPDATE FAILED", e);
			}

			UnlockBob50();
			return true;
		}

		#endregion
	}
}
