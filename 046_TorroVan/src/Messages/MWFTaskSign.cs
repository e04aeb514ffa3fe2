using TorroVan.LowLevel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task for objects signing
  /// </summary>
  [Serializable]
  public class MWFTaskSign : MWFTask
  {
    /// <summary>
    /// All signed objects (provided as signed imprints) to provide for the task
    /// </summary>
    [JsonProperty(PropertyName = "signedObjects")]
    public IList<MWFTaskSignedObject> SignedObjects = new List<MWFTaskSignedObject>();

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskSign() : base()
    {
      // The hook is empty, so SignedObjects starts as an empty list.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskSign(MWFTaskSign toCopy) : base(toCopy)
    {
      // A new list holding the same MWFTaskSignedObject instances, so editing an entry also
      // changes the source.
      SignedObjects = new List<MWFTaskSignedObject>(toCopy.SignedObjects);
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public override void Initialize()
    {
      // Base reset first, then the fields of this class.
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
