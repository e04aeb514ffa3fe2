using System;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MCode
  // **************************************************************************

  /// <summary>
  /// Code of an object.
  /// </summary>
  [Serializable]
  public class MCode : IMessage
  {
    /// <summary>
    /// Code of object.
    /// </summary>
    [JsonProperty(PropertyName = "code")]
    public string Code;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MCode()
    {
      // Code starts as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MCode to copy</param>
    public MCode(MCode toCopy)
    {
      // The code string reference is shared, which is safe because strings are immutable.
      Code = toCopy.Code;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
    
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="code">Initialization value for field Code</param>
    public MCode(string code)
    {
      // This constructor does not call InitializeSpecificFields, which currently has no effect
      // anyway.
      this.Code = code;
    }

    /// <inheritdoc cref="System.Object.Equals(System.Object)"/>
    public override bool Equals(object obj)
    {
      // The exact runtime type must match, so an MCode never equals an MCodeAndType that has the
      // same code.
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }
      MCode other = (MCode) obj;
      // Strings are compared by ordinal value, and two null codes count as equal.
      return this.Code == other.Code;
    }

    /// <inheritdoc cref="System.Object.GetHashCode"/>
    public override int GetHashCode()
    {
      // Every instance gets the same hash, which stays consistent with Equals. Hashed collections
      // still work but degrade to linear lookups.
      return 0;
    }
  }
}
