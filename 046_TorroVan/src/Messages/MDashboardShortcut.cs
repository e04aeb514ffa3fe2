using System;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MDashboardShortcut
  // **************************************************************************

  /// <summary>
  /// Content which consist in a shortcut to open a window in the client.
  /// </summary>
  [Serializable]
  public class MDashboardShortcut : IMessage
  {
    /// <summary>
    /// Type of shortcut.
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;

    /// <summary>
    /// Paramaters. The content depends on the type that are actually specified in container.
    /// </summary>
    [JsonProperty(PropertyName = "parameters")]
    public JRaw Parameters;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardShortcut()
    {
      // Type and Parameters both start as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardShortcut to copy</param>
    public MDashboardShortcut(MDashboardShortcut toCopy)
    {
      Type = toCopy.Type;
      // The JRaw reference is shared between the source and the copy, not cloned.
      Parameters = toCopy.Parameters;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      // Initialize leaves Type and Parameters unchanged.
      InitializeSpecificFields();
    }
    
    private void InitializeSpecificFields()
    {
    }
  }
}
