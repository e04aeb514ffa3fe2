/*
 * Keeps a process-wide registry of Connection instances by name, creating one from
 * ConnectionProperties on first request and disposing connections when they are removed or the
 * registry is cleared.
 */
using System;
using System.Collections.Concurrent;

namespace LanvaLio.Connection
{
  public static class ConnectionFactory
  {
    public class ConnectionProperties
    {
      public Uri ServerUrl { get; set; }
      public ConnectionContext Context { get; set; }
      /// <summary>
      /// The default timeout is 100000 ms, which is 100 seconds.
      /// </summary>
      public TimeSpan Timeout { get; set; } = TimeSpan.FromMilliseconds(100000);
    }

    private static readonly ConcurrentDictionary<string, Connection> Connections = new ConcurrentDictionary<string, Connection>();

    public static void Clear()
    {
      // The lock serializes Clear calls; dispose errors are swallowed so that one failing
      // connection does not stop the rest from being disposed.
      lock (Connections)
      {
        foreach (Connection connection in Connections.Values)
        {
          DisposeAndIgnoreError(connection);
        }

        Connections.Clear();
      }
    }

    public static bool Exists(string connectionName)
    {
      if (connectionName == null)
      {
        throw new ArgumentNullException("connectionName");
      }

      return Connections.ContainsKey(connectionName);
    }

    public static void Remove(string connectionName)
    {
      if (connectionName == null)
      {
        throw new ArgumentNullException("connectionName");
      }

      if (Connections.TryRemove(connectionName, out Connection connection))
      {
        DisposeAndIgnoreError(connection);
      }
    }

    public static Connection GetOrAdd(string connectionName, ConnectionProperties properties)
    {
      // The properties are used only when the name is absent; for an existing name they are
      // ignored and the stored Connection is returned.
      return Connections.GetOrAdd(connectionName, _ => new Connection(properties.ServerUrl, properties.Context) { Timeout = properties.Timeout });
    }

    private static void DisposeAndIgnoreError(IDisposable disposableObject)
    {
      try
      {
        disposableObject?.Dispose();
      }
      catch { }
    }
  }
}
