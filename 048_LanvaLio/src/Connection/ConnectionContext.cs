/*
 * Holds the session state of one connection: language, database, authentication values and the
 * Connection used for loads. Language, Database and the cached database info sit in a data object
 * that is shared, per thread or per async flow, as chosen at construction, and all access goes
 * through Data to reach the right copy. GetDatabaseInfo loads that info through a service on
 * Connection and caches it until Database changes, and GetDataLanguage derives a language from it.
 */
using System;
using System.Globalization;
using System.Linq;
using LanvaLio.Extensions;
using LanvaLio.Enums;
using LanvaLio.Messages;
using LanvaLio.Services;

namespace LanvaLio.Connection
{
  public sealed class ConnectionContext
  {
    /// <summary>
    /// Only the field matching storageMode is assigned by the constructor; the other two stay null
    /// and are never read.
    /// </summary>
    private readonly System.Threading.AsyncLocal<ConnectionContextData> asyncLocalData;

    private readonly System.Threading.ThreadLocal<ConnectionContextData> threadLocalData;
    private readonly ConnectionContextData data;
    private readonly ConnectionContextDataStorage storageMode;

    public ConnectionContext() : this(ConnectionContextDataStorage.STANDARD) { }

    public ConnectionContext(ConnectionContextDataStorage storageMode)
    {
      this.storageMode = storageMode;
      switch (this.storageMode)
      {
        case ConnectionContextDataStorage.STANDARD:
          this.data = new ConnectionContextData();
          break;
        case ConnectionContextDataStorage.THREAD_LOCAL:
          // Value is set here only for the constructing thread; any other thread starts with null
          // and gets its own data from the Data getter.
          this.threadLocalData = new System.Threading.ThreadLocal<ConnectionContextData>() { Value = new ConnectionContextData() };
          break;
        case ConnectionContextDataStorage.ASYNC_LOCAL:
          // The initial value belongs to the constructing execution context; a flow that sees null
          // gets a fresh data object in the Data getter.
          this.asyncLocalData = new System.Threading.AsyncLocal<ConnectionContextData>() { Value = new ConnectionContextData() };
          break;
      }
    }

    public ELanguage Language
    {
      get
      {
        return this.Data.Language;
      }
      set
      {
        this.Data.Language = value;
      }
    }

    public string Database
    {
      get
      {
        return this.Data.Database;
      }
      set
      {
        this.Data.Database = value;
      }
    }
    public CultureInfo Locale
    {
      get
      {
        // A new CultureInfo is built on every read from the string ToEnumMemberValue gives for
        // Language, so a name CultureInfo rejects makes this getter throw.
        return new CultureInfo(this.Language.ToEnumMemberValue<string>());
      }
    }

    /// <summary>
    /// These authentication members are plain instance properties outside Data, so all threads and
    /// flows share them whatever the storage mode.
    /// </summary>
    public string ClientId { get; internal set; }

    public string ClientSecret { get; internal set; }

    public AuthorizationTokens Tokens { get; internal set; }

    public bool ServiceConnection { get; internal set; }

    internal Connection Connection { get; set; }

    private ConnectionContextData Data
    {
      get
      {
        switch (this.storageMode)
        {
          case ConnectionContextDataStorage.STANDARD:
            return this.data;
          case ConnectionContextDataStorage.THREAD_LOCAL:
            if (this.threadLocalData.Value == null)
            {
              this.threadLocalData.Value = new ConnectionContextData();
            }
            return this.threadLocalData.Value;
          case ConnectionContextDataStorage.ASYNC_LOCAL:
            if (this.asyncLocalData.Value == null)
            {
              this.asyncLocalData.Value = new ConnectionContextData();
            }
            return this.asyncLocalData.Value;
          // A storage value outside the three members yields null, and any Language or Database
          // access then throws NullReferenceException.
          default:
            return null;
        }
      }
    }

    public void SetAuthentication(AuthorizationTokens token)
    {
      this.SetAuthentication(token, null, null, false);
    }

    /// <summary>
    /// Reloads when nothing is cached or the cached Code differs from Database; a null result from
    /// LoadDatabaseInfo is not cached, so the next call tries again.
    /// </summary>
    public MDatabaseInfo GetDatabaseInfo()
    {
      if (Data.DatabaseInfo == null || !Equals(Database, Data.DatabaseInfo?.Code))
      {
        try
        {
          Data.DatabaseInfo = LoadDatabaseInfo();
        }
        catch (AggregateException ex)
        {
          // Rethrows the first inner exception of a task-wrapped failure instead of the
          // AggregateException.
          throw ex.InnerException ?? ex;
        }
      }

      return Data.DatabaseInfo;
    }

    /// <summary>
    /// Prefers Language if the database lists it, otherwise the database's first language,
    /// otherwise null; for example Language X with database languages [Y, Z] yields Y.
    /// </summary>
    public ELanguage? GetDataLanguage()
    {
      ELanguage? dataLanguage = null;

      MDatabaseInfo databaseInfo = GetDatabaseInfo();

      if (databaseInfo != null)
      {
        // Casting to nullable lets FirstOrDefault return null on no match instead of the enum's
        // default member, which could be a real language.
        dataLanguage = databaseInfo.Languages
          .Select(dbl => (ELanguage?)dbl.Language)
          .FirstOrDefault(l => l == Language);

        if (!dataLanguage.HasValue)
        {
          dataLanguage = databaseInfo.Languages
            .Select(dbl => (ELanguage?)dbl.Language)
            .FirstOrDefault();
        }
      }

      return dataLanguage;
    }

    public void SetAuthentication(AuthorizationTokens token, string clientId, string clientSecret, bool serviceConnection)
    {
      this.Clear();
      this.Tokens = token;
      this.ClientId = clientId;
      this.ClientSecret = clientSecret;
      this.ServiceConnection = serviceConnection;
    }

    internal void Clear()
    {
      this.ClientId = null;
      this.ClientSecret = null;
      this.Tokens = null;
      this.ServiceConnection = false;
    }

    /// <summary>
    /// Returns null without a Connection or with a blank Database, otherwise loads the info for
    /// Database through an IDatabaseService from a new ServiceFactory.
    /// </summary>
    private MDatabaseInfo LoadDatabaseInfo()
    {
      if (Connection == null || string.IsNullOrWhiteSpace(Database))
      {
        return null;
      }

      ServiceFactory serviceFactory = new ServiceFactory(Connection);
      return serviceFactory.GetService<IDatabaseService>(true).Load(new MCode(Database));
    }

    private sealed class ConnectionContextData
    {
      public ELanguage Language { get; set; }

      public MDatabaseInfo DatabaseInfo { get; set; }

      public string Database { get; set; }
    }

    public enum ConnectionContextDataStorage
    {
      STANDARD,
      THREAD_LOCAL,
      ASYNC_LOCAL
    }
  }
}
