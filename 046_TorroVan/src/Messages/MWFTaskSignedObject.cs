using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Pairs an object code with its separate signature code, as one entry of a signing task.
  /// </summary>
  [Serializable]
  public class MWFTaskSignedObject : IMessage
  {
    /// <summary>
    /// Signed impor'ted object. The signature itself is given separately.
    /// </summary>
    [JsonProperty(PropertyName = "object")]
    public MCode Object;
    /// <summary>
    /// Signature of the object
    /// </summary>
    [JsonProperty(PropertyName = "signature")]
    public MCode Signature;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskSignedObject() : base()
    {
      // Nothing is set, so both codes start null.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskSignedObject(MWFTaskSignedObject toCopy)
    {
      // Both codes are rebuilt through their runtime types; a null code stays null.
      Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
      Signature = toCopy.Signature != null ? (MCode)Activator.CreateInstance(toCopy.Signature.GetType(), toCopy.Signature) : null;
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
