using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseCreateData : IMessage {
    [JsonProperty(PropertyName = "code")]
    public MCode Code;

    [JsonProperty(PropertyName = "dialect")]
    public string Dialect;
    public static readonly string DIALECT_MSSQL = "mssql";
    public static readonly string DIALECT_MSSQL_VCHAR = "mssqlvchar";
    public static readonly string DIALECT_DB2 = "db2";
    public static readonly string DIALECT_POSTGRESQL = "postgresql";
    public static readonly string DIALECT_ORACLE = "oracle";
    public static readonly string DIALECT_ORACLE_VCHAR = "oraclevchar";
    /// <summary>
    /// This list must stay in step with the same constants in MDatabaseInfo. The two classes
    /// declare their dialect codes separately.
    /// </summary>
    public static readonly string[] ALL_DIALECT = { DIALECT_MSSQL, DIALECT_MSSQL_VCHAR, DIALECT_DB2, DIALECT_POSTGRESQL, DIALECT_ORACLE, DIALECT_ORACLE_VCHAR };

    [JsonProperty(PropertyName = "connectionPoolHandler")]
    public string ConnectionPoolHandler;
    public static readonly string CONNECTIONPOOLHANDLER_TORROVAN = "torrovan";
    public static readonly string CONNECTIONPOOLHANDLER_J2EESERVER = "j2eeserver";
    public static readonly string[] ALL_CONNECTIONPOOLHANDLER = { CONNECTIONPOOLHANDLER_TORROVAN, CONNECTIONPOOLHANDLER_J2EESERVER };

    [JsonProperty(PropertyName = "connectionUrl")]
    public string ConnectionUrl;

    [JsonProperty(PropertyName = "jndiName")]
    public string JndiName;

    [JsonProperty(PropertyName = "driverName")]
    public string DriverName;

    [JsonProperty(PropertyName = "username")]
    public string Username;

    [JsonProperty(PropertyName = "password")]
    public string Password;

    [JsonProperty(PropertyName = "localizedInfos")]
    public IList<MDatabaseLocalizedInfo> LocalizedInfos = new List<MDatabaseLocalizedInfo>();

    public MDatabaseCreateData() {
      InitializeSpecificFields(); 
    }

    public MDatabaseCreateData(MDatabaseCreateData toCopy) {
      // Activator.CreateInstance calls the runtime type's copy constructor, so an MCode subclass
      // is copied as that subclass. This only works if every MCode type has a constructor that
      // takes its own type.
      this.Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
      this.Dialect = toCopy.Dialect;
      this.ConnectionPoolHandler = toCopy.ConnectionPoolHandler;
      this.ConnectionUrl = toCopy.ConnectionUrl;
      this.JndiName = toCopy.JndiName;
      this.DriverName = toCopy.DriverName;
      this.Username = toCopy.Username;
      this.Password = toCopy.Password;
      // The new list is a separate container, but its elements are the same MDatabaseLocalizedInfo
      // objects as in the source. A null source list throws here.
      this.LocalizedInfos = new List<MDatabaseLocalizedInfo>(toCopy.LocalizedInfos);
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
      // This uses the literal "torrovan", not the constant CONNECTIONPOOLHANDLER_TORROVAN, so
      // changing the constant would not change the default.
      ConnectionPoolHandler = "torrovan";
    }
  }
}
