using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Abstract base of the user designations, serialized with an sdstype discriminator so JSON turns
  /// back into the right subclass.
  /// </summary>
  [Serializable]
  [JsonConverter(typeof(JsonSubtypes), "sdstype")]
  public abstract class MWFUser : IMessage
  {
    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFUser() : base()
    {
      // Only runs the empty field hook.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFUser(MWFUser toCopy)
    {
    }

    /// <summary>
    /// Serialization identification field
    /// </summary>
    [JsonProperty(PropertyName = "sdstype")]
    public string SdsType
    {
      // The class name is the discriminator, so renaming a subclass breaks JSON written before the
      // rename.
      get { return GetType().Name; }
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public virtual void Initialize()
    {
      // Only runs the empty field hook.
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
