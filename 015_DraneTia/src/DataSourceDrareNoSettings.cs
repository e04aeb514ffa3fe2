/*
 * Holds connector settings plus a selected data source (id and name), a path, and a name-sorted
 * list of the sources that Config offers for the chosen database. Read and Write persist the
 * selection as XML attributes, and Copy, Clone and Edit move it between instances, with Edit
 * running the wizard on a clone. As a values provider, RegisterDataSources registers the object
 * under Name, and GetValues pulls entries from Config.GetData, splits them into id and value
 * pairs, and keeps the results in a small oldest-first cache. A "StartScanning" event empties that
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Threading;
using System.Xml;
using IPSx.Api;
using IPSxCore;
using IPSxDesigner;
using CyvaTixApi;
using DrareNo;
using Log = IPSxCore.Log;

// ReSharper disable CheckNamespace
namespace DraneTia
// ReSharper restore CheckNamespace
{
  public class DataSourceDrareNoSettings : ConnectorDrareNoSettings, IDataSourceProvider, IEventListener
  {
    public DataSourceDrareNoSettings()
      : base(DataSourceDrareNoFactory.Instance)
    {
      DataSource = null;
      DataSourcePath = null;
      DataSources = new ObservableCollection<DataSource>();
    }

    public string Name { get; set; }

    private DataSource _dataSource;
    /// <summary>
    /// Setting this also raises a change notice for Summary, so anything bound to the summary
    /// refreshes along with DataSource.
    /// </summary>
    public DataSource DataSource
    {
      get
      {
        return _dataSource;
      }
      set
      {
        _dataSource = value;
        OnPropertyChanged(nameof(Summary));
        OnPropertyChanged(nameof(DataSource));
      }
    }

    private string _dataSourcePath;
    public string DataSourcePath
    {
      get
      {
        return _dataSourcePath;
      }
      set
      {
        _dataSourcePath = value;
      }
    }

    public ObservableCollection<DataSource> DataSources { get; set; }

    /// <summary>
    /// Works like GetDataSources, but the list is filled through the dispatcher so the
    /// ObservableCollection changes on that dispatcher's thread; with a null dispatcher the sources
    /// are fetched but the list is left as it was.
    /// </summary>
    public bool GetDataSourcesFromAsync(Dispatcher dispatcher)
    {
      if (Config == null)
      {
        return false;
      }

      if (Database != null)
      {
        // Passes the chosen database's id as the "database" parameter before querying.
        SetConfigParameter("database", Database.Id);
      }

      // Clearing first means GetLastError afterwards reflects only this query; the result is true
      // only when that error code is Success.
      Config.ClearLastError();
      var dataSources = Config.GetDataSources();
      var error = Config.GetLastError();
      dispatcher?.Invoke(() =>
      {
        FillDataSources(dataSources);
      });
      return error.Code == ErrorCode.Success;
    }

    public bool GetDataSources()
    {
      if (Config == null)
      {
        return false;
      }

      if (Database != null)
      {
        SetConfigParameter("database", Database.Id);
      }

      Config.ClearLastError();
      var dataSources = Config.GetDataSources();
      var error = Config.GetLastError();
      FillDataSources(dataSources);
      return error.Code == ErrorCode.Success;
    }

    /// <summary>
    /// Rebuilds DataSources sorted by name (ordinal, ignoring case) by insertion: each item goes
    /// before the first entry whose name sorts after it, else at the end. For example, adding "B"
    /// to [A, C] inserts it at index 1. The old selection is swapped for the new item whose id or
    /// name matches it ignoring case, so the selected object is one of the list's items; if several
    /// match, the last one wins.
    /// </summary>
    private void FillDataSources(List<DrareNo.DataSource> dataSources)
    {
      // Captured before the loop because DataSource may be reassigned inside it, and matching must
      // compare against the original selection.
      var selectedDataSource = DataSource;
      DataSources?.Clear();
      foreach (var dataSource in dataSources)
      {
        var item = new DataSource(dataSource.Id, dataSource.Name);
        if (selectedDataSource != null 
          && (selectedDataSource.Id.Equals(item.Id, StringComparison.InvariantCultureIgnoreCase) 
           || selectedDataSource.Name.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase)))
        {
          DataSource = item;
        }
        if (DataSources != null)
        {
          for (var i = 0; i < DataSources.Count; i++)
          {
            if (string.Compare(item.Name, DataSources[i].Name, StringComparison.OrdinalIgnoreCase) < 0)
            {
              DataSources.Insert(i, item);
              // Nulling marks the item as placed so the append below skips it.
              item = null;
              break;
            }
          }
        }

        if (item != null)
        {
          DataSources?.Add(item);
        }
      }
    }

    /// <summary>
    /// The base sees every option first; this returns true only for "name" in any case, which sets
    /// Name.
    /// </summary>
    public override bool SetOption(string name, string value)
    {
      base.SetOption(name, value);
      var result = false;
      if (name.ToLower() == "name")
      {
        Name = value;
        result = true;
      }

      return result;
    }

    /// <summary>
    /// An existing DataSource object is updated in place rather than replaced, and a missing
    /// dataSourceName falls back to the id. The path is always overwritten and becomes null when
    /// its attribute is absent.
    /// </summary>
    public override void Read(XmlReader xml)
    {
      var dataSourceId = xml.GetAttribute("dataSource");
      if (!string.IsNullOrEmpty(dataSourceId))
      {
        if (DataSource == null)
        {
          DataSource = new DataSource(dataSourceId, dataSourceId);
        }
        DataSource.Id = dataSourceId;
        var dataSourceName = xml.GetAttribute("dataSourceName");
        DataSource.Name = string.IsNullOrEmpty(dataSourceName) ? dataSourceId : dataSourceName;
      }
      _dataSourcePath = xml.GetAttribute("dataSourcePath");
      base.Read(xml);
    }

    /// <summary>
    /// Mirrors Read: the attributes follow base.Write, and each is skipped when its value is null.
    /// </summary>
    public override void Write(XmlWriter xml)
    {
      base.Write(xml);
      if (DataSource != null)
      {
        xml.WriteAttributeString("dataSource", DataSource.Id);
        xml.WriteAttributeString("dataSourceName", DataSource.Name);
      }
      if (DataSourcePath != null)
      {
        xml.WriteAttributeString("dataSourcePath", DataSourcePath);
      }
    }

    /// <summary>
    /// DataSource is copied as a reference, so both settings share one object; a different settings
    /// type copies only the base part.
    /// </summary>
    public override void Copy(Settings other)
    {
      base.Copy(other);
      var settings = other as DataSourceDrareNoSettings;
      if (settings == null)
      {
        return;
      }

      DataSource = settings.DataSource;
      DataSourcePath = settings.DataSourcePath;
      Name = settings.Name;
    }

    public override object Clone()
    {
      var clone = new DataSourceDrareNoSettings();
      clone.Copy(this);
      return clone;
    }

    /// <summary>
    /// Edits a clone so cancelling leaves these settings untouched; only a true dialog result
    /// copies the edits back. Tracing runs for the dialog's lifetime at level 1 for Error, 2 for
    /// Warning and 3 otherwise, and it is stopped on both paths.
    /// </summary>
    public void Edit()
    {
      var connector = new DataSourceType(null);
      connector.Settings = Clone() as Settings;
      var traceLevel = Log.LogLevel == LogLevel.Error ? 1 : Log.LogLevel == LogLevel.Warning ? 2 : 3;
      Logger.StartTracing(SystemVariables.ApplicationName, SourceLevels.All, Path.Combine(SystemVariables.TempDir, "Logs"), "DrareNo.log", "design", traceLevel);

      var wizard = new WizardControl(connector) { Flow = WizardFlow.Named | WizardFlow.DatabaseAndClass | WizardFlow.DataSource };
      var result = wizard.ShowDialog(800, 660);
      if (result == null || !result.GetValueOrDefault())
      { 
        Logger.StopTracing(SystemVariables.ApplicationName);
        return;
      }

      Copy(connector.Settings);
      Logger.StopTracing(SystemVariables.ApplicationName);
    }

    private bool _registered;

    /// <summary>
    /// Registers under Name on every call, but passes this object to GlobalContext.Register only
    /// once per instance, tracked by _registered. The GetValuesProvider call connects if needed and
    /// queries Config; its result is discarded, and the method always returns true.
    /// </summary>
    public bool RegisterDataSources()
    {
      DataSourceContext.Instance.Register(Name, this);
      if (!_registered)
      {
        GlobalContext.Register(this);
        _registered = true;
      }

      GetValuesProvider("");
      return true;
    }

    /// <summary>
    /// Connects when needed, then adds each entry from Config.GetData for the selected source. Any
    /// exception is swallowed, and the provider is returned holding whatever was added before it.
    /// </summary>
    public IDataSourceValuesProvider GetValuesProvider(string parameter)
    {
      if (!Connected || Config == null)
      {
        Connect();
      }

      var provider = new DataSourceValuesProvider();
      Log.TraceInformation("DataSourceDrareNo:GetValuesProvider(" + parameter + ")");
      try
      {
        foreach (var id in Config.GetData(DataSource.Id))
        {
          provider.Add(id);
        }
      }
      catch (Exception)
      {
        // ignored
      }
      return provider;
    }

    /// <summary>
    /// Takes the text after the first ':' (or "0" when there is none or it sits at index 0), then
    /// splits that remainder at its first ':' into nameValue and key. For example, "a:b:c" gives
    /// nameValue "b" and key "c" and takes the keyed path below, while "a:b" gives only key "b" and
    /// takes the list path. Null or empty input becomes "0".
    /// </summary>
    public object GetValues(string parameter)
    {
      if (parameter == null)
      {
        parameter = "";
      }
      Log.TraceInformation("DataSourceDrareNoSettings:GetValues(" + parameter + ")");
      if (string.IsNullOrEmpty(parameter))
      {
        parameter = "0";
      }
      var j = parameter.IndexOf(":", StringComparison.Ordinal);
      parameter = j > 0 ? parameter.Substring(j + 1) : "0";
      j = parameter.IndexOf(":", StringComparison.Ordinal);
      var nameValue = j > 0 ? parameter.Substring(0, j) : null;
      var key = j > 0 ? parameter.Substring(j + 1) : parameter;
      if (!string.IsNullOrEmpty(nameValue) && !string.IsNullOrEmpty(key))
      {
        // Keyed path: a cache hit on the full DataSource.Id returns the stored pairs directly.
        if (caching)
        {
          foreach (var item in _cache)
          {
            if (item.Key == DataSource.Id)
            {
              return item.Value;
            }
          }
        }

        var idAndValues = new List<KeyValuePair<string, string>>();
        if (!Connected || Config == null)
        {
          Connect();
        }
        // Each entry is split on ';', and only two-part entries whose first part is "value:id" are
        // kept, stored as (id, value). For example, "Red:1;x" yields key "1" and value "Red".
        foreach (var id in Config.GetData(DataSource.Id))
        {
          var parts = id.Split(';');
          if (parts.Length == 2)
          {
            var keyValue = parts[0].Split(':');
            if (keyValue.Length == 2)
            {
              idAndValues.Add(new KeyValuePair<string, string>(keyValue[1], keyValue[0]));
            }
          }
        }

        // Appends the result and drops the oldest cached list once more than cacheSize are held.
        if (caching)
        {
          _cache.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(DataSource.Id, idAndValues));
          if (_cache.Count > cacheSize)
          {
            _cache.RemoveAt(0);
          }
        }

        return idAndValues;
      }

      // List path: uses the source id up to its first ':', so "src:extra" becomes "src". A cache
      // hit returns just the values of the stored pairs. Otherwise values gets the text before the
      // first ':' of every entry, while only "value:id" entries go into the cached pairs. Errors
      // are logged as warnings, and the values gathered so far are returned.
      var idsAndValues = new List<KeyValuePair<string, string>>();
      var values = new List<string>();
      try
      {
        var dataSourceId = DataSource.Id;
        if (DataSource.Id.Contains(":"))
        {
          dataSourceId = DataSource.Id.Substring(0, DataSource.Id.IndexOf(":", StringComparison.Ordinal));
        }

        if (caching)
        {
          foreach (var item in _cache)
          {
            if (item.Key == dataSourceId)
            {
              foreach (var itemValue in item.Value)
              {
                values.Add(itemValue.Value);
              }
              return values;
            }
          }
        }

        if (!Connected || Config == null)
        {
          Connect();
        }
        foreach (var id in Config.GetData(dataSourceId))
        {
          var parts = id.Split(':');
          if (parts.Length == 2)
          {
            idsAndValues.Add(new KeyValuePair<string, string>(parts[1], parts[0]));
          }
          values.Add(parts[0]);
        }      

        if (caching)
        {
          _cache.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(dataSourceId, idsAndValues));
          if (_cache.Count > cacheSize)
          {
            _cache.RemoveAt(0);
          }
        }
        Log.TraceInformation("DataSourceDrareNoSettings:GetValues:" + values.Count);
      }
      catch (Exception ex)
      {
        Log.TraceWarning("DataSourceDrareNoSettings:GetValues:" + ex.ToString());
      }
      return values;
    }

    /// <summary>
    /// The editing and row methods change nothing and report failure with false, null or -1.
    /// </summary>
    public bool RemoveItem(string parameter, string id)
    {
      return false;
    }

    public bool EditItem(string parameter, string oldKey, string key, string value)
    {
      return false;
    }

    public bool InsertItem(string parameter, string afterKey, string key, string value)
    {
      return false;
    }

    public IList<string> GetRow(string parameter, string id)
    {
      return null;
    }
    
    public int SetRow(string parameter, string id, string[] content, int uniqueColumnIndex)
    {
      return -1;
    }

    /// <summary>
    /// The inherited DisplayName serves as the provider name.
    /// </summary>
    public string GetProviderName()
    {
      return DisplayName;
    }

    /// <summary>
    /// Caching is on, with room for 99 lists.
    /// </summary>
    private bool caching = true;
    private int cacheSize = 99;
    /// <summary>
    /// Pairs each source id with its list of (id, value) pairs, oldest first; lookups scan in order
    /// and return the first match.
    /// </summary>
    readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> _cache = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

    /// <summary>
    /// Clears the base cache as well as the value lists kept here.
    /// </summary>
    public override void ClearCache()
    {
      base.ClearCache();
      _cache.Clear();
    }

    /// <summary>
    /// Every event returns true; only "StartScanning" has an effect, forcing values to be fetched
    /// again.
    /// </summary>
    public bool OnEvent(string name, object parameter)
    {
      if (name == "StartScanning")
      {
        ClearCache();
      }

      return true;
    }
  }
}
