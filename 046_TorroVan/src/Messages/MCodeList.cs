using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MCodeList
  // **************************************************************************

  /// <summary>
  /// A list of codes.
  /// </summary>
  [Serializable]
  public class MCodeList : IMessage
  {
    /// <summary>
    /// List of codes.
    /// </summary>
    [JsonProperty(PropertyName = "codes")]
    public IList<MCode> Codes = new List<MCode>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MCodeList()
    {
      // Codes starts as an empty list, not null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MCodeList to copy</param>
    public MCodeList(MCodeList toCopy)
    {
      // This makes a new list holding the same MCode instances, so editing one code changes it in
      // both lists. A null source list throws.
      Codes = new List<MCode>(toCopy.Codes);
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
