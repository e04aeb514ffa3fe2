using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// User designation for a task
  /// </summary>
  [Serializable]
  [JsonConverter(typeof(JsonSubtypes), "sdstype")]
  public abstract class MWFTaskUser : IMessage
  {
    /// <summary>
    /// Type of the user defined by a designation rule
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;
    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskUser() : base()
    {
      // Type starts null; it is expected to hold one of the letters in ALL_TYPE.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskUser(MWFTaskUser toCopy)
    {
      // A string, so copying the reference is enough.
      Type = toCopy.Type;
    }

    /// <summary>
    /// Serialization identification field
    /// </summary>
    [JsonProperty(PropertyName = "sdstype")]
    public string SdsType
    {
      // The runtime class name is written as the sdstype discriminator that JsonSubtypes reads to
      // choose the subclass; renaming a subclass changes the JSON.
      get { return GetType().Name; }
    }

    /// <summary>
    /// Type "A user by an identified application role in the portal (hard coded logic)"
    /// </summary>
    public static readonly string TYPE_APPLICATION = "D";
    /// <summary>
    /// Type "From a field value defined by a Form user type workflow rule"
    /// </summary>
    public static readonly string TYPE_FORMFIELD = "F";
    /// <summary>
    /// Type "User by a JavaScript application script"
    /// </summary>
    public static readonly string TYPE_SCRIPT = "S";
    /// <summary>
    /// Type "Type of the main execution owner (the creator of its main execution)"
    /// </summary>
    public static readonly string TYPE_CREATOR = "C";
    /// <summary>
    /// All possible values
    /// </summary>
    public static readonly string[] ALL_TYPE = new string[] { TYPE_APPLICATION, TYPE_FORMFIELD, TYPE_SCRIPT, TYPE_CREATOR };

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
