using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseInfo : MDatabaseData {
    /// <summary>
    /// These fields belong to this class and are separate from MDatabaseCreateData's, which shares
    /// the JSON names "code" and "dialect".
    /// </summary>
    [JsonProperty(PropertyName = "code")]
    public MCode Code;

    [JsonProperty(PropertyName = "state")]
    public MState State;

    [JsonProperty(PropertyName = "dialect")]
    public string Dialect;
    public static readonly string DIALECT_MSSQL = "mssql";
    public static readonly string DIALECT_MSSQL_VCHAR = "mssqlvchar";
    public static readonly string DIALECT_DB2 = "db2";
    public static readonly string DIALECT_POSTGRESQL = "postgresql";
    public static readonly string DIALECT_ORACLE = "oracle";
    public static readonly string DIALECT_ORACLE_VCHAR = "oraclevchar";
    public static readonly string[] ALL_DIALECT = { DIALECT_MSSQL, DIALECT_MSSQL_VCHAR, DIALECT_DB2, DIALECT_POSTGRESQL, DIALECT_ORACLE, DIALECT_ORACLE_VCHAR };

    [JsonProperty(PropertyName = "languages")]
    public IList<MDatabaseLanguage> Languages = new List<MDatabaseLanguage>();

    public MDatabaseInfo() {
      InitializeSpecificFields(); 
    }

    /// <summary>
    /// The base copies Labels and Descriptions. This constructor then deep-copies Code and State by
    /// runtime type and makes a shallow copy of the Languages list.
    /// </summary>
    public MDatabaseInfo(MDatabaseInfo toCopy) : base(toCopy) {
      this.Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
      this.State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
      this.Dialect = toCopy.Dialect;
      // The list is new, but the MDatabaseLanguage items are shared with the source.
      this.Languages = new List<MDatabaseLanguage>(toCopy.Languages);
    }


    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
